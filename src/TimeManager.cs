/*
 * Keeps the first TimeManager created in a static instance field.
 */
using UnityEngine;

public class TimeManager :  MonoBehaviour {
	public float[] timers;
	float timer;


	public static TimeManager instance = null;

	void Awake(){
		if (instance == null) {
			instance = this;
		}

	}
	

	
	public  void timeLevel1(){

	}

}
