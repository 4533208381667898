/*
 * Runs a timed level with four checkpoints. The clock starts at 20 s, and the first checkpoint
 * adds 25 s and swaps the characters through pick. FixedUpdate counts down and moves characters[1]
 * toward the chosen vehicle, and the fourth checkpoint pays 30 money and shows level complete.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Level2 : MonoBehaviour {

    /// <summary>
    /// Four entries are needed, because OnTriggerObj hides and shows checkpoints[0] through
    /// checkpoints[3] in turn.
    /// </summary>
    public GameObject[] checkpoints;
    public GameObject[] characters;
    /// <summary>
    /// Three objects are expected here; they are hidden on game over or level complete.
    /// </summary>
    public GameObject[] map;
    public GameObject gameOverPanel;
    public GameObject levelComplete;
    public bool movement;
    int count;
    public Text timertext;
    Rigidbody rb;
    float time = 1.0f;
    float timeleft = 20.0f;
    // Use this for initialization
    void Start()
    {
        GameObject.FindGameObjectWithTag("Player").transform.position = gameObject.transform.GetChild(0).transform.position;

        GameObject.FindGameObjectWithTag("Player").transform.rotation = gameObject.transform.GetChild(0).transform.rotation;
        checkpoints[0].SetActive(true);
        count = 0;
        // The player's rigidbody is cached so the final checkpoint can stop it.
        rb = GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void OnTriggerObj()
    {
        // Once time has run out and game over shows, checkpoints no longer count.
        if (timeleft < 0)
            return;
        // count goes from 1 to 4; later calls fall through all branches.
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
            checkpoints[2].SetActive(false);
            checkpoints[3].SetActive(true);

        }
        else if (count == 4)
        {
            checkpoints[3].SetActive(false);
            rb.velocity = Vector3.zero;
            // Pays 30 onto the saved money, e.g. 70 becomes 100; a missing key reads as 0.
            PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money") + 30);
            // Level 2 stores 2, its own number.
            PlayerPrefs.SetInt("levelclear", 2);
            levelComplete.SetActive(true);
            map[0].SetActive(false);
            map[1].SetActive(false);
            map[2].SetActive(false);

        }

    }

    IEnumerator pick()
    {
        // First-checkpoint bonus: e.g. 6.5 s left becomes 31.5 s. Setting isKinematic stops
        // physics from moving the player.
        timeleft += 25f;
        GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody>().isKinematic = true;
        characters[0].SetActive(false);
        characters[1].SetActive(true);
        movement = true;
        yield return new WaitForSeconds(1.5f);
    }
    void FixedUpdate()
    {
        // The countdown stops once levelComplete is active, so a finished level can't later show
        // game over.
        if (!levelComplete.activeSelf)
            timeleft -= Time.deltaTime;
        timertext.text = timeleft.ToString("f0");
        if (timeleft < 0)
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
                // With time = 1 and a 0.02 s step, each step closes 2% of the gap to the first
                // child of "TUKTUK", so characters[1] eases in rather than arriving at a set time.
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
}
