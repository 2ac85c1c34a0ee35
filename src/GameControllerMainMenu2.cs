/*
 * Drives the second world's level-select menu. Once the menu object is active it hides every
 * level's cards and play buttons, unlocks a level when the level before it has at least three
 * stars, and rebuilds each unlocked level's points-to-next-star text, star fill and five big star
 * icons. State is shared through static GeneralSettings and Variables fields, so the order of
 * steps in the start coroutine matters: unlocking runs first because it raises the unlocked count
 * that the later loops iterate over. Unlocks are saved to PlayerPrefs and animated by delayed
 * coroutines. The Load methods store the chosen level index and then load the matching scene.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

public class GameControllerMainMenu2 : MonoBehaviour {

	/// <summary>
	/// Menu root whose activeSelf the start coroutine and the idle-animation coroutine poll before
	/// they touch the UI.
	/// </summary>
	public GameObject levelMenu_2;
	public MenuManager menuManagerScript;

	/// <summary>
	/// Indexed by level index from 0, with one entry used per unlocked level.
	/// </summary>
	public Text[] pointsToNextStarText;
	/// <summary>
	/// Indexed by level index minus one, so level 0 has no slot; the card, play button, lock and
	/// animation arrays below are indexed the same way.
	/// </summary>
	public Text[] unlockNextLevelText;
	/// <summary>
	/// Shows each level's won stars as a count out of five.
	/// </summary>
	public Text[] numberOfStars;

	/// <summary>
	/// Fill images whose fillAmount decides how many big stars appear, one per 0.2 of fill.
	/// </summary>
	public Image[] mainMenu2StarsInLevel;
	/// <summary>
	/// Each big star array holds five icons. Fill image indices alternate between the plain and
	/// time-attack arrays: index 0 maps to Six, 1 to SixTimeAttack, 2 to Seven, and so on up to
	/// index 9.
	/// </summary>
	public GameObject[] mainMenu2LevelSixBigStars;
	public GameObject[] mainMenu2LevelSixTimeAttackBigStars;
	public GameObject[] mainMenu2LevelSevenBigStars;
	public GameObject[] mainMenu2LevelSevenTimeAttackBigStars;
	public GameObject[] mainMenu2LevelEightBigStars;
	public GameObject[] mainMenu2LevelEightTimeAttackBigStars;
	public GameObject[] mainMenu2LevelNineBigStars;
	public GameObject[] mainMenu2LevelNineTimeAttackBigStars;
	public GameObject[] mainMenu2LevelTenBigStars;
	public GameObject[] mainMenu2LevelTenTimeAttackBigStars;


	/// <summary>
	/// Only the first two tiles are read, to measure the spacing between tiles; the array length
	/// bounds the unlock loop.
	/// </summary>
	public GameObject[] levels;
	public GameObject[] starsInfoCards;
	public GameObject[] nextStarInfoCards;
	public GameObject[] playButtons;
	public GameObject[] locks;

	public Animator[] imageAnimator;
	public Animation[] lockAnimation;

	public RectTransform scrollTransform;
	/// <summary>
	/// Animator state hashes are cached in Awake so that Play can be called with an int instead of
	/// a state name.
	/// </summary>
	int unlockLevelsStateHash;
	int unlockedLevelStateHash;

	/// <summary>
	/// Spacing between tiles, truncated to int; scrolling to level i moves the content left by i
	/// times this value.
	/// </summary>
	int distanceBetweenElements;


	/// <summary>
	/// Scroll content x captured before any unlock scroll, so every offset is measured from the
	/// same origin and not from an already moved position.
	/// </summary>
	float scrollTransformAnchoredPositionX;


	void Awake () 
	{
		unlockLevelsStateHash = Animator.StringToHash ("Base Layer.UnlockLevels");
		unlockedLevelStateHash = Animator.StringToHash ("Base Layer.UnlockedLevelAnimation");
	}

	// Use this for initialization
	void Start () 
	{
		// Setup is deferred to a coroutine because it has to wait for the menu object to become
		// active.
		StartCoroutine (CoroutineStart (levelMenu_2));
	}

	IEnumerator CoroutineStart(GameObject levelMenu_2)
	{
		// Waits one frame at a time, and never times out if the menu stays inactive.
		while(!levelMenu_2.activeSelf)
		{
			yield return null;
		}

		// Marks the main menu as open and settings as closed in the shared static flags.
		Variables.mainMenuOn = true;
		Variables.settingsOn = false;

		// Cards and play buttons start hidden; UnlockNextLevel and ShowCardsAfterUnlock show them
		// again only for unlocked levels.
		for(int i = 0; i < starsInfoCards.Length; i++)
		{
			starsInfoCards[i].SetActive (false);
		}

		for (int i = 0; i < nextStarInfoCards.Length; i++) 
		{
			nextStarInfoCards [i].SetActive (false);
		}

		for(int i = 0; i < playButtons.Length; i++)
		{
			playButtons[i].SetActive (false);
		}

		// Example: tiles at x 0 and 400 give 400; Abs keeps the value positive whichever tile lies
		// further left.
		distanceBetweenElements = (int)Mathf.Abs(levels[1].GetComponent<RectTransform>().anchoredPosition.x - levels[0].GetComponent<RectTransform>().anchoredPosition.x);
		scrollTransformAnchoredPositionX = scrollTransform.anchoredPosition.x;

		// UnlockNextLevel must run first because it can raise numberOfUnlockedLevelInWorldTwo,
		// which bounds the loops in SetPointsToNextStars and FillStarsInMainMenu. SetBigStars
		// hides every big star so that FillStarsInMainMenu can switch on only the earned ones.
		UnlockNextLevel ();
		SetPointsToNextStars ();
		SetBigStars ();
		DisableBigStarsInNewUnlockedLevel ();
		FillStarsInMainMenu ();

		// Uses star counts as they stand after SetPointsToNextStars, which may have set a level's
		// count to 5.
		for(int i = 0; i < numberOfStars.Length; i++)
		{
			numberOfStars [i].text = GeneralSettings.world2StarsWonInLevel [i] + "/5";
		}
	}

	/// <summary>
	/// For each unlocked level, checks the five thresholds in order and shows the gap to the first
	/// one the points have not reached. Example: 1200 points with thresholds 1000 and 2500 shows
	/// 1300, which the "##,#" pattern formats with a group separator.
	/// </summary>
	public void SetPointsToNextStars()
	{
		for(int i = 0; i < GeneralSettings.numberOfUnlockedLevelInWorldTwo; i++)
		{
			if(GeneralSettings.world2Points[i] < GeneralSettings.world2PointsForFirstStarInLevel[i])
			{
				pointsToNextStarText [i].text = LanguageManager.pointsToNextStar + (GeneralSettings.world2PointsForFirstStarInLevel [i] - GeneralSettings.world2Points [i]).ToString ("##,#");
			}
			else if(GeneralSettings.world2Points[i] < GeneralSettings.world2PointsForSecondStarInLevel[i])
			{
				pointsToNextStarText [i].text = LanguageManager.pointsToNextStar + (GeneralSettings.world2PointsForSecondStarInLevel [i] - GeneralSettings.world2Points [i]).ToString ("##,#");
			}
			else if(GeneralSettings.world2Points[i] < GeneralSettings.world2PointsForThirdStarInLevel[i])
			{
				pointsToNextStarText [i].text = LanguageManager.pointsToNextStar + (GeneralSettings.world2PointsForThirdStarInLevel [i] - GeneralSettings.world2Points [i]).ToString ("##,#");
			}
			else if(GeneralSettings.world2Points[i] < GeneralSettings.world2PointsForFourthStarInLevel[i])
			{
				pointsToNextStarText [i].text = LanguageManager.pointsToNextStar + (GeneralSettings.world2PointsForFourthStarInLevel [i] - GeneralSettings.world2Points [i]).ToString ("##,#");
			}
			else if(GeneralSettings.world2Points[i] < GeneralSettings.world2PointsForFifthStarInLevel[i])
			{
				pointsToNextStarText [i].text = LanguageManager.pointsToNextStar + (GeneralSettings.world2PointsForFifthStarInLevel [i] - GeneralSettings.world2Points [i]).ToString ("##,#");
			}
			else
			{
				// At or above the fifth threshold there is nothing left to earn, so the text
				// changes and the level's star count is forced to 5.
				pointsToNextStarText [i].text = LanguageManager.youWonAllStars;
				GeneralSettings.world2StarsWonInLevel [i] = 5;
			}
		}
	}

	/// <summary>
	/// Hides all fifty big stars unconditionally; FillStarsInMainMenu runs afterwards and
	/// re-enables the earned ones.
	/// </summary>
	void SetBigStars()
	{
		mainMenu2LevelSixBigStars [0].SetActive (false);
		mainMenu2LevelSixBigStars [1].SetActive (false);
		mainMenu2LevelSixBigStars [2].SetActive (false);
		mainMenu2LevelSixBigStars [3].SetActive (false);
		mainMenu2LevelSixBigStars [4].SetActive (false);

		mainMenu2LevelSixTimeAttackBigStars [0].SetActive (false);
		mainMenu2LevelSixTimeAttackBigStars [1].SetActive (false);
		mainMenu2LevelSixTimeAttackBigStars [2].SetActive (false);
		mainMenu2LevelSixTimeAttackBigStars [3].SetActive (false);
		mainMenu2LevelSixTimeAttackBigStars [4].SetActive (false);

		mainMenu2LevelSevenBigStars [0].SetActive (false);
		mainMenu2LevelSevenBigStars [1].SetActive (false);
		mainMenu2LevelSevenBigStars [2].SetActive (false);
		mainMenu2LevelSevenBigStars [3].SetActive (false);
		mainMenu2LevelSevenBigStars [4].SetActive (false);

		mainMenu2LevelSevenTimeAttackBigStars [0].SetActive (false);
		mainMenu2LevelSevenTimeAttackBigStars [1].SetActive (false);
		mainMenu2LevelSevenTimeAttackBigStars [2].SetActive (false);
		mainMenu2LevelSevenTimeAttackBigStars [3].SetActive (false);
		mainMenu2LevelSevenTimeAttackBigStars [4].SetActive (false);

		mainMenu2LevelEightBigStars [0].SetActive (false);
		mainMenu2LevelEightBigStars [1].SetActive (false);
		mainMenu2LevelEightBigStars [2].SetActive (false);
		mainMenu2LevelEightBigStars [3].SetActive (false);
		mainMenu2LevelEightBigStars [4].SetActive (false);

		mainMenu2LevelEightTimeAttackBigStars [0].SetActive (false);
		mainMenu2LevelEightTimeAttackBigStars [1].SetActive (false);
		mainMenu2LevelEightTimeAttackBigStars [2].SetActive (false);
		mainMenu2LevelEightTimeAttackBigStars [3].SetActive (false);
		mainMenu2LevelEightTimeAttackBigStars [4].SetActive (false);

		mainMenu2LevelNineBigStars [0].SetActive (false);
		mainMenu2LevelNineBigStars [1].SetActive (false);
		mainMenu2LevelNineBigStars [2].SetActive (false);
		mainMenu2LevelNineBigStars [3].SetActive (false);
		mainMenu2LevelNineBigStars [4].SetActive (false);

		mainMenu2LevelNineTimeAttackBigStars [0].SetActive (false);
		mainMenu2LevelNineTimeAttackBigStars [1].SetActive (false);
		mainMenu2LevelNineTimeAttackBigStars [2].SetActive (false);
		mainMenu2LevelNineTimeAttackBigStars [3].SetActive (false);
		mainMenu2LevelNineTimeAttackBigStars [4].SetActive (false);

		mainMenu2LevelTenBigStars [0].SetActive (false);
		mainMenu2LevelTenBigStars [1].SetActive (false);
		mainMenu2LevelTenBigStars [2].SetActive (false);
		mainMenu2LevelTenBigStars [3].SetActive (false);
		mainMenu2LevelTenBigStars [4].SetActive (false);

		mainMenu2LevelTenTimeAttackBigStars [0].SetActive (false);
		mainMenu2LevelTenTimeAttackBigStars [1].SetActive (false);
		mainMenu2LevelTenTimeAttackBigStars [2].SetActive (false);
		mainMenu2LevelTenTimeAttackBigStars [3].SetActive (false);
		mainMenu2LevelTenTimeAttackBigStars [4].SetActive (false);
	}

	/// <summary>
	/// Copies each unlocked level's stored fill into its image and switches on big stars
	/// cumulatively, one more for each 0.2 of fill. Example: a fill of 0.6 lights stars 0, 1 and 2,
	/// and any fill below 0.2 lights none.
	/// </summary>
	void FillStarsInMainMenu()
	{
		for(int i = 0; i < GeneralSettings.numberOfUnlockedLevelInWorldTwo; i++)
		{
			mainMenu2StarsInLevel [i].fillAmount = GeneralSettings.world2FillAmountForStarsByLevel [i];

			// Even indices use the plain level arrays and odd indices use the time-attack arrays
			// of the same level number.
			if(i == 0)
			{
				if(mainMenu2StarsInLevel [i].fillAmount >= 0.2f) 
				{
					mainMenu2LevelSixBigStars [0].SetActive (true);
				}

				if(mainMenu2StarsInLevel [i].fillAmount >= 0.4f)
					mainMenu2LevelSixBigStars [1].SetActive (true);
				if(mainMenu2StarsInLevel [i].fillAmount >= 0.6f)
					mainMenu2LevelSixBigStars [2].SetActive (true);
				if(mainMenu2StarsInLevel [i].fillAmount >= 0.8f)
					mainMenu2LevelSixBigStars [3].SetActive (true);
				if(mainMenu2StarsInLevel [i].fillAmount >= 1.0f)
					mainMenu2LevelSixBigStars [4].SetActive (true);
			}

			if(i == 1)
			{
				if(mainMenu2StarsInLevel [i].fillAmount >= 0.2f)
					mainMenu2LevelSixTimeAttackBigStars [0].SetActive (true);
				if(mainMenu2StarsInLevel [i].fillAmount >= 0.4f)
					mainMenu2LevelSixTimeAttackBigStars [1].SetActive (true);
				if(mainMenu2StarsInLevel [i].fillAmount >= 0.6f)
					mainMenu2LevelSixTimeAttackBigStars [2].SetActive (true);
				if(mainMenu2StarsInLevel [i].fillAmount >= 0.8f)
					mainMenu2LevelSixTimeAttackBigStars [3].SetActive (true);
				if(mainMenu2StarsInLevel [i].fillAmount >= 1.0f)
					mainMenu2LevelSixTimeAttackBigStars [4].SetActive (true);
			}

			if(i == 2)
			{
				if(mainMenu2StarsInLevel [i].fillAmount >= 0.2f)
					mainMenu2LevelSevenBigStars [0].SetActive (true);
				if(mainMenu2StarsInLevel [i].fillAmount >= 0.4f)
					mainMenu2LevelSevenBigStars [1].SetActive (true);
				if(mainMenu2StarsInLevel [i].fillAmount >= 0.6f)
					mainMenu2LevelSevenBigStars [2].SetActive (true);
				if(mainMenu2StarsInLevel [i].fillAmount >= 0.8f)
					mainMenu2LevelSevenBigStars [3].SetActive (true);
				if(mainMenu2StarsInLevel [i].fillAmount >= 1.0f)
					mainMenu2LevelSevenBigStars [4].SetActive (true);
			
			}

			if(i == 3)
			{
				if(mainMenu2StarsInLevel [i].fillAmount >= 0.2f)
					mainMenu2LevelSevenTimeAttackBigStars [0].SetActive (true);
				if(mainMenu2StarsInLevel [i].fillAmount >= 0.4f)
					mainMenu2LevelSevenTimeAttackBigStars [1].SetActive (true);
				if(mainMenu2StarsInLevel [i].fillAmount >= 0.6f)
					mainMenu2LevelSevenTimeAttackBigStars [2].SetActive (true);
				if(mainMenu2StarsInLevel [i].fillAmount >= 0.8f)
					mainMenu2LevelSevenTimeAttackBigStars [3].SetActive (true);
				if(mainMenu2StarsInLevel [i].fillAmount >= 1.0f)
					mainMenu2LevelSevenTimeAttackBigStars [4].SetActive (true);
			}

			if(i == 4)
			{
				if(mainMenu2StarsInLevel [i].fillAmount >= 0.2f)
					mainMenu2LevelEightBigStars [0].SetActive (true);
				if(mainMenu2StarsInLevel [i].fillAmount >= 0.4f)
					mainMenu2LevelEightBigStars [1].SetActive (true);
				if(mainMenu2StarsInLevel [i].fillAmount >= 0.6f)
					mainMenu2LevelEightBigStars [2].SetActive (true);
				if(mainMenu2StarsInLevel [i].fillAmount >= 0.8f)
					mainMenu2LevelEightBigStars [3].SetActive (true);
				if(mainMenu2StarsInLevel [i].fillAmount >= 1.0f)
					mainMenu2LevelEightBigStars [4].SetActive (true);
			}

			if(i == 5)
			{
				if(mainMenu2StarsInLevel [i].fillAmount >= 0.2f)
					mainMenu2LevelEightTimeAttackBigStars [0].SetActive (true);
				if(mainMenu2StarsInLevel [i].fillAmount >= 0.4f)
					mainMenu2LevelEightTimeAttackBigStars [1].SetActive (true);
				if(mainMenu2StarsInLevel [i].fillAmount >= 0.6f)
					mainMenu2LevelEightTimeAttackBigStars [2].SetActive (true);
				if(mainMenu2StarsInLevel [i].fillAmount >= 0.8f)
					mainMenu2LevelEightTimeAttackBigStars [3].SetActive (true);
				if(mainMenu2StarsInLevel [i].fillAmount >= 1.0f)
					mainMenu2LevelEightTimeAttackBigStars [4].SetActive (true);
			}

			if(i == 6)
			{
				if(mainMenu2StarsInLevel[i].fillAmount >= 0.2f)
					mainMenu2LevelNineBigStars [0].SetActive (true);
				if(mainMenu2StarsInLevel[i].fillAmount >= 0.4f)
					mainMenu2LevelNineBigStars [1].SetActive (true);
				if(mainMenu2StarsInLevel[i].fillAmount >= 0.6f)
					mainMenu2LevelNineBigStars [2].SetActive (true);
				if(mainMenu2StarsInLevel[i].fillAmount >= 0.8f)
					mainMenu2LevelNineBigStars [3].SetActive (true);
				if(mainMenu2StarsInLevel[i].fillAmount >= 1.0f)
					mainMenu2LevelNineBigStars [4].SetActive (true);
			}

			if(i == 7)
			{
				if(mainMenu2StarsInLevel [i].fillAmount >= 0.2f)
					mainMenu2LevelNineTimeAttackBigStars [0].SetActive (true);
				if(mainMenu2StarsInLevel [i].fillAmount >= 0.4f)
					mainMenu2LevelNineTimeAttackBigStars [1].SetActive (true);
				if(mainMenu2StarsInLevel [i].fillAmount >= 0.6f)
					mainMenu2LevelNineTimeAttackBigStars [2].SetActive (true);
				if(mainMenu2StarsInLevel [i].fillAmount >= 0.8f)
					mainMenu2LevelNineTimeAttackBigStars [3].SetActive (true);
				if(mainMenu2StarsInLevel [i].fillAmount >= 1.0f)
					mainMenu2LevelNineTimeAttackBigStars [4].SetActive (true);
			}

			if(i == 8)
			{
				if(mainMenu2StarsInLevel[i].fillAmount >= 0.2f)
					mainMenu2LevelTenBigStars [0].SetActive (true);
				if(mainMenu2StarsInLevel[i].fillAmount >= 0.4f)
					mainMenu2LevelTenBigStars [1].SetActive (true);
				if(mainMenu2StarsInLevel[i].fillAmount >= 0.6f)
					mainMenu2LevelTenBigStars [2].SetActive (true);
				if(mainMenu2StarsInLevel[i].fillAmount >= 0.8f)
					mainMenu2LevelTenBigStars [3].SetActive (true);
				if(mainMenu2StarsInLevel[i].fillAmount >= 1.0f)
					mainMenu2LevelTenBigStars [4].SetActive (true);
			}

			if(i == 9)
			{
				if(mainMenu2StarsInLevel [i].fillAmount >= 0.2f)
					mainMenu2LevelTenTimeAttackBigStars [0].SetActive (true);
				if(mainMenu2StarsInLevel [i].fillAmount >= 0.4f)
					mainMenu2LevelTenTimeAttackBigStars [1].SetActive (true);
				if(mainMenu2StarsInLevel [i].fillAmount >= 0.6f)
					mainMenu2LevelTenTimeAttackBigStars [2].SetActive (true);
				if(mainMenu2StarsInLevel [i].fillAmount >= 0.8f)
					mainMenu2LevelTenTimeAttackBigStars [3].SetActive (true);
				if(mainMenu2StarsInLevel [i].fillAmount >= 1.0f)
					mainMenu2LevelTenTimeAttackBigStars [4].SetActive (true);
			}
		}
	}

	/// <summary>
	/// Walks levels from index 1 and decides each level's state from the stars won on the level
	/// before it. Several branches assign the scroll position, so the last level in the loop that
	/// reaches one of them decides where the menu ends up scrolled.
	/// </summary>
	void UnlockNextLevel()
	{
		for(int i = 1; i < levels.Length; i++)
		{
			// Locked, and the previous level has no stars: only the hint text is set.
			if(GeneralSettings.world2StarsWonInLevel [i - 1] == 0 && Variables.isWorld2LevelUnlocked[i] == 0)
			{
				unlockNextLevelText [i - 1].text = LanguageManager.unlockNextLevel;
			}
			else if(GeneralSettings.world2StarsWonInLevel [i - 1] == 1 && Variables.isWorld2LevelUnlocked[i] == 0)
			{
				// Every '3' character in the hint is replaced, by '2' here with one star won and
				// by '1' in the next branch with two.
				unlockNextLevelText [i - 1].text = LanguageManager.unlockNextLevel.Replace ('3', '2');
			}
			else if(GeneralSettings.world2StarsWonInLevel [i - 1] == 2 && Variables.isWorld2LevelUnlocked[i] == 0)
			{
				unlockNextLevelText [i - 1].text = LanguageManager.unlockNextLevel.Replace ('3', '1');
			}
			else if(GeneralSettings.world2StarsWonInLevel [i - 1] >= 3 && Variables.isWorld2LevelUnlocked[i] == 0)
			{
				// Three or more stars on the previous level unlock this one: the flag and the
				// unlocked count change, both are saved, the view scrolls to this level, and the
				// unlock animation starts 0.55 s later.
				Variables.isWorld2LevelUnlocked [i] = 1;
				GeneralSettings.numberOfUnlockedLevelInWorldTwo++;
				SetPlayerPrefs (i);
				unlockNextLevelText [i - 1].text = LanguageManager.unlockNextLevel;
				// Example: origin 0, spacing 400 and i of 3 move the content to -1200, bringing
				// tile 3 into view.
				scrollTransform.anchoredPosition = new Vector2 (scrollTransformAnchoredPositionX - (i * distanceBetweenElements), scrollTransform.anchoredPosition.y);
				StartCoroutine (UnlockAnim (i, 0.55f));

				// Reports the world and the level as 1-based numbers.
				BannerAndInterstital.Instance.SendFlurryStats (GeneralSettings.currentWorld + 1, i + 1);
			}
			else if(Variables.isWorld2LevelUnlocked[i] == 1 && GeneralSettings.world2CurrentLevel == i)
			{
				// Already unlocked and currently selected: the cards show, the lock hides, the
				// view scrolls to this level, and the idle animation starts once the menu is
				// active.
				starsInfoCards [i - 1].SetActive (true);
				nextStarInfoCards [i - 1].SetActive (true);
				playButtons [i - 1].SetActive (true);
				locks [i - 1].SetActive (false);

				scrollTransform.anchoredPosition = new Vector2 (scrollTransformAnchoredPositionX - (i * distanceBetweenElements), scrollTransform.anchoredPosition.y);
				StartCoroutine (UnlockedLevelsAnim(i, levelMenu_2));
			}
			else if(Variables.isWorld2LevelUnlocked[i] == 1 && GeneralSettings.world2CurrentLevel != i)
			{
				// Already unlocked but not selected: the display is the same, but the scroll
				// target is the selected level, world2CurrentLevel.
				starsInfoCards [i - 1].SetActive (true);
				nextStarInfoCards [i - 1].SetActive (true);
				playButtons [i - 1].SetActive (true);
				locks [i - 1].SetActive (false);

				scrollTransform.anchoredPosition = new Vector2 (scrollTransformAnchoredPositionX - (GeneralSettings.world2CurrentLevel * distanceBetweenElements), scrollTransform.anchoredPosition.y);
				StartCoroutine (UnlockedLevelsAnim(i, levelMenu_2));
			}
		}

		// Marks every level beyond the next one to unlock as locked. Example: with 10 levels and 3
		// unlocked, i runs from 9 down to 4, so level 3 keeps its unlock hint and levels 4 to 9
		// read locked.
		for(int i = levels.Length - 1; i > GeneralSettings.numberOfUnlockedLevelInWorldTwo; i--)
		{
			unlockNextLevelText [i - 1].text = LanguageManager.locked;
		}
	}

	/// <summary>
	/// After the delay, plays the unlock sound and the lock animation and restarts the image
	/// animator's unlock state at time 0. It then schedules the cards to appear 1.2 s later, which
	/// is 1.75 s after the unlock when called with the 0.55 s delay.
	/// </summary>
	IEnumerator UnlockAnim(int i, float delay)
	{
		yield return new WaitForSeconds (delay);
		SoundManager.Instance.SoundLevelUnlock ();
		lockAnimation [i - 1].Play ();
		imageAnimator [i - 1].Play (unlockLevelsStateHash, -1, 0);
		StartCoroutine(ShowCardsAfterUnlock (i, 1.2f));
	}

	/// <summary>
	/// Reveals the cards and play button and hides the lock only after the unlock animation has had
	/// time to play.
	/// </summary>
	IEnumerator ShowCardsAfterUnlock(int i, float delay)
	{
		yield return new WaitForSeconds (delay);
		starsInfoCards [i - 1].SetActive (true);
		nextStarInfoCards [i - 1].SetActive (true);
		playButtons [i - 1].SetActive (true);
		locks [i - 1].SetActive (false);
	}

	/// <summary>
	/// Polls until the menu object is active, then starts the unlocked idle state from time 0.
	/// </summary>
	IEnumerator UnlockedLevelsAnim(int i, GameObject levelMenu_2)
	{
		while(!levelMenu_2.activeSelf)
		{
			yield return null;
		}

		imageAnimator [i - 1].Play (unlockedLevelStateHash, -1, 0);
	}

	/// <summary>
	/// Saves the unlock flag under a key chosen by level index, together with the unlocked count,
	/// for indices 1 to 9; any other index writes nothing. Index 0 needs no case because
	/// UnlockNextLevel starts at 1.
	/// </summary>
	private void SetPlayerPrefs(int level)
	{
		switch (level) 
		{
		case 1:
			PlayerPrefs.SetInt ("levelSixTAUnlocked", Variables.isWorld2LevelUnlocked [level]);
			PlayerPrefs.SetInt ("numberOfUnlockedLevelInWorldTwo", GeneralSettings.numberOfUnlockedLevelInWorldTwo);
			break;
		case 2:
			PlayerPrefs.SetInt ("levelSevenUnlocked", Variables.isWorld2LevelUnlocked [level]);
			PlayerPrefs.SetInt ("numberOfUnlockedLevelInWorldTwo", GeneralSettings.numberOfUnlockedLevelInWorldTwo);
			break;
		case 3:
			PlayerPrefs.SetInt ("levelSevenTAUnlocked", Variables.isWorld2LevelUnlocked [level]);
			PlayerPrefs.SetInt ("numberOfUnlockedLevelInWorldTwo", GeneralSettings.numberOfUnlockedLevelInWorldTwo);
			break;
		case 4:
			PlayerPrefs.SetInt ("levelEightUnlocked", Variables.isWorld2LevelUnlocked [level]);
			PlayerPrefs.SetInt ("numberOfUnlockedLevelInWorldTwo", GeneralSettings.numberOfUnlockedLevelInWorldTwo);
			break;
		case 5:
			PlayerPrefs.SetInt ("levelEightTAUnlocked", Variables.isWorld2LevelUnlocked [level]);
			PlayerPrefs.SetInt ("numberOfUnlockedLevelInWorldTwo", GeneralSettings.numberOfUnlockedLevelInWorldTwo);
			break;
		case 6:
			PlayerPrefs.SetInt ("levelNineUnlocked", Variables.isWorld2LevelUnlocked [level]);
			PlayerPrefs.SetInt ("numberOfUnlockedLevelInWorldTwo", GeneralSettings.numberOfUnlockedLevelInWorldTwo);
			break;
		case 7:
			PlayerPrefs.SetInt ("levelNineTAUnlocked", Variables.isWorld2LevelUnlocked [level]);
			PlayerPrefs.SetInt ("numberOfUnlockedLevelInWorldTwo", GeneralSettings.numberOfUnlockedLevelInWorldTwo);
			break;
		case 8:
			PlayerPrefs.SetInt ("levelTenUnlocked", Variables.isWorld2LevelUnlocked [level]);
			PlayerPrefs.SetInt ("numberOfUnlockedLevelInWorldTwo", GeneralSettings.numberOfUnlockedLevelInWorldTwo);
			break;
		case 9:
			PlayerPrefs.SetInt ("levelTenTAUnlocked", Variables.isWorld2LevelUnlocked [level]);
			PlayerPrefs.SetInt ("numberOfUnlockedLevelInWorldTwo", GeneralSettings.numberOfUnlockedLevelInWorldTwo);
			break;
		}
	}

	/// <summary>
	/// Hides the five big stars of the newest unlocked level, the one at index count minus one.
	/// Example: a count of 3 selects the level seven arrays, index 2. A count of 1 or of more than
	/// 10 matches no case.
	/// </summary>
	void DisableBigStarsInNewUnlockedLevel()
	{
		switch (GeneralSettings.numberOfUnlockedLevelInWorldTwo) {
		case 2:
			mainMenu2LevelSixTimeAttackBigStars [0].SetActive (false);
			mainMenu2LevelSixTimeAttackBigStars [1].SetActive (false);
			mainMenu2LevelSixTimeAttackBigStars [2].SetActive (false);
			mainMenu2LevelSixTimeAttackBigStars [3].SetActive (false);
			mainMenu2LevelSixTimeAttackBigStars [4].SetActive (false);
			break;
		case 3:
			mainMenu2LevelSevenBigStars [0].SetActive (false);
			mainMenu2LevelSevenBigStars [1].SetActive (false);
			mainMenu2LevelSevenBigStars [2].SetActive (false);
			mainMenu2LevelSevenBigStars [3].SetActive (false);
			mainMenu2LevelSevenBigStars [4].SetActive (false);
			break;
		case 4:
			mainMenu2LevelSevenTimeAttackBigStars [0].SetActive (false);
			mainMenu2LevelSevenTimeAttackBigStars [1].SetActive (false);
			mainMenu2LevelSevenTimeAttackBigStars [2].SetActive (false);
			mainMenu2LevelSevenTimeAttackBigStars [3].SetActive (false);
			mainMenu2LevelSevenTimeAttackBigStars [4].SetActive (false);
			break;
		case 5:
			mainMenu2LevelEightBigStars [0].SetActive (false);
			mainMenu2LevelEightBigStars [1].SetActive (false);
			mainMenu2LevelEightBigStars [2].SetActive (false);
			mainMenu2LevelEightBigStars [3].SetActive (false);
			mainMenu2LevelEightBigStars [4].SetActive (false);
			break;
		case 6:
			mainMenu2LevelEightTimeAttackBigStars [0].SetActive (false);
			mainMenu2LevelEightTimeAttackBigStars [1].SetActive (false);
			mainMenu2LevelEightTimeAttackBigStars [2].SetActive (false);
			mainMenu2LevelEightTimeAttackBigStars [3].SetActive (false);
			mainMenu2LevelEightTimeAttackBigStars [4].SetActive (false);
			break;
		case 7:
			mainMenu2LevelNineBigStars [0].SetActive (false);
			mainMenu2LevelNineBigStars [1].SetActive (false);
			mainMenu2LevelNineBigStars [2].SetActive (false);
			mainMenu2LevelNineBigStars [3].SetActive (false);
			mainMenu2LevelNineBigStars [4].SetActive (false);
			break;
		case 8:
			mainMenu2LevelNineTimeAttackBigStars [0].SetActive (false);
			mainMenu2LevelNineTimeAttackBigStars [1].SetActive (false);
			mainMenu2LevelNineTimeAttackBigStars [2].SetActive (false);
			mainMenu2LevelNineTimeAttackBigStars [3].SetActive (false);
			mainMenu2LevelNineTimeAttackBigStars [4].SetActive (false);
			break;
		case 9:
			mainMenu2LevelTenBigStars [0].SetActive (false);
			mainMenu2LevelTenBigStars [1].SetActive (false);
			mainMenu2LevelTenBigStars [2].SetActive (false);
			mainMenu2LevelTenBigStars [3].SetActive (false);
			mainMenu2LevelTenBigStars [4].SetActive (false);
			break;
		case 10:
			mainMenu2LevelTenTimeAttackBigStars [0].SetActive (false);
			mainMenu2LevelTenTimeAttackBigStars [1].SetActive (false);
			mainMenu2LevelTenTimeAttackBigStars [2].SetActive (false);
			mainMenu2LevelTenTimeAttackBigStars [3].SetActive (false);
			mainMenu2LevelTenTimeAttackBigStars [4].SetActive (false);
			break;
		}
	}

	/// <summary>
	/// Each Load method serves two indices that share one scene and stores the chosen index in
	/// world2CurrentLevel before loading. Any other index only hides the banner and loads nothing.
	/// </summary>
	public void LoadLevelSix(int currentLevel)
	{
		BannerAndInterstital.Instance.HideBanner ();

		if(currentLevel == 0)
		{
			// Set before loading so that UnlockNextLevel scrolls to this level the next time the
			// menu starts.
			GeneralSettings.world2CurrentLevel = 0;

			SoundManager.Instance.SoundClickPlay ();
			menuManagerScript.LoadScene ("Level 6");
		}
		else if(currentLevel == 1)
		{
			GeneralSettings.world2CurrentLevel = 1;

			SoundManager.Instance.SoundClickPlay ();
			menuManagerScript.LoadScene ("Level 6");
		}
	}

	/// <summary>
	/// Indices 2 and 3 follow the same flow as LoadLevelSix.
	/// </summary>
	public void LoadLevelSeven(int currentLevel)
	{
		BannerAndInterstital.Instance.HideBanner ();

		if(currentLevel == 2)
		{
			GeneralSettings.world2CurrentLevel = 2;

			SoundManager.Instance.SoundClickPlay ();
			menuManagerScript.LoadScene ("Level 7");
		}
		else if(currentLevel == 3)
		{
			GeneralSettings.world2CurrentLevel = 3;

			SoundManager.Instance.SoundClickPlay ();
			menuManagerScript.LoadScene ("Level 7");
		}
	}

	/// <summary>
	/// Indices 4 and 5 follow the same flow as LoadLevelSix.
	/// </summary>
	public void LoadLevelEight(int currentLevel)
	{
		BannerAndInterstital.Instance.HideBanner ();

		if(currentLevel == 4)
		{
			GeneralSettings.world2CurrentLevel = 4;

			SoundManager.Instance.SoundClickPlay ();
			menuManagerScript.LoadScene ("Level 8");
		}
		else if(currentLevel == 5)
		{
			GeneralSettings.world2CurrentLevel = 5;

			SoundManager.Instance.SoundClickPlay ();
			menuManagerScript.LoadScene ("Level 8");
		}
	}

	/// <summary>
	/// Indices 6 and 7 follow the same flow as LoadLevelSix.
	/// </summary>
	public void LoadLevelNine(int currentLevel)
	{
		BannerAndInterstital.Instance.HideBanner ();

		if(currentLevel == 6)
		{
			GeneralSettings.world2CurrentLevel = 6;

			SoundManager.Instance.SoundClickPlay ();
			menuManagerScript.LoadScene ("Level 9");
		}
		else if(currentLevel == 7)
		{
			GeneralSettings.world2CurrentLevel = 7;

			SoundManager.Instance.SoundClickPlay ();
			menuManagerScript.LoadScene ("Level 9");
		}
	}

	/// <summary>
	/// Last pair, indices 8 and 9, following the same flow as LoadLevelSix.
	/// </summary>
	public void LoadLevelTen(int currentLevel)
	{
		BannerAndInterstital.Instance.HideBanner ();

		if(currentLevel == 8)
		{
			GeneralSettings.world2CurrentLevel = 8;

			SoundManager.Instance.SoundClickPlay ();
			menuManagerScript.LoadScene ("Level 10");
		}
		else if(currentLevel == 9)
		{
			GeneralSettings.world2CurrentLevel = 9;

			SoundManager.Instance.SoundClickPlay ();
			menuManagerScript.LoadScene ("Level 10");
		}
	}
}
