/*
 * Drives a six-checkpoint timed run for the Player-tagged object, which Start moves and turns to
 * match this object's first child. Calls to OnTriggerObj step count from 1 to 6, and each call
 * hides the current checkpoint and shows the next. Call 1 also starts pick, and call 6 stops the
 * player, pays 70 money, records level 4 and shows levelComplete. FixedUpdate shares timeleft and
 * movement with those calls, ticking the clock and sliding characters[1] toward a vehicle.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Level4 : MonoBehaviour
{
    /// <summary>
    /// Needs six entries; index 5 is the last one shown and is hidden on the sixth call.
    /// </summary>
    public GameObject[] checkpoints;
    public GameObject[] characters;
    public GameObject[] map;
    public GameObject gameOverPanel;
    public GameObject levelComplete;
    public bool movement;
    public Text timertext;

    /// <summary>
    /// Reset to 0 in Start; calls past the sixth fall through every branch.
    /// </summary>
    int count;
    Rigidbody rb;
    float time=1;

    /// <summary>
    /// Starting budget of 20 s; pick adds 30, so using 5 s before the first checkpoint leaves 45.
    /// </summary>
    float timeleft=20;
    void Start()
    {
        // GetChild(0) needs this object to have at least one child, whose pose becomes the start
        // pose.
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
            checkpoints[5].SetActive(true);

        }else if(count == 6 ){
            checkpoints[5].SetActive(false);
            rb.velocity = Vector3.zero;
            // Adds to the stored total, so a saved 30 becomes 100.
            PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money")+70);
            PlayerPrefs.SetInt("levelclear", 4);
            levelComplete.SetActive(true);
            map[0].SetActive(false);
            map[1].SetActive(false);
            map[2].SetActive(false);
        }
    }
    IEnumerator pick(){
      
        timeleft += 30;
        // A kinematic body is no longer moved by forces or collisions while characters[1] takes
        // over.
        GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody>().isKinematic = true;
        characters[0].SetActive(false);
        characters[1].SetActive(true);
        movement=true;
        yield return new WaitForSeconds(1.5f);
       
    }

    void FixedUpdate(){
        // Counts down per fixed step until completion; below zero the game over panel is shown on
        // every step.
        if(!levelComplete.activeSelf)
            timeleft -= Time.deltaTime;
        // Rounded to whole seconds, so 0.4 displays as 0 before game over appears.
        timertext.text = timeleft.ToString("f0");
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
                // Lerp by Time.deltaTime*time moves a fixed share of the remaining gap each step,
                // 2% at a 0.02 s step, so the approach slows and never quite ends.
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
