/*
 * Runs the eight-notch battery gauge that limits a run. A timer starts at eight loss periods. One
 * notch is hidden each time the rounded-up time reaches a multiple of bateryLevelLossTime, and
 * pickups restore notches and time. The timer runs only while gameStarted is true, so tutorial
 * pauses stop the drain. When no notches remain, it sets the car's dead flag.
 */
using UnityEngine;
using System.Collections.Generic;

public class BatteryScript : MonoBehaviour {

	public GameObject BatteryNotch1;
	public GameObject BatteryNotch2;
	public GameObject BatteryNotch3;
	public GameObject BatteryNotch4;
	public GameObject BatteryNotch5;
	public GameObject BatteryNotch6;
	public GameObject BatteryNotch7;
	public GameObject BatteryNotch8;
	public GameObject BatteryPic;
	public GameObject CarLights;
	public int bateryLevelLossTime;


	List<GameObject> notchesLeft;
	public int lastBatteryBarIndex;

	bool decreaseIndexOnce;
	public float time;

	public GameObject player;
	
	void Awake(){
		player = GameObject.FindGameObjectWithTag("Player");
		CarLights = GameObject.Find("CarLights");

	}

	void Start () {

		Camera cam = GameObject.Find ("AdditionalCamera").GetComponent<Camera> ();

		// Places the gauge's parent at the top-right corner of the AdditionalCamera view and keeps
		// its own z.
		transform.parent.transform.position = new Vector3(cam.ViewportToWorldPoint(new Vector3(1.0004f,1,0)).x, cam.ViewportToWorldPoint(new Vector3(0,1.0004f,0)).y, transform.position.z);

		notchesLeft = new List<GameObject> ();
		notchesLeft.Add (BatteryNotch1);
		notchesLeft.Add (BatteryNotch2);
		notchesLeft.Add (BatteryNotch3);
		notchesLeft.Add (BatteryNotch4);
		notchesLeft.Add (BatteryNotch5);
		notchesLeft.Add (BatteryNotch6);
		notchesLeft.Add (BatteryNotch7);
		notchesLeft.Add (BatteryNotch8);
		lastBatteryBarIndex = notchesLeft.Count;
		decreaseIndexOnce = false;
		// One loss period per notch: with bateryLevelLossTime 5 the timer starts at 40 seconds.
		time = bateryLevelLossTime * 8;
	}

	//metoda zmniejsza poziom baterii
	void DecreaseBatteryLevel()
	{
		// Hides the highest visible notch by zeroing its sprite's alpha. Update calls this only
		// while lastBatteryBarIndex is above zero.
		Color color = notchesLeft[lastBatteryBarIndex - 1].transform.GetChild(0).transform.GetChild(0).GetComponent<SpriteRenderer>().color;
		color.a = 0;
		notchesLeft[lastBatteryBarIndex - 1].transform.GetChild(0).transform.GetChild(0).GetComponent<SpriteRenderer>().color = color;
		lastBatteryBarIndex--;

		//bateria miga przed wyczerpaniem
		if (time < 2 * bateryLevelLossTime)
		{
			// In the last two periods, each notch loss replays the blinking and the warning sound.
			// Otherwise the icon animation is set to its end and stopped and the headlight is
			// turned on, so the next loss after a pickup ends the warning.
			BatteryPic.animation.Play();
			CarLights.animation.Play();
			if(SoundManager.sound)
			{
				SoundManager.batteryLowSound.audio.Play();
			}
		}
		else
		{
			BatteryPic.animation["BatteryAnimation"].normalizedTime = 1f;
			BatteryPic.animation.Stop();
			CarLights.animation.Stop();
			if(SoundManager.sound)
			{
				SoundManager.batteryLowSound.audio.Stop();
			}
			CarLights.transform.GetChild(0).light.enabled = true;
		}
	}

	//metoda zwieksza poziom baterii
	public void IncreaseBatteryLevel(int amount)
	{
		//if a pokrywa przypadek gdy trzeba pokazac wiecej baterii niz mamy paskow
		//for zwieksza poziom baterii o amount
		if (lastBatteryBarIndex + amount > notchesLeft.Count)
		{
			for (int i = lastBatteryBarIndex; i < notchesLeft.Count; i++)
			{
				Color color = notchesLeft[i].transform.GetChild(0).transform.GetChild(0).GetComponent<SpriteRenderer>().color;
				color.a = 255;
				notchesLeft[i].transform.GetChild(0).transform.GetChild(0).GetComponent<SpriteRenderer>().color = color;
				notchesLeft[i].transform.GetChild(0).animation.Play("BatteryIncreaseAnimation");
			}
			time = bateryLevelLossTime * 8;
			lastBatteryBarIndex = notchesLeft.Count;
		}
		else if (time > 0)
		{
			// Otherwise notches index through index+amount-1 are shown, and each one adds one loss
			// period: index 3 plus 2 gives index 5.
			for (int i = lastBatteryBarIndex; i < lastBatteryBarIndex + amount; i++)
			{
				Color color = notchesLeft[i].transform.GetChild(0).transform.GetChild(0).GetComponent<SpriteRenderer>().color;
				color.a = 255;
				notchesLeft[i].transform.GetChild(0).transform.GetChild(0).GetComponent<SpriteRenderer>().color = color;
				notchesLeft[i].transform.GetChild(0).animation.Play("BatteryIncreaseAnimation");
			}
			time += amount * bateryLevelLossTime;
			lastBatteryBarIndex += amount;
		}
	}

	void Update () 
	{
		if (GlobalVariables.gameStarted == true) //aktywuje poziom baterii gdy gra sie rozpocznie
		{
			time -= Time.deltaTime;
			if (lastBatteryBarIndex > 0 && player.GetComponent<CarMovement>().dead == false && !GlobalVariables.finish)
			{
				// decreaseIndexOnce limits each multiple to one notch and is cleared once
				// ceil(time) moves off it. With a period of 5, a time in (34, 35] rounds to 35 and
				// removes one notch, and at 34 the flag clears.
				if (time != 0 && decreaseIndexOnce == false && Mathf.CeilToInt(time) % bateryLevelLossTime == 0)
				{
					decreaseIndexOnce = true;
					// Skips the eight-period mark, so a full gauge does not lose a notch as soon
					// as the timer starts.
					if (Mathf.CeilToInt(time) != bateryLevelLossTime * 8) 
					{
						DecreaseBatteryLevel();
					}
				}
				else if (Mathf.CeilToInt(time)%bateryLevelLossTime != 0)
				{
					decreaseIndexOnce = false;
				}
			}
			else // w sytuacji gdy ubiemy czas trwania baterii
			{
				// This branch also runs every frame after a crash or finish, and each time it
				// keeps the lights off and the warning sound stopped.
				player.GetComponent<CarMovement>().dead = true; //game over
				CarLights.animation.Stop();
				if(SoundManager.sound)
				{
					SoundManager.batteryLowSound.audio.Stop();
				}
				CarLights.transform.GetChild(0).light.enabled = false;
			}
		}
	}
}
