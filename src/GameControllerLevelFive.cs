/*
 * Runs one play session of a hidden-object scene for level 7 or level 8. Awake saves the level and
 * world, resets scores and counters, registers and hides the five menus, activates the game picked
 * by GeneralSettings.gameNumberInLevel, and schedules StartGame after 1.25 s. StartGame starts the
 * count-up Playtimer on level 7 or the CountdownTimer on level 8. While Variables.startGame is
 * true, Update drives the hint and wrong-answer timers. Public methods handle scoring, combos, the
 * hidden-object list, hints and penalties. The pause, video-for-coins and resume paths flip
 * Variables.startGame and pauseOn, stop or restart the timer coroutines, toggle the active game
 * object and swap the music.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;

public class GameControllerLevelFive : MonoBehaviour
{
	//Game logic for all games
	public ScriptsL5 scripts;
	/// <summary>
	/// items holds the four list Text slots and their animation holders. combos holds the fill bar
	/// and the multiplier flags, of which only one is true at a time. hints holds the timers,
	/// animators and button that the hint logic uses.
	/// </summary>
	public ItemsL5 items;
	public CombosL5 combos;
	public GamesL5 games;
	public MenusL5 menus;
	public HintL5 hints;
	public BingoL5 bingos;

	/// <summary>
	/// Awake fills disabledObjects with the five menus, and ShowMenu switches between them.
	/// </summary>
	public MenuManager menuManager;

	/// <summary>
	/// playTime counts whole elapsed seconds on level 7. minutes and seconds are derived from
	/// playTime or timeInt so that both timers can format mm:ss.
	/// </summary>
	private int playTime;
	private int minutes;
	private int seconds;
	/// <summary>
	/// Shows the running time as mm:ss, for example "01:15".
	/// </summary>
	public Text timeText;
	
	private GameObject item1;
	private GameObject item2;
	private GameObject item3;
	private GameObject item4;
	
	private Text item1text;
	private Text item2text;
	private Text item3text;
	private Text item4text;
	
	[HideInInspector]
	public int pointsSum;
	[HideInInspector]
	public int numberOfHiddenObjects;
	[HideInInspector]
	public Dictionary<string, string> hiddenObjectsDictionary;
	
	[HideInInspector]
	public float startGameTime;
	
	[HideInInspector]
	public float timerForWrongAnswers;
	private bool isWrongAnswer;
	[HideInInspector]
	public int numberOfWrongAnswers;
	
	//timer for countdown game on level 8
	private int timeInt;

	/// <summary>
	/// Seconds left on the level 8 countdown. Awake sets it to 30, and pausing does not reset it,
	/// so a resumed countdown continues from where it stopped.
	/// </summary>
	public int TimeInt {
		get {
			return this.timeInt;
		}
		set {
			timeInt = value;
		}
	}
	
	public Font normalFont;
	public Font russianFont;
	/// <summary>
	/// Tracks which font was last applied, so that changeFontForRussian does nothing when it is
	/// called again with the same language.
	/// </summary>
	public Font currentUsedFont;

	void Awake ()
	{
		// The font swap runs before the menus are disabled. FindObjectsOfTypeAll also returns
		// inactive Texts, so the order does not matter for the swap itself.
		changeFontForRussian ();

		// Stores the current level and world in PlayerPrefs and writes them to disk at once.
		PlayerPrefs.SetInt ("level", GeneralSettings.currentLevel);
		PlayerPrefs.SetInt ("world", GeneralSettings.currentWorld);
		PlayerPrefs.Save ();
		print ("game in level " + GeneralSettings.currentLevel + ": " + GeneralSettings.gameNumberInLevel [GeneralSettings.currentLevel]);

		// Gives the scene 1.25 s before the gameplay menu and the timers start.
		startGameTime = 1.25f;

		numberOfHiddenObjects = pointsSum = 0;

		// All four list slots start blank.
		items.item1text.text = items.item2text.text = items.item3text.text = items.item4text.text = string.Empty;

		timerForWrongAnswers = 0.0f;
		numberOfWrongAnswers = 0;

		//get bingo state hash
		bingos.bingoStateHash = Animator.StringToHash ("Base Layer.Bingo2Animation");

		//timer for level 8 game
		timeInt = 30;

		//set variables for hints
		hints.hintDisableTime = 1.5f;
		// The hint button animates after 10 s without a hint, and a shown hint stays for 1.5 s.
		// The two state hashes let the animators jump straight to those states.
		hints.hintInactivityTime = 10.0f;
		hints.lostCoinsState = Animator.StringToHash ("Base Layer.LoseCoins");
		hints.buyCoinsState = Animator.StringToHash ("Base Layer.BuyHints");
		
		//menumanager
		//all menu states
		menuManager.disabledObjects = new GameObject[5];
		// Registers all five menus with menuManager, then hides each one, so no menu shows until
		// StartGame opens the gameplay menu.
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
		
		// Only the game whose number is stored for this level is activated. A number outside 1–6
		// on level 7, or other than 1 on level 8, activates nothing.
		if (GeneralSettings.currentLevel == 7) {
			switch (GeneralSettings.gameNumberInLevel [7]) {
			case 1:
				if (!games.game1.activeSelf) {
					games.game1.SetActive (true);
				}
				break;
			case 2:
				if (!games.game2.activeSelf) {
					games.game2.SetActive (true);
				}
				break;
			case 3:
				if (!games.game3.activeSelf) {
					games.game3.SetActive (true);
				}
				break;
			case 4:
				if (!games.game4.activeSelf) {
					games.game4.SetActive (true);
				}
				break;
			case 5:
				if (!games.game5.activeSelf) {
					games.game5.SetActive (true);
				}
				break;
			case 6:
				if (!games.game6.activeSelf) {
					games.game6.SetActive (true);
				}
				break;	
			}
			
		} else if (GeneralSettings.currentLevel == 8) {
			switch (GeneralSettings.gameNumberInLevel [8]) {
			case 1:
				if (!games.gameTA.activeSelf) {
					games.gameTA.SetActive (true);
				}
				break;
			}
		}
		
		// Invoke calls StartGame by name, so renaming that method breaks the delayed start
		// silently.
		Invoke ("StartGame", startGameTime);
		
		// Only enables the hint button when coins suffice. Awake never disables it here.
		CheckCoinsForHint ();
		
		SoundManager.Instance.BackgroundMenuMusicStop ();
		SoundManager.Instance.BackgroundMusicPlay ();
	}
	
	/// <summary>
	/// Resets the combo and the clock, then starts the timer coroutine that fits the level.
	/// </summary>
	private void StartGame ()
	{
		menuManager.ShowMenu (menus.gamePlayMenu);
		Variables.startGame = true;

		combos.comboFull.fillAmount = 0.0f;
		combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;

		playTime = 0;
		seconds = 0;
		minutes = 0;
		
		if (GeneralSettings.currentLevel == 7) {
			StartCoroutine (Playtimer ());
		} else if (GeneralSettings.currentLevel == 8) {
			// Shows "00:30" straight away because CountdownTimer updates the text only after its
			// first one-second wait. The literal 30 matches the initial timeInt.
			timeText.text = string.Format ("{0:00}:{1:00}", minutes, 30);
			StartCoroutine (CountdownTimer ());
		}
	}

	/// <summary>
	/// Per-frame work runs only while play is active, so during a pause the hint and wrong-answer
	/// timers freeze.
	/// </summary>
	void Update ()
	{
		if (Variables.startGame) {
			HintBtnInactivity ();
			DisableHintAfterSeconds ();

			if (isWrongAnswer) {
				timerForWrongAnswers -= Time.deltaTime;
			}

			// Example: a miss at t=0 sets the timer to 2, and another at t=1.5 sets it back to 2
			// with the count at 2. With no further miss, the count returns to 0 at t=3.5.
			if (timerForWrongAnswers <= 0.0f) {
				timerForWrongAnswers = 0.0f;
				numberOfWrongAnswers = 0;
				isWrongAnswer = false;
			}
		}
	}
	
	/// <summary>
	/// Adds one second per loop. Example: playTime 75 gives 75 % 60 = 15 and 75 / 60 = 1, so the
	/// display reads "01:15". Minutes wrap at 60. The loop ends on the first check after
	/// Variables.startGame turns false.
	/// </summary>
	private IEnumerator Playtimer ()
	{
		while (Variables.startGame) {
			yield return new WaitForSeconds (1.0f);
			playTime++;

			seconds = playTime % 60;
			minutes = (playTime / 60) % 60;
			
			timeText.text = string.Format ("{0:00}:{1:00}", minutes, seconds);
		}
	}
	
	/// <summary>
	/// Ticks timeInt down once per second. The clock sound plays on the ticks that start at 5..1,
	/// so the display shows 04 down to 00 with a tick each second. Once timeInt is 0, every further
	/// second rewrites "00:00" and plays the end sounds again, until Variables.startGame turns
	/// false.
	/// </summary>
	private IEnumerator CountdownTimer ()
	{
		while (Variables.startGame) {
			yield return new WaitForSeconds (1.0f);

			if (timeInt > 0) {
				if (timeInt <= 5 && timeInt > 0) {
					SoundManager.Instance.ClockPlay ();
				}
				
				timeInt--;

				seconds = timeInt % 60;
				minutes = (timeInt / 60) % 60;
				
				timeText.text = string.Format ("{0:00}:{1:00}", minutes, seconds);
			} else {
				timeText.text = string.Format ("{0:00}:{1:00}", minutes, timeInt);
				SoundManager.Instance.ClockPlayStop ();
				SoundManager.Instance.ClockEndPlay ();
			}
		}
	}

	//animate hint button after 10 seconds of inactivity ------------------------------------------
	private void HintBtnInactivity ()
	{
		// Counts down the inactivity timer only while no hint is shown and a hint is affordable.
		// When the timer drops below 0, the button animation and sound play and the timer restarts
		// at 10. Otherwise the timer is held at 10, so the idle time is measured only while a hint
		// could actually be bought.
		if (hints.hintInactivityTime >= 0.0f && !hints.hintOn && GeneralSettings.coins >= GeneralSettings.coinsForHint) {
			hints.hintInactivityTime -= Time.deltaTime;
		} else if (!hints.hintOn && GeneralSettings.coins >= GeneralSettings.coinsForHint) {
			hints.buttonHintAnimHolder.animation.Play ();
			
			SoundManager.Instance.SoundHintInactivity ();
			hints.hintInactivityTime = 10.0f;
		} else if (hints.hintOn || GeneralSettings.coins < GeneralSettings.coinsForHint) {
			hints.hintInactivityTime = 10.0f;
		}
	}
	
	//disable hint after 1.5 seconds ------------------------------------------
	private void DisableHintAfterSeconds ()
	{
		// After 1.5 s of hintOn, this hides every active object tagged "Hint", turns hintOn off,
		// restores both timers and re-enables the button if coins suffice. HintTheObject disabled
		// the button when it showed the hint.
		if (hints.hintOn) {
			hints.hintDisableTime -= Time.deltaTime;
			if (hints.hintDisableTime <= 0.0f) {
				hints.hintOn = !hints.hintOn;
				GameObject[] hintsArray = GameObject.FindGameObjectsWithTag ("Hint");
				foreach (var hint in hintsArray) {
					hint.SetActive (false);
				}
				hints.hintInactivityTime = 10.0f;
				hints.hintDisableTime = 1.5f;
				
				CheckCoinsForHint ();
			}
		}
	}

	//Wait for pause menu animation to finish and hide the game
	public IEnumerator WaitForAnimation (Animator animator)
	{
		// Waits at least one frame, then keeps waiting until layer 0 of the pause animation
		// reaches normalized time 1 or the animator's object goes inactive. Only then does it hide
		// the game, stop the timers, clear the combo and hint, and switch to menu music.
		do {
			yield return null;
		} while (animator.gameObject.activeInHierarchy && animator.GetCurrentAnimatorStateInfo (0).normalizedTime < 1.0f);

		// Hides the game that ResumeGame shows again: the time-attack game or the level's game.
		if (GeneralSettings.currentLevel == 8)
		{
			games.gameTA.SetActive(false);
		}
		else switch (GeneralSettings.gameNumberInLevel[7]) {
		case 1:
			games.game1.SetActive (false);
			break;
		case 2:
			games.game2.SetActive (false);
			break;
		case 3:
			games.game3.SetActive (false);
			break;
		case 4:
			games.game4.SetActive (false);
			break;
		case 5:
			games.game5.SetActive (false);
			break;
		case 6:
			games.game6.SetActive (false);
			break;	
		}
		StopAllCoroutines ();

		ResetCombo ();
		DisableHint ();
		
		SoundManager.Instance.BackgroundMusicStop ();
		SoundManager.Instance.BackgroundMenuMusicPlay ();
		SoundManager.Instance.SoundClickPlay ();
	}

	/// <summary>
	/// Clearing Variables.startGame freezes Update's timers and ends the timer loops after their
	/// current wait. The game itself is hidden later, by WaitForAnimation.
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
		// Stopping coroutines first keeps a pending WaitForAnimation from hiding the game after it
		// is shown again, and keeps a second timer loop from running beside the new one.
		StopAllCoroutines ();
		Variables.startGame = true;
		Variables.pauseOn = false;
		
		if (GeneralSettings.currentLevel == 7) {
			switch (GeneralSettings.gameNumberInLevel [7]) {
			case 1:
				if (!games.game1.activeSelf) {
					games.game1.SetActive (true);
				}
				break;
			case 2:
				if (!games.game2.activeSelf) {
					games.game2.SetActive (true);
				}
				break;
			case 3:
				if (!games.game3.activeSelf) {
					games.game3.SetActive (true);
				}
				break;
			case 4:
				if (!games.game4.activeSelf) {
					games.game4.SetActive (true);
				}
				break;
			case 5:
				if (!games.game5.activeSelf) {
					games.game5.SetActive (true);
				}
				break;
			case 6:
				if (!games.game6.activeSelf) {
					games.game6.SetActive (true);
				}
				break;	
			}
			// playTime is not reset, so the level 7 clock continues from the value shown before
			// the pause.
			StartCoroutine (Playtimer ());
		} else if (GeneralSettings.currentLevel == 8) {
			switch (GeneralSettings.gameNumberInLevel [8]) {
			case 1:
				if (!games.gameTA.activeSelf) {
					games.gameTA.SetActive (true);
				}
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
	/// Compares value with the slots in order 1 to 4 and refills only the first slot that matches.
	/// When no slot matches, nothing changes.
	/// </summary>
	public void ChangeObjectInList (string key, string value)
	{	//find the list entry showing the found item and replace it with the next one,
		//or clear it and play the disappear animation if no items are left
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
	/// Puts the first remaining dictionary value into the slot and plays the slide-in animation, or
	/// clears the slot when none remain. EnableCollider then enables the object for that same first
	/// entry and removes it. Example: with {Shark, Fish} left, the slot shows Shark's value,
	/// Object_1 becomes clickable, and only Fish remains.
	/// </summary>
	private void SetAndRemoveText (Text itemText, GameObject itemAnimationHolder)
	{
		if (hiddenObjectsDictionary.Count > 0) {
			itemText.text = hiddenObjectsDictionary.First ().Value;
			itemAnimationHolder.animation.Play ("ItemsAnimation");
		} else {
			itemText.text = string.Empty;
			itemAnimationHolder.animation.Play ("ItemsDisapearAnimation");
		}
		
		//ENABLE COLLIDER
		EnableCollider ();
	}
	
	/// <summary>
	/// Enables the 2D collider of the scene object tied to the first key, which makes that object
	/// hittable by RaycastFunct2D and selectable by HintTheObject. GameObject.Find returns only
	/// active objects. A key missing from the switch enables nothing, but its entry is still
	/// removed.
	/// </summary>
	public void EnableCollider ()
	{
		//ENABLE COLLIDER
		if (hiddenObjectsDictionary.Count > 0) {
			switch (hiddenObjectsDictionary.First ().Key) {
			case "Shark":
				GameObject.Find ("Object_1").collider2D.enabled = true;
				break;
			case "Red Toy Car":
				GameObject.Find ("Object_2").collider2D.enabled = true;
				break;
			case "Beach Ball":
				GameObject.Find ("Object_3").collider2D.enabled = true;
				break;
			case "Balloon":
				GameObject.Find ("Object_4").collider2D.enabled = true;
				break;
			case "Ship Scale Model":
				GameObject.Find ("Object_5").collider2D.enabled = true;
				break;
			case "Bicycle":
				GameObject.Find ("Object_6").collider2D.enabled = true;
				break;
			case "Spilled Drink":
				GameObject.Find ("Object_7").collider2D.enabled = true;
				break;
			case "Pink Flower":
				GameObject.Find ("Object_8").collider2D.enabled = true;
				break;
			case "Fish":
				GameObject.Find ("Object_9").collider2D.enabled = true;
				break;
			case "Seagull":
				GameObject.Find ("Object_10").collider2D.enabled = true;
				break;
			case "Electric Guitar":
				GameObject.Find ("Object_11").collider2D.enabled = true;
				break;
			case "Powerboat":
				GameObject.Find ("Object_12").collider2D.enabled = true;
				break;
			case "Bread":
				GameObject.Find ("Object_13").collider2D.enabled = true;
				break;
			case "Kiwi":
				GameObject.Find ("Object_14").collider2D.enabled = true;
				break;
			case "Book":
				GameObject.Find ("Object_15").collider2D.enabled = true;
				break;
			case "Coconut":
				GameObject.Find ("Object_16").collider2D.enabled = true;
				break;
			case "Compass":
				GameObject.Find ("Object_17").collider2D.enabled = true;
				break;
			case "Ship's Wheel":
				GameObject.Find ("Object_18").collider2D.enabled = true;
				break;
			case "Hand Fan":
				GameObject.Find ("Object_19").collider2D.enabled = true;
				break;
			case "Leaf":
				GameObject.Find ("Object_20").collider2D.enabled = true;
				break;
			case "Rainbow Lollipop":
				GameObject.Find ("Object_21").collider2D.enabled = true;
				break;
			case "Muffin":
				GameObject.Find ("Object_22").collider2D.enabled = true;
				break;
			case "Sunglasses":
				GameObject.Find ("Object_23").collider2D.enabled = true;
				break;
			case "Orange":
				GameObject.Find ("Object_24").collider2D.enabled = true;
				break;
			case "Fishing Equipment":
				GameObject.Find ("Object_25").collider2D.enabled = true;
				break;
			case "Swimfins":
				GameObject.Find ("Object_26").collider2D.enabled = true;
				break;
			case "Dive Mask":
				GameObject.Find ("Object_27").collider2D.enabled = true;
				break;
			case "Navigation Divider":
				GameObject.Find ("Object_28").collider2D.enabled = true;
				break;
			case "Anchor":
				GameObject.Find ("Object_29").collider2D.enabled = true;
				break;
			case "Seashell":
				GameObject.Find ("Object_30").collider2D.enabled = true;
				break;
			case "Grasshopper":
				GameObject.Find ("Object_31").collider2D.enabled = true;
				break;
			case "Coffee Cup":
				GameObject.Find ("Object_32").collider2D.enabled = true;
				break;
			case "Woman's Shoe":
				GameObject.Find ("Object_33").collider2D.enabled = true;
				break;
			case "Surfboard":
				GameObject.Find ("Object_34").collider2D.enabled = true;
				break;
			case "Lighthouse":
				GameObject.Find ("Object_35").collider2D.enabled = true;
				break;
			case "Telescope":
				GameObject.Find ("Object_36").collider2D.enabled = true;
				break;
			case "Cherries":
				GameObject.Find ("Object_37").collider2D.enabled = true;
				break;
			case "Ceiling Fan":
				GameObject.Find ("Object_38").collider2D.enabled = true;
				break;
			case "Bottle of Wine":
				GameObject.Find ("Object_39").collider2D.enabled = true;
				break;
			case "Cheese":
				GameObject.Find ("Object_40").collider2D.enabled = true;
				break;
			}
		
			//remove item from dictionary.
			hiddenObjectsDictionary.Remove (hiddenObjectsDictionary.First ().Key);
		}
		
	}

	/// <summary>
	/// Applies the first multiplier flag that is set, checking 2x first, and adds 1x when none is
	/// set. Example: with combo4x true and 10 points per object, the score rises by 40.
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
		
		GeneralSettings.pointsSum = pointsSum;
	}

	/// <summary>
	/// The first find on an empty bar refills it and sets 2x. Each later find while the bar has
	/// drained below 1 moves up one level and refills it, up to 6x. At 6x a find only refills the
	/// bar. A find while the bar is still exactly 1 changes nothing. The correct sound and the
	/// reset of the hint idle timer happen on every call.
	/// </summary>
	public void FillCombo ()
	{
		if (numberOfHiddenObjects > 0) {
			if (combos.comboFull.fillAmount == 0.0f) {
				combos.comboFull.fillAmount = 1.0f;
				combos.combo2x = true;
			} else if (combos.comboFull.fillAmount < 1.0f && combos.combo2x) {
				combos.comboFull.fillAmount = 1.0f;
				combos.combo2x = false;
				combos.combo3x = true;
			} else if (combos.comboFull.fillAmount < 1.0f && combos.combo3x) {
				combos.comboFull.fillAmount = 1.0f;
				combos.combo2x = combos.combo3x = false;
				combos.combo4x = true;
			} else if (combos.comboFull.fillAmount < 1.0f && combos.combo4x) {
				combos.comboFull.fillAmount = 1.0f;
				combos.combo2x = combos.combo3x = combos.combo4x = false;
				combos.combo5x = true;
			} else if (combos.comboFull.fillAmount < 1.0f && combos.combo5x) {
				combos.comboFull.fillAmount = 1.0f;
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
				combos.combo6x = true;
			} else if (combos.comboFull.fillAmount < 1.0f && combos.combo6x) {
				combos.comboFull.fillAmount = 1.0f;
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
				combos.combo6x = true;
			}
		}
		
		SoundManager.Instance.SoundCorrectPlay ();
		hints.hintInactivityTime = 10.0f;
	}

	/// <summary>
	/// Drains the bar by a third per second, so a full bar empties in 3 s when this is called once
	/// per frame. At 0 or below it clears every flag, which lets the next FillCombo start over at
	/// 2x. The clears before each drain keep the flags one-hot.
	/// </summary>
	public void ComboByTime ()
	{	//combo bar drops by 1/3 per second
		if (combos.combo2x) {
			combos.comboFull.fillAmount -= (1.0f / 3.0f) * Time.deltaTime;
			if (combos.comboFull.fillAmount <= 0.0f) {
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
			}
		} else if (combos.combo3x) {
			combos.combo2x = false;
			combos.comboFull.fillAmount -= (1.0f / 3.0f) * Time.deltaTime;
			if (combos.comboFull.fillAmount <= 0.0f) {
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
			}
		} else if (combos.combo4x) {
			combos.combo2x = combos.combo3x = false;
			combos.comboFull.fillAmount -= (1.0f / 3.0f) * Time.deltaTime;
			if (combos.comboFull.fillAmount <= 0.0f) {
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
			}
		} else if (combos.combo5x) {
			combos.combo2x = combos.combo3x = combos.combo4x = false;
			combos.comboFull.fillAmount -= (1.0f / 3.0f) * Time.deltaTime;
			if (combos.comboFull.fillAmount <= 0.0f) {
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
			}
		} else if (combos.combo6x) {
			combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
			combos.comboFull.fillAmount -= (1.0f / 3.0f) * Time.deltaTime;
			if (combos.comboFull.fillAmount <= 0.0f) {
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
			}
		} else {
			combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
		}
	}

	/// <summary>
	/// Opens a new 2 s miss window and counts the miss. It then places a pooled marker at the
	/// cursor's world x and y with z 20. When the pool has no free object, it returns before the
	/// wrong sound, the combo reset and the hint reset.
	/// </summary>
	public void WrongAnswer ()
	{
		isWrongAnswer = true;
		timerForWrongAnswers = 2.0f;
		if (timerForWrongAnswers >= 0.0f) {
			numberOfWrongAnswers++;
		}

		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		Vector3 rayOrigin = ray.origin; //world position under the mouse cursor
		GameObject wrongAnswerObject = WrongAnswerObjectPooler.instance.GetPooledObject ();
		
		if (wrongAnswerObject == null) {
			return;
		}
		
		wrongAnswerObject.transform.position = new Vector3 (rayOrigin.x, rayOrigin.y, 20.0f);
		wrongAnswerObject.transform.rotation = gameObject.transform.rotation;
		wrongAnswerObject.SetActive (true);
		
		SoundManager.Instance.SoundWrongPlay ();
		
		ResetCombo ();
		DisableHint ();
	}

	/// <summary>
	/// Acts only when misses were counted. It clears the counter and its timer and hides every
	/// active object tagged "WrongAnswer".
	/// </summary>
	public void ResetWrongAnswers ()
	{
		if (numberOfWrongAnswers > 0) {
			numberOfWrongAnswers = 0;
			timerForWrongAnswers = 0.0f;
			isWrongAnswer = false;
			
			GameObject[] wrongArray = GameObject.FindGameObjectsWithTag ("WrongAnswer");
			if (wrongArray != null) {
				foreach (var wrongObject in wrongArray) {
					wrongObject.SetActive (false);
				}
			} else {
				Debug.LogWarning ("wrongArray is null: " + wrongArray);
			}
		}
	}

	/// <summary>
	/// Five misses inside the window trigger a penalty pause. PauseGame starts WaitForAnimation on
	/// the pause menu, and deactivating that menu right away ends the wait on its next frame, so
	/// the game is hidden at once. SendMessage("Start") reruns the penalty menu script's Start each
	/// time the menu is shown.
	/// </summary>
	public void PauseGameOnFiveWrongAnswers ()
	{
		if (numberOfWrongAnswers >= 5) {
			numberOfWrongAnswers = 0;
			timerForWrongAnswers = 0.0f;
			isWrongAnswer = false;
			PauseGame ();
			if (menus.pauseMenu.activeSelf) { //do not animate pauseMenu with PenaltyPauseMenu
				menus.pauseMenu.SetActive (false);
			}
			menuManager.ShowMenu (menus.penaltyPauseMenu);
			scripts.penaltyPauseMenuScript.SendMessage ("Start");
		}
	}

	public void ResetCombo ()
	{
		combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
		combos.comboFull.fillAmount = 0.0f;
	}

	/// <summary>
	/// When no hint is showing and coins suffice, this deducts the cost, saves the coin count,
	/// replays the lost-coins animation from its start and hints one object. With too few coins it
	/// opens the video-for-coins menu instead. The combo reset and click sound happen on every
	/// press.
	/// </summary>
	public void Hint ()
	{
		if (!hints.hintOn) {
			if (GeneralSettings.coins >= GeneralSettings.coinsForHint) {
				GeneralSettings.coins -= GeneralSettings.coinsForHint;
				PlayerPrefs.SetInt ("coins", GeneralSettings.coins);
				PlayerPrefs.Save ();

				hints.lostCoinsAnimator.Play (hints.lostCoinsState, -1, 0f);
				HintTheObject ();
			} else {
				Debug.LogWarning ("coins<: ");
				BuyCoins ();
			}
		}
		
		ResetCombo ();
		
		SoundManager.Instance.SoundClickPlay ();
	}

	private void HintTheObject ()
	{
		// Walks the children of "HiddenObjects" in order and places a pooled hint over the first
		// child whose collider is enabled, meaning an item currently on the list. It shows at most
		// one hint. If the pool is empty or no child qualifies, no hint appears.
		GameObject hiddenObjects = GameObject.Find ("HiddenObjects");
		
		if (hiddenObjects != null) {
			for (int childCount = hiddenObjects.transform.childCount, j = 0; j < childCount; j++) {
				if (hiddenObjects.transform.GetChild (j).collider2D.enabled) {
					GameObject hintObject = HintObjectPooler.instance.GetPooledObject ();
					if (hintObject == null) {
						return;
					}
					hints.hintOn = true;
					hintObject.transform.position = new Vector3 (hiddenObjects.transform.GetChild (j).transform.position.x,
										hiddenObjects.transform.GetChild (j).transform.position.y, 20.0f);
					hintObject.transform.rotation = hiddenObjects.transform.GetChild (j).transform.rotation;
					hintObject.SetActive (true);
					
					if (hintObject.activeInHierarchy) { //due animations - object is not immediately active & activeself
						DisableBtnHint ();
					}
					break; //hint only one object each time
				}
			}
		} else {
			Debug.LogWarning ("hiddenObjects is null: " + hiddenObjects);
		}
	}

	/// <summary>
	/// Clears the hint state unconditionally, hides every active object tagged "Hint" and
	/// re-enables the button, whatever the coin count.
	/// </summary>
	public void DisableHint ()
	{
		hints.hintOn = false;
		hints.hintDisableTime = 1.5f;
		hints.hintInactivityTime = 10.0f;
		
		GameObject[] hintsArray = GameObject.FindGameObjectsWithTag ("Hint");
		
		if (hintsArray != null) {
			foreach (var hint in hintsArray) {
				hint.SetActive (false);
			}
			EnableBtnHint ();
		} else {
			Debug.LogWarning ("hintsArray is null: " + hintsArray);
		}
	}

	/// <summary>
	/// Only ever enables the button. When coins fall short, the button keeps its previous state.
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
	/// Opens the video-for-coins menu and pauses the same way as PauseGame. It then stops the
	/// timers, hides the current game, clears the combo and hint and switches to menu music. A
	/// UnityException thrown inside is logged rather than passed on.
	/// </summary>
	private void BuyCoins ()
	{//video ad for coins
		try {
			menuManager.ShowMenu (menus.videoForCoinsMenu);
			
			Variables.startGame = false;
			StopAllCoroutines ();
			Variables.pauseOn = true;

			if (GeneralSettings.currentLevel == 7) {
				switch (GeneralSettings.gameNumberInLevel [7]) {
				case 1:
					if (games.game1.activeSelf) {
						games.game1.SetActive (false);
					}
					break;
				case 2:
					if (games.game2.activeSelf) {
						games.game2.SetActive (false);
					}
					break;
				case 3:
					if (games.game3.activeSelf) {
						games.game3.SetActive (false);
					}
					break;
				case 4:
					if (games.game4.activeSelf) {
						games.game4.SetActive (false);
					}
					break;
				case 5:
					if (games.game5.activeSelf) {
						games.game5.SetActive (false);
					}
					break;
				case 6:
					if (games.game6.activeSelf) {
						games.game6.SetActive (false);
					}
					break;	
				}
			} else if (GeneralSettings.currentLevel == 8) {
				switch (GeneralSettings.gameNumberInLevel [8]) {
				case 1:
					if (games.gameTA.activeSelf) {
						games.gameTA.SetActive (false);
					}
					break;
				}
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
	/// Starts the ad video, then resumes play the same way as ResumeGame. BuyCoins has already
	/// stopped the coroutines, so the timers restart from their saved values.
	/// </summary>
	public void VideoForCoinsYes ()
	{
		BannerAndInterstital.Instance.WatcUnityAdsVideoForCoins ();
		Variables.startGame = true;
		Variables.pauseOn = false;
		
		if (GeneralSettings.currentLevel == 7) {
			switch (GeneralSettings.gameNumberInLevel [7]) {
			case 1:
				if (!games.game1.activeSelf) {
					games.game1.SetActive (true);
				}
				break;
			case 2:
				if (!games.game2.activeSelf) {
					games.game2.SetActive (true);
				}
				break;
			case 3:
				if (!games.game3.activeSelf) {
					games.game3.SetActive (true);
				}
				break;
			case 4:
				if (!games.game4.activeSelf) {
					games.game4.SetActive (true);
				}
				break;
			case 5:
				if (!games.game5.activeSelf) {
					games.game5.SetActive (true);
				}
				break;
			case 6:
				if (!games.game6.activeSelf) {
					games.game6.SetActive (true);
				}
				break;	
			}
			StartCoroutine (Playtimer ());
		} else if (GeneralSettings.currentLevel == 8) {
			switch (GeneralSettings.gameNumberInLevel [8]) {
			case 1:
				if (!games.gameTA.activeSelf) {
					games.gameTA.SetActive (true);
				}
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
	/// Resumes play without an ad, in the same way as VideoForCoinsYes.
	/// </summary>
	public void VideoForCoinsNo ()
	{
		Variables.startGame = true;
		Variables.pauseOn = false;
		
		if (GeneralSettings.currentLevel == 7) {
			switch (GeneralSettings.gameNumberInLevel [7]) {
			case 1:
				if (!games.game1.activeSelf) {
					games.game1.SetActive (true);
				}
				break;
			case 2:
				if (!games.game2.activeSelf) {
					games.game2.SetActive (true);
				}
				break;
			case 3:
				if (!games.game3.activeSelf) {
					games.game3.SetActive (true);
				}
				break;
			case 4:
				if (!games.game4.activeSelf) {
					games.game4.SetActive (true);
				}
				break;
			case 5:
				if (!games.game5.activeSelf) {
					games.game5.SetActive (true);
				}
				break;
			case 6:
				if (!games.game6.activeSelf) {
					games.game6.SetActive (true);
				}
				break;	
			}
			StartCoroutine (Playtimer ());
		} else if (GeneralSettings.currentLevel == 8) {
			switch (GeneralSettings.gameNumberInLevel [8]) {
			case 1:
				if (!games.gameTA.activeSelf) {
					games.gameTA.SetActive (true);
				}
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
	/// Converts the screen point to world space and casts a zero-length 2D ray, which hits a
	/// collider that overlaps that point. It returns the object's name, for example "Object_3", or
	/// an empty string on a miss. Disabled colliders are not hit, so only listed items can be
	/// picked.
	/// </summary>
	public string RaycastFunct2D (Vector3 v)
	{	//raycast for picking the hidden object
		Vector2 wp = Camera.main.ScreenToWorldPoint (v);
		RaycastHit2D hit = Physics2D.Raycast (wp, Vector2.zero);
		
		if (hit.collider != null) {
			return hit.transform.name;
		}
		return string.Empty;
	}
	
	/// <summary>
	/// When "_rus" is the chosen language, every Text using normalFont switches to russianFont. Any
	/// other language switches them back. The currentUsedFont check skips the scan when the wanted
	/// font is already applied. FindObjectsOfTypeAll also covers inactive Texts.
	/// </summary>
	public void changeFontForRussian ()
	{
		//if we have not the same font as desired use version in russian if exists
		if (PlayerPrefs.GetString ("choosenLanguage") == "_rus" && currentUsedFont != russianFont) {
			currentUsedFont = russianFont;
			Text[] texts = Resources.FindObjectsOfTypeAll<Text> ();
			foreach (Text text in texts) {
				if (text.font == normalFont) {
					Debug.Log ("font: " + text.font.name + " changed into: " + russianFont.name);
					text.font = russianFont;
				}
			}	
		}

		//if russian is no longer chosen switch back to the normal font
		if (PlayerPrefs.GetString ("choosenLanguage") != "_rus" && currentUsedFont == russianFont) {
			currentUsedFont = normalFont;
			Text[] texts = Resources.FindObjectsOfTypeAll<Text> ();
			foreach (Text text in texts) {
				if (text.font == russianFont) {
					Debug.Log ("font: " + text.font.name + " changed into: " + normalFont.name);
					text.font = normalFont;
				}
			}
		}
	}
}
