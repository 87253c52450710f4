/*
 * Picks and remembers a screen resolution for the device. The first Awake stores the native size
 * under the RR keys. If no GP size is saved yet, it samples a smoothed frame time for 2 s. It then
 * chooses a resolution from the measured fps and the height-to-width ratio, and saves it under the
 * GP keys. On later launches the saved GP size is applied right away and the object is destroyed.
 */
using UnityEngine;
using System.Collections;

public class PhoneSpecificationCheck : MonoBehaviour{  
	/// <summary>
	/// Exponential moving average of frame time kept by Update, e.g. average 0.020 s and a 0.030 s
	/// frame gives 0.020 + 0.001 = 0.021.
	/// </summary>
	private float deltatime;
	private float fps;
    private int times = 0;

    void Awake()
    {
        // Written only when absent, so later runs never overwrite the first recorded size.
        if (!PlayerPrefs.HasKey("RRHeight"))
        {
            PlayerPrefs.SetInt("RRHeight", Screen.height);
        }
        if (!PlayerPrefs.HasKey("RRWidth"))
        {
            PlayerPrefs.SetInt("RRWidth", Screen.width);
        }
        // The presence of GPHeight means calibration already happened, and SceneFadeInOut uses the
        // same check to decide whether to delay its fade.
        if (!PlayerPrefs.HasKey("GPHeight"))
        {
            StartCoroutine(FpsCount());
        }
        else
        {
            ChangeResolutionFromPrefs();
        }
    }

    public void ChangeResolutionFromPrefs()
    {
        Screen.SetResolution(PlayerPrefs.GetInt("GPWidth"), PlayerPrefs.GetInt("GPHeight"), true);
        Destroy(this.gameObject);
    }

    IEnumerator FpsCount()
    {
        yield return new WaitForSeconds(2f);
        // E.g. an average of 0.025 s gives 40 fps, below 50, so the device takes the downscaling
        // path.
        fps = 1f / deltatime;
        if(fps < 50)
        {
            StartCoroutine(ChangeResolutionToLower());
        }
        else
        {
            StartCoroutine(ChangeResolutionToLowerIfFullHD());
        }
    }

    IEnumerator ChangeResolutionToLowerIfFullHD()
    {
        // Inverting the width-over-height aspect gives height over width; 1920x1080 yields 0.5625,
        // inside the 0.5 to 0.572 band.
        float aspect = 1f / Camera.main.aspect;
        if(0.5f < aspect && aspect < 0.572f)
        {
            if (Screen.height > 1000)
            {
                Screen.SetResolution(1280, 720, true);
                PlayerPrefs.SetInt("GPWidth", 1280);
                PlayerPrefs.SetInt("GPHeight", 720);
            }
            else
            {
                PlayerPrefs.SetInt("GPWidth", Screen.width);
                PlayerPrefs.SetInt("GPHeight", Screen.height);
            }
        }
        else
        {
            PlayerPrefs.SetInt("GPWidth", Screen.width);
            PlayerPrefs.SetInt("GPHeight", Screen.height);
        }
        yield return new WaitForSeconds(2f);
        // This path does not reload the level, and any size change comes only from SetResolution.
        Destroy(this.gameObject);
    }

    IEnumerator ChangeResolutionToLower()
    {
        float aspect = 1f / Camera.main.aspect;
        // The current size is saved first, so bands that set nothing, such as a ratio of 0.9 or
        // more or a height of 450 or less in the first band, keep the native size.
        PlayerPrefs.SetInt("GPWidth", Screen.width);
        PlayerPrefs.SetInt("GPHeight", Screen.height);
        if (0.5f < aspect && aspect < 0.572f)
        {
            if (Screen.height > 1000)
            {
                Screen.SetResolution(1280, 720, true);
                PlayerPrefs.SetInt("GPWidth", 1280);
                PlayerPrefs.SetInt("GPHeight", 720);
            }
            else if (Screen.height > 700)
            {
                Screen.SetResolution(800, 480, true);
                PlayerPrefs.SetInt("GPWidth", 800);
                PlayerPrefs.SetInt("GPHeight", 480);
            }
            else if (Screen.height > 520)
            {
                Screen.SetResolution(720, 405, true);
                PlayerPrefs.SetInt("GPWidth", 720);
                PlayerPrefs.SetInt("GPHeight", 405);
            }
            else if (Screen.height > 450)
            {
                Screen.SetResolution(720, 405, true);
                PlayerPrefs.SetInt("GPWidth", 720);
                PlayerPrefs.SetInt("GPHeight", 405);
            }
        }
        else if(0.572f <= aspect && aspect < 0.59f)
        {
            Screen.SetResolution(854, 500, true);
            PlayerPrefs.SetInt("GPWidth", 854);
            PlayerPrefs.SetInt("GPHeight", 500);
        }
        else if(0.59f <= aspect && aspect < 0.7f)
        {
            if (Screen.height > 750)
            {
                Screen.SetResolution(800, 480, true);
                PlayerPrefs.SetInt("GPWidth", 800);
                PlayerPrefs.SetInt("GPHeight", 480);
            }
            else
            {
                Screen.SetResolution(640, 400, true);
                PlayerPrefs.SetInt("GPWidth", 640);
                PlayerPrefs.SetInt("GPHeight", 400);
            }
        }
        else if(0.7f <= aspect && aspect < 0.9f)
        {
            // In this band 1600 tall becomes 1400x1050, 1200 becomes 800x600, 800 becomes 640x480,
            // and 700 or less stays native.
            if (Screen.height > 1400)
            {
                Screen.SetResolution(1400, 1050, true);
                PlayerPrefs.SetInt("GPWidth", 1400);
                PlayerPrefs.SetInt("GPHeight", 1050);
            }
            else if (Screen.height > 1000)
            {
                Screen.SetResolution(800, 600, true);
                PlayerPrefs.SetInt("GPWidth", 800);
                PlayerPrefs.SetInt("GPHeight", 600);
            }
            else if (Screen.height > 700)
            {
                Screen.SetResolution(640, 480, true);
                PlayerPrefs.SetInt("GPWidth", 640);
                PlayerPrefs.SetInt("GPHeight", 480);
            }
        }
        // The scene reloads with the GP keys now saved, so a later Awake takes the
        // ChangeResolutionFromPrefs path.
        Application.LoadLevel(Application.loadedLevel);
        yield return new WaitForSeconds(2f); 
        Destroy(this.gameObject);
    }

	void Update() {
		deltatime += (Time.deltaTime - deltatime) * 0.1f;		
	}
}
