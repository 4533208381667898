/*
 * Runs a timed checkpoint level. Start puts the "Player"-tagged object at the pose of this
 * object's first child and shows the first checkpoint. Each OnTriggerObj call then advances count
 * through checkpoints[0..2]. FixedUpdate counts timeleft down from 15 and shows game over below
 * zero; once pick sets movement, it also glides characters[1] toward the vehicle chosen by
 * "tuktuk". The third checkpoint pays money and opens the level complete panel.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Level1 : MonoBehaviour
{

    public GameObject[] checkpoints;
    public GameObject[] characters;
    public GameObject[] map;
    public GameObject gameOverPanel;
    public GameObject levelComplete;
    public bool movement;
    int count;
    public Text timertext;
    Rigidbody rb;
    float timeleft = 15.0f;
    float  time = 1.0f;
    void Awake()
    {

    }
    // Use this for initialization
	void Start ()
    {
        GameObject.FindGameObjectWithTag("Player").transform.position = gameObject.transform.GetChild(0).transform.position;

        GameObject.FindGameObjectWithTag("Player").transform.rotation = gameObject.transform.GetChild(0).transform.rotation;
        checkpoints[0].SetActive(true);
        count = 0;
        rb = GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody>();
    }
	
	// Update is called once per frame
	void Update ()
    {
	
	}
    void FixedUpdate()
    {
        if (!levelComplete.activeSelf)
            timeleft -= Time.deltaTime;
        // "f0" rounds to whole seconds, so 14.6 shows as "15".
        timertext.text = timeleft.ToString("f0");
        // Nothing here ends the scene: while timeleft stays negative, the panel is set active
        // again on every fixed step.
        if(timeleft<0)
        {
             gameOverPanel.SetActive(true);
             map[0].SetActive(false);
             map[1].SetActive(false);
             map[2].SetActive(false);
        }
        if (movement)
        {
            if (PlayerPrefs.GetInt("tuktuk") == 1)
            {
                // The lerp factor is deltaTime times time, so with a 0.02 s step characters[1]
                // closes 2% of the remaining gap per step. It nears the first child of "TUKTUK"
                // with no fixed arrival time.
                characters[1].transform.position = Vector3.Lerp(characters[1].transform.position, GameObject.Find("TUKTUK").transform.GetChild(0).transform.position, Time.deltaTime * time);
            }
            else if (PlayerPrefs.GetInt("tuktuk") == 2)
            {
                characters[1].transform.position = Vector3.Lerp(characters[1].transform.position, GameObject.Find("TUKTUK1").transform.GetChild(0).transform.position, Time.deltaTime * time);
            }
            else if (PlayerPrefs.GetInt("tuktuk") == 3)
            {
                characters[1].transform.position = Vector3.Lerp(characters[1].transform.position, GameObject.Find("TUKTUK2").transform.GetChild(0).transform.position, Time.deltaTime * time);
            }

        }

    }
    public void OnTriggerObj()
    {
        // Once time has run out and game over shows, checkpoints no longer count.
        if (timeleft < 0)
            return;
        // count is only reset in Start, so calls after the third match no branch and do nothing.
        count++;
        if (count == 1)
        {
            checkpoints[0].SetActive(false);
            checkpoints[1].SetActive(true);
            StartCoroutine(pick());
        }
        else if (count == 2)
        {
            checkpoints[1].SetActive(false);
            checkpoints[2].SetActive(true);

        }
        else if (count == 3)
        {
            rb.velocity = Vector3.zero;
            checkpoints[2].SetActive(false);
            PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money") + 10);
            // Level 1 stores 1, so level select opens level 2.
            PlayerPrefs.SetInt("levelclear", 1);
            levelComplete.SetActive(true);
            map[0].SetActive(false);
            map[1].SetActive(false);
            map[2].SetActive(false);
           
        }
    }
   
    IEnumerator pick()
    {
        // Reaching the first checkpoint extends the clock, e.g. 3.2 s left becomes 23.2 s. The
        // player's rigidbody turns kinematic, so physics no longer moves it.
        timeleft += 20f;
        GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody>().isKinematic = true;
        characters[0].SetActive(false);
        characters[1].SetActive(true);
        movement = true;
        yield return new WaitForSeconds(1.5f);
    }
}
