/*
 * Sets normal time scale, then loads build-index 1 after five seconds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class splashimage : MonoBehaviour {


	// Use this for initialization
	void Start () {
		
		Time.timeScale = 1f;

		Invoke ("CallSplash", 5f);
	}

	void CallSplash(){
		SceneManager.LoadScene (1);
	}


}
