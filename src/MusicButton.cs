/*
 * Toggles the theme music. The musicOff sprite mirrors SoundManager.music, and each completed
 * click flips that flag, turns the ThemeSound audio on or off and saves the choice as the Music
 * pref.
 */
using UnityEngine;

public class MusicButton : MonoBehaviour {
	
	bool pressed;
	public GameObject musicOff;
	
	void Awake () 
	{
		// Syncs the off indicator with the current setting when the scene loads.
		if(!SoundManager.music)
		{
			musicOff.GetComponent<SpriteRenderer>().enabled=true;
		}
		else if(SoundManager.music)
		{
			musicOff.GetComponent<SpriteRenderer>().enabled=false;
		}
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
			pressed = false;
			this.transform.localScale = new Vector3(1f,1f,0f);
			if(SoundManager.music)
			{
				musicOff.GetComponent<SpriteRenderer>().enabled=true;
				GameObject.Find("ThemeSound").audio.enabled=false;
				SoundManager.music = false;
				// Stored as 0 or 1 in PlayerPrefs, so the choice is kept between runs.
				PlayerPrefs.SetInt("Music",0);
			}
			else if(!SoundManager.music)
			{
				musicOff.GetComponent<SpriteRenderer>().enabled=false;
				GameObject.Find("ThemeSound").audio.enabled=true;
				SoundManager.themeSound.audio.Play();
				SoundManager.music = true;
				PlayerPrefs.SetInt("Music",1);
			}
		}
	}
}
