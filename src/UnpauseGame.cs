/*
 * Resume button: a press shrinks it and plays a click, and moving off cancels the press. A release
 * after a press shows the pause button's first icon instead of its second. It then plays the pause
 * popup's PopupArriving animation backwards from its end to slide the popup away.
 */
using UnityEngine;

public class UnpauseGame : MonoBehaviour {
	
	private bool pressed;
	public GameObject pauseButton;
	public GameObject pausePopup;
	public GameObject counter;

	void OnMouseDown(){
		pressed = true;
		transform.localScale = new Vector3 (0.9f, 0.9f, 0);
		if(SoundManager.sound)
		{
			SoundManager.buttonSound.audio.Play();
		}
	}
	
	void OnMouseExit(){
		pressed = false;
		transform.localScale = new Vector3 (1, 1, 0);
	}

	void UnpauseGameClicked(){
		transform.localScale = new Vector3 (1, 1, 0);		
		pauseButton.transform.GetChild(0).GetComponent<SpriteRenderer> ().enabled = true;
		pauseButton.transform.GetChild(1).GetComponent<SpriteRenderer> ().enabled = false;
		pausePopup.animation["PopupArriving"].speed = -1f;
		pausePopup.animation["PopupArriving"].normalizedTime = 1;
		pausePopup.animation.Play("PopupArriving");
		
	}
	
	void OnMouseUp(){
		
		if(pressed)
		{
			pressed = false;
			UnpauseGameClicked();
		}
	}
}
