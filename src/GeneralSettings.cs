/*
 * Loads saved progress for two worlds from PlayerPrefs into static fields and fills fixed score
 * thresholds for five star steps per level, all in the first instance's Awake. Other code reads
 * and writes these statics directly. Any later copy of the object destroys itself, so the loading
 * runs once per run. On quit, and when the app is paused, it passes numberOfStarts to
 * BannerAndInterstital.SendNotificationToUser. On resume it waits 0.6 seconds and then reloads
 * scene 0, unless a flag shows that an ad was displayed, in which case it only clears that flag.
 */
using System.Collections;

using UnityEngine;

/// <summary>
/// Keeps one instance alive across scene loads through DontDestroyOnLoad. The arrays below are null
/// until that first Awake has run.
/// </summary>
public class GeneralSettings : MonoBehaviour {

	/// <summary>
	/// Set only by the first Awake. Unity's bool conversion treats a destroyed object as false, so
	/// after such a destroy the next copy would take over and reload everything.
	/// </summary>
	public static GeneralSettings Instance;

	// first variables
	public static string choosenLanguage;
	/// <summary>
	/// Loaded from the key "world", with 0 when the key is missing.
	/// </summary>
	public static int currentWorld;

	/// <summary>
	/// Loaded from "level". world2CurrentLevel is kept separately under "world2Level", and both
	/// default to 0.
	/// </summary>
	public static int currentLevel;
	public static int world2CurrentLevel;

	/// <summary>
	/// Each counter defaults to 1, not 0, when no value has been saved.
	/// </summary>
	public static int numberOfUnlockedLevelInWorldOne;
	public static int numberOfUnlockedLevelInWorldTwo;


    /// <summary>
    /// Awake does not load pointsSum or world2PointsSum, so they start at 0 each run unless other
    /// code sets them.
    /// </summary>
    public static int pointsSum;
	public static int world2PointsSum;



	/// <summary>
	/// Holds 9 entries in this index order: level one, then levels two to five, each followed by
	/// its TA entry. For example, index 4 is "levelThreeTA" and index 7 is "levelFive". Every
	/// world-one per-level array in this class uses the same layout.
	/// </summary>
	public static int[] gameNumberInLevel; 
	/// <summary>
	/// Holds 10 entries: levels six to ten, each followed by its TA entry, so index 0 is level six
	/// and index 9 is level ten TA. Every world2 per-level array uses this layout.
	/// </summary>
	public static int[] world2GameNumberInLevel; 


	/// <summary>
	/// Per-level values loaded from "starsWonLevel..." keys, defaulting to 0.
	/// </summary>
	public static int[] starsWonInLevel; 

	// world1 -> array size is 2 because there are 2 worlds
	public static int[] starsInWorld;

	/// <summary>
	/// Per-level values loaded from "pointsInLevel..." keys, separate from highScoreInLevel, which
	/// reads "highScoreInLevel..." keys.
	/// </summary>
	public static int[] points; 

	public static int[] highScoreInLevel; 

	/// <summary>
	/// Floats read with GetFloat, defaulting to 0 when a key is missing.
	/// </summary>
	public static float[] fillAmountForStarsByLevel;


	/// <summary>
	/// Set in Awake from the key "coins", which gives 250 on a fresh install.
	/// </summary>
	public static int coins;
	/// <summary>
	/// Set by static initializers rather than in Awake, and never saved to PlayerPrefs here.
	/// </summary>
	public static int coinsForHint = 50;
    public static int coinsAddedOnEndOfLevel = 20;

	public static int[] world2StarsWonInLevel; 
	public static int[] world2StarsInWorld;
	public static int[] world2Points; 
	public static int[] world2HighScoreInLevel;
	public static float[] world2FillAmountForStarsByLevel;


	/// <summary>
	/// These threshold tables are never saved or loaded. Awake rebuilds them from constants each
	/// run, using the same index layout as the progress arrays. Within each level the five values
	/// rise from first to fifth.
	/// </summary>
	public static int[] pointsForFirstStarInLevel;
	public static int[] world2PointsForFirstStarInLevel;
	public static int[] pointsForSecondStarInLevel;
	public static int[] world2PointsForSecondStarInLevel;
	public static int[] pointsForThirdStarInLevel;
	public static int[] world2PointsForThirdStarInLevel;
	public static int[] pointsForFourthStarInLevel;
	public static int[] world2PointsForFourthStarInLevel;
	public static int[] pointsForFifthStarInLevel;
	public static int[] world2PointsForFifthStarInLevel;



