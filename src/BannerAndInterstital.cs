/*
 * A persistent singleton that forwards commands to the current Android activity. Each public
 * method gets the activity from UnityPlayer, calls a Java method with a command string or numbers,
 * and catches and logs any exception, so a failed call never reaches the caller. On startup a
 * coroutine waits until the first scene has been left, then asks for a banner if scene 1 is loaded
 * and no banner is marked shown. The interstitial and reward methods set GeneralSettings flags
 * before the call, so the flags are set even when the call fails.
 */
using UnityEngine;
using System.Collections;


public class BannerAndInterstital : MonoBehaviour {

    public static BannerAndInterstital Instance { get; private set; }

    void Awake() 
	{
		// Any later copy is destroyed at once, so only the first instance survives scene loads and
		// is reachable through Instance.
		if(Instance != null)
		{		
			DestroyImmediate(gameObject);
		}
		else
		{
			DontDestroyOnLoad(gameObject);
			
			Instance = this;

            StartCoroutine(BannerAndInterstitalStart());
		}
	}

    private IEnumerator BannerAndInterstitalStart()
    {
        // Polls once per frame while scene index 0 is still loaded.
        while (Application.loadedLevel == 0)
        {
            yield return null;
        }

        // If the first scene after index 0 is not scene 1, no banner is requested.
        if (Application.loadedLevel == 1)
        {
            if (!GeneralSettings.bannerShown)
            {
                LoadBanner();
            }
        }
    }


	public void LoadBanner()
	{
		// The catch-all also covers non-Android platforms, where creating AndroidJavaClass fails,
		// so the banner command is just skipped and logged.
		try
		{
			using( AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer") )
			{
				using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					jo.Call("PorukaOdUnity", "LoadBanner");				
				}
			}
		}
		catch
		{
			Debug.Log("Error Contacting Android u LoadBanner!");
		}
	}

	public void HideBanner()
	{
		try
		{
			using( AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer") )
			{
				using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					jo.Call("PorukaOdUnity", "HideBanner");				
				}
			}
		}
		catch
		{
			Debug.Log("Error Contacting Android u HideBanner!");
		}
	}


	public void ShowBanner()
	{
		try
		{
			using( AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer") )
			{
				using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					jo.Call("PorukaOdUnity", "ShowBanner");				
				}
			}
		}
		catch
		{
			Debug.Log("Error Contacting Android u ShowBanner!");
		}
	}



	public void ShowInterstitialFacebookAdMob()
	{
		// The flag is set before contacting Android, so it stays true even if the call below
		// throws.
		GeneralSettings.interstitialShown = true;

		Debug.LogError("ShowInterstitialFacebookAdMob: " + GeneralSettings.interstitialShown);


		try
		{
			using( AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer") )
			{
				using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					jo.Call("PorukaOdUnity", "ShowInterstitialFacebookAdMob");				
				}
			}
		}
		catch
		{
			Debug.Log("Error Contacting Android u ShowInterstitialFacebookAdMob!");
		}
	}

	public void ShowInterstitialChartboostAdMob()
	{
		GeneralSettings.interstitialShown = true;
		
		Debug.LogError("ShowInterstitialChartboostAdMob: " + GeneralSettings.interstitialShown);


		try
		{
			using( AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer") )
			{
				using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					jo.Call("PorukaOdUnity", "ShowInterstitialChartboostAdMob");				
				}
			}
		}
		catch
		{
			Debug.Log("Error Contacting Android u ShowInterstitialChartboostAdMob!");
		}
	}

	public void WatcUnityAdsVideoForCoins()
	{
		// Set before the call so it is already true when a completion report comes back.
		GeneralSettings.isRewardVideoClicked = true;

		try
		{
			using( AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer") )
			{
				using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					jo.Call("PorukaOdUnity", "WatcUnityAdsVideoForCoins");				
				}
			}
		}
		catch
		{
			Debug.Log("Error Contacting Android u WatcUnityAdsVideoForCoins!");

			// On failure the reward path still runs, as if the video finished, by passing "true"
			// to RewardVideoManager.
			RewardVideoManager.Instance.UnityAdsVideoCompleted("true");
		}
	}



	public void SendFlurryStats(int world, int level)
	{
		// An int[] does not convert to object[], so the array is passed to the Java method as one
		// argument and not as two ints.
		int[] param = new int[2] { world, level }; 

		try
		{
			using( AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer") )
			{
				using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					jo.Call("SendFlurryStats", param);	

					Debug.Log("Poslata poruka iz unity: SendFlurryStats!");
				}
			}
		}
		catch
		{
			Debug.Log("Error Contacting Android u SendFlurryStats!");
		}
	}


	public void SendNotificationToUser(int numberOfStarts)
	{
		try
		{
			using( AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer") )
			{
				using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					// Sent as a single int argument, unlike SendFlurryStats.
					jo.Call("SendNotificationToUser", numberOfStarts);	
					
					Debug.Log("Poslata poruka iz unity: SendNotificationToUser!");
				}
			}
		}
		catch
		{
			Debug.Log("Error Contacting Android u SendNotificationToUser!");
		}
	}

}
