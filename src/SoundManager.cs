/*
 * Keeps a single SoundManager alive across scene loads. It looks up the named audio objects into
 * static fields that other scripts read, and it loads the Sound and Music prefs into static flags,
 * defaulting both to on. It starts the theme when music is on. OnLevelWasLoaded moves the object
 * depending on the loaded scene index.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{

    public static GameObject themeSound;
    public static GameObject buttonSound;
    public static GameObject countDownSound;
    public static GameObject carTurnSound;
    public static GameObject batteryCollectSound;
    public static GameObject batteryLowSound;
    public static GameObject carCrashSound;
    public static GameObject batteryExhaustedSound;
    public static GameObject menuAppearSound;
    public static GameObject highscoreSound;
    public static GameObject carEngineSound;

    public static SoundManager soundManager;
    public static bool sound;
    public static bool music;

    void Awake()
    {
        // The first instance survives loads; later ones destroy themselves, but Destroy takes
        // effect at the end of the frame, so the rest of this Awake still runs and repeats the
        // lookups.
        if (soundManager == null)
        {
            DontDestroyOnLoad(gameObject);
            soundManager = this;
        }
        else if (soundManager != this)
        {
            Destroy(gameObject);
        }
        themeSound = GameObject.Find("ThemeSound");
        buttonSound = GameObject.Find("ButtonSound");
        countDownSound = GameObject.Find("CountDownSound");
        carTurnSound = GameObject.Find("CarTurnSound");
        batteryCollectSound = GameObject.Find("BatteryCollectSound");
        batteryLowSound = GameObject.Find("BatteryLowSound");
        carCrashSound = GameObject.Find("CarCrashSound");
        menuAppearSound = GameObject.Find("MenuAppearSound");
        highscoreSound = GameObject.Find("HighScoreSound");
        batteryExhaustedSound = GameObject.Find("BatteryExhaustedSound");
        carEngineSound = GameObject.Find("CarEngineSound");
        // A missing key is stored as 1, so sound and music start enabled on a fresh install.
        if (!PlayerPrefs.HasKey("Sound"))
        {
            PlayerPrefs.SetInt("Sound", 1);
        }
        if (!PlayerPrefs.HasKey("Music"))
        {
            PlayerPrefs.SetInt("Music", 1);
        }
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            sound = true;
        }
        else
        {
            sound = false;
        }
        if (PlayerPrefs.GetInt("Music") == 1)
        {
            music = true;
        }
        else
        {
            music = false;
        }
        // Play restarts a clip, so the isPlaying check keeps the theme continuous when scenes
        // change.
        if (music == true && themeSound.audio.isPlaying == false)
        {
            themeSound.audio.Play();
        }
    }

    void Start()
    {
        if (themeSound.audio.enabled && music == true && themeSound.audio.isPlaying == false)
        {
            themeSound.audio.Play();
        }
    }

    void OnLevelWasLoaded(int level)
    {
        // Scene index 0 places the object at the origin and index 1 places it 25 units up.
        if (level == 0)
        {
            gameObject.transform.position = new Vector3(0f, 0f, 0f);
        }
        else if (level == 1)
        {
            gameObject.transform.position = new Vector3(0f, 25f, 0f);
        }
    }
}