	/// <summary>
	/// Awake resets bannerShown to false. interstitialShown and rewardVideoShown are checked by the
	/// resume coroutines and reset there once seen true.
	/// </summary>
	public static bool bannerShown;
	public static bool interstitialShown;
	public static bool rewardVideoShown;
	/// <summary>
	/// When this is set at resume, the reward-video wait runs instead of the interstitial wait, and
	/// the flag is cleared at once.
	/// </summary>
	public static bool isRewardVideoClicked;

	/// <summary>
	/// This class never assigns or reads gamesInSession.
	/// </summary>
	public static int gamesInSession;
	/// <summary>
	/// Read once in Awake and passed on pause and quit. It is not incremented or saved here.
	/// </summary>
	public static int numberOfStarts;




	/// <summary>
	/// The order matters here. The duplicate check comes first, so a second copy never reloads the
	/// prefs over values that other code has already changed in memory.
	/// </summary>
	void Awake() {
		if (Instance) {
            // Removes the whole GameObject of a later copy, for example when a scene containing
            // another copy loads, so only the first instance remains.
            DestroyImmediate(gameObject);
        }  
		else {
			// Keeps this object, and any coroutines it starts, alive across Application.LoadLevel
			// calls.
			DontDestroyOnLoad (gameObject);
			Instance = this;
            System.GC.Collect();
            // Turns off multi-touch input and stops the screen from dimming while the game runs.
            Input.multiTouchEnabled = false;
            Screen.sleepTimeout = SleepTimeout.NeverSleep;
            bannerShown = false;
            numberOfStarts = PlayerPrefs.GetInt("numberOfStarts", 0);

            // These keys are read only here. Writing them back is left to other code, followed by
            // the Save calls in this class.
            currentWorld = PlayerPrefs.GetInt ("world", 0);
			currentLevel = PlayerPrefs.GetInt("level", 0);
			world2CurrentLevel = PlayerPrefs.GetInt("world2Level", 0);


            // Both counters fall back to 1 when no value has been stored.
            numberOfUnlockedLevelInWorldOne = PlayerPrefs.GetInt("numberOfUnlockedLevelInWorldOne", 1);
			numberOfUnlockedLevelInWorldTwo = PlayerPrefs.GetInt("numberOfUnlockedLevelInWorldTwo", 1);

			coins = PlayerPrefs.GetInt("coins", 250);

			// world1
			gameNumberInLevel = new int[9];
			// Each PlayerPrefs key name matches the array index. Index 1 ("levelTwo") and index 2
			// ("levelTwoTA") are different keys, so a TA entry never shares storage with its base
			// level.
			gameNumberInLevel [0] = PlayerPrefs.GetInt("levelOneGameNumber", 1);
			gameNumberInLevel [1] = PlayerPrefs.GetInt("levelTwoGameNumber", 1);
			gameNumberInLevel [2] = PlayerPrefs.GetInt("levelTwoTAGameNumber", 1);
			gameNumberInLevel [3] = PlayerPrefs.GetInt("levelThreeGameNumber", 1);
			gameNumberInLevel [4] = PlayerPrefs.GetInt("levelThreeTAGameNumber", 1);
			gameNumberInLevel [5] = PlayerPrefs.GetInt("levelFourGameNumber", 1);
			gameNumberInLevel [6] = PlayerPrefs.GetInt("levelFourTAGameNumber", 1);
			gameNumberInLevel [7] = PlayerPrefs.GetInt("levelFiveGameNumber", 1);
			gameNumberInLevel [8] = PlayerPrefs.GetInt("levelFiveTAGameNumber", 1);

			// world2
			world2GameNumberInLevel = new int[10];
			// World two keys continue the names from six to ten. Index 0 reads
			// "levelSixGameNumber", not a "one" key.
			world2GameNumberInLevel [0] = PlayerPrefs.GetInt("levelSixGameNumber", 1);
			world2GameNumberInLevel [1] = PlayerPrefs.GetInt("levelSixTAGameNumber", 1);
			world2GameNumberInLevel [2] = PlayerPrefs.GetInt("levelSevenGameNumber", 1);
			world2GameNumberInLevel [3] = PlayerPrefs.GetInt("levelSevenTAGameNumber", 1);
			world2GameNumberInLevel [4] = PlayerPrefs.GetInt("levelEightGameNumber", 1);
			world2GameNumberInLevel [5] = PlayerPrefs.GetInt("levelEightTAGameNumber", 1);
			world2GameNumberInLevel [6] = PlayerPrefs.GetInt("levelNineGameNumber", 1);
			world2GameNumberInLevel [7] = PlayerPrefs.GetInt("levelNineTAGameNumber", 1);
			world2GameNumberInLevel [8] = PlayerPrefs.GetInt("levelTenGameNumber", 1);
			world2GameNumberInLevel [9] = PlayerPrefs.GetInt("levelTenTAGameNumber", 1);

            // world1
            starsWonInLevel = new int[9];
			starsWonInLevel [0] = PlayerPrefs.GetInt("starsWonLevelOne", 0);
			starsWonInLevel [1] = PlayerPrefs.GetInt("starsWonLevelTwo", 0);
			starsWonInLevel [2] = PlayerPrefs.GetInt("starsWonLevelTwoTA", 0);
			starsWonInLevel [3] = PlayerPrefs.GetInt("starsWonLevelThree", 0);
			starsWonInLevel [4] = PlayerPrefs.GetInt("starsWonLevelThreeTA", 0);
			starsWonInLevel [5] = PlayerPrefs.GetInt("starsWonLevelFour", 0);
			starsWonInLevel [6] = PlayerPrefs.GetInt("starsWonLevelFourTA", 0);
			starsWonInLevel [7] = PlayerPrefs.GetInt("starsWonLevelFive", 0);
			starsWonInLevel [8] = PlayerPrefs.GetInt("starsWonLevelFiveTA", 0);

			// world2
			world2StarsWonInLevel = new int[10];
			world2StarsWonInLevel [0] = PlayerPrefs.GetInt("starsWonLevelSix", 0);
			world2StarsWonInLevel [1] = PlayerPrefs.GetInt ("starsWonLevelSixTA", 0);
			world2StarsWonInLevel [2] = PlayerPrefs.GetInt ("starsWonLevelSeven", 0);
			world2StarsWonInLevel [3] = PlayerPrefs.GetInt ("starsWonLevelSevenTA", 0);
			world2StarsWonInLevel [4] = PlayerPrefs.GetInt ("starsWonLevelEight", 0);
			world2StarsWonInLevel [5] = PlayerPrefs.GetInt ("starsWonLevelEightTA", 0);
			world2StarsWonInLevel [6] = PlayerPrefs.GetInt ("starsWonLevelNine", 0);
			world2StarsWonInLevel [7] = PlayerPrefs.GetInt ("starsWonLevelNineTA", 0);
			world2StarsWonInLevel [8] = PlayerPrefs.GetInt ("starsWonLevelTen", 0);
			world2StarsWonInLevel [9] = PlayerPrefs.GetInt ("starsWonLevelTenTA", 0);

            // world1
            points = new int[9];
			points [0] = PlayerPrefs.GetInt("pointsInLevelOne", 0);
			points [1] = PlayerPrefs.GetInt("pointsInLevelTwo", 0);
			points [2] = PlayerPrefs.GetInt("pointsInLevelTwoTA", 0);
			points [3] = PlayerPrefs.GetInt("pointsInLevelThree", 0);
			points [4] = PlayerPrefs.GetInt("pointsInLevelThreeTA", 0);
			points [5] = PlayerPrefs.GetInt("pointsInLevelFour", 0);
			points [6] = PlayerPrefs.GetInt("pointsInLevelFourTA", 0);
			points [7] = PlayerPrefs.GetInt("pointsInLevelFive", 0);
			points [8] = PlayerPrefs.GetInt("pointsInLevelFiveTA", 0);

			// world2
			world2Points = new int[10];
            
			world2Points [0] = PlayerPrefs.GetInt("pointsInLevelSix", 0);
			world2Points [1] = PlayerPrefs.GetInt("pointsInLevelSixTA", 0);
			world2Points [2] = PlayerPrefs.GetInt("pointsInLevelSeven", 0);
			world2Points [3] = PlayerPrefs.GetInt("pointsInLevelSevenTA", 0);
			world2Points [4] = PlayerPrefs.GetInt("pointsInLevelEight", 0);
			world2Points [5] = PlayerPrefs.GetInt("pointsInLevelEightTA", 0);
			world2Points [6] = PlayerPrefs.GetInt("pointsInLevelNine", 0);
			world2Points [7] = PlayerPrefs.GetInt("pointsInLevelNineTA", 0);
			world2Points [8] = PlayerPrefs.GetInt("pointsInLevelTen", 0);
			world2Points [9] = PlayerPrefs.GetInt("pointsInLevelTenTA", 0);

            // world1
            highScoreInLevel = new int[9];
			highScoreInLevel [0] = PlayerPrefs.GetInt("highScoreInLevelOne", 0);
			highScoreInLevel [1] = PlayerPrefs.GetInt("highScoreInLevelTwo", 0);
			highScoreInLevel [2] = PlayerPrefs.GetInt("highScoreInLevelTwoTA", 0);
			highScoreInLevel [3] = PlayerPrefs.GetInt("highScoreInLevelThree", 0);
			highScoreInLevel [4] = PlayerPrefs.GetInt("highScoreInLevelThreeTA", 0);
			highScoreInLevel [5] = PlayerPrefs.GetInt("highScoreInLevelFour", 0);
			highScoreInLevel [6] = PlayerPrefs.GetInt("highScoreInLevelFourTA", 0);
			highScoreInLevel [7] = PlayerPrefs.GetInt("highScoreInLevelFive", 0);
			highScoreInLevel [8] = PlayerPrefs.GetInt("highScoreInLevelFiveTA", 0);

			// world2
			world2HighScoreInLevel = new int[10];
			world2HighScoreInLevel [0] = PlayerPrefs.GetInt("highScoreInLevelSix", 0);
			world2HighScoreInLevel [1] = PlayerPrefs.GetInt("highScoreInLevelSixTA", 0);
			world2HighScoreInLevel [2] = PlayerPrefs.GetInt("highScoreInLevelSeven", 0);
			world2HighScoreInLevel [3] = PlayerPrefs.GetInt("highScoreInLevelSevenTA", 0);
			world2HighScoreInLevel [4] = PlayerPrefs.GetInt("highScoreInLevelEight", 0);
			world2HighScoreInLevel [5] = PlayerPrefs.GetInt("highScoreInLevelEightTA", 0);
			world2HighScoreInLevel [6] = PlayerPrefs.GetInt("highScoreInLevelNine", 0);
			world2HighScoreInLevel [7] = PlayerPrefs.GetInt("highScoreInLevelNineTA", 0);
			world2HighScoreInLevel [8] = PlayerPrefs.GetInt("highScoreInLevelTen", 0);
			world2HighScoreInLevel [9] = PlayerPrefs.GetInt("highScoreInLevelTenTA", 0);

            // world1
            starsInWorld = new int[2];
			// Two slots, one per world, read from "starsInWorldOne" and "starsInWorldTwo".
			starsInWorld [0] = PlayerPrefs.GetInt ("starsInWorldOne", 0);
			starsInWorld [1] = PlayerPrefs.GetInt ("starsInWorldTwo", 0);

			// world1
			fillAmountForStarsByLevel = new float[9];
			// PlayerPrefs.GetFloat returns the default 0 when the key is missing or when it was
			// stored with a different type.
			fillAmountForStarsByLevel [0] = PlayerPrefs.GetFloat("fillAmountForStarsInLevelOne", 0);
			fillAmountForStarsByLevel [1] = PlayerPrefs.GetFloat("fillAmountForStarsInLevelTwo", 0);
			fillAmountForStarsByLevel [2] = PlayerPrefs.GetFloat("fillAmountForStarsInLevelTwoTA", 0);
			fillAmountForStarsByLevel [3] = PlayerPrefs.GetFloat("fillAmountForStarsInLevelThree", 0);
			fillAmountForStarsByLevel [4] = PlayerPrefs.GetFloat("fillAmountForStarsInLevelThreeTA", 0);
			fillAmountForStarsByLevel [5] = PlayerPrefs.GetFloat("fillAmountForStarsInLevelFour", 0);
			fillAmountForStarsByLevel [6] = PlayerPrefs.GetFloat("fillAmountForStarsInLevelFourTA", 0);
			fillAmountForStarsByLevel [7] = PlayerPrefs.GetFloat("fillAmountForStarsInLevelFive", 0);
			fillAmountForStarsByLevel [8] = PlayerPrefs.GetFloat("fillAmountForStarsInLevelFiveTA", 0);

			// world2
			world2FillAmountForStarsByLevel = new float[10];
			world2FillAmountForStarsByLevel [0] = PlayerPrefs.GetFloat("fillAmountForStarsInLevelSix", 0);
			world2FillAmountForStarsByLevel [1] = PlayerPrefs.GetFloat("fillAmountForStarsInLevelSixTA", 0);
			world2FillAmountForStarsByLevel [2] = PlayerPrefs.GetFloat("fillAmountForStarsInLevelSeven", 0);
			world2FillAmountForStarsByLevel [3] = PlayerPrefs.GetFloat("fillAmountForStarsInLevelSevenTA", 0);
			world2FillAmountForStarsByLevel [4] = PlayerPrefs.GetFloat("fillAmountForStarsInLevelEight", 0);
			world2FillAmountForStarsByLevel [5] = PlayerPrefs.GetFloat("fillAmountForStarsInLevelEightTA", 0);
			world2FillAmountForStarsByLevel [6] = PlayerPrefs.GetFloat("fillAmountForStarsInLevelNine", 0);
			world2FillAmountForStarsByLevel [7] = PlayerPrefs.GetFloat("fillAmountForStarsInLevelNineTA", 0);
			world2FillAmountForStarsByLevel [8] = PlayerPrefs.GetFloat("fillAmountForStarsInLevelTen", 0);
			world2FillAmountForStarsByLevel [9] = PlayerPrefs.GetFloat("fillAmountForStarsInLevelTenTA", 0);

			// Saves PlayerPrefs before the threshold tables are built, so none of those tables
			// reaches storage.
			PlayerPrefs.Save ();

			// world1
			pointsForFirstStarInLevel = new int[9];
			pointsForSecondStarInLevel = new int[9];
			pointsForThirdStarInLevel = new int[9];
			pointsForFourthStarInLevel = new int[9];
			pointsForFifthStarInLevel = new int[9];

			// level one
			pointsForFirstStarInLevel [0] =40000;
			pointsForSecondStarInLevel [0] = 200000;
			pointsForThirdStarInLevel [0] = 450000;
			pointsForFourthStarInLevel [0] = 800000;
			pointsForFifthStarInLevel [0] = 1300000;

			// level two
			pointsForFirstStarInLevel [1] = 80000;
			pointsForSecondStarInLevel [1] = 350000;
			pointsForThirdStarInLevel [1] = 760000;
			pointsForFourthStarInLevel [1] = 1310000;
			pointsForFifthStarInLevel [1] = 2000000;

			// level TWO TIME ATTACK
			pointsForFirstStarInLevel [2] = 500000;
			pointsForSecondStarInLevel [2] = 1000000;
			pointsForThirdStarInLevel [2] = 1500000;
			pointsForFourthStarInLevel [2] = 2000000;
			pointsForFifthStarInLevel [2] = 2500000;

			// level three
			pointsForFirstStarInLevel [3] = 120000;
			pointsForSecondStarInLevel [3] = 525000;
			pointsForThirdStarInLevel [3] = 1140000;
			pointsForFourthStarInLevel [3] = 1965000;
			pointsForFifthStarInLevel [3] = 3000000;

            // level three TIME ATTACK
            pointsForFirstStarInLevel [4] = 500000;
			pointsForSecondStarInLevel [4] = 1000000;
			pointsForThirdStarInLevel [4] = 1500000;
			pointsForFourthStarInLevel [4] = 2000000;
			pointsForFifthStarInLevel [4] = 2500000;

			// level four
			pointsForFirstStarInLevel [5] = 160000;
			pointsForSecondStarInLevel [5] = 700000;
			pointsForThirdStarInLevel [5] = 1520000;
			pointsForFourthStarInLevel [5] = 2620000;
			pointsForFifthStarInLevel [5] = 4000000;

            /*
             * level four TIME ATTACK 
             */
            pointsForFirstStarInLevel [6] = 500000;
			pointsForSecondStarInLevel [6] = 1000000;
			pointsForThirdStarInLevel [6] = 1500000;
			pointsForFourthStarInLevel [6] = 2000000;
			pointsForFifthStarInLevel [6] = 2500000;

			// level five
			pointsForFirstStarInLevel [7] = 200000;
			pointsForSecondStarInLevel [7] = 875000;
			pointsForThirdStarInLevel [7] = 1900000;
			pointsForFourthStarInLevel [7] = 3275000;
			pointsForFifthStarInLevel [7] = 5000000;

            /*
             * level five TIME ATTACK 
             */
            pointsForFirstStarInLevel [8] = 500000;
			pointsForSecondStarInLevel [8] = 1000000;
			pointsForThirdStarInLevel [8] = 1500000;
			pointsForFourthStarInLevel [8] = 2000000;
			pointsForFifthStarInLevel [8] = 2500000;


			// world2
			world2PointsForFirstStarInLevel = new int[10];
			world2PointsForSecondStarInLevel = new int[10];
			world2PointsForThirdStarInLevel = new int[10];
			world2PointsForFourthStarInLevel = new int[10];
			world2PointsForFifthStarInLevel = new int[10];

			// level six
			world2PointsForFirstStarInLevel [0] = 50000;
			world2PointsForSecondStarInLevel [0] = 210000;
			world2PointsForThirdStarInLevel [0] = 460000;
			world2PointsForFourthStarInLevel [0] = 810000;
			world2PointsForFifthStarInLevel [0] = 1310000;

			// Odd indexes in world two are the TA entries and reuse the 500000 steps.
			world2PointsForFirstStarInLevel [1] = 500000;
			world2PointsForSecondStarInLevel [1] = 1000000;
			world2PointsForThirdStarInLevel [1] = 1500000;
			world2PointsForFourthStarInLevel [1] = 2000000;
			world2PointsForFifthStarInLevel [1] = 2500000;

			// level seven
			world2PointsForFirstStarInLevel [2] = 90000;
			world2PointsForSecondStarInLevel [2] = 360000;
			world2PointsForThirdStarInLevel [2] = 770000;
			world2PointsForFourthStarInLevel [2] = 1320000;
			world2PointsForFifthStarInLevel [2] = 2100000;

			world2PointsForFirstStarInLevel [3] = 500000;
			world2PointsForSecondStarInLevel [3] = 1000000;
			world2PointsForThirdStarInLevel [3] = 1500000;
			world2PointsForFourthStarInLevel [3] = 2000000;
			world2PointsForFifthStarInLevel [3] = 2500000;

			// level eight
			world2PointsForFirstStarInLevel [4] = 130000;
			world2PointsForSecondStarInLevel [4] = 530000;
			world2PointsForThirdStarInLevel [4] = 1150000;
			world2PointsForFourthStarInLevel [4] = 2000000;
			world2PointsForFifthStarInLevel [4] = 3000000;

			world2PointsForFirstStarInLevel [5] = 500000;
			world2PointsForSecondStarInLevel [5] = 1000000;
			world2PointsForThirdStarInLevel [5] = 1500000;
			world2PointsForFourthStarInLevel [5] = 2000000;
			world2PointsForFifthStarInLevel [5] = 2500000;

			// level nine

			world2PointsForFirstStarInLevel [6] = 170000;
			world2PointsForSecondStarInLevel [6] = 710000;
			world2PointsForThirdStarInLevel [6] = 1530000;
			world2PointsForFourthStarInLevel [6] = 2630000;
			world2PointsForFifthStarInLevel [6] = 4100000;

			world2PointsForFirstStarInLevel [7] = 500000;
			world2PointsForSecondStarInLevel [7] = 1000000;
			world2PointsForThirdStarInLevel [7] = 1500000;
			world2PointsForFourthStarInLevel [7] = 2000000;
			world2PointsForFifthStarInLevel [7] = 2500000;

			// level ten
			world2PointsForFirstStarInLevel [8] = 210000;
			world2PointsForSecondStarInLevel [8] = 880000;
			world2PointsForThirdStarInLevel [8] = 1920000;
			world2PointsForFourthStarInLevel [8] = 3280000;
			world2PointsForFifthStarInLevel [8] = 5100000;

			world2PointsForFirstStarInLevel [9] = 500000;
			world2PointsForSecondStarInLevel [9] = 1000000;
			world2PointsForThirdStarInLevel [9] = 1500000;
			world2PointsForFourthStarInLevel [9] = 2000000;
			world2PointsForFifthStarInLevel [9] = 2500000;

		}
	}



