/*
 * Runs one hidden-object round: Awake resets state, disables five menus and switches on the chosen
 * game, then Invoke starts StartGame 1.25 seconds later, which shows the gameplay menu and starts
 * a count-up timer for level 4 or a 30-second countdown for level 5. Finding an item walks the
 * next entry of hiddenObjectsDictionary into one of four list slots and turns on the collider of
 * its scene object, so only listed objects can be hit. Scoring multiplies points by the active
 * combo step, and wrong taps, hints and coins run on timers ticked from Update. Pause, penalty and
 * coin-video paths hide the game and stop coroutines; resume paths show it again and restart the
 * matching timer.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;

public class GameControllerLevelEight : MonoBehaviour
{

	/// <summary>
	/// Groups of scene references set in the Inspector; every method below reaches menus, hint
	/// state, combo flags and item slots through these.
	/// </summary>
	public ScriptsL5 scripts;
	public ItemsL5 items;
	public CombosL5 combos;
	public GamesL5 games;
	public MenusL5 menus;
	public HintL5 hints;
	public BingoL5 bingos;

	public MenuManager menuManager;

	/// <summary>
	/// playTime counts seconds for the level 4 count-up clock; minutes and seconds hold the last
	/// values written to timeText by either timer.
	/// </summary>
	private int playTime, minutes, seconds;
	public Text timeText;
	private GameObject item1, item2, item3, item4;
	private Text item1text, item2text, item3text, item4text;

	/// <summary>
	/// Running score for the round; AddScore also copies it to GeneralSettings.world2PointsSum
	/// after each change.
	/// </summary>
	[HideInInspector] public int pointsSum;
	[HideInInspector] public int numberOfHiddenObjects;

	/// <summary>
	/// Maps a key to the text shown in a list slot; EnableCollider turns each key into the name of
	/// a scene object such as "Object_1" and removes the entry once that object is active.
	/// </summary>
	[HideInInspector] public Dictionary<string, string> hiddenObjectsDictionary;
	[HideInInspector] public float startGameTime;
	/// <summary>
	/// Seconds left before the wrong-answer count is cleared; WrongAnswer sets it to 2 and Update
	/// counts it down.
	/// </summary>
	[HideInInspector] public float timerForWrongAnswers;
	private bool isWrongAnswer;
	[HideInInspector] public int numberOfWrongAnswers;

	private int timeInt;
	/// <summary>
	/// Seconds left on the level 5 countdown; Awake sets it to 30 and CountdownTimer lowers it by
	/// one per tick.
	/// </summary>
	public int TimeInt
	{ 
		get { return timeInt; }
		set { timeInt = value; }
	}

	//these two fonts are used in the text boxes
	public Font normalFont;
	public Font russianFont;
	public Font currentUsedFont;

	void Awake ()
	{
		// Sets the fonts of all Text objects before any text in this round is written.
		changeFontForRussian ();

		// Saves the current level so it is there on the next launch.
		PlayerPrefs.SetInt ("world2Level", GeneralSettings.world2CurrentLevel);
		PlayerPrefs.Save ();
		print ("game in level " + GeneralSettings.world2CurrentLevel + ": " + GeneralSettings.world2GameNumberInLevel [GeneralSettings.world2CurrentLevel]);
		// Delay in seconds before StartGame runs through Invoke below.
		startGameTime = 1.25f;
		numberOfHiddenObjects = pointsSum = 0;
		items.item1text.text = items.item2text.text = items.item3text.text = items.item4text.text = string.Empty;
		timerForWrongAnswers = 0f;
		numberOfWrongAnswers = 0;
		bingos.bingoStateHash = Animator.StringToHash ("Base Layer.Bingo2Animation");
		// Starting value of the level 5 countdown; it is not reset in StartGame, so a resumed
		// round keeps the seconds that were left.
		timeInt = 30;
		// The hint marker stays for 1.5 seconds, and the hint button pulses after 10 seconds with
		// no hint used.
		hints.hintDisableTime = 1.5f;
		hints.hintInactivityTime = 10f;
		hints.lostCoinsState = Animator.StringToHash ("Base Layer.LoseCoins");
		hints.buyCoinsState = Animator.StringToHash ("Base Layer.BuyHints");

		// Lists the five menus for the menu manager, then hides each so that only the menu
		// StartGame shows is visible.
		menuManager.disabledObjects = new GameObject[5];
		menuManager.disabledObjects [0] = menus.pauseMenu;
		menuManager.disabledObjects [1] = menus.highScoreMenu;
		menuManager.disabledObjects [2] = menus.penaltyPauseMenu;
		menuManager.disabledObjects [3] = menus.gamePlayMenu;
		menuManager.disabledObjects [4] = menus.videoForCoinsMenu;
		menuManager.DisableObject (menus.pauseMenu);
		menuManager.DisableObject (menus.highScoreMenu);
		menuManager.DisableObject (menus.penaltyPauseMenu);
		menuManager.DisableObject (menus.gamePlayMenu);
		menuManager.DisableObject (menus.videoForCoinsMenu);

		// Level 4 has six possible games picked by world2GameNumberInLevel[4]; level 5 only has
		// the time-attack game. Any other number leaves every game off.
		if (GeneralSettings.world2CurrentLevel == 4) {
			switch (GeneralSettings.world2GameNumberInLevel [4]) {
			case 1:
				if (!games.game1.activeSelf)
					games.game1.SetActive (true);
				break;
			case 2:
				if (!games.game2.activeSelf)
					games.game2.SetActive (true);
				break;
			case 3:
				if (!games.game3.activeSelf)
					games.game3.SetActive (true);
				break;
			case 4:
				if (!games.game4.activeSelf)
					games.game4.SetActive (true);
				break;
			case 5:
				if (!games.game5.activeSelf)
					games.game5.SetActive (true);
				break;
			case 6:
				if (!games.game6.activeSelf)
					games.game6.SetActive (true);
				break;
			default:
				break;
			}
		} else if (GeneralSettings.world2CurrentLevel == 5) {
			switch (GeneralSettings.world2GameNumberInLevel [5]) {
			case 1:
				if (!games.gameTA.activeSelf)
					games.gameTA.SetActive (true);
				break;
			default:
				break;
			}
		} else {
			// Should never happen
		}

		Invoke ("StartGame", startGameTime);

		// Turns the hint button on only when the player can pay for a hint.
		CheckCoinsForHint ();
		SoundManager.Instance.BackgroundMenuMusicStop ();
		SoundManager.Instance.BackgroundMusicPlay ();
	}

	void StartGame ()
	{
		menuManager.ShowMenu (menus.gamePlayMenu);
		Variables.startGame = true;
		combos.comboFull.fillAmount = 0f;
		combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
		playTime = 0;
		seconds = minutes = 0;
		// Level 4 counts playtime up from 00:00; level 5 shows 00:30 at once because
		// CountdownTimer only writes the text after its first one-second wait.
		if (GeneralSettings.world2CurrentLevel == 4) {
			StartCoroutine (Playtimer ());
		} else if (GeneralSettings.world2CurrentLevel == 5) {
			timeText.text = string.Format ("{0:00}:{1:00}", minutes, 30);
			StartCoroutine (CountdownTimer ());
		}
	}

	void Update ()
	{ 
		// Nothing runs while startGame is false, so the hint and wrong-answer timers stop during
		// pauses and menus.
		if (Variables.startGame) {
			HintBtnInactivity ();
			DisableHintAfterSeconds ();
			// Each wrong tap sets the timer to 2 seconds; if it reaches zero before the next wrong
			// tap, the count drops back to 0. Five wrong taps each within 2 seconds of the
			// previous one are needed to reach the penalty check's limit.
			if (isWrongAnswer)
				timerForWrongAnswers -= Time.deltaTime;
			if (timerForWrongAnswers <= 0) {
				timerForWrongAnswers = 0f;
				numberOfWrongAnswers = 0;
				isWrongAnswer = false;
			}
		}
	}

	/// <summary>
	/// Counts up once a second while startGame stays true. Example: playTime 125 shows 02:05;
	/// minutes wrap at 60, so 3725 also shows 02:05. playTime is only reset in StartGame, so a
	/// resumed timer goes on from the paused value.
	/// </summary>
	IEnumerator Playtimer ()
	{
		while (Variables.startGame) {
			yield return new WaitForSeconds (1);
			playTime++;
			seconds = playTime % 60;
			minutes = playTime / 60 % 60;
			timeText.text = string.Format ("{0:00}:{1:00}", minutes, seconds);
		}
	}

	/// <summary>
	/// Counts down once a second. The clock sound plays when timeInt is 5 to 1 before the
	/// decrement, so it is heard on the ticks that show 00:04 down to 00:00.
	/// </summary>
	IEnumerator CountdownTimer ()
	{
		while (Variables.startGame) {
			yield return new WaitForSeconds (1);
			if (timeInt > 0) {
				if (timeInt <= 5 && timeInt > 0)
					SoundManager.Instance.ClockPlay ();
				timeInt--;
				seconds = timeInt % 60;
				minutes = timeInt / 60 % 60;
				timeText.text = string.Format ("{0:00}:{1:00}", minutes, seconds);
			} else {
				timeText.text = string.Format ("{0:00}:{1:00}", minutes, timeInt);
				SoundManager.Instance.ClockPlayStop ();
				SoundManager.Instance.ClockEndPlay ();
			}
		}
	}

	/// <summary>
	/// With no hint showing and enough coins, the 10-second idle timer counts down; once it passes
	/// below zero the button animation and sound play and the timer restarts. A shown hint or too
	/// few coins holds it at 10.
	/// </summary>
	void HintBtnInactivity ()
	{
		if (hints.hintInactivityTime >= 0f && !hints.hintOn && GeneralSettings.coins >= GeneralSettings.coinsForHint) {
			hints.hintInactivityTime -= Time.deltaTime;
		} else if (!hints.hintOn && GeneralSettings.coins >= GeneralSettings.coinsForHint) {
			hints.buttonHintAnimHolder.animation.Play ();
			SoundManager.Instance.SoundHintInactivity ();
			hints.hintInactivityTime = 10f;
		} else if (hints.hintOn || GeneralSettings.coins < GeneralSettings.coinsForHint) {
			hints.hintInactivityTime = 10f;
		}
	}

	/// <summary>
	/// A shown hint lasts 1.5 seconds, then every active object tagged "Hint" is turned off, both
	/// hint timers are restored and the button is re-enabled if coins allow.
	/// </summary>
	void DisableHintAfterSeconds ()
	{
		if (hints.hintOn) {
			hints.hintDisableTime -= Time.deltaTime;
			if (hints.hintDisableTime <= 0) {
				hints.hintOn = !hints.hintOn;
				GameObject[] foundHint = GameObject.FindGameObjectsWithTag ("Hint");
				for (int j = 0; j < foundHint.Length; j++) {
					foundHint [j].SetActive (false);
				}
				hints.hintInactivityTime = 10f;
				hints.hintDisableTime = 1.5f;

				CheckCoinsForHint ();
			}
		}
	}
 
	public IEnumerator WaitForAnimation (Animator animator)
	{
		// Leaves the loop when the animator's object is inactive or its first layer has played
		// through once (normalizedTime reaches 1).
		do {
			yield return null;
		} while (animator.gameObject.activeInHierarchy && animator.GetCurrentAnimatorStateInfo (0).normalizedTime < 1.0f);

		// Waits for the pause menu animation to finish before hiding the round and stopping
		// coroutines, so the menu can finish its transition.
		// Hides the game that ResumeGame shows again: the time-attack game or the level's game.
		if (GeneralSettings.world2CurrentLevel == 5)
		{
			games.gameTA.SetActive(false);
		}
		else switch (GeneralSettings.world2GameNumberInLevel[4]) {
		case 1:
			games.game1.SetActive(false);
			break;
		case 2:
			games.game2.SetActive(false);
			break;
		case 3:
			games.game3.SetActive(false);
			break;
		case 4:
			games.game4.SetActive(false);
			break;
		case 5:
			games.game5.SetActive(false);
			break;
		case 6:
			games.game6.SetActive(false);
			break;
		default:
			break;
		}

		// Stops the running timer coroutine, so the clock holds its value until a resume path
		// starts a new one.
		StopAllCoroutines();
		ResetCombo();
		DisableHint ();
		SoundManager.Instance.BackgroundMusicStop ();
		SoundManager.Instance.BackgroundMenuMusicPlay ();
		SoundManager.Instance.SoundClickPlay ();
	}

	/// <summary>
	/// Clearing startGame stops Update's hint and wrong-answer timers at once; the game is hidden
	/// and coroutines are stopped only after the pause menu's animation ends.
	/// </summary>
	public void PauseGame ()
	{
		menuManager.ShowMenu (menus.pauseMenu);
		Variables.startGame = false;
		Variables.pauseOn = true;

		StartCoroutine (WaitForAnimation (menus.pauseMenu.GetComponent<Animator> ()));
	}

	public void ResumeGame ()
	{
		// Stops a WaitForAnimation that may still be waiting, so it cannot hide the game and stop
		// the new timer after the resume; it also avoids two timer loops running together.
		StopAllCoroutines ();
		Variables.startGame = true;
		Variables.pauseOn = false;

	
		if (GeneralSettings.world2CurrentLevel == 4) {
			switch (GeneralSettings.world2GameNumberInLevel[4]) {
			case 1:
				if (!games.game1.activeSelf)
					games.game1.SetActive (true);
				break;
			case 2:
				if (!games.game2.activeSelf)
					games.game2.SetActive (true);
				break;
			case 3:
				if (!games.game3.activeSelf)
					games.game3.SetActive (true);
				break;
			case 4:
				if (!games.game4.activeSelf)
					games.game4.SetActive (true);
				break;
			case 5:
				if (!games.game5.activeSelf)
					games.game5.SetActive (true);
				break;
			case 6:
				if (!games.game6.activeSelf)
					games.game6.SetActive (true);
				break;
			default:
				break;
			}
			
			// Starts the timer from the values kept in playTime or timeInt, so the clock goes on
			// from where it stopped.
			StartCoroutine (Playtimer ());
		} else if (GeneralSettings.world2CurrentLevel == 5) {
			switch (GeneralSettings.world2GameNumberInLevel [5]) {
			case 1:
				if (!games.gameTA.activeSelf)
					games.gameTA.SetActive (true);
				break;
			default:
				break;
			}

			StartCoroutine (CountdownTimer ());
		}
		SoundManager.Instance.BackgroundMenuMusicStop ();
		SoundManager.Instance.BackgroundMusicPlay ();
		SoundManager.Instance.SoundClickPlay ();

		menuManager.ShowMenu (menus.gamePlayMenu);
	}

	/// <summary>
	/// Matches value against the four slot texts in order and refills only the first slot that
	/// shows it; if no slot matches, nothing changes.
	/// </summary>
	public void ChangeObjectInList (string key, string value)
	{
		if (items.item1text.text.Equals (value)) {
			SetAndRemoveText (items.item1text, items.item1AnimHolder);
		} else if (items.item2text.text.Equals (value)) {
			SetAndRemoveText (items.item2text, items.item2AnimHolder);
		} else if (items.item3text.text.Equals (value)) {
			SetAndRemoveText (items.item3text, items.item3AnimHolder);
		} else if (items.item4text.text.Equals (value)) {
			SetAndRemoveText (items.item4text, items.item4AnimHolder);
		}
	}

	/// <summary>
	/// Fills the freed slot with the next dictionary value, or clears it and plays the disappear
	/// animation when the dictionary is empty. EnableCollider then turns on the object for that
	/// same entry and removes it, so the shown text and the clickable object always come from one
	/// entry.
	/// </summary>
	void SetAndRemoveText (Text itemText, GameObject itemAnimationHolder)
	{
		if (hiddenObjectsDictionary.Count > 0) {
			itemText.text = hiddenObjectsDictionary.First ().Value;
			itemAnimationHolder.GetComponent<Animation> ().Play ("ItemsAnimation");
		} else {
 
			itemText.text = string.Empty;
			itemAnimationHolder.GetComponent<Animation> ().Play ("ItemsDisapearAnimation");
		}	

		EnableCollider ();
	}

	/// <summary>
	/// Does nothing when the dictionary is empty. A key not listed in the switch enables no
	/// collider but is still removed below.
	/// </summary>
	public void EnableCollider ()
	{
		if (hiddenObjectsDictionary.Count > 0) {
			switch (hiddenObjectsDictionary.First ().Key) {
			case "Banjo":
				GameObject.Find ("Object_1").GetComponent<Collider2D> ().enabled = true;
				break;
			case "Yellow Plane Toy":
				GameObject.Find ("Object_2").GetComponent<Collider2D> ().enabled = true;
				break;
			case "Bonsai":
				GameObject.Find ("Object_3").GetComponent<Collider2D> ().enabled = true;
				break;
			case "Pumpkin":
				GameObject.Find ("Object_4").GetComponent<Collider2D> ().enabled = true;
				break;
			case "Barrel":
				GameObject.Find ("Object_5").GetComponent<Collider2D> ().enabled = true;
				break;
			case "Ship":
				GameObject.Find ("Object_6").GetComponent<Collider2D> ().enabled = true;
				break;
			case "Melon":
				GameObject.Find ("Object_7").GetComponent<Collider2D> ().enabled = true;
				break;
			case "Disco Ball":
				GameObject.Find ("Object_8").GetComponent<Collider2D> ().enabled = true;
				break;
			case "Binoculars":
				GameObject.Find ("Object_9").GetComponent<Collider2D> ().enabled = true;
				break;
			case "Green Bottle":
				GameObject.Find ("Object_10").GetComponent<Collider2D> ().enabled = true;
				break;
			case "Globe":
				GameObject.Find ("Object_11").GetComponent<Collider2D> ().enabled = true;
				break;
			case "Lizard":
				GameObject.Find ("Object_12").GetComponent<Collider2D> ().enabled = true;
				break;
			case "Deer":
				GameObject.Find ("Object_13").GetComponent<Collider2D> ().enabled = true;
				break;
			case "Umbrella":
				GameObject.Find ("Object_14").GetComponent<Collider2D> ().enabled = true;
				break;
			case "Red Cocktail":
				GameObject.Find ("Object_15").GetComponent<Collider2D> ().enabled = true;
				break;
			case "Cursor":
				GameObject.Find ("Object_16").GetComponent<Collider2D> ().enabled = true;
				break;
			case "Lamp":
				GameObject.Find ("Object_17").GetComponent<Collider2D> ().enabled = true;
				break;
			case "Handcuffs":
				GameObject.Find ("Object_18").GetComponent<Collider2D> ().enabled = true;
				break;
			case "Cat Statue":
				GameObject.Find ("Object_19").GetComponent<Collider2D> ().enabled = true;
				break;
			case "Motorbike":
				GameObject.Find ("Object_20").GetComponent<Collider2D> ().enabled = true;
				break;
			case "Ant":
				GameObject.Find ("Object_21").GetComponent<Collider2D> ().enabled = true;
				break;
			case "Jacket":
				GameObject.Find ("Object_22").GetComponent<Collider2D> ().enabled = true;
				break;
			case "Eagle":
				GameObject.Find ("Object_23").GetComponent<Collider2D> ().enabled = true;
				break;
			case "Dart Board":
				GameObject.Find ("Object_24").GetComponent<Collider2D> ().enabled = true;
				break;
			case "Penguin":
				GameObject.Find ("Object_25").GetComponent<Collider2D> ().enabled = true;
				break;
			case "Rifle":
				GameObject.Find ("Object_26").GetComponent<Collider2D> ().enabled = true;
				break;
			case "Clock":
				GameObject.Find ("Object_27").GetComponent<Collider2D> ().enabled = true;
				break;
			case "Axe":
				GameObject.Find ("Object_28").GetComponent<Collider2D> ().enabled = true;
				break;
			case "Hat":
				GameObject.Find ("Object_29").GetComponent<Collider2D> ().enabled = true;
				break;
			case "Skateboard":
				GameObject.Find ("Object_30").GetComponent<Collider2D> ().enabled = true;
				break;
			case "Plush Elephant":
				GameObject.Find ("Object_31").GetComponent<Collider2D> ().enabled = true;
				break;
			case "Screw":
				GameObject.Find ("Object_32").GetComponent<Collider2D> ().enabled = true;
				break;
			case "Candle":
				GameObject.Find ("Object_33").GetComponent<Collider2D> ().enabled = true;
				break;
			case "Cannon":
				GameObject.Find ("Object_34").GetComponent<Collider2D> ().enabled = true;
				break;
			case "Ceiling Fan":
				GameObject.Find ("Object_35").GetComponent<Collider2D> ().enabled = true;
				break;
			case "Carabiner":
				GameObject.Find ("Object_36").GetComponent<Collider2D> ().enabled = true;
				break;
			case "Speaker":
				GameObject.Find ("Object_37").GetComponent<Collider2D> ().enabled = true;
				break;
			case "Shoes":
				GameObject.Find ("Object_38").GetComponent<Collider2D> ().enabled = true;
				break;
			}

			// Removes the entry just handled, so the next call moves on to the following entry.
			hiddenObjectsDictionary.Remove (hiddenObjectsDictionary.First ().Key);
		}   
	}

	/// <summary>
	/// The first true combo flag sets the multiplier. Example: 10 points per object with combo3x
	/// true adds 30; with no flag set it adds 10.
	/// </summary>
	public void AddScore (int pointsPerObject)
	{
		if (combos.combo2x) {
			pointsSum += (2 * pointsPerObject);
		} else if (combos.combo3x) {
			pointsSum += (3 * pointsPerObject);
		} else if (combos.combo4x) {
			pointsSum += (4 * pointsPerObject);
		} else if (combos.combo5x) {
			pointsSum += (5 * pointsPerObject);
		} else if (combos.combo6x) {
			pointsSum += (6 * pointsPerObject);
		} else {
			pointsSum += (1 * pointsPerObject);
		}
		GeneralSettings.world2PointsSum = pointsSum;
	} 

	/// <summary>
	/// Each call refills the bar and moves the multiplier up one step: none to 2x, 2x to 3x, and so
	/// on up to 6x, where it stays. The step only happens when the bar has drained below 1, and the
	/// first step needs it at exactly 0.
	/// </summary>
	public void FillCombo ()
	{
		if (numberOfHiddenObjects > 0) {
			if (combos.comboFull.fillAmount == 0) {
				combos.comboFull.fillAmount = 1f;
				combos.combo2x = true;
			} else if (combos.comboFull.fillAmount < 1f && combos.combo2x) {
				combos.comboFull.fillAmount = 1f;
				combos.combo2x = false;
				combos.combo3x = true;
			} else if (combos.comboFull.fillAmount < 1f && combos.combo3x) {
				combos.comboFull.fillAmount = 1f;
				combos.combo2x = combos.combo3x = false;
				combos.combo4x = true;
			} else if (combos.comboFull.fillAmount < 1f && combos.combo4x) {
				combos.comboFull.fillAmount = 1f;
				combos.combo2x = combos.combo3x = combos.combo4x = false;
				combos.combo5x = true;
			} else if (combos.comboFull.fillAmount < 1f && combos.combo5x) {
				combos.comboFull.fillAmount = 1f;
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
				combos.combo6x = true;
			} else if (combos.comboFull.fillAmount < 1f && combos.combo6x) {
				combos.comboFull.fillAmount = 1f;
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
				combos.combo6x = true;
			}
		}
		// The sound plays and the idle timer is restored on every call, even when
		// numberOfHiddenObjects is 0 and the combo is left unchanged.
		SoundManager.Instance.SoundCorrectPlay ();
		hints.hintInactivityTime = 10;
	}

	/// <summary>
	/// Scaled by Time.deltaTime, so when called once per frame the bar drains by a third per second
	/// and a full bar lasts about 3 seconds. Example: at 60 frames per second each call takes about
	/// 0.0056. Once the bar reaches 0 every flag is cleared, so the next FillCombo starts again at
	/// 2x.
	/// </summary>
	public void ComboByTime ()
	{  
		if (combos.combo2x) {
			combos.comboFull.fillAmount -= (1f / 3f) * Time.deltaTime; //2x combo lasts 3 seconds
			if (combos.comboFull.fillAmount <= 0) {
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
			}
		} else if (combos.combo3x) {
			combos.combo2x = false;
			combos.comboFull.fillAmount -= (1f / 3f) * Time.deltaTime; //3x combo lasts 3 seconds
			if (combos.comboFull.fillAmount <= 0) {
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
			}
		} else if (combos.combo4x) {
			combos.combo2x = combos.combo3x = false;
			combos.comboFull.fillAmount -= (1f / 3f) * Time.deltaTime; //4x combo lasts 3 seconds
			if (combos.comboFull.fillAmount <= 0) {
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
			}
		} else if (combos.combo5x) {
			combos.combo2x = combos.combo3x = combos.combo4x = false;
			combos.comboFull.fillAmount -= (1f / 3f) * Time.deltaTime; //5x combo lasts 3 seconds
			if (combos.comboFull.fillAmount <= 0) {
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
			}
		} else if (combos.combo6x) {
			combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
			combos.comboFull.fillAmount -= (1f / 3f) * Time.deltaTime; //6x combo lasts 3 seconds
			if (combos.comboFull.fillAmount <= 0) {
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
			}
		} else {
			combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
		}
	}

	/// <summary>
	/// Counts the wrong tap and restarts its 2-second window that Update counts down.
	/// </summary>
	public void WrongAnswer ()
	{
		isWrongAnswer = true;
		timerForWrongAnswers = 2f;
		if (timerForWrongAnswers >= 0) {
			numberOfWrongAnswers++;
		}

		// The marker goes at the world point under the pointer, using the ray's origin, with z set
		// to 20.
		Ray myRay = Camera.main.ScreenPointToRay (Input.mousePosition);
		Vector3 mousePosition = myRay.origin;
		GameObject wrongAnswerObject = WrongAnswerObjectPooler.instance.GetPooledObject ();

		// When the pool has no free marker, the method returns here, so the sound, combo reset and
		// hint clearing below are skipped for that tap.
		if (wrongAnswerObject == null)
			return;
		wrongAnswerObject.transform.position = new Vector3 (mousePosition.x, mousePosition.y, 20f);
		wrongAnswerObject.transform.rotation = transform.rotation;
		wrongAnswerObject.SetActive (true);

		SoundManager.Instance.SoundWrongPlay ();
		ResetCombo ();
		DisableHint ();
	}

	/// <summary>
	/// Runs only when there is a count to clear; it also turns off every active wrong-answer
	/// marker.
	/// </summary>
	public void ResetWrongAnswers ()
	{
		if (numberOfWrongAnswers > 0) {
			numberOfWrongAnswers = 0;
			timerForWrongAnswers = 0;
			isWrongAnswer = false;
			GameObject[] foundWrong = GameObject.FindGameObjectsWithTag ("WrongAnswer");
			if (foundWrong != null) {
				for (int j = 0; j < foundWrong.Length; j++) {
					foundWrong [j].SetActive (false);
				}
			} else {
				Debug.LogWarning ("wrongArray is null: " + foundWrong);
			}
		}
	}

	/// <summary>
	/// At five or more counted wrong taps, the counters are cleared and a penalty pause replaces
	/// the normal pause menu.
	/// </summary>
	public void PauseGameOnFiveWrongAnswers ()
	{
		if (numberOfWrongAnswers >= 5) {
			numberOfWrongAnswers = 0;
			timerForWrongAnswers = 0;
			isWrongAnswer = false;
	
			PauseGame ();
			// Hiding the pause menu makes the WaitForAnimation started by PauseGame end on its
			// next frame, so the game is hidden and coroutines are stopped without waiting for the
			// menu animation.
			if (menus.pauseMenu.activeSelf) {
				menus.pauseMenu.SetActive (false);
			}
			menuManager.ShowMenu (menus.penaltyPauseMenu);
			// Sends "Start" so the penalty menu script runs its setup again for each penalty.
			scripts.penaltyPauseMenuScript.SendMessage ("Start");
		}
	}

	public void ResetCombo ()
	{
		combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
		combos.comboFull.fillAmount = 0;
	}

	/// <summary>
	/// When no hint is showing, enough coins pay for one, the new balance is saved, and the
	/// coin-loss animation plays from its start on its default layer. With too few coins the
	/// coin-video menu opens instead. The combo is reset on every press, even if a hint is already
	/// showing.
	/// </summary>
	public void Hint ()
	{
		if (!hints.hintOn) {
			if (GeneralSettings.coins >= GeneralSettings.coinsForHint) {
				GeneralSettings.coins -= GeneralSettings.coinsForHint;
				PlayerPrefs.SetInt ("coins", GeneralSettings.coins);
				PlayerPrefs.Save ();
				hints.lostCoinsAnimator.Play (hints.lostCoinsState, -1, 0.0f);
				HintTheObject ();
			} else {
				Debug.LogWarning ("coins<: ");
				BuyCoins ();
			}
		}
		ResetCombo ();
		SoundManager.Instance.SoundClickPlay ();
	}

	/// <summary>
	/// Marks the first child of "HiddenObjects" whose collider is enabled, which means an object
	/// EnableCollider has made findable. The hint is placed at that child's x and y with z set to
	/// 20, and the button is disabled while the hint shows.
	/// </summary>
	private void HintTheObject ()
	{
		GameObject hiddenObjects = GameObject.Find ("HiddenObjects");
		if (hiddenObjects != null) {
			for (int j = 0; j < hiddenObjects.transform.childCount; j++) {
				if (hiddenObjects.transform.GetChild (j).GetComponent<Collider2D> ().enabled) {
					GameObject hint = HintObjectPooler.instance.GetPooledObject ();
					if (hint == null)
						return;
					hints.hintOn = true;
					hint.transform.position = new Vector3 (hiddenObjects.transform.GetChild (j).transform.position.x, hiddenObjects.transform.GetChild (j).transform.position.y, 20f);
					hint.transform.rotation = hiddenObjects.transform.GetChild (j).transform.rotation;
					hint.SetActive (true);
					if (hint.activeInHierarchy) {
						DisableBtnHint ();
					}
					break;
				} else {
					continue;
				}
			}
		} else {
			Debug.LogWarning ("hiddenObjects is null: " + hiddenObjects);
		}
	}

	/// <summary>
	/// Clears the hint at once and restores both timers; unlike the timed path in
	/// DisableHintAfterSeconds, it enables the button without checking coins.
	/// </summary>
	public void DisableHint ()
	{
		hints.hintOn = false;
		hints.hintDisableTime = 1.5f;
		hints.hintInactivityTime = 10f;
		GameObject[] foundHint = GameObject.FindGameObjectsWithTag ("Hint");
		if (foundHint != null) {
			for (int j = 0; j < foundHint.Length; j++) {
				foundHint [j].SetActive (false);
			}
			EnableBtnHint ();
		} else {
			Debug.LogWarning ("hintsArray is null: " + foundHint);
		}
	}

	/// <summary>
	/// Only ever enables the button; a balance below the price leaves the button as it was.
	/// </summary>
	private void CheckCoinsForHint ()
	{
		if (GeneralSettings.coins >= GeneralSettings.coinsForHint) {
			EnableBtnHint ();
		}
	}

	private void EnableBtnHint ()
	{
		hints.btnHint.interactable = true;
	}

	private void DisableBtnHint ()
	{
		hints.btnHint.interactable = false;
	}

	/// <summary>
	/// Pauses in the same way as PauseGame but hides the game and stops the timer coroutines at
	/// once instead of after an animation. A UnityException thrown on the way is logged and the
	/// remaining steps are skipped.
	/// </summary>
	private void BuyCoins ()
	{
		try {
			menuManager.ShowMenu (menus.videoForCoinsMenu);
			Variables.startGame = false;
			StopAllCoroutines ();
			Variables.pauseOn = true;
	
			if (GeneralSettings.world2CurrentLevel == 4) {
				switch (GeneralSettings.world2GameNumberInLevel[4]) {
				case 1:
					if (games.game1.activeSelf)
						games.game1.SetActive (false);
					break;
				case 2:
					if (games.game2.activeSelf)
						games.game2.SetActive (false);
					break;
				case 3:
					if (games.game3.activeSelf)
						games.game3.SetActive (false);
					break;
				case 4:
					if (games.game4.activeSelf)
						games.game4.SetActive (false);
					break;
				case 5:
					if (games.game5.activeSelf)
						games.game5.SetActive (false);
					break;
				case 6:
					if (games.game6.activeSelf)
						games.game6.SetActive (false);
					break;
				default:
					break;
				}
			} else if (GeneralSettings.world2CurrentLevel == 5) {
				switch (GeneralSettings.world2GameNumberInLevel [5]) {
				case 1:
					if (games.gameTA.activeSelf)
						games.gameTA.SetActive (false);
					break;
				default:
					break;
				}
			} else {
				// Should never happen
			}

			ResetCombo ();
			DisableHint ();
			SoundManager.Instance.BackgroundMusicStop ();
			SoundManager.Instance.BackgroundMenuMusicPlay ();
			SoundManager.Instance.SoundClickPlay ();
		} catch (UnityException ex) {
			Debug.LogError ("ex.Message: " + ex.Message);
		}
	}

	/// <summary>
	/// Plays the reward video, then resumes as ResumeGame does. BuyCoins has already stopped all
	/// coroutines, so the timer started here is the only one running.
	/// </summary>
	public void VideoForCoinsYes ()
	{
		BannerAndInterstital.Instance.WatcUnityAdsVideoForCoins ();

		Variables.startGame = true;
		Variables.pauseOn = false;
	
		if (GeneralSettings.world2CurrentLevel == 4) {
			switch (GeneralSettings.world2GameNumberInLevel[4]) {
			case 1:
				if (!games.game1.activeSelf)
					games.game1.SetActive (true);
				break;
			case 2:
				if (!games.game2.activeSelf)
					games.game2.SetActive (true);
				break;
			case 3:
				if (!games.game3.activeSelf)
					games.game3.SetActive (true);
				break;
			case 4:
				if (!games.game4.activeSelf)
					games.game4.SetActive (true);
				break;
			case 5:
				if (!games.game5.activeSelf)
					games.game5.SetActive (true);
				break;
			case 6:
				if (!games.game6.activeSelf)
					games.game6.SetActive (true);
				break;
			default:
				break;
			}
			
			StartCoroutine (Playtimer ());
		} else if (GeneralSettings.world2CurrentLevel == 5) {
			switch (GeneralSettings.world2GameNumberInLevel[5]) {
			case 1:
				if (!games.gameTA.activeSelf)
					games.gameTA.SetActive (true);
				break;
			default:
				break;
			}

			StartCoroutine (CountdownTimer ());
		}
		
		SoundManager.Instance.BackgroundMenuMusicStop ();
		SoundManager.Instance.BackgroundMusicPlay ();
		SoundManager.Instance.SoundClickPlay ();
		SoundManager.Instance.SoundClickPlay ();
		menuManager.ShowMenu (menus.gamePlayMenu);
	}

	/// <summary>
	/// Same resume steps as VideoForCoinsYes, without playing the video.
	/// </summary>
	public void VideoForCoinsNo ()
	{

		Variables.startGame = true;
		Variables.pauseOn = false;

	
		if (GeneralSettings.world2CurrentLevel == 4) {
			switch (GeneralSettings.world2GameNumberInLevel[4]) {
			case 1:
				if (!games.game1.activeSelf)
					games.game1.SetActive (true);
				break;
			case 2:
				if (!games.game2.activeSelf)
					games.game2.SetActive (true);
				break;
			case 3:
				if (!games.game3.activeSelf)
					games.game3.SetActive (true);
				break;
			case 4:
				if (!games.game4.activeSelf)
					games.game4.SetActive (true);
				break;
			case 5:
				if (!games.game5.activeSelf)
					games.game5.SetActive (true);
				break;
			case 6:
				if (!games.game6.activeSelf)
					games.game6.SetActive (true);
				break;
			default:
				break;
			}
			
			StartCoroutine (Playtimer ());
		} else if (GeneralSettings.world2CurrentLevel == 5) {
			switch (GeneralSettings.world2GameNumberInLevel[5]) {
			case 1:
				if (!games.gameTA.activeSelf)
					games.gameTA.SetActive (true);
				break;
			default:
				break;
			}

			StartCoroutine (CountdownTimer ());
		}
				
		SoundManager.Instance.BackgroundMenuMusicStop ();
		SoundManager.Instance.BackgroundMusicPlay ();
		SoundManager.Instance.SoundClickPlay ();
		SoundManager.Instance.SoundClickPlay ();
		menuManager.ShowMenu (menus.gamePlayMenu);
	}

	/// <summary>
	/// A zero-length 2D ray only hits colliders at that world point, and disabled colliders are not
	/// hit, so only objects enabled by EnableCollider can be returned. An empty string means
	/// nothing was hit.
	/// </summary>
	public string RaycastFunct2D (Vector3 v)
	{
		Vector2 mousePos2D = Camera.main.ScreenToWorldPoint (v);
		
		RaycastHit2D hit = Physics2D.Raycast (mousePos2D, Vector2.zero);
		
		if (hit.collider != null) {
			return hit.transform.name;
		}
		return string.Empty;
	}

	//switches the text fonts between the normal and the russian font
	public void changeFontForRussian ()
	{
		// currentUsedFont remembers the font last applied, so the scan of every Text object,
		// including inactive ones found by Resources.FindObjectsOfTypeAll, runs only when the
		// language has changed.
		if (PlayerPrefs.GetString ("choosenLanguage") == "_rus") {
			if (currentUsedFont != russianFont) {
				currentUsedFont = russianFont;
				Text[] texts;
				texts = Resources.FindObjectsOfTypeAll<Text> ();
				foreach (Text text in texts) {
					// Only texts that use the other known font are switched; texts with any third
					// font keep it.
					if (text.font == normalFont) {
						Debug.Log ("font: " + text.font.name + " changed into: " + russianFont.name);
						text.font = russianFont;
					}
				}
			}
		}

		if (PlayerPrefs.GetString ("choosenLanguage") != "_rus") {
			if (currentUsedFont == russianFont) {
				currentUsedFont = normalFont;
				Text[] texts;
				texts = Resources.FindObjectsOfTypeAll<Text> ();
				foreach (Text text in texts) {
					if (text.font == russianFont) {
						Debug.Log ("font: " + text.font.name + " changed into: " + normalFont.name);
						text.font = normalFont;
					}
				}
			}
		}
	}

}
