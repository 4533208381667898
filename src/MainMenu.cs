/*
 * Starts the menu music at the saved volume, resets the time scale, and sets "money" to 1 when it
 * reads as 0. play shows a loading bar and loads build index 1 after 3 seconds. setting and okBtn
 * read and save the "gamevolume" value that LevelSelection also applies, and holding Escape shows
 * the exit panel, whose yes and no buttons quit or hide it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{

    private bool status;
    public GameObject loading;
    public Slider loadingbar;
    public Slider volumeSlider;
    public GameObject settingPanel;
    public GameObject exitPanel;

    private void Awake()
    {
        AdManager.instence.InitialAds();
    }
    // Start is called before the first frame update
    void Start()
    {
        GameObject.Find("Main Menu").GetComponent<AudioSource>().Play();
        GameObject.Find("Main Menu").GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("gamevolume");
        // Restores normal speed here because tuktukfell sets Time.timeScale to 0 on game over, and
        // the Invoke in play would never fire while it stays 0.
        Time.timeScale = 1;
        if (PlayerPrefs.GetInt("money") == 0)
        {
            Debug.Log("Money");
            PlayerPrefs.SetInt("money",1);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (status)
        {
            // At 0.002 per frame, the bar gains about 180 × 0.002 = 0.36 over the 3 s delay at 60
            // frames per second.
            loadingbar.value = loadingbar.value + 0.002f;
        }
        if (Input.GetKey(KeyCode.Escape)){
            exitPanel.SetActive(true);
        }
    }

    public void play()
    {
            loading.SetActive(true);
            status = true;
            Invoke("NextLevel", 3f);
            AdManager.instence.ShowInterstitial();
    }

    void NextLevel()
    {
        SceneManager.LoadScene(1);
    }

    public void setting()
    {
        volumeSlider.value = PlayerPrefs.GetFloat("gamevolume");
        settingPanel.SetActive(true);
        AdManager.instence.ShowUnityAd();
    }

    public void okBtn()
    {
        PlayerPrefs.SetFloat("gamevolume",volumeSlider.value);
        GameObject.Find("Main Menu").GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("gamevolume");
        settingPanel.SetActive(false);
        AdManager.instence.ShowUnityAd();
    }

    public void yes()
    {
        Application.Quit();
    }

    public void no()
    {
        exitPanel.SetActive(false);
    }

    public void RateUs()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.rickshawgame");
    }

    public void Moregame()
    {
    }
}
