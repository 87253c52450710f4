/*
 * Pauses the run at the tutorial battery: on player contact it freezes the AnimationHolder
 * animator, clears gameStarted, disables car movement and shows the battery popup. Two seconds
 * later it resumes all of these, turns off the car's tutorial flag, saves Tutorial as 1 so later
 * runs skip it, and destroys itself.
 */
using UnityEngine;
using System.Collections;

public class BatteryCollectTutorialPause : MonoBehaviour {

	GameObject player;

	GameObject collectBatteriesPopup;

	void Start()
	{
		player = GameObject.FindGameObjectWithTag ("Player");
		collectBatteriesPopup = GameObject.Find ("TutorialBatteryHolder").transform.GetChild (0).gameObject;
	}

	IEnumerator BatteryCollected()
	{
		yield return new WaitForSeconds (2);
		GlobalVariables.gamePaused = false;
		GlobalVariables.gameStarted = true;
		player.GetComponent<CarMovement> ().enabled = true;
		player.GetComponent<CarMovement> ().tutorial = false;
		// Speed -5 starting from normalizedTime 1 plays the popup animation backwards from its end
		// at five times speed, which hides the popup.
		collectBatteriesPopup.animation["TutorialBattery"].speed = -5f;
		collectBatteriesPopup.animation["TutorialBattery"].normalizedTime = 1f;
		collectBatteriesPopup.animation.Play ();
		PlayerPrefs.SetInt ("Tutorial",1);
		GameObject.Find ("AnimationHolder").GetComponent<Animator> ().speed = 1; 
		Destroy (gameObject);
	}

	void OnTriggerEnter(Collider col)
	{
		if (col.tag == "Player") {
			GameObject.Find ("AnimationHolder").GetComponent<Animator> ().speed = 0; 
			GlobalVariables.gamePaused = true;
			GlobalVariables.gameStarted = false;
			col.GetComponent<CarMovement>().enabled = false;
			collectBatteriesPopup.animation.Play(); 
			StartCoroutine(BatteryCollected());
		}
	}
}
