/*
 * Scales the button to 0.9 while it is held and back to 1 on exit or release, and plays the shared
 * click sound when SoundManager.sound is on.
 */
using UnityEngine;

public class LeaderBoardButton : MonoBehaviour {

	bool pressed;
	float time;
	float timeUntilActive=1.7f;
	
	void Start () {
		pressed = false;
		time = 0f;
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
		pressed = false;
		this.transform.localScale = new Vector3(1f,1f,0f);
	}
	
	void OnMouseUp()
	{
		// A release counts only if the press is still active and more than 1.7 s have passed since
		// the last counted release; otherwise only the scale is restored.
		if(pressed && Time.time - time>timeUntilActive)
		{
			time = Time.time;
			pressed = false;
			this.transform.localScale = new Vector3(1f,1f,0f);
		}
		else
			this.transform.localScale = new Vector3(1f,1f,0f);
	}
}