    /// <summary>
    /// SendNotificationToUser runs before the final PlayerPrefs.Save. BannerAndInterstital.Instance
    /// must exist at this point, or the call throws before the save.
    /// </summary>
    private void OnApplicationQuit()
    {
        BannerAndInterstital.Instance.SendNotificationToUser(numberOfStarts);
        PlayerPrefs.Save ();
    }

    /// <summary>
    /// Unity calls this with true when the app goes to the background and with false when it
    /// returns.
    /// </summary>
    void OnApplicationPause(bool pauseStatus)
    {
        // Each message is logged at error level, so it shows up in error logs on device builds.
        Debug.LogError("OnApplicationPause Unity: ");

        if (pauseStatus) {
            Debug.LogError("app paused"); 
            BannerAndInterstital.Instance.SendNotificationToUser(numberOfStarts);
        }
        else {
            Debug.LogError("app resumed"); 
            // When Variables.firstRun is true, resuming starts no coroutine, so there is no reload
            // at all.
            if (!Variables.firstRun) {
                if (isRewardVideoClicked)
                {
                    // The flag is cleared before the coroutine starts, so the next resume takes
                    // the interstitial path unless it is set again.
                    isRewardVideoClicked = false;
                    // The 0.6 second delay gives the ad callbacks time to set rewardVideoShown
                    // before it is checked.
                    StartCoroutine(WaitForRewardVideo(0.6f));
                }
                else
                {
                    StartCoroutine(WaitForInterstitial(0.6f));
                }
            }
        }
    }


