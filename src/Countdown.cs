/*
 * Runs on the countdown object, whose animation plays when the Level loads and again when a paused
 * run is continued. Its events call PlayCountDownSound at each count and StartGame at the end,
 * which starts the run (or resumes it at the speed it had) and hands control back to the car.
 */
using UnityEngine;

public class Countdown : MonoBehaviour {

	void PlayCountDownSound()
	{
		if(SoundManager.sound)
		{
			SoundManager.countDownSound.audio.Play();
		}
	}

	void StartGame()
	{
		GlobalVariables.gamePaused = false;
		GlobalVariables.gameStarted = true;
		if(GlobalVariables.speed == 0)
		{
			GlobalVariables.speed = GlobalVariables.startSpeed;
		}
		GameObject.FindGameObjectWithTag("Player").GetComponent<CarMovement>().enabled = true;
		GameObject.Find("AnimationHolder").GetComponent<Animator>().speed = 1;
		if(SoundManager.sound)
		{
			SoundManager.carEngineSound.audio.Play();
		}
	}
}
