using UnityEngine;

public class tuktukfell : MonoBehaviour
{
    public GameObject gameOver;
    public GameObject[] map;
    // Start is called before the first frame update
    void Start()
    {
        // Resets time, since the fall handler leaves timeScale at 0.
        Time.timeScale = 1;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// A road-tagged trigger hit means the vehicle fell. Time freezes and game over shows.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if(other.tag == "road")
        {
            Debug.Log("tuktuk fell");
            Time.timeScale = 0;
            gameOver.SetActive(true);
            // map needs at least three entries, and only the first three are hidden.
            map[0].SetActive(false);
            map[1].SetActive(false);
            map[2].SetActive(false);
        }
    }
}
