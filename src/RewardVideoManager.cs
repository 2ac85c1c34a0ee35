using UnityEngine;

/// <summary>
/// Receives the reward video result from the Android side, which finds this object by name.
/// Only the first instance survives scene loads.
/// </summary>
public class RewardVideoManager : MonoBehaviour {

	public static RewardVideoManager Instance;

	void Awake()
	{
		if (Instance)
		{
			DestroyImmediate(gameObject);
		}
		else
		{
			DontDestroyOnLoad(gameObject);
			Instance = this;
		}
	}

	/// <summary>
	/// "true" credits the price of one hint; any other value credits nothing.
	/// </summary>
	public void UnityAdsVideoCompleted(string videoCompleted)
	{
		if (videoCompleted.Equals("true"))
		{
			GeneralSettings.coins += GeneralSettings.coinsForHint;
			PlayerPrefs.SetInt("coins", GeneralSettings.coins);
			PlayerPrefs.Save();
			GeneralSettings.rewardVideoShown = true;
		}
	}
}
