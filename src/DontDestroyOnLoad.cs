/*
 * Shows a loading screen, then opens the MainMenu scene. The bar and panel start hidden, appear
 * after delay seconds, and the scene loads after a second delay. Each frame the bar's fill moves
 * 3% of the way toward its target, which becomes full when the panel appears.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class DontDestroyOnLoad : MonoBehaviour {

	public GameObject loadingBar;
	float fillAmount;
	public GameObject loadingPanel;
	public float delay = 3;

	void Awake()
	{
		loadingBar.SetActive (false);
		loadingPanel.SetActive (false);
	}

	IEnumerator Start()
	{
		yield return new WaitForSeconds (delay);
		loadingBar.SetActive (true);
		loadingPanel.SetActive (true);
		fillAmount = 1f;
		StartCoroutine (LoadingFilling ());
	}

	IEnumerator LoadingFilling()
	{
		yield return new WaitForSeconds (delay);
		Application.LoadLevel("MainMenu");
	}

	void Update () {
		loadingBar.GetComponent<Image>().fillAmount = Mathf.Lerp(loadingBar.GetComponent<Image>().fillAmount, fillAmount, 0.03f);
	}
}
