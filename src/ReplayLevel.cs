/*
 * Restarts the Level scene after a completed click. It resets the shared run state first, then
 * calls the fader's EndScene on each later frame.
 */
using UnityEngine;

public class ReplayLevel : MonoBehaviour {

	bool replayPressed;
	bool pressed;
	
	void Start () {
		pressed = false;
	}
	
	void OnMouseDown()
	{
		pressed = true;
		this.transform.localScale = new Vector3(0.9f,0.9f,0f);
		if(SoundManager.sound)
		SoundManager.buttonSound.audio.Play();
	}
	
	void OnMouseExit()
	{
		transform.localScale = new Vector3(1f,1f,0f);
		pressed = false;
	}
	
	void OnMouseUp()
	{
		if(pressed)
		{
			pressed = false;
			this.transform.localScale = new Vector3(1f,1f,0f);
			// Resets speed to 10 and clears finish, gameOver and driveDistance, so each replay
			// starts from the same values.
			GlobalVariables.speed = 10f;
			GlobalVariables.finish = false;
			GlobalVariables.gameOver = false;
			GlobalVariables.driveDistance = 0;
			replayPressed = true;
			Application.LoadLevel("Level");
		}
	}
	
	void Update()
	{
		if(replayPressed)
		{
			
			GameObject.Find("ScreenFader").GetComponent<SceneFadeInOut>().EndScene();
		}
	}
}
