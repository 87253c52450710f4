/*
 * Holds the game's shared static state, which the other scripts read and write. The first instance
 * survives scene loads and loads name, high score and games played from PlayerPrefs; later copies
 * destroy themselves. Every copy's Awake still resets startSpeed and gamePaused.
 */
using UnityEngine;

public class GlobalVariables : MonoBehaviour {

	public static float speed;
	public static float startSpeed; 
	public static int driveDistance;
	public static float startPosition;

	// Flaga informujaca czy gra juz sie rozpoczela
	public static bool gameStarted;

	// Flaga informujaca czy koniec toru juz przyjechal i wloczyla sie animacja zakonczenia gry
	public static bool finish;

	public static bool gamePaused;

	public static bool signInCheck = true;

	public static bool gameOver;

	public static int batteriesCollected;

	public static int starsCollected;

	public static string userName;

	public static int highScore;

	public static int gamesPlayed;

	public static int gamesInSession;

	public static bool fbInitiated;

	public static bool startInterstitialShown;

	public static GlobalVariables globalVariables;

	void Awake () 
	{
		if (globalVariables == null) 
		{
			DontDestroyOnLoad(gameObject);
			globalVariables = this;
		} 
		else if (globalVariables != this)
		{
			Destroy(gameObject);
		}
		startSpeed = 12;
		gamePaused = false;
	}

	// Use this for initialization
	void Start () {
		startPosition = 0;
		driveDistance = 0;
		batteriesCollected = 0;
		if (PlayerPrefs.HasKey ("Name")) {
			userName = PlayerPrefs.GetString("Name");
		}
		if (PlayerPrefs.HasKey ("HighScore")) {
			highScore = PlayerPrefs.GetInt ("HighScore");
		} else {
			highScore = 0;
		}
		// On first launch Tutorial is seeded with 0, which CarMovement reads as the tutorial still
		// to run.
		if (!PlayerPrefs.HasKey ("Tutorial")) {
						PlayerPrefs.SetInt ("Tutorial", 0);
				} 
		if (PlayerPrefs.HasKey ("GamesPlayed")) {
			gamesPlayed = PlayerPrefs.GetInt ("GamesPlayed");
				} else {
					gamesPlayed = 0;
				}
	}
}
