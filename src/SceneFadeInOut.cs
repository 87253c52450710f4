/*
 * A full-screen GUITexture overlay fades to clear when the scene starts. On the first launch, when
 * no GPHeight is saved, the fade waits 2 s while the resolution check runs. EndScene advances one
 * fade-to-black step per call, so callers must call it every frame until it loads Level.
 */
using UnityEngine;
using System.Collections;

public class SceneFadeInOut : MonoBehaviour
{
    public bool sceneStarting = false;
    public float fadeInSpeed = 1.5f;
    public float fadeOutSpeed = 1.5f;

    void Awake()
    {
        // Sizing the inset to the screen lets the overlay cover the whole view.
        guiTexture.pixelInset = new Rect(0f, 0f, Screen.width, Screen.height);
        if (!PlayerPrefs.HasKey("GPHeight"))
        {
            StartCoroutine(FadeDelay());
        }
        else
        {
            sceneStarting = true;
        }
    }

    IEnumerator FadeDelay()
    {
        yield return new WaitForSeconds(2f);
        sceneStarting = true;
    }

    void Update()
    {
        if (sceneStarting)
        {
            StartScene();
        }
    }

    void FadeToClear()
    {
        // Lerping from the current color makes each frame close a fixed fraction of the remaining
        // gap, e.g. 1.5 × 0.016 closes 2.4%. Because it never reaches zero exactly, StartScene
        // ends at an alpha of 0.03.
        guiTexture.color = Color.Lerp(guiTexture.color, Color.clear, fadeInSpeed * Time.deltaTime);
    }

    void FadeToBlack()
    {
        guiTexture.color = Color.Lerp(guiTexture.color, Color.black, fadeOutSpeed * Time.deltaTime);
    }

    void StartScene()
    {
        FadeToClear();
        if (guiTexture.color.a <= 0.03f)
        {
            guiTexture.color = Color.clear;
            guiTexture.enabled = false;
            sceneStarting = false;
        }
    }

    public void EndScene()
    {
        guiTexture.enabled = true;
        FadeToBlack();
        if (guiTexture.color.a >= 0.95f)
        {
            Application.LoadLevel("Level");
        }
    }
}
