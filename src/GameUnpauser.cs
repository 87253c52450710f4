/*
 * Flips LevelManager.popupActive and plays the countdown animation when the flag ends up false. It
 * also plays the menu-appear sound when sound is on.
 */
using UnityEngine;

public class GameUnpauser : MonoBehaviour {

	public GameObject countdownAnimation;

	void GameUnpause()
	{
		LevelManager.popupActive = !LevelManager.popupActive;

		if (LevelManager.popupActive == false) 
		{
			countdownAnimation.animation.Play();
		}
	}

	void PlayMenuAppearSound()
	{
		if(SoundManager.sound)
		{
			SoundManager.menuAppearSound.audio.Play();
		}
	}
}