	/// <summary>
	/// Waits s seconds, then reloads scene 0 when rewardVideoShown is still false. For example:
	/// after a resume with the flag false, scene 0 loads 0.6 seconds later. If the flag is true, it
	/// is only reset, so the next resume checks again from false.
	/// </summary>
	IEnumerator WaitForRewardVideo(float s){
		yield return new WaitForSeconds(s);
        Debug.LogError("rewardVideoShown u WaitForRewardVideo: " + rewardVideoShown);
        Debug.LogError("interstitialShown u WaitForRewardVideo: " + interstitialShown);
        if (!rewardVideoShown) { 
            // Application.LoadLevel(0) replaces the current scene. This object survives because of
            // DontDestroyOnLoad.
            Application.LoadLevel (0);
        }
        else
        {
            rewardVideoShown = false;
        }
	}


	/// <summary>
	/// Works like WaitForRewardVideo but checks interstitialShown. A resume with no ad shown
	/// reloads scene 0 after s seconds. A resume right after an interstitial only clears the flag.
	/// </summary>
	IEnumerator WaitForInterstitial(float s){
		yield return new WaitForSeconds(s);
       Debug.LogError("rewardVideoShown u WaitForInterstitial: " + rewardVideoShown);
        Debug.LogError("interstitialShown u WaitForInterstitial: " + interstitialShown);
        if (!interstitialShown) {
            Application.LoadLevel (0);
        }
        else
        {
            // Clearing the flag here means the next resume without an ad reloads scene 0 again.
            interstitialShown = false;
        }
	}
    
}
