/*
 * When the player enters the trigger, adds amount notches through the BatteryIndicator's
 * BatteryScript and increments the shared batteriesCollected count. It also plays particles, a
 * collect animation at 2.5 times speed and, with sound on, a sound.
 */
using UnityEngine;

public class BatteryPrefabScript : MonoBehaviour {

	public int amount;
	public GameObject batteryParticle;

	void OnTriggerEnter(Collider col)
	{
		if (col.tag == "Player") 
		{
			batteryParticle.particleSystem.Play();
			GameObject.Find ("BatteryIndicator").GetComponent<BatteryScript> ().IncreaseBatteryLevel (amount);
			transform.Find("BatteryAnimationHolder").animation["BatteryCollectAnimation"].speed = 2.5f;

			transform.Find("BatteryAnimationHolder").animation.Play("BatteryCollectAnimation");
			GlobalVariables.batteriesCollected ++;
			if(SoundManager.sound)
			{
				SoundManager.batteryCollectSound.audio.Play();
			}
		}
	}
}
