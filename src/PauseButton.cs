/*
 * Pauses a running game from three triggers: a click on this button, the application being paused,
 * and the Escape key. Each path disables the player's CarMovement, sets gamePaused and clears
 * gameStarted. It then swaps the button's two child sprites and fills the popup's high score and
 * distance texts. It shows the continue button instead of replay, plays PopupArriving forwards,
 * stops the engine sound and freezes the AnimationHolder animator. Clearing gameStarted also turns
 * off this button's collider in Update, so the button cannot be clicked while the game is paused.
 */
using UnityEngine;

public class PauseButton : MonoBehaviour {

	bool pressed ;
	public GameObject player;
	public GameObject pausePopup ;
	public GameObject continueButton , replayButton;
	GameObject highScoreText;
	
	public void Start () 
	{
		highScoreText = GameObject.Find("HighScore");
		player = GameObject.Find("PlayerCar");
		pressed = false;
		Camera cam = GameObject.Find("AdditionalCamera").GetComponent<Camera>();
		// Pins the parent to the top-left corner of AdditionalCamera's view. The x comes from
		// viewport (0,0) and the y from viewport (0,1), and the button keeps its own z.
		this.transform.parent.gameObject.transform.position = new Vector3(cam.ViewportToWorldPoint(new Vector3(0f,0f,0f)).x , cam.ViewportToWorldPoint(new Vector3(0f,1f,0f)).y , this.transform.position.z);
	}
	
	void OnMouseDown()
	{
		// Presses are ignored once the car is dead. While the button is held, car control is
		// switched off.
		if(!player.GetComponent<CarMovement>().dead)
		{
			pressed = true;
			player.GetComponent<CarMovement>().enabled = false;
			
			if(SoundManager.sound)
			SoundManager.buttonSound.audio.Play();
		}
		
	}
	
	
	void OnMouseExit()
	{
		pressed = false;
		// Dragging off the button cancels the press and turns car control back on, unless the game
		// is already paused.
		if(!GlobalVariables.gamePaused)
			player.GetComponent<CarMovement>().enabled = true;
	}
	
	void OnMouseUp()
	{
		if(pressed && !player.GetComponent<CarMovement>().dead)
		{
			// This is a toggle, but only the paused branch does anything. The collider is off
			// whenever gameStarted is false, so an unpause click cannot reach this line.
			GlobalVariables.gamePaused = !GlobalVariables.gamePaused;
			pressed = false;
			
			if(GlobalVariables.gamePaused)
			{
				GlobalVariables.gameStarted = false;
				transform.GetChild(0).GetComponent<SpriteRenderer>().enabled=false;
				transform.GetChild(1).GetComponent<SpriteRenderer>().enabled=true;
				highScoreText.GetComponent<TextMesh>().text = "High Score: " + PlayerPrefs.GetInt("HighScore").ToString();
				GameObject.Find("MetersText").GetComponent<TextMesh>().text = GlobalVariables.driveDistance.ToString();
				
				continueButton.SetActive(true);
				replayButton.SetActive(false);
				
				pausePopup.animation["PopupArriving"].speed = 1f;
				pausePopup.animation.Play("PopupArriving");
			
				if(SoundManager.sound)
				SoundManager.carEngineSound.audio.Stop();
				GameObject.Find("AnimationHolder").GetComponent<Animator>().speed = 0f;
			}
		}
	}
	
	void OnApplicationPause()
	{
		// Pauses only a started, unpaused game with a live car, so it never flips an existing
		// pause back off.
		if(!GlobalVariables.gamePaused && !player.GetComponent<CarMovement>().dead && GlobalVariables.gameStarted)
		{
			GlobalVariables.gamePaused = !GlobalVariables.gamePaused;
			player.GetComponent<CarMovement>().enabled = false;
			pressed = false;
			
			if(GlobalVariables.gamePaused)
			{
				GlobalVariables.gameStarted = false;
				transform.GetChild(0).GetComponent<SpriteRenderer>().enabled=false;
				transform.GetChild(1).GetComponent<SpriteRenderer>().enabled=true;
				highScoreText.GetComponent<TextMesh>().text = "High Score: " + PlayerPrefs.GetInt("HighScore").ToString();
				GameObject.Find("MetersText").GetComponent<TextMesh>().text = GlobalVariables.driveDistance.ToString();
				
				continueButton.SetActive(true);
				replayButton.SetActive(false);
				
				pausePopup.animation["PopupArriving"].speed = 1f;
				pausePopup.animation.Play("PopupArriving");
			
				if(SoundManager.sound)
				SoundManager.carEngineSound.audio.Stop();
				GameObject.Find("AnimationHolder").GetComponent<Animator>().speed = 0f;
			}
		}
	}
	
	void Update()
	{
		// The button is clickable only while gameStarted is true.
		if(GlobalVariables.gameStarted)
		GetComponent<BoxCollider>().enabled = true;
		else
			GetComponent<BoxCollider>().enabled = false;
		
		if(Input.GetKeyDown(KeyCode.Escape) && !GlobalVariables.gamePaused && !player.GetComponent<CarMovement>().dead && GlobalVariables.gameStarted)
		{
			player.GetComponent<CarMovement>().enabled = false;
			GlobalVariables.gamePaused = !GlobalVariables.gamePaused;
			pressed = false;
			
			if(GlobalVariables.gamePaused)
			{
				GlobalVariables.gameStarted = false;
				transform.GetChild(0).GetComponent<SpriteRenderer>().enabled=false;
				transform.GetChild(1).GetComponent<SpriteRenderer>().enabled=true;
				// Only the Escape path resets the popup title to PAUSE.
				pausePopup.transform.Find("GameOverText").GetComponent<TextMesh>().text = "PAUSE";
				
				highScoreText.GetComponent<TextMesh>().text = "High Score: " + PlayerPrefs.GetInt("HighScore").ToString(); 
				GameObject.Find("MetersText").GetComponent<TextMesh>().text = GlobalVariables.driveDistance.ToString();
				
				continueButton.SetActive(true);
				replayButton.SetActive(false);
				
				pausePopup.animation["PopupArriving"].speed = 1f;
				pausePopup.animation.Play("PopupArriving");
			
				if(SoundManager.sound)
				SoundManager.carEngineSound.audio.Stop();
				GameObject.Find("AnimationHolder").GetComponent<Animator>().speed = 0f;
			}
		}
	}
}
