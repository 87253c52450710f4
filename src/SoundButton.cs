/*
 * Toggles all game audio. A press shrinks the button and plays a click. A release after a press
 * flips SoundManager.sound, enables or disables every AudioSource under the Sound object, shows or
 * hides the off icon and saves the choice as Sound 1 or 0. Awake sets the icon to match the
 * current setting.
 */
using UnityEngine;

public class SoundButton : MonoBehaviour {
	
	private bool pressed;

	public GameObject soundOff;

	Component[] sounds;

	void Awake()
	{
		if (SoundManager.sound == false) {
			soundOff.GetComponent<SpriteRenderer> ().enabled = true;			
		} else if (SoundManager.sound == true){
			soundOff.GetComponent<SpriteRenderer> ().enabled = false;			
		}
	}

	void Start()
	{
		sounds = GameObject.Find("Sound").GetComponentsInChildren<AudioSource>();
	}

	void OnMouseDown(){
		pressed = true;		
		transform.localScale = new Vector3 (0.9f, 0.9f, 0);
		if(SoundManager.sound)
		{
			SoundManager.buttonSound.audio.Play();
		}

	}
	
	/// <summary>
	/// Moving off the button cancels the press, so a later release does nothing.
	/// </summary>
	void OnMouseExit(){
		pressed = false;
		transform.localScale = new Vector3 (1, 1, 0);
	}
	void OnMouseUp(){
		
		if(pressed){
			pressed = false;
			transform.localScale = new Vector3 (1, 1, 0);
			if(SoundManager.sound){
				soundOff.GetComponent<SpriteRenderer>().enabled = true;
				foreach (AudioSource sound in sounds) 
				{
					sound.audio.enabled = false;
				}
				SoundManager.sound = !SoundManager.sound;
				PlayerPrefs.SetInt("Sound", 0);

			}else {
				soundOff.GetComponent<SpriteRenderer>().enabled = false;
				foreach (AudioSource sound in sounds) 
				{
					sound.audio.enabled = true;
				}
				SoundManager.sound = !SoundManager.sound;
				PlayerPrefs.SetInt("Sound", 1);
			}
		}
	}
}
