/*
 * Drives the in-game buttons. switchcam toggles between c1 and the c2 entry picked by the stored
 * "tuktuk" value. pause and resume freeze or restore Time.timeScale while swapping the pause panel
 * with the three map objects. MM, restart and nextLevel ask AdManager for an ad before loading a
 * scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class CameraSwitch : MonoBehaviour
{
    public GameObject c1;
    public GameObject[] c2;
    public GameObject pausePanel;
    public GameObject[] map;
    // Use this for initialization
    void Start()
    {
        AdManager.instence.InitialAds();
        GameObject.Find("Game Play").GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("gamevolume");
        GameObject.Find("Game Play").GetComponent<AudioSource>().Play();
        // pause sets timeScale to 0, and the scene loads below do not reset it, so each newly
        // started scene restores normal speed here.
        Time.timeScale = 1;
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void switchcam()
    {

        if (c1.activeSelf)
        {
            // A "tuktuk" value outside 1 to 3, including 0 when the key was never saved, leaves c1
            // showing.
            if (PlayerPrefs.GetInt("tuktuk") == 1)
            {
                c2[0].SetActive(true);
                c1.SetActive(false);
            }
            else if (PlayerPrefs.GetInt("tuktuk") == 2)
            {
                c2[1].SetActive(true);
                c1.SetActive(false);

            }
            else if (PlayerPrefs.GetInt("tuktuk") == 3)
            {
                c2[2].SetActive(true);
                c1.SetActive(false);

            }
        }
        else
        {
            c1.SetActive(true);
            c2[0].SetActive(false);
            c2[1].SetActive(false);
            c2[2].SetActive(false);

        }
    }
    public void pause()
    {
        AdManager.instence.ShowUnityAd();
        // With timeScale at 0, Unity stops calling FixedUpdate, so the level timers stop counting
        // down until resume sets it back to 1.
        Time.timeScale = 0;
        pausePanel.SetActive(true);
        map[0].SetActive(false);
        map[1].SetActive(false);
        map[2].SetActive(false);
    }
    public void resume()
    {
        Debug.Log("Resume");
        Time.timeScale = 1;
        pausePanel.SetActive(false);
        map[0].SetActive(true);
        map[1].SetActive(true);
        map[2].SetActive(true);
    }
    public void MM()
    {
        AdManager.instence.ShowUnityAd();
        Application.LoadLevel(0);
    }
    public void restart()
    {
        AdManager.instence.ShowUnityAd();
        Application.LoadLevel(Application.loadedLevel);
    }
    public void nextLevel()
    {
        AdManager.instence.ShowInterstitial();
        Application.LoadLevel(2);
    }
}
