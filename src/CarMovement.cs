/*
 * Drives the tagged player car: each physics step moves it forward at the shared speed, taps
 * switch it between three lanes, speed rises at regular distances, and hitting an obstacle stops
 * the run. Only the forward translation runs until GlobalVariables.gameStarted is set elsewhere.
 * While the tutorial flag is on, taps are ignored and distance is not counted.
 */
using UnityEngine;

public class CarMovement : MonoBehaviour {

	public int lane;
	public float lanesDistance;
	public float smooth;
	public float newPosition_x;
	public float moveDelay;
	float nextMove;
	public float driveDistance;
	public bool dead;
	bool speedUpdated;
	public int speedUpDistance;
	public bool tutorial;
	int startPosition;
	Animator anim;

	void Start()
	{
		speedUpdated = false;
		GlobalVariables.gameStarted = false;
		lane = 0;
		dead = false;
		newPosition_x = 0;
		GlobalVariables.speed = 0;
		anim = GetComponentInChildren<Animator> ();
		// A stored Tutorial value of 1 means the tutorial is done. Any other value runs it and
		// sets the distance offset to 45, so later counting starts from z 45.
		if (PlayerPrefs.GetInt ("Tutorial") == 1) {
			tutorial = false;
		} else {
			tutorial = true;		
		}

		if (tutorial == true) {
			startPosition = 45;
		} else {
			startPosition = 0;
		}
	}



	void FixedUpdate(){
		transform.Translate(Vector3.forward * GlobalVariables.speed * Time.deltaTime);
	}

	void MoveCar()
	{
		// A tap on the right half moves one lane right and a tap on the left half one lane left,
		// kept within lanes -1 to 1. Further taps within moveDelay seconds are ignored.
		if (Input.GetMouseButtonDown (0) && Time.time > nextMove && tutorial == false) {
			nextMove = Time.time + moveDelay; 
			if (Input.mousePosition.x > Screen.width / 2){
				if (lane < 1) {
					lane++;
					anim.Play("CarTurnRight");
					if(SoundManager.sound)
					{
						SoundManager.carTurnSound.audio.Play();
					}
				}
			} else {
				if (lane > -1) {
					lane--;
					anim.Play("CarTurnLeft");
					if(SoundManager.sound)
					{
						SoundManager.carTurnSound.audio.Play();
					}
				}
			}
			if (lane <= -1) {
				newPosition_x = -lanesDistance;
			} else if (lane == 0) {
				newPosition_x = 0;
			} else {
				newPosition_x = lanesDistance;
			}
		}

		// Each frame x closes part of the gap to the lane target, so a turn settles over several
		// frames instead of snapping.
		float newX = Mathf.Lerp (transform.position.x, newPosition_x, smooth * Time.deltaTime);

		Vector3 pos = transform.position;
		pos.x = newX;
		transform.position = pos;
	}

	void ChangeSpeed(float speedUp)
	{
		if (GlobalVariables.speed < 25) {
			GlobalVariables.speed = GlobalVariables.speed + speedUp;		
		} 
	}

	void OnCollisionEnter(Collision col)
	{
		if (col.collider.tag == "Obstacle") 
		{
			Handheld.Vibrate();
			GlobalVariables.speed = 0;
			dead = true;
			GlobalVariables.gameOver = true;
			GetComponent<CarMovement> ().enabled = false;
			anim.SetTrigger("GameOver");
			if(GameObject.Find("InGameButtons") != null)
			{
				GameObject.Find ("InGameButtons").SetActive (false);
			}

		}
	}

	void UpdateSpeed()
	{
		if (GlobalVariables.speed < 25) {
			GlobalVariables.speed ++;
			speedUpdated = true;
		}
	}

	void Update () {
		if(GlobalVariables.gameStarted == false)
		{
			return;
		}
		MoveCar ();



		if (dead == false && tutorial == false) {
			GlobalVariables.driveDistance = (int)transform.position.z - startPosition;
		}

		if (dead == true) {
			GlobalVariables.speed = 0;
			GetComponent<CarMovement> ().enabled = false;
			rigidbody.AddForce(Vector3.forward * 500);
			if(GameObject.Find("InGameButtons") != null)
			{
				GameObject.Find ("InGameButtons").SetActive (false);
			}
		}

		// With speedUpDistance 100, speed rises by one at distance 0, 100, 200 and so on, up to
		// 25. The flag blocks repeats while the distance stays on that value and is cleared at
		// remainder 5.
		if (GlobalVariables.driveDistance % speedUpDistance == 0 && speedUpdated == false) {
			UpdateSpeed();
		} else if (GlobalVariables.driveDistance % speedUpDistance - 5 == 0 ){
			speedUpdated = false;
		}
	}
}
