/*
 * Connects the game to the Android side. Each public request method gets
 * UnityPlayer.currentActivity through AndroidJavaClass and calls a method on it named after the
 * request, passing IDs as strings inside a try/catch. The private one-string handlers are not
 * called from this class. They interpret status strings such as Ready or NotReady, several packed
 * as status#ID and split on '#', and mostly just log. Ready notices for the banner, for start
 * interstitial 3 and for stickee ads trigger a show call at once. The object renames itself,
 * persists across scenes, and is found lazily through Instance.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class ZenvirixCMS : MonoBehaviour 
{ 
	private string optionID;
	private string fieldID;
	/// <summary>
	/// Cached singleton, filled on the first Instance access.
	/// </summary>
	private static ZenvirixCMS instance = null;
	/// <summary>
	/// Written only by OnCMSReady.
	/// </summary>
	public static bool CMSinitialized = false;
	/// <summary>
	/// Set true on the first Ready banner notice and never cleared in this class.
	/// </summary>
	public static bool bannerReady = false;
	public static ZenvirixCMS Instance
	{
		get
		{
			// Looked up lazily with FindObjectOfType. If no ZenvirixCMS is loaded it stays null
			// and the lookup is retried on the next access.
			if(instance==null)
				instance = FindObjectOfType(typeof(ZenvirixCMS )) as ZenvirixCMS ;
			
			return instance;
		}
	}
	private static Dictionary <string,int> keyCounts1;
	private static Dictionary <string,int> keyCounts2;
	private static Dictionary <string,int> keyCounts3;
	private static Dictionary <string,int> keyCounts4;
	private static Dictionary <string,int> keyCounts5;
	private static Dictionary <string,int> keyCounts6;
	private static Dictionary <string,int> keyCounts7;
	private static Dictionary <string,int> keyCounts8;
	private static Dictionary <string,int> keyCounts9;
		
	void Awake () 
	{
		// Gives the object the fixed name ZenvirixCMS, whatever it was called in the scene.
		gameObject.name = GetType().Name;
		// Survives scene loads such as the LoadLevel calls in the buttons.
		DontDestroyOnLoad(gameObject);
	}
	void Start()
	{
		
	}

	/// <summary>
	/// Packs the event into one string for the activity's FlurryEvent method. Unlike the other
	/// calls, failures here are swallowed without a log.
	/// </summary>
	public void FlurryEvent(string eventName, string key , string parameter) 
	{
		try 
		{
			// Both Java handles are created fresh for each call and disposed by the using blocks
			// when it returns.
			using (var actClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using(AndroidJavaObject context = actClass.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					// For example, ("Crash", "meters", "120") becomes Crash#meters#120.
					string concatenated = eventName + "#" + key + "#" + parameter;
					context.Call("FlurryEvent" , concatenated);
				}
			}
		}
		catch
		{
		}	
	}

	private void OnCMSReady(string msg)
	{
		// Only the exact strings true and false change CMSinitialized; anything else is logged and
		// leaves the flag unchanged.
		switch(msg)
		{
			case "true":
			Debug.Log("CMS je inicijalizovan :)");
			CMSinitialized = true;
				break;
			case "false":
			Debug.Log("Doslo je do greske, CMS jos uvek nije inicijalizovan!");
			CMSinitialized = false;				
				break;
			default:
			Debug.Log("GRESKA. Lose prosledjena poruka f-ji OnCMSReady");
				break;
		}
	}

	private void ShowMessage(string msg)
	{
		Debug.Log("showMessage " + msg);
	}
	
	private void ReturnedValueFromServer(string msg)
	{
		// Expects value#optionID#fieldID. A message with fewer than three parts throws
		// IndexOutOfRangeException, which is not caught here.
		string[] values = msg.Split('#');
		var returnedValue = values[0];
		var option_ID = values[1];
		var field_ID = values[2];

		// Only option 10 with field 83 is recognized, and even that value is only logged. For
		// example, 42#10#83 logs 42, while 42#10#84 logs an error.
		switch(option_ID)
		{
			case "10":
			{
				switch(field_ID)
				{
					case "83":
						Debug.Log("Procitana vrednost sa servera je: " + returnedValue + " , za optionID: " + option_ID + " , za fieldID: " + field_ID);
						break;

					default:
						Debug.Log("GRESKA. Lose prosledjena field_ID f-ji ReturnedValueFromServer iz Native dela");
						break;
				}
				break;
			}
			default:
				Debug.Log("GRESKA. Lose prosledjena option_ID f-ji ReturnedValueFromServer iz Native dela");
				break;
		}
	}
	
	private void BannerStatus(string message)
	{
		// Ready sets the banner flag and shows banner 1 at once. BannerShown is accepted silently.
		switch(message)
		{
			case "Ready":
				Debug.Log("BANNER READY");
				bannerReady = true;
				ShowBanner (1);
				break;
			case "NotReady":
				Debug.Log("BANNER UNAVAILABLE");
				break;
			case "BannerShown":
				break;
			default:
				Debug.Log("GRESKA. Lose prosledjena poruka f-ji BannerStatus");
				break;				
		}
	}
	
	private void VideoRewardStatus(string fullMessage)
	{			
		// Arrives as message#ID. Only ID 5 is handled, and Reward is accepted without any action
		// or log.
		string[] values = fullMessage.Split('#');
		var message = values[0];				
		var VRstatus_ID = values[1];
		switch(VRstatus_ID)
		{
			case "5":
			{
				switch(message)
				{
					case "Ready":
						Debug.Log("VIDEO IS READY ID " + VRstatus_ID);
						break;
					case "NotReady":
						Debug.Log("VIDEO IS NOT READY ID " + VRstatus_ID);
						break;
					case "Started":
						Debug.Log("VIDEO AD STARTED");
						break;
					case "Ended":
						Debug.Log("VIDEO AD ENDED");
						break;
					case "Reward":
						break;
					default:
						Debug.Log("Losa poruka prosledjena VideoADAlert-u za ID: " + VRstatus_ID);
						break;
				}
			}	
				break;
			default:
				Debug.Log("Lose prosledjen ID " + VRstatus_ID + " VideoADAlert-u");
				break;
		}
	}

	private void ADstatus(string fullMessage)
	{
		// Same message#ID format; both parts are only logged.
		string[] values = fullMessage.Split('#');
		var message = values[0];
		var statusID = values[1];
		switch(message)
		{
			case "Ready":
				Debug.Log("Reklama sa ID: " + statusID + " je spremna");
				break;
			case "NotReady":
				Debug.Log("Reklama sa ID: " + statusID + " nije spremna");
				break;
			default:
				Debug.Log("GRESKA. Lose prosledjena poruka f-ji ADstatus");
				break;				
		}
	}
	
	private void InterstitialStatus(string fullMessage)
	{
		string[] values = fullMessage.Split('#');
		var message = values[0];
		var ISstatus_ID = values[1];
		switch(message)
		{
			case "Ready":

				// A Ready for ID 3 issues ShowStartInterstitial(3) again; Ready for any other ID
				// is only logged.
				if(ISstatus_ID == "3")
				{
					ShowStartInterstitial(3);
				}
				
				Debug.Log("Interstitial sa ID-jem: " + ISstatus_ID + " je dostupan");
				
				break;
			case "NotReady":
				Debug.Log("Interstitial sa ID-jem: " + ISstatus_ID + " nije dostupan");
				break;
			default:
				// Any unrecognized message for ID 3 quits the application before the error is
				// logged.
				if(ISstatus_ID == "3")
				{
					Application.Quit();
				}
				Debug.Log("GRESKA. Lose prosledjena poruka f-ji InterstitialStatus");
				break;				
		}
	}

	private void StickeeStatus(string fullMessage)
	{
		string[] values = fullMessage.Split('#');
		var message = values[0];
		var ISstatus_ID = values[1];
		switch(message)
		{
			// Ready shows the stickee ad with the same ID. int.Parse throws FormatException if the
			// ID is not numeric.
			case "Ready":
				Debug.Log("StickeeAd sa ID-jem: " + ISstatus_ID + " je dostupan");
				
				//here we need to try to show it

				ShowStickeeAds(int.Parse(ISstatus_ID));

				break;
			case "NotReady":
				Debug.Log("StickeeAd sa ID-jem: " + ISstatus_ID + " nije dostupan");
				break;
			default:
				Debug.Log("GRESKA. Lose prosledjena poruka f-ji InterstitialStatus");
				break;				
		}
	}

	private void CurrentTime(string date)
	{
		Debug.Log("Trenutno vreme na serveru je: " + date);
	}

	public void IsBannerAvailable(int ID)
	{
		
		try
		{
			using (var actClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using(AndroidJavaObject context = actClass.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					context.Call("IsBannerAvailable" , ID.ToString());
				}
			}
		}
		catch
		{
			// Every exception is caught and logged with the same generic message, which does not
			// name the failed call.
			Debug.Log("Error Contacting Android!");
		}	
	}

	/// <summary>
	/// The ID is sent as its decimal string, so 1 becomes "1". PlayButton and the Ready banner
	/// notice both use ID 1.
	/// </summary>
	public void ShowBanner(int ID)
	{
		
		try
		{
			using (var actClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using(AndroidJavaObject context = actClass.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					context.Call("ShowBanner" , ID.ToString());
				}
			}
		}
		catch
		{
			Debug.Log("Error Contacting Android!");
		}	
	}

	/// <summary>
	/// Takes no ID, unlike ShowBanner.
	/// </summary>
	public void HideBanner()
	{
		try 
		{
			using (var actClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using(AndroidJavaObject context = actClass.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					context.Call("HideBanner");
				}
			}
		}
		catch
		{
			Debug.Log("Error Contacting Android!");
		}	
	}
	
	public void IsInterstitialAvailable(int ID)
	{
		
		try
		{
			using (var actClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using(AndroidJavaObject context = actClass.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					context.Call("IsInterstitialAvailable" , ID.ToString());
				}
			}
		}
		catch
		{
			Debug.Log("Error Contacting Android!");
		}	
	}

	public void ShowInterstitial(int ID)
	{
		
		try
		{
			using (var actClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using(AndroidJavaObject context = actClass.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					context.Call("ShowInterstitial" , ID.ToString());
				}
			}
		}
		catch
		{
			Debug.Log("Error Contacting Android!");
		}	
	}

	/// <summary>
	/// A separate Java entry from ShowInterstitial. PlayButton and InterstitialStatus both call it
	/// with ID 3.
	/// </summary>
	public void ShowStartInterstitial(int ID)
	{
		
		try
		{
			using (var actClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using(AndroidJavaObject context = actClass.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					context.Call("ShowStartInterstitial" , ID.ToString());
				}
			}
		}
		catch
		{
			Debug.Log("Error Contacting Android!");
		}	
	}
	
	public void IsVideoRewardAvailable(int ID)
	{
		try
		{
			using (var actClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using(AndroidJavaObject context = actClass.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					context.Call("IsVideoRewardAvailable" , ID.ToString());
				}
			}
		}
		catch
		{
			Debug.Log("Error Contacting Android!");
		}		
	}
	
	public void ShowVideoReward(int ID)
	{
		try
		{
			using (var actClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using(AndroidJavaObject context = actClass.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					context.Call("ShowVideoReward" , ID.ToString());
				}
			}
		}
		catch
		{
			Debug.Log("Error Contacting Android!");
		}
	}

	/// <summary>
	/// Also called from StickeeStatus, with the ID parsed back from a Ready message.
	/// </summary>
	public void ShowStickeeAds(int ID)
	{
		try
		{
			using (var actClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using(AndroidJavaObject context = actClass.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					context.Call("ShowStickeeAds" , ID.ToString());
				}
			}
		}
		catch
		{
			Debug.Log("Error Contacting Android!");
		}
	}

	public void HideStickeeAds(int ID)
	{
		try
		{
			using (var actClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using(AndroidJavaObject context = actClass.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					context.Call("HideStickeeAds" , ID.ToString());
				}
			}
		}
		catch
		{
			Debug.Log("Error Contacting Android!");
		}
	}

	public void IsStickeeAdsAvailable(int ID)
	{
		try
		{
			using (var actClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using(AndroidJavaObject context = actClass.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					context.Call("IsStickeeAdsAvailable" , ID.ToString());
				}
			}
		}
		catch
		{
			Debug.Log("Error Contacting Android!");
		}
	}
	
	/// <summary>
	/// Takes no arguments and returns nothing. The CurrentTime handler only logs a time string it
	/// is given.
	/// </summary>
	public void GetCurrentTimeFromServer()
	{
		try
		{
			using (var actClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using(AndroidJavaObject context = actClass.GetStatic<AndroidJavaObject>("currentActivity"))
				{		
					context.Call("GetCurrentTimeFromServer");	
				}
			}
		}
		catch
		{
			Debug.Log("Error Contacting Android!");
		}
	}
	
	/// <summary>
	/// Calls the lowercase Java name getValueFromServer with both IDs as strings. For example, (10,
	/// 83) sends "10" and "83", the only pair ReturnedValueFromServer recognizes.
	/// </summary>
	public void GetValueFromServer(int serverOptionID , int serverFieldID)
	{
		try
		{
			using (var actClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using(AndroidJavaObject context = actClass.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					context.Call("getValueFromServer" , serverOptionID.ToString() , serverFieldID.ToString());	
				}
			}
		}
		catch
		{
			Debug.Log("Error Contacting Android!");
		}
	}

	/// <summary>
	/// Needs SetOptionIDByButton and SetFieldIDByButton to run first. Until both have run the
	/// fields are null, so ToString throws and the catch logs the error.
	/// </summary>
	public void GetValueFromServerByButton()
	{
		try
		{
			using (var actClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using(AndroidJavaObject context = actClass.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					context.Call("getValueFromServer" , optionID.ToString() , fieldID.ToString());	
				}
			}
		}
		catch
		{
			Debug.Log("Error Contacting Android!");
		}
	}
	
	/// <summary>
	/// Stores the ID as a string for the next GetValueFromServerByButton call; a later call
	/// overwrites it.
	/// </summary>
	public void SetOptionIDByButton(int option_ID)
	{
		optionID = option_ID.ToString();
	}
	
	public void SetFieldIDByButton(int field_ID)
	{
		fieldID = field_ID.ToString();
	}

	public void IsADreadyForActionForID(int ID)
	{
		try
		{
			using (var actClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using(AndroidJavaObject context = actClass.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					context.Call("IsADreadyForActionForID" , ID.ToString());
				}
			}
		}
		catch
		{
			Debug.Log("Error Contacting Android!");
		}
	}
}
