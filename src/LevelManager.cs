/*
 * Runs the game-over flow for a level. Awake shows a banner, removes tutorial objects once the
 * Tutorial pref is 1, and starts the theme music; Start resets the per-run distance and battery
 * counters and caches scene text and button objects. Update polls the car's dead flag and the
 * battery's last bar index every frame. When either signals the end, it runs one game-over pass:
 * it plays sounds, delays the popup, rearranges the buttons, saves and shows the high score, bumps
 * the game counters and requests an interstitial.
 */
using UnityEngine;
using System.Collections;

public class LevelManager : MonoBehaviour
{
    public GameObject player;
    /// <summary>
    /// Static, so it keeps its value across scene loads; Start resets it to false for each new run.
    /// </summary>
    public static bool popupActive = false;
    public GameObject gameOver;
    public GameObject battery;
    /// <summary>
    /// Guard that limits the game-over block to one run, since the end condition stays true on
    /// every later frame.
    /// </summary>
    public bool popupOnce;
    private GameObject highScoreText;
    public GameObject continueButton;
    public GameObject replayButton;
    public float tempSpeed;
    public GameObject fireworks;
    public GameObject highscoreAnimation;
    private GameObject meterText;
    private GameObject pauseButton;
    public GameObject homeButton;
    public GameObject pauseSprite;
    public GameObject gameOverSprite;

    void Awake()
    {
		ZenvirixCMS.Instance.ShowBanner(1);
        player = GameObject.FindGameObjectWithTag("Player");
        // A value of 1 removes the tutorial-tagged objects, which matches ObjectDestroyer spawning
        // the tutorial sequence only when this key is not 1.
        if (PlayerPrefs.GetInt("Tutorial") == 1)
        {
            GameObject[] tutorials = GameObject.FindGameObjectsWithTag("Tutorial");
            foreach (GameObject tutorial in tutorials)
            {
                Destroy(tutorial);
            }
        }
        // The isPlaying check keeps a theme that is already playing from restarting when the level
        // loads.
        if (SoundManager.sound == true && SoundManager.themeSound.audio.isPlaying == false)
        {
            SoundManager.themeSound.audio.Play();
        }
    }

    void Start()
    {
        popupActive = false;
        tempSpeed = GlobalVariables.speed;
        highScoreText = GameObject.Find("HighScore");
        GlobalVariables.driveDistance = 0;
        GlobalVariables.batteriesCollected = 0;
        meterText = GameObject.Find("MetersText");
        pauseButton = GameObject.Find("PauseButton");
    }

    IEnumerator PopupWait()
    {
        // After a 0.7 s pause the popup clip is played forward at normal speed from the game-over
        // frame.
        yield return new WaitForSeconds(0.7f);
        gameOver.animation["PopupArriving"].speed = 1f;
        gameOver.animation.Play("PopupArriving");
    }

    IEnumerator HighscoreWait()
    {
        // This 2 s wait starts in the same frame as PopupWait, so the high-score fireworks come
        // about 1.3 s after the popup begins.
        yield return new WaitForSeconds(2f);
        if (SoundManager.sound == true)
        {
            SoundManager.highscoreSound.audio.Play();
        }
        highscoreAnimation.animation.Play();
        fireworks.particleSystem.Play();
    }

    void Update()
    {
        // An empty battery (bar index 0) ends the run just as a crash does.
        if (player.GetComponent<CarMovement>().dead == true || battery.GetComponent<BatteryScript>().lastBatteryBarIndex == 0)
        {
            if (!popupOnce)
            {
                popupOnce = true;
                if (battery.GetComponent<BatteryScript>().lastBatteryBarIndex == 0)
                {
                    // Marking the car dead makes an empty battery look like a crash to any code
                    // that reads the dead flag.
                    player.GetComponent<CarMovement>().dead = true;
                    gameOverSprite.SetActive(true);
                    pauseSprite.SetActive(false);
                    if (SoundManager.sound == true)
                    {
                        SoundManager.batteryExhaustedSound.audio.Play();
                        SoundManager.carEngineSound.audio.Stop();
                    }
                    player.transform.GetChild(0).GetComponent<Animator>().SetTrigger("OutOfGas");
                }
                else
                {
                    gameOverSprite.SetActive(true);
                    pauseSprite.SetActive(false);
                    if (SoundManager.sound == true)
                    {
                        SoundManager.carCrashSound.audio.Play();
                        SoundManager.carEngineSound.audio.Stop();
                    }
                }

                if (SoundManager.sound == true)
                {
                    SoundManager.themeSound.audio.Stop();
                }

                meterText.GetComponent<TextMesh>().text = GlobalVariables.driveDistance.ToString();
                StartCoroutine(PopupWait());
                // Disabling the pause collider stops the pause button from being tapped while the
                // game-over popup is up.
                pauseButton.GetComponent<BoxCollider>().enabled = false;
                continueButton.SetActive(false);
                // With continue hidden, home and replay sit symmetrically at x -0.92 and 0.92.
                homeButton.transform.localPosition = new Vector3(-0.92f, homeButton.transform.localPosition.y, homeButton.transform.localPosition.z);
                replayButton.SetActive(true);
                replayButton.transform.localPosition = new Vector3(0.92f, replayButton.transform.localPosition.y, replayButton.transform.localPosition.z);

                // GetInt returns 0 for a missing key, so the first run with any positive distance
                // sets a record. A tie keeps the old score with no celebration. For example,
                // stored 120 and driven 150 saves 150 and starts HighscoreWait.
                if (PlayerPrefs.GetInt("HighScore") >= GlobalVariables.driveDistance)
                {
                    highScoreText.GetComponent<TextMesh>().text = "High Score: " + PlayerPrefs.GetInt("HighScore");
                }
                else
                {
                    PlayerPrefs.SetInt("HighScore", GlobalVariables.driveDistance);
                    highScoreText.GetComponent<TextMesh>().text = "High Score: " + GlobalVariables.driveDistance;
                    StartCoroutine(HighscoreWait());
                }

                GlobalVariables.gamesPlayed++;
				GlobalVariables.gamesInSession++;

				ZenvirixCMS.Instance.ShowInterstitial(2);
            }
        }
    }
}
