/*
 * Runs the level-select screen: on start it reads the saved "levelclear" count and opens the
 * buttons for levels 0 through that count. Each level button saves its number under "level" and
 * calls play, which shows the loading panel, sets status so Update fills the loading bar, and
 * schedules NextLevel with Invoke. NextLevel asks AdManager for an interstitial and loads the
 * scene named "new". backbtn follows the same path but waits 3 seconds and loads build index 1.
 * The "level" value written here is what Tracking.check reads to pick the checkpoints it points
 * at.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelSelection : MonoBehaviour
{
    /// <summary>
    /// Parallel with locks: index i of each array belongs to the same level. Start indexes both up
    /// to the saved "levelclear" value, so each array needs at least levelclear + 1 entries.
    /// </summary>
    public Button[] levels;
    public GameObject[] locks;
    public GameObject loading;
    /// <summary>
    /// Set by play and backbtn and never cleared here, so once true the bar keeps growing until the
    /// scene changes.
    /// </summary>
    private bool status;
    public Slider loadingbar;

    // Start is called before the first frame update
    void Start()
    {
        AdManager.instence.InitialAds();
        // Uses the volume that MainMenu.okBtn saves under "gamevolume". GetFloat returns 0 when
        // the key was never saved, so the music plays silently until a value is stored.
        GameObject.Find("Main Menu").GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("gamevolume");
        GameObject.Find("Main Menu").GetComponent<AudioSource>().Play();
        // Each block opens levels 0..n for a saved value n. For example, a stored 2 hides
        // locks[0..2] and enables levels[0..2], which is three levels. A missing key reads as 0,
        // so a fresh save opens the first level. Values outside 0–9 match no block and leave every
        // button as set in the scene.
        if (PlayerPrefs.GetInt("levelclear") == 0)
        {
            locks[0].SetActive(false);
            levels[0].interactable = true;
        }
        if (PlayerPrefs.GetInt("levelclear") == 1)
        {
            locks[0].SetActive(false);
            levels[0].interactable = true;
            locks[1].SetActive(false);
            levels[1].interactable = true;
        }
        if (PlayerPrefs.GetInt("levelclear") == 2)
        {
            locks[0].SetActive(false);
            levels[0].interactable = true;
            locks[1].SetActive(false);
            levels[1].interactable = true;
            locks[2].SetActive(false);
            levels[2].interactable = true;
        }
        if (PlayerPrefs.GetInt("levelclear") == 3)
        {
            locks[0].SetActive(false);
            levels[0].interactable = true;
            locks[1].SetActive(false);
            levels[1].interactable = true;
            locks[2].SetActive(false);
            levels[2].interactable = true;
            locks[3].SetActive(false);
            levels[3].interactable = true;
        }
        if (PlayerPrefs.GetInt("levelclear") == 4)
        {
            locks[0].SetActive(false);
            levels[0].interactable = true;
            locks[1].SetActive(false);
            levels[1].interactable = true;
            locks[2].SetActive(false);
            levels[2].interactable = true;
            locks[3].SetActive(false);
            levels[3].interactable = true;
            locks[4].SetActive(false);
            levels[4].interactable = true;
        }
        if (PlayerPrefs.GetInt("levelclear") == 5)
        {
            locks[0].SetActive(false);
            levels[0].interactable = true;
            locks[1].SetActive(false);
            levels[1].interactable = true;
            locks[2].SetActive(false);
            levels[2].interactable = true;
            locks[3].SetActive(false);
            levels[3].interactable = true;
            locks[4].SetActive(false);
            levels[4].interactable = true;
            locks[5].SetActive(false);
            levels[5].interactable = true;
        }
        if (PlayerPrefs.GetInt("levelclear") == 6)
        {
            locks[0].SetActive(false);
            levels[0].interactable = true;
            locks[1].SetActive(false);
            levels[1].interactable = true;
            locks[2].SetActive(false);
            levels[2].interactable = true;
            locks[3].SetActive(false);
            levels[3].interactable = true;
            locks[4].SetActive(false);
            levels[4].interactable = true;
            locks[5].SetActive(false);
            levels[5].interactable = true;
            locks[6].SetActive(false);
            levels[6].interactable = true;
        }
        if (PlayerPrefs.GetInt("levelclear") == 7)
        {
            locks[0].SetActive(false);
            levels[0].interactable = true;
            locks[1].SetActive(false);
            levels[1].interactable = true;
            locks[2].SetActive(false);
            levels[2].interactable = true;
            locks[3].SetActive(false);
            levels[3].interactable = true;
            locks[4].SetActive(false);
            levels[4].interactable = true;
            locks[5].SetActive(false);
            levels[5].interactable = true;
            locks[6].SetActive(false);
            levels[6].interactable = true;
            locks[7].SetActive(false);
            levels[7].interactable = true;
        }
        if (PlayerPrefs.GetInt("levelclear") == 8)
        {
            locks[0].SetActive(false);
            levels[0].interactable = true;
            locks[1].SetActive(false);
            levels[1].interactable = true;
            locks[2].SetActive(false);
            levels[2].interactable = true;
            locks[3].SetActive(false);
            levels[3].interactable = true;
            locks[4].SetActive(false);
            levels[4].interactable = true;
            locks[5].SetActive(false);
            levels[5].interactable = true;
            locks[6].SetActive(false);
            levels[6].interactable = true;
            locks[7].SetActive(false);
            levels[7].interactable = true;
            locks[8].SetActive(false);
            levels[8].interactable = true;
        }
        if (PlayerPrefs.GetInt("levelclear") == 9)
        {
            locks[0].SetActive(false);
            levels[0].interactable = true;
            locks[1].SetActive(false);
            levels[1].interactable = true;
            locks[2].SetActive(false);
            levels[2].interactable = true;
            locks[3].SetActive(false);
            levels[3].interactable = true;
            locks[4].SetActive(false);
            levels[4].interactable = true;
            locks[5].SetActive(false);
            levels[5].interactable = true;
            locks[6].SetActive(false);
            levels[6].interactable = true;
            locks[7].SetActive(false);
            levels[7].interactable = true;
            locks[8].SetActive(false);
            levels[8].interactable = true;
            locks[9].SetActive(false);
            levels[9].interactable = true;
        }
    }

    /// <summary>
    /// Adds a fixed 0.009 per frame, not per second, so the speed depends on frame rate. At 60
    /// frames per second, the 0.5 s wait in play adds about 30 × 0.009 = 0.27.
    /// </summary>
    private void Update()
    {
        if (status)
        {
            loadingbar.value = loadingbar.value + 0.009f;
        }
    }

    /// <summary>
    /// Each levelN handler saves its own number N (1–10) under "level" before play runs, so the
    /// value is stored before the gameplay scene reads it.
    /// </summary>
    public void level1() {
        PlayerPrefs.SetInt("level",1);
        play();
    }

    public void level2()
    {
        PlayerPrefs.SetInt("level", 2);
        play();
    }

    public void level3()
    {
        PlayerPrefs.SetInt("level", 3);
        play();
    }

    public void level4()
    {
        PlayerPrefs.SetInt("level", 4);
        play();
    }

    public void level5()
    {
        PlayerPrefs.SetInt("level", 5);
        play();
    }

    public void level6()
    {
        PlayerPrefs.SetInt("level", 6);
        play();
    }

    public void level7()
    {
        PlayerPrefs.SetInt("level", 7);
        play();
    }

    public void level8()
    {
        PlayerPrefs.SetInt("level", 8);
        play();
    }

    public void level9()
    {
        PlayerPrefs.SetInt("level", 9);
        play();
    }

    public void level10()
    {
        PlayerPrefs.SetInt("level", 10);
        play();
    }
     /// <summary>
     /// Invoke finds NextLevel by its string name, so renaming that method silently stops the scene
     /// change. The delay runs on scaled time, so it never fires while Time.timeScale is 0.
     /// </summary>
     public void play()
    {
        loading.SetActive(true);
        status = true;
        Invoke("NextLevel", 0.5f);
    }

     void NextLevel()
    {
        AdManager.instence.ShowInterstitial();
        // Loads by name, so a scene called "new" must be in the build settings.
        SceneManager.LoadScene("new");
    }

    /// <summary>
    /// The delay here is 3 seconds instead of 0.5. At 60 frames per second the bar gains about 180
    /// × 0.009 = 1.62, which fills a 0–1 slider well before backscreen runs.
    /// </summary>
    public void backbtn()
    {
        AdManager.instence.ShowUnityAd();
        loading.SetActive(true);
        status = true;
        Invoke("backscreen", 3f);
    }

     void backscreen()
    {
        // Build index 1 is also the scene that MainMenu.play loads.
        SceneManager.LoadScene(1);
    }
}
