/*
 * Loads the MainMenu scene on a completed click, with the same press scaling and click sound as
 * the other buttons.
 */
using UnityEngine;

public class BackToMainMenuButton : MonoBehaviour {

	Animator anim;
	bool pressed;
	bool backToMenuPressed;
	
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
		pressed = false;
		this.transform.localScale = new Vector3(1f,1f,0f);
	}
	
	void OnMouseUp()
	{
		if(pressed)
		{
			this.transform.localScale = new Vector3(1f,1f,0f);
			pressed = false;
			backToMenuPressed = true;
			Application.LoadLevel("MainMenu");
		}
	}
	
	void Update()
	{
		if(backToMenuPressed)
		{
			// Runs on every frame once the flag is set, so the fader's EndScene keeps being called
			// after the release.
			GameObject.Find("ScreenFader").GetComponent<SceneFadeInOut>().EndScene();
		}
	}
}
