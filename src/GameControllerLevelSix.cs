/*
 * Runs one scene of hidden-object play. Awake prepares the helper objects, hides the menus, turns
 * on the game chosen for the current world-2 level and schedules StartGame. StartGame then starts
 * a count-up clock for level 0 or a 30-second countdown for level 1. Update, gated on
 * Variables.startGame, drives hint timing and the wrong-answer window. Other scripts call the
 * public methods as items are found or missed; found labels are refilled from
 * hiddenObjectsDictionary, whose next entry also gets its scene collider enabled. Pause, penalty
 * and coin-video paths stop coroutines and hide the game, and the resume paths show it again and
 * restart the right timer.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The helper fields below are public, so Unity serializes them and they can be set in the
/// Inspector; this class never assigns them, so each must be set before Awake runs.
/// </summary>
public class GameControllerLevelSix : MonoBehaviour {
	public ScriptsL5 scripts;
	public ItemsL5 items;
	public CombosL5 combos;
	public GamesL5 games;
	public MenusL5 menus;
	public HintL5 hints;
	public BingoL5 bingos;
	public MenuManager menuManager;
		
	/// <summary>
	/// playTime counts elapsed seconds for level 0. Both timers share minutes and seconds, so
	/// CountdownTimer's final display reuses whatever minutes last held.
	/// </summary>
	private int playTime = 0, minutes = 0, seconds = 0;
	public Text timeText;
	
	private GameObject item1, item2, item3, item4;
	private Text item1text, item2text, item3text, item4text;
	
	/// <summary>
	/// Running score; AddScore also copies it into GeneralSettings.world2PointsSum.
	/// </summary>
	[HideInInspector]
	public int pointsSum;
	/// <summary>
	/// FillCombo only advances the combo while this is above zero; this class only ever sets it to
	/// zero.
	/// </summary>
	[HideInInspector]
	public int numberOfHiddenObjects;
	/// <summary>
	/// Never created here. Each key must match a name listed in EnableCollider, and each value is
	/// the text shown in an item label; both methods take the entry that First() returns.
	/// </summary>
	[HideInInspector]
	public Dictionary<string, string> hiddenObjectsDictionary;
		
	/// <summary>
	/// Delay in seconds before Invoke runs StartGame.
	/// </summary>
	[HideInInspector]
	public float startGameTime;
	/// <summary>
	/// Two-second window opened by each WrongAnswer call. Update counts it down, and when it
	/// reaches zero the miss count clears, so misses only add up toward five while each comes
	/// within two seconds of the previous one.
	/// </summary>
	[HideInInspector]
	public float timerForWrongAnswers;
	private bool isWrongAnswer;
	[HideInInspector]
	public int numberOfWrongAnswers;
	
	/// <summary>
	/// Seconds left on the level 1 countdown, readable and writable by other scripts through
	/// TimeInt.
	/// </summary>
	private int timeInt;
	public int TimeInt{get{return timeInt;}set{timeInt = value;}}
	
	/// <summary>
	/// changeFontForRussian swaps Text components between normalFont and russianFont and records
	/// the choice in currentUsedFont.
	/// </summary>
	public Font normalFont;
	public Font russianFont;
	public Font currentUsedFont;
	
	/// <summary>
	/// Stores the current world and level in PlayerPrefs and resets score, combo, hint and
	/// wrong-answer state. It then hides every menu and turns on the game for this level before the
	/// delayed StartGame begins play.
	/// </summary>
	void Awake()
	{
		changeFontForRussian();
		PlayerPrefs.SetInt("world2Level", GeneralSettings.world2CurrentLevel);
		PlayerPrefs.SetInt("world", GeneralSettings.currentWorld);
		PlayerPrefs.Save();
		
		// Indexes world2GameNumberInLevel with the current level, so the level must be a valid
		// index into that array.
		print("game in level " + GeneralSettings.world2CurrentLevel + ": " + GeneralSettings.world2GameNumberInLevel[GeneralSettings.world2CurrentLevel]);
		
		startGameTime = 1.25f; pointsSum = numberOfHiddenObjects = 0; 		
		items.item4text.text = items.item3text.text = items.item2text.text = items.item1text.text = ""; 
		timerForWrongAnswers = 0.0f; numberOfWrongAnswers = 0;
		
		// Bingo and hint states are stored as hashes so animators can be driven by state id
		// instead of by name.
		bingos.bingoStateHash = Animator.StringToHash("Base Layer.Bingo2Animation");
	
		// Matches the "00:30" that StartGame shows for level 1.
		timeInt = 30;
	
		// A hint stays visible for 1.5 s, and the hint button is nudged after 10 s of idling.
		// DisableHint and DisableHintAfterSeconds restore these same values.
		hints.hintDisableTime = 1.5f;
		hints.hintInactivityTime = 10f;
		hints.lostCoinsState = Animator.StringToHash("Base Layer.LoseCoins");
		hints.buyCoinsState = Animator.StringToHash("Base Layer.BuyHints");
		
		// MenuManager is given all five menus, then each is hidden so only StartGame's gameplay
		// menu appears.
		menuManager.disabledObjects = new GameObject[5];
		menuManager.disabledObjects[0] = menus.pauseMenu;
		menuManager.disabledObjects[1] = menus.highScoreMenu;
		menuManager.disabledObjects[2] = menus.penaltyPauseMenu;
		menuManager.disabledObjects[3] = menus.gamePlayMenu;
		menuManager.disabledObjects[4] = menus.videoForCoinsMenu;
		
		menuManager.DisableObject(menus.pauseMenu); 
		menuManager.DisableObject(menus.highScoreMenu);
		menuManager.DisableObject(menus.penaltyPauseMenu); 
		menuManager.DisableObject(menus.gamePlayMenu);
		menuManager.DisableObject(menus.videoForCoinsMenu);
		
		// Level 0 maps game numbers 1 to 6 onto game1 to game6. Level 1 only maps game number 1
		// onto gameTA. Any other level or number leaves every game as it is.
		if(GeneralSettings.world2CurrentLevel == 0)
		{
			switch (GeneralSettings.world2GameNumberInLevel[0])
			{
				case 1: { if(!games.game1.activeSelf){ games.game1.SetActive(true); } } break;
				case 2: { if(!games.game2.activeSelf){ games.game2.SetActive(true); } } break;
				case 3: { if(!games.game3.activeSelf){ games.game3.SetActive(true); } } break;
				case 4: { if(!games.game4.activeSelf){ games.game4.SetActive(true); } } break;
				case 5: { if(!games.game5.activeSelf){ games.game5.SetActive(true); } } break;
				case 6: { if(!games.game6.activeSelf){ games.game6.SetActive(true); } } break;
			}
		}
		else if(GeneralSettings.world2CurrentLevel == 1)
		{
			switch (GeneralSettings.world2GameNumberInLevel[1])
			{
				case 1: { if(!games.gameTA.activeSelf){ games.gameTA.SetActive(true); } } break;
			}
		}
		
		// Timers start only after this 1.25 s delay, when StartGame sets Variables.startGame.
		Invoke("StartGame", startGameTime);
		// Only enables the hint button; if coins are short, the button keeps whatever state the
		// scene gave it.
		CheckCoinsForHint();
		
		SoundManager.Instance.BackgroundMenuMusicStop();
		SoundManager.Instance.BackgroundMusicPlay();
	}
	
	/// <summary>
	/// Shows the gameplay menu, clears the combo and clock, and starts the timer that fits the
	/// level; any other level gets no timer.
	/// </summary>
	void StartGame()
	{
		menuManager.ShowMenu(menus.gamePlayMenu);
		
		Variables.startGame = true;
		combos.comboFull.fillAmount = 0;
		combos.combo2x = false; combos.combo3x = false; combos.combo4x = false; combos.combo5x = false; combos.combo6x = false; 
		playTime = 0; seconds = 0; minutes = 0;

		if(GeneralSettings.world2CurrentLevel == 0)
		{
			StartCoroutine(Playtimer());	
		}
		else if(GeneralSettings.world2CurrentLevel == 1)
		{
			// Shows the zeroed minutes and a literal 30 before the first countdown tick.
			timeText.text = string.Format("{0:00}:{1:00}", minutes, 30);
			StartCoroutine(CountdownTimer());	
		}
	}
	
	void Update()
	{
		if(Variables.startGame)
		{
			HintBtnInactivity();
			DisableHintAfterSeconds();
			
			// The window only drains after a miss. Once it reaches zero this block runs every
			// frame, which keeps the count at zero until the next miss. Example: after WrongAnswer
			// sets 2.0, at 60 fps about 120 frames pass before the count clears.
			if(isWrongAnswer) { timerForWrongAnswers -= Time.deltaTime; }
			if(timerForWrongAnswers <= 0)
			{
				timerForWrongAnswers = 0.0f;
				numberOfWrongAnswers = 0;
				isWrongAnswer = false;
			}
		}
	}
	
	/// <summary>
	/// Ticks once a second while play runs. Example: playTime 125 gives seconds 5 and minutes 2,
	/// shown as "02:05"; minutes wrap at 60, so 3600 s shows "00:00".
	/// </summary>
	IEnumerator Playtimer()
	{
		while(Variables.startGame)
		{
			yield return new WaitForSeconds(1);
			
			playTime += 1;
			
			seconds = playTime % 60;
			minutes = (playTime / 60) % 60;
			
			timeText.text = string.Format("{0:00}:{1:00}", minutes, seconds);
		}
	}
	
	/// <summary>
	/// Each second it decrements timeInt and redraws the clock. Example: 30 becomes 29 and shows
	/// "00:29". The clock sound plays on the ticks that start at 5, 4, 3, 2 and 1, which is five
	/// ticks.
	/// </summary>
	IEnumerator CountdownTimer()
	{
		while(Variables.startGame)
		{
			yield return new WaitForSeconds(1);
			
			if(timeInt > 0) 
			{
				if(timeInt <= 5 && timeInt > 0) 
				{
					SoundManager.Instance.ClockPlay();
				}
				
				timeInt -= 1;			
				seconds = timeInt % 60;
				minutes = (timeInt / 60) % 60;
				timeText.text = string.Format("{0:00}:{1:00}", minutes, seconds);
			}
			else
			{
				// Once timeInt is 0 this branch runs every second for as long as
				// Variables.startGame stays true, drawing "mm:00" and replaying the end sounds
				// each time.
				timeText.text = string.Format("{0:00}:{1:00}", minutes, timeInt);
				SoundManager.Instance.ClockPlayStop();
				SoundManager.Instance.ClockEndPlay();
			}
		}
	}
	
	/// <summary>
	/// While no hint is showing and a hint is affordable, the 10 s counter drains. It only goes
	/// below zero once, and the next frame plays the button animation and sound and restarts it. A
	/// shown hint or too few coins holds it at 10. FillCombo also resets it, so the nudge follows
	/// 10 s without a correct find.
	/// </summary>
	void HintBtnInactivity()
	{
		if (hints.hintInactivityTime >= 0 && !hints.hintOn && GeneralSettings.coins >= GeneralSettings.coinsForHint) 
		{ 
			hints.hintInactivityTime -= Time.deltaTime; 
		}
		else if (!hints.hintOn && GeneralSettings.coins >= GeneralSettings.coinsForHint)
		{
			hints.buttonHintAnimHolder.animation.Play();
			SoundManager.Instance.SoundHintInactivity();
			hints.hintInactivityTime = 10f;
		}
		else if (hints.hintOn || GeneralSettings.coins < GeneralSettings.coinsForHint)
		{
			hints.hintInactivityTime = 10f;
		}
	}
	
	/// <summary>
	/// Counts a shown hint down from 1.5 s, then hides every active "Hint" object and restores both
	/// timers. The button comes back only through CheckCoinsForHint, so it stays disabled if the
	/// player can no longer afford a hint.
	/// </summary>
	void DisableHintAfterSeconds()
	{
		if(hints.hintOn)
		{
			hints.hintDisableTime -= Time.deltaTime;
					
			if(hints.hintDisableTime <= 0)
			{
				hints.hintOn = !hints.hintOn;
				GameObject[] hintsArray = GameObject.FindGameObjectsWithTag("Hint");
				
				for (int i = 0; i < hintsArray.Length; i++) { hintsArray[i].SetActive(false); }
		
				hints.hintInactivityTime = 10f;
				hints.hintDisableTime = 1.5f;
				
				CheckCoinsForHint();
			}	
		}
	}
	
	/// <summary>
	/// Yields first so the state info reflects the newly shown menu, then waits until layer 0
	/// finishes one pass (normalizedTime 1) or the menu is hidden.
	/// </summary>
	public IEnumerator WaitForAnimation(Animator animator)
	{
		AnimatorStateInfo animStateInfo;
        do
        {
            yield return null;
			animStateInfo = animator.GetCurrentAnimatorStateInfo(0);
			
        }while (animator.gameObject.activeInHierarchy && animStateInfo.normalizedTime < 1);
		
		// Hides the game that ResumeGame shows again: the time-attack game or the level's game.
		if (GeneralSettings.world2CurrentLevel == 1)
		{
			games.gameTA.SetActive(false);
		}
		else switch (GeneralSettings.world2GameNumberInLevel[0])
		{
			case 1: { games.game1.SetActive(false); } break;
			case 2: { games.game2.SetActive(false); } break;
			case 3: { games.game3.SetActive(false); } break;
			case 4: { games.game4.SetActive(false); } break;
			case 5: { games.game5.SetActive(false); } break;
			case 6: { games.game6.SetActive(false); } break;
		}
		
		// Stops the running timer so the clock freezes while the menu is up; ResumeGame starts it
		// again.
		StopAllCoroutines();
		ResetCombo();	
		DisableHint();
		
		SoundManager.Instance.BackgroundMusicStop();
		SoundManager.Instance.BackgroundMenuMusicPlay();
		SoundManager.Instance.SoundClickPlay();
	}
	
	/// <summary>
	/// Clearing Variables.startGame halts Update's gameplay work. WaitForAnimation then hides the
	/// game and stops the timer once the pause menu's animation ends or the menu is hidden.
	/// </summary>
	public void PauseGame()
	{
		menuManager.ShowMenu(menus.pauseMenu);
		Variables.startGame = false;
		Variables.pauseOn = true;
		StartCoroutine(WaitForAnimation(menus.pauseMenu.GetComponent<Animator>()));	
	}
		
	/// <summary>
	/// Each resume stops the earlier timer coroutine and any pending animation wait, then starts
	/// a new timer; two running at once would tick twice per second.
	/// </summary>
	public void ResumeGame()
	{
		StopAllCoroutines();
		Variables.startGame = true;
		Variables.pauseOn = false;
		
		// Shows the game again by the same mapping Awake uses. Neither playTime nor timeInt is
		// reset, so the restarted timer continues from where it stopped.
		if(GeneralSettings.world2CurrentLevel == 0)
		{
			switch (GeneralSettings.world2GameNumberInLevel[0])
			{
				case 1: { if(!games.game1.activeSelf){ games.game1.SetActive(true); } } break;
				case 2: { if(!games.game2.activeSelf){ games.game2.SetActive(true); } } break;
				case 3: { if(!games.game3.activeSelf){ games.game3.SetActive(true); } } break;
				case 4: { if(!games.game4.activeSelf){ games.game4.SetActive(true); } } break;
				case 5: { if(!games.game5.activeSelf){ games.game5.SetActive(true); } } break;
				case 6: { if(!games.game6.activeSelf){ games.game6.SetActive(true); } } break;
			}	
			
			StartCoroutine(Playtimer());
		}
		else if(GeneralSettings.world2CurrentLevel == 1)
		{
			switch (GeneralSettings.world2GameNumberInLevel[1])
			{
				case 1: { if(!games.gameTA.activeSelf){ games.gameTA.SetActive(true); } } break;
			}
			
			StartCoroutine(CountdownTimer());			
		}
		
		SoundManager.Instance.BackgroundMenuMusicStop();
		SoundManager.Instance.BackgroundMusicPlay();	
		SoundManager.Instance.SoundClickPlay();

		menuManager.ShowMenu(menus.gamePlayMenu);	
	}
	
	/// <summary>
	/// Compares value with the four labels in order and refills only the first match; if no label
	/// matches, nothing changes.
	/// </summary>
	public void ChangeObjectInList(string key, string value)
	{
		if(items.item1text.text.Equals(value))
		{
			SetAndRemoveText(items.item1text, items.item1AnimHolder);
		}
		else if(items.item2text.text.Equals(value))
		{
			SetAndRemoveText(items.item2text, items.item2AnimHolder);
		}
		else if(items.item3text.text.Equals(value))
		{
			SetAndRemoveText(items.item3text, items.item3AnimHolder);
		}
		else if(items.item4text.text.Equals(value))
		{
			SetAndRemoveText(items.item4text, items.item4AnimHolder);
		}
	}
	
	/// <summary>
	/// The label text is read from the first dictionary entry before EnableCollider removes that
	/// entry, so the shown name and the enabled collider belong to the same item. An empty
	/// dictionary clears the label and plays the disappear animation.
	/// </summary>
	void SetAndRemoveText(Text itemText, GameObject itemAnimationHolder)
	{
		if(hiddenObjectsDictionary.Count > 0) 
		{
			itemText.text = hiddenObjectsDictionary.First().Value; 
			itemAnimationHolder.animation.Play("ItemsAnimation");
		}
		else 
		{
			itemText.text = ""; 
			itemAnimationHolder.animation.Play("ItemsDisapearAnimation"); 
		}
		
		EnableCollider();
	}
	
	/// <summary>
	/// Enables the Collider2D of the scene object for the first key, so raycasts can hit it, then
	/// removes that entry, so each call uses up one entry. A key missing from the switch enables
	/// nothing but is still removed. GameObject.Find only finds active objects, so the named object
	/// must be active when its key comes up.
	/// </summary>
	public void EnableCollider()
	{		
		if(hiddenObjectsDictionary.Count > 0)
		{
			switch (hiddenObjectsDictionary.First().Key)
			{
				case "Ship" : { GameObject.Find("Object_1").GetComponent<Collider2D>().enabled = true; break; }
				case "Ladybug" : { GameObject.Find("Object_2").GetComponent<Collider2D>().enabled = true; break; }
				case "Tea" : { GameObject.Find("Object_3").GetComponent<Collider2D>().enabled = true; break; }
				case "Ice Cream" : { GameObject.Find("Object_4").GetComponent<Collider2D>().enabled = true; break; }
				case "Seashell" : { GameObject.Find("Object_5").GetComponent<Collider2D>().enabled = true; break; }
				case "Flowers" : { GameObject.Find("Object_6").GetComponent<Collider2D>().enabled = true; break; }
				case "Bull's Head" : { GameObject.Find("Object_7").GetComponent<Collider2D>().enabled = true; break; }
				case "Hand Print" : { GameObject.Find("Object_8").GetComponent<Collider2D>().enabled = true; break; }
				case "Jacket" : { GameObject.Find("Object_9").GetComponent<Collider2D>().enabled = true; break; }
				case "Christmas Tree" : { GameObject.Find("Object_10").GetComponent<Collider2D>().enabled = true; break; }
				case "Carmine" : { GameObject.Find("Object_11").GetComponent<Collider2D>().enabled = true; break; }
				case "Playing Cards" : { GameObject.Find("Object_12").GetComponent<Collider2D>().enabled = true; break; }
				case "Magazine" : { GameObject.Find("Object_13").GetComponent<Collider2D>().enabled = true; break; }
				case "Cake" : { GameObject.Find("Object_14").GetComponent<Collider2D>().enabled = true; break; }
				case "Crab" : { GameObject.Find("Object_15").GetComponent<Collider2D>().enabled = true; break; }
				case "Butterfly" : { GameObject.Find("Object_16").GetComponent<Collider2D>().enabled = true; break; }
				case "Leaf" : { GameObject.Find("Object_17").GetComponent<Collider2D>().enabled = true; break; }
				case "Cat" : { GameObject.Find("Object_18").GetComponent<Collider2D>().enabled = true; break; }
				case "Hannya Mask" : { GameObject.Find("Object_19").GetComponent<Collider2D>().enabled = true; break; }
				case "Bear Rug" : { GameObject.Find("Object_20").GetComponent<Collider2D>().enabled = true; break; }
				case "Mixer" : { GameObject.Find("Object_21").GetComponent<Collider2D>().enabled = true; break; }
				case "Dog" : { GameObject.Find("Object_22").GetComponent<Collider2D>().enabled = true; break; }
				case "Spider" : { GameObject.Find("Object_23").GetComponent<Collider2D>().enabled = true; break; }
				case "Fishing Rods" : { GameObject.Find("Object_24").GetComponent<Collider2D>().enabled = true; break; }
				case "Horseshoe" : { GameObject.Find("Object_25").GetComponent<Collider2D>().enabled = true; break; }
				case "Spilled Drink" : { GameObject.Find("Object_26").GetComponent<Collider2D>().enabled = true; break; }
				case "Fish" : { GameObject.Find("Object_27").GetComponent<Collider2D>().enabled = true; break; }
				case "Sledge" : { GameObject.Find("Object_28").GetComponent<Collider2D>().enabled = true; break; }
				case "Clock" : { GameObject.Find("Object_29").GetComponent<Collider2D>().enabled = true; break; }
				case "Skis" : { GameObject.Find("Object_30").GetComponent<Collider2D>().enabled = true; break; }
				case "Clothes" : { GameObject.Find("Object_31").GetComponent<Collider2D>().enabled = true; break; }
				case "Snowman" : { GameObject.Find("Object_32").GetComponent<Collider2D>().enabled = true; break; }
				case "Jam Jar" : { GameObject.Find("Object_33").GetComponent<Collider2D>().enabled = true; break; }
				case "Dragonfly" : { GameObject.Find("Object_36").GetComponent<Collider2D>().enabled = true; break; }
				case "Wheel" : { GameObject.Find("Object_37").GetComponent<Collider2D>().enabled = true; break; }
				case "Bird" : { GameObject.Find("Object_38").GetComponent<Collider2D>().enabled = true; break; }
				case "Rabbit Toy" : { GameObject.Find("Object_39").GetComponent<Collider2D>().enabled = true; break; }
				case "No Fishing Sign" : { GameObject.Find("Object_40").GetComponent<Collider2D>().enabled = true; break; }
				case "Star" : { GameObject.Find("Object_41").GetComponent<Collider2D>().enabled = true; break; }
			}
			
			hiddenObjectsDictionary.Remove(hiddenObjectsDictionary.First().Key);
		}
	}
	
	/// <summary>
	/// The first set flag picks the multiplier. Example: with combo3x set and 10 points per object,
	/// the sum grows by 30; with no flag it grows by 10.
	/// </summary>
	public void AddScore(int pointsPerObject)
	{
		if(combos.combo2x){ pointsSum += (2 * pointsPerObject); } 
		else if(combos.combo3x){ pointsSum += (3 * pointsPerObject); }
		else if(combos.combo4x){ pointsSum += (4 * pointsPerObject); }
		else if(combos.combo5x){ pointsSum += (5 * pointsPerObject); }
		else if(combos.combo6x){ pointsSum += (6 * pointsPerObject); }
		else { pointsSum += (1 * pointsPerObject); }
		
		GeneralSettings.world2PointsSum = pointsSum;
	}
	
	/// <summary>
	/// A correct find refills the bar to 1 and moves the multiplier up one step, from 2x to 6x,
	/// where it stays. A step happens only when the bar is below 1, that is, after ComboByTime has
	/// drained some of it. Example: the first find on an empty bar gives 2x; one second later the
	/// bar is about 0.67, and the next find gives 3x.
	/// </summary>
	public void FillCombo()
	{
		if(numberOfHiddenObjects > 0)
		{
			if(combos.comboFull.fillAmount == 0) { combos.comboFull.fillAmount = 1; combos.combo2x = true; }
			else if (combos.comboFull.fillAmount < 1 && combos.combo2x) 
			{ 
				combos.comboFull.fillAmount = 1; 
				combos.combo2x = false; 
				combos.combo3x = true; 
			}
			else if(combos.comboFull.fillAmount < 1 && combos.combo3x) 
			{ 
				combos.comboFull.fillAmount = 1; 
				combos.combo2x = combos.combo3x = false;
				combos.combo4x = true; 
			}
			else if(combos.comboFull.fillAmount < 1 && combos.combo4x) 
			{ 
				combos.comboFull.fillAmount = 1; 
				combos.combo2x = combos.combo3x = combos.combo4x = false;
				combos.combo5x = true; 
			}
			else if(combos.comboFull.fillAmount < 1 && combos.combo5x) 
			{ 
				combos.comboFull.fillAmount = 1; 
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
				combos.combo6x = true; 
			}
			else if(combos.comboFull.fillAmount < 1 && combos.combo6x) 
			{ 
				combos.comboFull.fillAmount = 1; 
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
				combos.combo6x = true; 
			}
		}
			
		// Runs even when numberOfHiddenObjects is zero and no combo change happened.
		SoundManager.Instance.SoundCorrectPlay();	
		hints.hintInactivityTime = 10f;
	}
	
	/// <summary>
	/// Each call subtracts deltaTime / 3, so if it is called once per frame a full bar lasts three
	/// seconds. At zero every flag clears and scoring falls back to 1x.
	/// </summary>
	public void ComboByTime()
	{
		if(combos.combo2x)
		{
			combos.comboFull.fillAmount -= (1.0f/3.0f)*Time.deltaTime;
	
			if(combos.comboFull.fillAmount <= 0)
			{
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;	
			}
		}
		else if(combos.combo3x)
		{
			combos.combo2x = false;
			combos.comboFull.fillAmount -= (1.0f/3.0f)*Time.deltaTime;
			
			if(combos.comboFull.fillAmount <= 0)
			{
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;	
			}
		}
		else if(combos.combo4x)
		{
			combos.combo2x = combos.combo3x = false;
			combos.comboFull.fillAmount -= (1.0f/3.0f)*Time.deltaTime;
	
			if(combos.comboFull.fillAmount <= 0)
			{
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;	
			}
		}
		else if(combos.combo5x)
		{
			combos.combo2x = combos.combo3x = combos.combo4x = false;
			combos.comboFull.fillAmount -= (1.0f/3.0f)*Time.deltaTime;
			
			if(combos.comboFull.fillAmount <= 0)
			{
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;	
			}
		}
		else if(combos.combo6x)
		{
			combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
			combos.comboFull.fillAmount -= (1.0f/3.0f)*Time.deltaTime;
			
			if(combos.comboFull.fillAmount <= 0)
			{
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;	
			}
		}
		else 
		{
			combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
		}
	}
	
	/// <summary>
	/// Opens a new two-second window and counts the miss. It then places a pooled marker at the
	/// clicked world point, at z 20.
	/// </summary>
	public void WrongAnswer()
	{
		isWrongAnswer = true;
		
		timerForWrongAnswers = 2.0f;
		if(timerForWrongAnswers >= 0) { numberOfWrongAnswers++; }
		
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition); 
		Vector3 mousePosition = ray.origin;
		GameObject pooledWrongAnswersObject = WrongAnswerObjectPooler.instance.GetPooledObject(); 
		
        // With no free pooled object, the method returns here, so the sound, ResetCombo and
        // DisableHint are skipped for this miss.
        if (pooledWrongAnswersObject == null) return;

        pooledWrongAnswersObject.transform.position = new Vector3(mousePosition.x, mousePosition.y, 20f);
        pooledWrongAnswersObject.transform.rotation = transform.rotation;
        pooledWrongAnswersObject.SetActive(true);
		
		SoundManager.Instance.SoundWrongPlay();
		ResetCombo();	
		
		DisableHint();
	}
	
	/// <summary>
	/// Runs only when misses are counted. It clears the count and window and hides every active
	/// "WrongAnswer" marker.
	/// </summary>
	public void ResetWrongAnswers()
	{
		if(numberOfWrongAnswers > 0)
		{
			numberOfWrongAnswers = 0;
			timerForWrongAnswers = 0.0f;
			isWrongAnswer = false;
			
			GameObject[] wrongArray = GameObject.FindGameObjectsWithTag("WrongAnswer");
			
			if(wrongArray != null)
			{
				for (int i = 0; i < wrongArray.Length; i++) { wrongArray[i].SetActive(false); }
			}
			else { Debug.LogWarning ("wrongArray is null: " + wrongArray); }
		}
	}
	
	/// <summary>
	/// At five or more misses it clears the counters and pauses, then swaps the pause menu for the
	/// penalty menu. Hiding the pause menu ends WaitForAnimation's loop at its next check, so that
	/// coroutine still hides the game and stops the timer. SendMessage runs the penalty script's
	/// Start again.
	/// </summary>
	public void PauseGameOnFiveWrongAnswers()
	{
		if(numberOfWrongAnswers >= 5)
		{
			numberOfWrongAnswers = 0;
			timerForWrongAnswers = 0;
			isWrongAnswer = false;
			
			PauseGame();
			
			if(menus.pauseMenu.activeSelf) { menus.pauseMenu.SetActive(false); } 

			menuManager.ShowMenu(menus.penaltyPauseMenu);
			scripts.penaltyPauseMenuScript.SendMessage("Start");
		}
	}
	
	public void ResetCombo()
	{
		combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;	
		combos.comboFull.fillAmount = 0; 
	}
	
	/// <summary>
	/// If no hint is showing and coins suffice, the cost is taken and saved to PlayerPrefs.
	/// Example: 25 coins with a cost of 10 leaves 15. The coin-loss animation then restarts from
	/// time 0 and the hint is placed. Without enough coins the video-for-coins menu opens instead.
	/// The combo resets in every case, even when a hint is already on.
	/// </summary>
	public void Hint()
	{
		if(!hints.hintOn) 
		{ 
			if(GeneralSettings.coins >= GeneralSettings.coinsForHint)
			{
				GeneralSettings.coins -= GeneralSettings.coinsForHint;
				PlayerPrefs.SetInt("coins", GeneralSettings.coins);
				PlayerPrefs.Save();
				
				hints.lostCoinsAnimator.Play(hints.lostCoinsState, -1, 0f); 
				
				HintTheObject(); 
			}
			else
			{
				Debug.LogWarning ("coins<: ");
				
				BuyCoins();
			}
		}

		ResetCombo();	
		SoundManager.Instance.SoundClickPlay();
	}
	
	/// <summary>
	/// Marks the first child of "HiddenObjects" whose collider is enabled, which is the item
	/// EnableCollider made findable. Every child needs a Collider2D. With no free pooled object it
	/// returns and hintOn stays false.
	/// </summary>
	private void HintTheObject()
	{
		GameObject hiddenObjects = GameObject.Find("HiddenObjects");
		
		if(hiddenObjects != null)
		{
			int hiddenObjectCount = hiddenObjects.transform.childCount;
			
			for(int i = 0; i < hiddenObjectCount; i++)
			{
				if(hiddenObjects.transform.GetChild(i).GetComponent<Collider2D>().enabled == true)
				{
					GameObject pooledHintsObject = HintObjectPooler.instance.GetPooledObject(); 
        
					if (pooledHintsObject == null) return;
					
					hints.hintOn = true;
			
					pooledHintsObject.transform.position = new Vector3(hiddenObjects.transform.GetChild(i).transform.position.x, hiddenObjects.transform.GetChild(i).transform.position.y, 20);
					pooledHintsObject.transform.rotation = hiddenObjects.transform.GetChild(i).transform.rotation;
					pooledHintsObject.SetActive(true);
					
					if(pooledHintsObject.activeInHierarchy)
					{
						DisableBtnHint();
					}
					
					break;
				}
			}
		}
		else { Debug.LogWarning ("hiddenObjects is null: " + hiddenObjects); }
	}
	
	/// <summary>
	/// Ends a hint at once and restores both timers. Unlike DisableHintAfterSeconds, it re-enables
	/// the button without checking coins.
	/// </summary>
	public void DisableHint()
	{
		hints.hintOn = false;
		
		hints.hintDisableTime = 1.5f;
		hints.hintInactivityTime = 10f;
		
		GameObject[] hintsArray = GameObject.FindGameObjectsWithTag("Hint");
		
		if(hintsArray != null)
		{
			for (int i = 0; i < hintsArray.Length; i++) { hintsArray[i].SetActive(false); }
		
			EnableBtnHint();
		}
		else { Debug.LogWarning ("hintsArray is null: " + hintsArray); }
	}
	
	/// <summary>
	/// Only ever enables the button; nothing here disables it for lack of coins.
	/// </summary>
	void CheckCoinsForHint()
	{
		if(GeneralSettings.coins >= GeneralSettings.coinsForHint) { EnableBtnHint(); }
	}
	
	void EnableBtnHint() { hints.btnHint.interactable = true; }
	void DisableBtnHint() { hints.btnHint.interactable = false; }
	
	/// <summary>
	/// Does a pause straight away, without a menu animation: it stops the timer, hides the active
	/// game, resets the combo and hint, and switches to menu music. Only UnityException is caught
	/// and logged; other exceptions pass to the caller.
	/// </summary>
	void BuyCoins()
	{
		try
    	{
			menuManager.ShowMenu(menus.videoForCoinsMenu);
			Variables.startGame = false;
			StopAllCoroutines();
			Variables.pauseOn = true;
		
			if(GeneralSettings.world2CurrentLevel == 0)
			{
				switch (GeneralSettings.world2GameNumberInLevel[0])
				{
					case 1: { if(games.game1.activeSelf){ games.game1.SetActive(false); } } break;
					case 2: { if(games.game2.activeSelf){ games.game2.SetActive(false); } } break;
					case 3: { if(games.game3.activeSelf){ games.game3.SetActive(false); } } break;
					case 4: { if(games.game4.activeSelf){ games.game4.SetActive(false); } } break;
					case 5: { if(games.game5.activeSelf){ games.game5.SetActive(false); } } break;
					case 6: { if(games.game6.activeSelf){ games.game6.SetActive(false); } } break;
				}
			}
			else if(GeneralSettings.world2CurrentLevel == 1)
			{
				switch (GeneralSettings.world2GameNumberInLevel[1])
				{
					case 1: { if(games.gameTA.activeSelf){ games.gameTA.SetActive(false); } } break;
				}
			}
		
			ResetCombo();	
			DisableHint();
		
			SoundManager.Instance.BackgroundMusicStop();
			SoundManager.Instance.BackgroundMenuMusicPlay();
			SoundManager.Instance.SoundClickPlay();
		}
		catch(UnityException ex) 
     	{
         	Debug.LogError("ex.Message: " + ex.Message);
     	}
	}
	
	/// <summary>
	/// Resumes like ResumeGame after asking for the reward video. It does not stop coroutines
	/// first, since BuyCoins already stopped them, so the timers restart from their stored values.
	/// </summary>
	public void VideoForCoinsYes()
	{
		BannerAndInterstital.Instance.WatcUnityAdsVideoForCoins();
		
		Variables.startGame = true;
		Variables.pauseOn = false;
		
		if(GeneralSettings.world2CurrentLevel == 0)
		{
			switch (GeneralSettings.world2GameNumberInLevel[0])
			{
				case 1: { if(!games.game1.activeSelf){ games.game1.SetActive(true); } } break;
				case 2: { if(!games.game2.activeSelf){ games.game2.SetActive(true); } } break;
				case 3: { if(!games.game3.activeSelf){ games.game3.SetActive(true); } } break;
				case 4: { if(!games.game4.activeSelf){ games.game4.SetActive(true); } } break;
				case 5: { if(!games.game5.activeSelf){ games.game5.SetActive(true); } } break;
				case 6: { if(!games.game6.activeSelf){ games.game6.SetActive(true); } } break;
			}	
			
			StartCoroutine(Playtimer());
		}
		else if(GeneralSettings.world2CurrentLevel == 1)
		{
			switch (GeneralSettings.world2GameNumberInLevel[1])
			{
				case 1: { if(!games.gameTA.activeSelf){ games.gameTA.SetActive(true); } } break;
			}
			
			StartCoroutine(CountdownTimer());			
		}
		
		SoundManager.Instance.BackgroundMenuMusicStop();
		SoundManager.Instance.BackgroundMusicPlay();	
		SoundManager.Instance.SoundClickPlay();
		SoundManager.Instance.SoundClickPlay();

		menuManager.ShowMenu(menus.gamePlayMenu);	
	}
	
	/// <summary>
	/// The same resume path as VideoForCoinsYes, without the video call.
	/// </summary>
	public void VideoForCoinsNo()
	{
		Variables.startGame = true;
		Variables.pauseOn = false;
		
		if(GeneralSettings.world2CurrentLevel == 0)
		{
			switch (GeneralSettings.world2GameNumberInLevel[0])
			{
				case 1: { if(!games.game1.activeSelf){ games.game1.SetActive(true); } } break;
				case 2: { if(!games.game2.activeSelf){ games.game2.SetActive(true); } } break;
				case 3: { if(!games.game3.activeSelf){ games.game3.SetActive(true); } } break;
				case 4: { if(!games.game4.activeSelf){ games.game4.SetActive(true); } } break;
				case 5: { if(!games.game5.activeSelf){ games.game5.SetActive(true); } } break;
				case 6: { if(!games.game6.activeSelf){ games.game6.SetActive(true); } } break;
			}	
			
			StartCoroutine(Playtimer());
		}
		else if(GeneralSettings.world2CurrentLevel == 1)
		{
			switch (GeneralSettings.world2GameNumberInLevel[1])
			{
				case 1: { if(!games.gameTA.activeSelf){ games.gameTA.SetActive(true); } } break;
			}

			StartCoroutine(CountdownTimer());			
		}
		
		SoundManager.Instance.BackgroundMenuMusicStop();
		SoundManager.Instance.BackgroundMusicPlay();
		SoundManager.Instance.SoundClickPlay();	
		SoundManager.Instance.SoundClickPlay();

		menuManager.ShowMenu(menus.gamePlayMenu);
	}
		
	/// <summary>
	/// A ray with zero direction tests only the touched point. 2D raycasts skip disabled colliders,
	/// so only objects enabled by EnableCollider or always-on colliders can be hit. Returns the hit
	/// object's name, or string.Empty on a miss.
	/// </summary>
	public string RaycastFunct2D(Vector3 v)
	{
		Vector2 touchPos = Camera.main.ScreenToWorldPoint(v);
		RaycastHit2D hit2D = Physics2D.Raycast(touchPos, Vector2.zero);
        
		if(hit2D.collider != null) { return hit2D.transform.name; }

		return string.Empty;
	}
	
	/// <summary>
	/// "_rus" swaps every Text that uses normalFont over to russianFont; any other language swaps
	/// back. FindObjectsOfTypeAll also returns inactive objects, so hidden menus change too.
	/// currentUsedFont skips the scan when the right font is already in use.
	/// </summary>
	public void changeFontForRussian()
	{
		if(PlayerPrefs.GetString("choosenLanguage") == "_rus")
		{	
			if(currentUsedFont != russianFont)
			{
				currentUsedFont = russianFont;
				
				Text[] objectsInScene = Resources.FindObjectsOfTypeAll<Text>();
			
				foreach (Text obj in objectsInScene )
				{
					if(obj.font == normalFont)
					{
						Debug.Log("font: " + obj.font.name + " changed into: " + russianFont.name);
						obj.font = russianFont;
					}
				}
			}
		}

		if(PlayerPrefs.GetString("choosenLanguage") != "_rus")
		{
			if(currentUsedFont == russianFont)
			{
				currentUsedFont = normalFont;
				
				Text[] objectsInScene = Resources.FindObjectsOfTypeAll<Text>();
				
				foreach (Text obj in objectsInScene )
				{
					if(obj.font == russianFont)
					{
						Debug.Log("font: " + obj.font.name + " changed into: " + normalFont.name);
						obj.font = normalFont;
					}
				}
			}
		}
	}
}
