/*
 * Runs a three-vehicle selection screen, where touchCount chooses which entry of c is shown. next
 * and previous move touchCount, and each frame Update wraps it into 1–3 and activates the matching
 * object. CheckingTukTuk reads PlayerPrefs ownership flags to show either the select button or the
 * buy button with price. buyTukTuk sets a flag when money covers the price and otherwise flashes
 * the alert. select and back show the loading panel, fill the bar and change scene after three
 * seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Switch : MonoBehaviour {

	public GameObject[] c;
	public GameObject loading, game, price, buybtn, selectbtn, alert;
	public GameObject[] locks;
	private int touchCount;
	public Text money;
	public Slider loadingbar;
	bool status;


	// Use this for initialization
	void Awake(){
		AdManager.instence.InitialAds();

		GameObject.Find ("Select").SetActive (true);
		PlayerPrefs.SetInt ("tuktuk0", 1);
		PlayerPrefs.SetInt ("tuktuk1", 0);
		PlayerPrefs.SetInt ("tuktuk2", 0);

	}
	void Start () {
		GameObject.Find ("Main Menu").GetComponent<AudioSource> ().volume = PlayerPrefs.GetFloat ("gamevolume");
		GameObject.Find ("Main Menu").GetComponent<AudioSource> ().Play ();

		money.text = PlayerPrefs.GetInt ("money").ToString ();
	
		touchCount = 1;

	
	}

	void Update () {
		// This runs before touchCount is applied, so the buttons and price follow the vehicle that
		// was active last frame.
		CheckingTukTuk ();
		if (c [1].activeSelf) {
			price.transform.GetChild (0).transform.GetComponent<Text> ().text = "250";
		}
		if (c [2].activeSelf) {
			price.transform.GetChild (0).transform.GetComponent<Text> ().text  =  "500";
		}

		if (status) {
			// The bar gains 0.002 per frame, so at 60 frames per second it fills 0.12 per second.
			loadingbar.value = loadingbar.value + 0.002f;
		}
		// Wraps in both directions, so previous from 1 gives 0, which becomes 3, and next from 3
		// gives 4, which becomes 1.
		if (touchCount == 4) {
			touchCount = 1;
		}
		if (touchCount == 0) {
			touchCount = 3;
		}
		if (touchCount == 1) {
			c [0].SetActive (true);
			c [1].SetActive (false);
			c [2].SetActive (false);
			
		}
		if (touchCount == 2) {
			c [0].SetActive (false);
			c [1].SetActive (true);
			c [2].SetActive (false);
		}
		if (touchCount == 3) {
			c [0].SetActive (false);
			c [1].SetActive (false);
			c [2].SetActive (true);
		}
	}

	public void next(){
		touchCount++;
	}

	public void previous(){
		touchCount--;
	}

	public void select() {
		AdManager.instence.ShowUnityAd ();
		if (c [0].activeSelf) {

			// The stored choice is 1-based: c[0] is saved as 1 and c[2] as 3.
			PlayerPrefs.SetInt ("tuktuk", 1);
		} else if (c [1].activeSelf)
		{
			PlayerPrefs.SetInt ("tuktuk", 2);
		} else if (c [2].activeSelf) {
			PlayerPrefs.SetInt ("tuktuk", 3);
		
		}

		loading.SetActive (true);
		game.SetActive (false);
		status = true;


		// Delays the scene load so the loading panel and bar stay on screen for three seconds.
		Invoke ("changeScene", 3f);
	}



		 
	void changeScene(){
		Application.LoadLevel (2);

	}

	public void back(){
		AdManager.instence.ShowUnityAd ();
		loading.SetActive (true);
		game.SetActive (false);
		status = true;

		Invoke ("backtoMM", 3f);
	}

	void backtoMM(){
		Application.LoadLevel (0);
	}

	public  void CheckingTukTuk(){
		if (PlayerPrefs.GetInt ("tuktuk0") == 1 && c [0].activeSelf) {
			selectbtn.SetActive (true);
			buybtn.SetActive (false);
			price.SetActive (false);
		} 
		if (PlayerPrefs.GetInt ("tuktuk1") == 0 && c [1].activeSelf) {
			selectbtn.SetActive (false);
			buybtn.SetActive (true);
			price.SetActive (true);
		} 
		if (PlayerPrefs.GetInt ("tuktuk2") == 0 && c [2].activeSelf) {
			selectbtn.SetActive (false);
			buybtn.SetActive (true);
			price.SetActive (true);
		} 
		// Owned vehicles also hide their lock; locks[0] belongs to c[1] and locks[1] to c[2].
		if (PlayerPrefs.GetInt ("tuktuk1") == 1 && c [1].activeSelf) {
			selectbtn.SetActive (true);
			buybtn.SetActive (false);
			price.SetActive (false);
			locks[0].SetActive (false);
		}

		if (PlayerPrefs.GetInt ("tuktuk2") == 1 && c [2].activeSelf) {
			selectbtn.SetActive (true);
			buybtn.SetActive (false);
			price.SetActive (false);
			locks [1].SetActive (false);
		}

	}

	public void	buyTukTuk(){
		if (c [1].activeSelf) {
			if (PlayerPrefs.GetInt ("money") >= 250) {
				// Only the flag is set; the money value is read but left unchanged.
				PlayerPrefs.SetInt ("tuktuk1", 1);
			} else {
				StartCoroutine (alertDialog ());
			}
		} 
		if (c [2].activeSelf) {
			if (PlayerPrefs.GetInt ("money") >= 500) {
				PlayerPrefs.SetInt ("tuktuk2", 1);
			} else {
				StartCoroutine (alertDialog ());
			}
		}
	}

	IEnumerator alertDialog(){
		alert.SetActive (true);
		yield return new WaitForSeconds (2f);
		alert.SetActive (false);
	}
}
