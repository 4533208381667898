/*
 * Runs a timed checkpoint route for the Player-tagged object, which Start places at this object's
 * first child. Each OnTriggerObj call moves the one active checkpoint on to the next. The first
 * call also starts pick, which adds time and swaps the two characters, and the fifth call pays the
 * reward and shows levelComplete. FixedUpdate counts timeleft down, shows game over below zero,
 * and moves characters[1] once movement is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Level3 : MonoBehaviour
{
    /// <summary>
    /// Five entries, 0 to 4, are read in order; the fifth call hides checkpoints[4] and shows no
    /// other.
    /// </summary>
    public GameObject[] checkpoints;
    public GameObject[] characters;
    public GameObject[] map;
    public GameObject gameOverPanel;
    public GameObject levelComplete;
    public bool movement;
    public Text timertext;

    /// <summary>
    /// Calls accepted so far; above 5 no branch matches, so later calls only raise the number.
    /// </summary>
    int count;
    Rigidbody rb;
    float time=1;

    /// <summary>
    /// Seconds left: 20 at the start plus 30 from pick, so reaching the first checkpoint after 12 s
    /// leaves 38.
    /// </summary>
    float timeleft=20;
    void Start()
    {
        GameObject.FindGameObjectWithTag("Player").transform.position = gameObject.transform.GetChild(0).transform.position;
        GameObject.FindGameObjectWithTag("Player").transform.rotation = gameObject.transform.GetChild(0).transform.rotation;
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
            rb.velocity = Vector3.zero;
            // GetInt gives 0 for a missing key, so a first reward stores 50, and a stored 100
            // becomes 150.
            PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money")+50);
            PlayerPrefs.SetInt("levelclear", 3);
            levelComplete.SetActive(true);
            map[0].SetActive(false);
            map[1].SetActive(false);
            map[2].SetActive(false);
        }
    }

    IEnumerator pick(){

        // Every change here happens at once when the coroutine starts, since all of them come
        // before its only yield.
        timeleft += 30;
        GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody>().isKinematic = true;
        characters[0].SetActive(false);
        characters[1].SetActive(true);

        movement=true;
        yield return new WaitForSeconds(1.5f);
       
    }

    void FixedUpdate(){
        if(!levelComplete.activeSelf)
            timeleft -= Time.deltaTime;
        // The "f0" format rounds to whole seconds: 19.6 shows 20, and 0.4 shows 0 while time still
        // remains.
        timertext.text = timeleft.ToString("f0");
        // Completion stops the timer; once below zero the game over panel and map hiding repeat
        // every step.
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
                // Each step closes Time.deltaTime*time of the remaining gap, 2% with a 0.02 s
                // fixed step, so the motion slows near the target; "tuktuk" values outside 1 to 3
                // move nothing.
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
