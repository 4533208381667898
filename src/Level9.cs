/*
 * Runs the timed route for level 9: Start sets the Player-tagged object to this object's first
 * child and shows the first checkpoint. Each OnTriggerObj call moves activation one checkpoint
 * along. The first call starts pick, which adds 50 s and swaps characters, and the sixth call
 * halts the player, pays 130 money, saves level 9 and shows levelComplete. FixedUpdate shares
 * timeleft and movement with those calls to count down and move characters[1].
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Level9 : MonoBehaviour
{
    /// <summary>
    /// Six entries are read, from 0 through 5, with one active at a time.
    /// </summary>
    public GameObject[] checkpoints;
    public GameObject[] characters;
    public GameObject[] map;
    public GameObject gameOverPanel;
    public GameObject levelComplete;
    public bool movement;
    public Text timertext;

    /// <summary>
    /// Counted checkpoint calls; after 6 no branch runs.
    /// </summary>
    int count;
    Rigidbody rb;
    float time=1;

    /// <summary>
    /// This level starts with 25 s; adding pick's 50, a first checkpoint reached after 10 s leaves
    /// 65.
    /// </summary>
    float timeleft=25;
    void Start()
    {
        GameObject.FindGameObjectWithTag("Player").transform.position = gameObject.transform.GetChild(0).transform.position;
        GameObject.FindGameObjectWithTag("Player").transform.rotation = gameObject.transform.GetChild(0).transform.rotation;
        // Only checkpoint 0 is enabled at the start; the rest follow one call at a time.
        checkpoints[0].SetActive(true);
        count =0;
        rb = GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void OnTriggerObj()
    {
        // Once time has run out and game over shows, checkpoints no longer count.
        if(timeleft < 0)
            return;
        count = count+1;
        if(count == 1){
            checkpoints[0].SetActive(false);
            checkpoints[1].SetActive(true);
            StartCoroutine(pick());
        }
         else if(count == 2){
            checkpoints[1].SetActive(false);
            checkpoints[2].SetActive(true);
        }
        else if(count == 3 ){
            checkpoints[2].SetActive(false);
            checkpoints[3].SetActive(true);
           
        }else if(count == 4 ){
            checkpoints[3].SetActive(false);
            checkpoints[4].SetActive(true);

        }else if(count == 5 ){
            checkpoints[4].SetActive(false);
            checkpoints[5].SetActive(true);

        }else if(count == 6 ){
            checkpoints[5].SetActive(false);
            // Zeroes the velocity of the body cached in Start.
            rb.velocity = Vector3.zero;
            // Adds 130 to the stored money, so a saved 20 becomes 150.
            PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money")+130);
            PlayerPrefs.SetInt("levelclear", 9);
            levelComplete.SetActive(true);
            map[0].SetActive(false);
            map[1].SetActive(false);
            map[2].SetActive(false);
        }
    }

    IEnumerator pick(){
         // The bonus, the kinematic switch and the character swap all take effect before the
         // coroutine's only yield.
         timeleft += 50;
        GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody>().isKinematic = true;
        characters[0].SetActive(false);
        characters[1].SetActive(true);

        movement=true;
        yield return new WaitForSeconds(1.5f);
       
    }

    void FixedUpdate(){
        // The countdown stops at the finish, so the game over branch cannot fire after it.
        if(!levelComplete.activeSelf)
            timeleft -= Time.deltaTime;
        // Rounded to whole seconds, so 64.6 reads 65.
        timertext.text = timeleft.ToString("f0");
        // Keeps firing on every step while negative; checkpoint calls are ignored from then on,
        // but characters[1] still moves.
        if(timeleft < 0)
        {
            gameOverPanel.SetActive(true);
            map[0].SetActive(false);
            map[1].SetActive(false);
            map[2].SetActive(false);
            
        }
        if(movement)
        {
            if(PlayerPrefs.GetInt("tuktuk")==1){
                // Characters[1] covers 2% of the remaining distance to the TUKTUK vehicle's first
                // child per 0.02 s step, so it slows near the target; other "tuktuk" values leave
                // it where it is.
                characters[1].transform.position = Vector3.Lerp(characters[1].transform.position, GameObject.Find("TUKTUK").transform.GetChild(0).transform.position, Time.deltaTime*time);
            }
            else if(PlayerPrefs.GetInt("tuktuk")==2){
                characters[1].transform.position = Vector3.Lerp(characters[1].transform.position, GameObject.Find("TUKTUK1").transform.GetChild(0).transform.position, Time.deltaTime*time);
            }
            else if(PlayerPrefs.GetInt("tuktuk")==3){
                characters[1].transform.position = Vector3.Lerp(characters[1].transform.position, GameObject.Find("TUKTUK2").transform.GetChild(0).transform.position, Time.deltaTime*time);
            }
            

        }
        
    }
}
