/*
 * Sets up the play scene from saved choices. Awake enables the vehicle that matches the "tuktuk"
 * key and points the RCCCarCamera at it. Start then enables the matching map and the level object
 * picked by the "level" key. Each vehicle or map choice leaves one of r1 to r3 or map1 to map3
 * active and the others hidden; unmatched values leave them as placed in the scene.
 */
using UnityEngine;


public class LevelChecking : MonoBehaviour
{
    public GameObject level_1;
    public GameObject level_2;
    public GameObject level_3;
    public GameObject level_4;
    public GameObject level_5;
    public GameObject level_6;
    public GameObject level_7;
    public GameObject level_8;
    public GameObject level_9;
    public GameObject level_10;
    public GameObject r1;                                             
    public GameObject r2;
    public GameObject r3;
    public Camera cam;
    public GameObject map1;
    public GameObject map2;
    public GameObject map3;

    /// <summary>
    /// Awake comes before Start, so the chosen vehicle is already active when Start here enables a
    /// level object, whose own Start runs after that.
    /// </summary>
    void Awake() 
    { 
       checkTukTuk();
    }

    void Start()
    {
        if(PlayerPrefs.GetInt("tuktuk")==1){
            map1.SetActive(true);
            map2.SetActive(false);
            map3.SetActive(false);
        }else if(PlayerPrefs.GetInt("tuktuk")==2){
            map1.SetActive(false);
            map2.SetActive(true);
            map3.SetActive(false);
        }else if(PlayerPrefs.GetInt("tuktuk")==3){
            map1.SetActive(false);
            map2.SetActive(false);
            map3.SetActive(true);
        }
        // Called after the map switch, so the level object appears alongside its matching map.
        checkLevel();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// This only activates objects: a "level" value of 0, which a missing key gives, or above 10
    /// enables no level, and the other level objects keep their scene state.
    /// </summary>
    void checkLevel(){
        if(PlayerPrefs.GetInt("level")==1){
            level_1.SetActive(true);
        }
        else if(PlayerPrefs.GetInt("level")==2){
            level_2.SetActive(true);
        }
        else if(PlayerPrefs.GetInt("level")==3){
            level_3.SetActive(true); 
        }
        else if(PlayerPrefs.GetInt("level")==4){
            level_4.SetActive(true);
             
        }
        else if(PlayerPrefs.GetInt("level")==5){
            level_5.SetActive(true);
        }
        else if(PlayerPrefs.GetInt("level")==6){
            level_6.SetActive(true);
        }
        else if(PlayerPrefs.GetInt("level")==7){
            level_7.SetActive(true);
        }
        else if(PlayerPrefs.GetInt("level")==8){
            level_8.SetActive(true);
        }
        else if(PlayerPrefs.GetInt("level")==9){
            level_9.SetActive(true);
        }
        else if(PlayerPrefs.GetInt("level")==10){
            level_10.SetActive(true);
        }
    }

    void checkTukTuk(){
        
        if(PlayerPrefs.GetInt("tuktuk")==1){
            r1.SetActive(true);
            r2.SetActive(false);
            r3.SetActive(false);
            // The camera is retargeted only inside a matched branch, so with no "tuktuk" key the
            // scene's own target stays.
            cam.GetComponent<RCCCarCamera>().playerCar = r1.transform;
        }else if(PlayerPrefs.GetInt("tuktuk")==2){
            r1.SetActive(false);
            r2.SetActive(true);
            r3.SetActive(false);
            cam.GetComponent<RCCCarCamera>().playerCar = r2.transform;
        }else if(PlayerPrefs.GetInt("tuktuk")==3){
            r1.SetActive(false);
            r2.SetActive(false);
            r3.SetActive(true);
            cam.GetComponent<RCCCarCamera>().playerCar = r3.transform;
        }
    }
}
