/*
 * Runs a timed level with seven checkpoints. The clock starts at 25 s, and the first checkpoint
 * adds 70 s and swaps characters[0] for characters[1] through pick. The seventh checkpoint pays
 * 150 money and shows the level complete panel.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class Level10 : MonoBehaviour
{
    /// <summary>
    /// Each OnTriggerObj call hides checkpoints[count-1] and shows the next one, so this array
    /// needs seven entries, indices 0 to 6.
    /// </summary>
    public GameObject[] checkpoints;
    public GameObject[] characters;
    public GameObject[] map;
    public GameObject gameOverPanel;
    public GameObject levelComplete;
    public bool movement;
    public Text timertext;
     int count;
    Rigidbody rb;
    float time = 1.0f;
    float timeleft = 25.0f;
    // Use this for initialization
    void Start()
    {
        // This object's first child is the spawn point; the player takes both its position and its
        // rotation.
        GameObject.FindGameObjectWithTag("Player").transform.position = gameObject.transform.GetChild(0).transform.position;

        GameObject.FindGameObjectWithTag("Player").transform.rotation = gameObject.transform.GetChild(0).transform.rotation;
        checkpoints[0].SetActive(true);
        count = 0;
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
        // count climbs from 1 to 7 across calls; an eighth call matches no branch and changes
        // nothing.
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
            checkpoints[4].SetActive(true);

        }
        else if (count == 5)
        {
            checkpoints[4].SetActive(false);
            checkpoints[5].SetActive(true);

        }
        else  if (count == 6)
        {
            checkpoints[5].SetActive(false);
            checkpoints[6].SetActive(true);

        }
        else  if (count == 7)
        {
            checkpoints[6].SetActive(false);
            // Zeroing velocity stops the player at the finish. Money adds 150 to the saved total,
            // e.g. 200 becomes 350, and a missing key reads as 0.
            rb.velocity = Vector3.zero;
            PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money") + 150);
            // Stores 9, the highest value that level select reads, which opens all ten levels.
            PlayerPrefs.SetInt("levelclear", 9);
            levelComplete.SetActive(true);
            map[0].SetActive(false);
            map[1].SetActive(false);
            map[2].SetActive(false);

        }

    }

    IEnumerator pick()
    {
        // 70 s is added once, on the first checkpoint, e.g. 4.0 s remaining becomes 74.0 s.
        timeleft += 70f;
        GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody>().isKinematic = true;
        characters[0].SetActive(false);
        characters[1].SetActive(true);
        movement = true;
        yield return new WaitForSeconds(1.5f);
    }
    void FixedUpdate()
    {
        // Once levelComplete is active the countdown halts, so the shown time freezes at the
        // finishing value.
        if (!levelComplete.activeSelf)
            timeleft -= Time.deltaTime;
        timertext.text = timeleft.ToString("f0");
        // While timeleft is negative, every fixed step shows gameOverPanel again and hides the
        // three map objects.
        if (timeleft < 0)
        {
            gameOverPanel.SetActive(true);
            map[0].SetActive(false);
            map[1].SetActive(false);
            map[2].SetActive(false);

        }
        if (movement)
        {
            // Only the values 1, 2 and 3 move characters[1], toward the first child of "TUKTUK",
            // "TUKTUK1" or "TUKTUK2". With time = 1, each step closes a deltaTime share of the
            // remaining gap.
            if (PlayerPrefs.GetInt("tuktuk") == 1)
            {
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
