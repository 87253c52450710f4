/*
 * Main menu play button. It shows banner 1 when it loads, starts the scene fade-out after a
 * completed click, and quits the app on Escape.
 */
using UnityEngine;

public class PlayButton : MonoBehaviour {
	bool pressed;
	bool playPressed;

	void Awake()
	{
		ZenvirixCMS.Instance.ShowBanner(1);
		// The static flag limits the start interstitial (ID 3) to once per application run,
		// however often this scene loads.
		if(!GlobalVariables.startInterstitialShown)
		{
			ZenvirixCMS.Instance.ShowStartInterstitial(3);
			GlobalVariables.startInterstitialShown = true;
		}
	}

	void Start () {
		pressed = false;
	}
	
	void OnMouseDown()
	{
		pressed = true;
		this.transform.localScale = new Vector3(1.35f,1.35f,0f);
		if(SoundManager.sound)
		SoundManager.buttonSound.audio.Play();
		
		// Cleared on press, even if the press is later cancelled by dragging off.
		GameObject.Find("ScreenFader").GetComponent<SceneFadeInOut>().sceneStarting = false;
	}
	
	void OnMouseExit()
	{
		pressed = false;
		this.transform.localScale = new Vector3(1.65f,1.65f,0f);
	}
	
	void OnMouseUp()
	{
		if(pressed)
		{
			pressed = false;
			this.transform.localScale = new Vector3(1.65f,1.65f,0f);
			playPressed = true;
		}
	}
	
	void Update()
	{
		if(playPressed)
		{
			GameObject.Find("ScreenFader").GetComponent<SceneFadeInOut>().EndScene();
		}
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			Application.Quit();
		}
	}
}
