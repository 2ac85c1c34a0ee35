/*
 * Runs one level of a hidden-object game: Awake resets score, hint, combo and wrong-answer state,
 * hides the menus, turns on the game object picked by GeneralSettings.world2CurrentLevel and
 * world2GameNumberInLevel, and schedules StartGame. Level 2 uses a count-up clock (Playtimer) and
 * level 3 a 30-second countdown (CountdownTimer). Both loop only while Variables.startGame is
 * true, so every pause path clears that flag and every resume path starts a fresh coroutine. A
 * found object moves through ChangeObjectInList, SetAndRemoveText and EnableCollider: a list slot
 * takes the next entry of hiddenObjectsDictionary, that object's collider is enabled, and the
 * entry is removed. AddScore multiplies points by the combo tier that FillCombo raises and
 * ComboByTime drains. Wrong taps, hints and the coin menu share the hint and combo state and clear
 * it through ResetCombo and DisableHint.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System.Linq;

public class GameControllerLevelSeven : MonoBehaviour {

		/// <summary>
		/// Groups of scene references. The code reaches everything through their fields, for
		/// example items.item1text, games.game1, hints.hintOn and combos.comboFull.
		/// </summary>
		public ScriptsL7 scripts;
		public ItemsL7 items;
		public CombosL7 combos;
		public GamesL7 games;
		public MenusL7 menus;
		public HintL7 hints;
		public BingoL7 bingos;
		public MenuManager menuManager;
		//gameTime
		private int playTime=0;
		/// <summary>
		/// minutes and seconds are derived each tick from playTime (level 2) or timeInt (level 3)
		/// and written to timeText as MM:SS.
		/// </summary>
		private int minutes = 0;
		private int seconds = 0;
		public Text timeText;

		//items text
		private GameObject item1 ;
		private GameObject item2;
		private GameObject item3;
		private GameObject item4;
		private Text item1text;
		private Text item2text;
		private Text item3text;
		private Text item4text;


		[HideInInspector]
		public int pointsSum ;
		[HideInInspector]
		public int numberOfHiddenObjects = 0 ;

		[HideInInspector]
		public Dictionary <string,string> hiddenObjectsDictionary;

		//check for game disable
		[HideInInspector]
		public float startGameTime;
		[HideInInspector]
		public float timerForWrongAnswers = 0;
		private bool isWrongAnswer = false;
		[HideInInspector]
		public int numberOfWrongAnswers = 0;

		/// <summary>
		/// Seconds left on the level 3 countdown. Awake sets it to 30, and the resume paths leave
		/// it alone, so the countdown continues from where it stopped.
		/// </summary>
		private int timeInt;

		//font switcher
		public Font normalFont;
		public Font russianFont;
		/// <summary>
		/// Records which font set was last applied, so changeFontForRussian rescans the Text
		/// components only when the language and this value disagree.
		/// </summary>
		public Font currentUsedFont;

		public int TimeInt {
				get {
						return timeInt;
				}
				set {
						timeInt = value;
				}
		}

		void Awake () {
				// Resources.FindObjectsOfTypeAll also returns inactive objects, so the menus
				// disabled below still receive the swapped font.
				changeFontForRussian();

				// Stores the current level in PlayerPrefs and flushes it to disk right away.
				PlayerPrefs.SetInt("world2Level",GeneralSettings.world2CurrentLevel);
				PlayerPrefs.Save();
				MonoBehaviour.print("game in level " + GeneralSettings.world2CurrentLevel + ": " + GeneralSettings.world2GameNumberInLevel[GeneralSettings.world2CurrentLevel]);

				startGameTime = 1.25f;
				pointsSum = numberOfHiddenObjects = 0;
				// Empties the four list slots. SetAndRemoveText fills them later from
				// hiddenObjectsDictionary.
				items.item1text.text = items.item2text.text = items.item3text.text = items.item4text.text = string.Empty;
				timerForWrongAnswers = 0f;
				numberOfWrongAnswers = 0;
				bingos.bingoStateHash = Animator.StringToHash("Base Layer.Bingo2Animation");
				// Level 3 countdown length. StartGame shows 00:30 to match before the first tick.
				timeInt = 30;
				// A shown hint stays 1.5 s, and the hint button waits 10 s of idleness before it
				// pulses. Several methods below restore these same two defaults.
				hints.hintDisableTime = 1.5f;
				hints.hintInactivityTime = 10F;
				hints.lostCoinsState = Animator.StringToHash("Base Layer.LoseCoins");
				hints.buyCoinsState = Animator.StringToHash("Base Layer.BuyHints");

				// The five menus are handed to menuManager as one array and then hidden one by
				// one, so only gamePlayMenu appears when StartGame calls ShowMenu.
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

				// Only levels 2 and 3 turn on a game. Level 2 picks one of six roots by
				// world2GameNumberInLevel[2], and level 3 knows only game 1 (gameTA). Any other
				// value leaves every game as it is. ResumeGame and both VideoForCoins methods
				// repeat this selection, and BuyCoins mirrors it to hide the game.
				if (GeneralSettings.world2CurrentLevel == 2) {
						switch (GeneralSettings.world2GameNumberInLevel[2]) {
						case 1:
								if (!games.game1.activeSelf) {
										games.game1.SetActive(true);
								}
								break;
						case 2:
								if (!games.game2.activeSelf) {
										games.game2.SetActive(true);
								}
								break;
						case 3:
								if (!games.game3.activeSelf) {
										games.game3.SetActive(true);
								}
								break;
						case 4:
								if (!games.game4.activeSelf) {
										games.game4.SetActive(true);
								}
								break;
						case 5:
								if (!games.game5.activeSelf) {
										games.game5.SetActive(true);
								}
								break;
						case 6:
								if (!games.game6.activeSelf) {
										games.game6.SetActive(true);
								}
								break;
						}
				} else if (GeneralSettings.world2CurrentLevel == 3) {
						switch (GeneralSettings.world2GameNumberInLevel[3]) {
						case 1:
								if (!games.gameTA.activeSelf) {
										games.gameTA.SetActive(true);
								}
								break;
						
						}
				}
		
				// Update's hint and wrong-answer timers are gated on Variables.startGame, which
				// StartGame sets.
				Invoke ("StartGame", startGameTime);
				// Enables the hint button only when the coins cover a hint. Otherwise the button
				// keeps its current state.
				CheckCoinsForHint ();

				SoundManager.Instance.BackgroundMenuMusicStop ();
				SoundManager.Instance.BackgroundMusicPlay ();
		}

		void StartGame () {
				// Shows the gameplay menu first, then sets Variables.startGame, which the clock
				// loops and Update depend on.
				menuManager.ShowMenu(menus.gamePlayMenu);
				Variables.startGame = true;

				// Starts with an empty bar and no tier, so the first find goes to 2x through
				// FillCombo.
				combos.comboFull.fillAmount = 0;
				combos.combo2x = combos.combo3x = combos.combo4x
						= combos.combo5x = combos.combo6x = false;

				playTime = 0;
				seconds = 0;
				minutes = 0;
				if (GeneralSettings.world2CurrentLevel == 2) {
						StartCoroutine (Playtimer ());
				} else if (GeneralSettings.world2CurrentLevel == 3) {
						// The countdown waits one second before its first decrement, so 00:30 is
						// written here. The first tick then shows 00:29.
						timeText.text = string.Format ("{0:00}:{1:00}", minutes, 30);
						StartCoroutine (CountdownTimer ());
				}
		}

		void Update () {
				if (Variables.startGame) {
						HintBtnInactivity ();
						DisableHintAfterSeconds ();
			
						//for wrong answers
						if (isWrongAnswer) {
								timerForWrongAnswers -= Time.deltaTime;
						}
		
						// Runs every frame while no window is open, so the wrong-answer count
						// lasts only while timerForWrongAnswers is above zero.
						if (timerForWrongAnswers <= 0) { //stop isWrongAnswer
								timerForWrongAnswers = 0;
								numberOfWrongAnswers = 0;
								isWrongAnswer = false;
						}
				}
		}

		IEnumerator Playtimer () {	
				while (Variables.startGame) {	
						// If startGame turns false during this wait, one more second is still
						// counted and shown before the loop exits.
						yield return new WaitForSeconds (1);
						++playTime;
						// Example: playTime 75 gives 75 % 60 = 15 and 75 / 60 = 1, shown as 01:15.
						// Minutes wrap at 60, so 3600 s shows 00:00.
						seconds = playTime % 60;
						minutes = (playTime / 60) % 60;
						timeText.text = string.Format ("{0:D2}:{1:D2}",
								minutes, seconds);
				}
		}
		//countdown timer

		IEnumerator CountdownTimer () {
				while (Variables.startGame) {
						yield return new WaitForSeconds (1);
						// The clock sound plays on the ticks that start at 5 through 1, which
						// display 00:04 down to 00:00.
						if (timeInt > 0) {
								if (timeInt <= 5 && timeInt > 0) {
										SoundManager.Instance.ClockPlay ();
								}
								--timeInt;
								seconds = timeInt % 60;
								minutes = (timeInt / 60) % 60;
								timeText.text = string.Format ("{0:D2}:{1:D2}",
										minutes, seconds);
						} else {
								// Once timeInt is 0, every later tick shows 00:00, stops the clock
								// sound and plays the end sound, as long as startGame stays true.
								timeText.text = string.Format ("{0:D2}:{1:D2}",
										minutes, timeInt);
								SoundManager.Instance.ClockPlayStop ();
								SoundManager.Instance.ClockEndPlay ();
						}
				}
		}

		private void HintBtnInactivity () {
				// First branch: while the button is usable and no hint is shown, idle time drains.
				// When it drops below 0, the second branch pulses the button, plays a sound and
				// reloads 10 s. A shown hint or too few coins holds the timer at 10. FillCombo
				// also reloads it, so each correct find restarts the wait.
				if (hints.hintInactivityTime >= 0 && !hints.hintOn && GeneralSettings.coins >= GeneralSettings.coinsForHint) {
						hints.hintInactivityTime -= Time.deltaTime;
				} else if (!hints.hintOn && GeneralSettings.coins >= GeneralSettings.coinsForHint) {
						hints.buttonHintAnimHolder.animation.Play ();
						SoundManager.Instance.SoundHintInactivity ();
						hints.hintInactivityTime = 10F;
				} else if (hints.hintOn || GeneralSettings.coins < GeneralSettings.coinsForHint) {
						hints.hintInactivityTime = 10F;
				}
		}

		private void DisableHintAfterSeconds () {
				if (hints.hintOn) {
						// A shown hint lasts hintDisableTime seconds and then is cleared below.
						hints.hintDisableTime -= Time.deltaTime;
						if (hints.hintDisableTime <= 0) {
								// This block runs only while hintOn is true, so the toggle always
								// leaves it false.
								hints.hintOn = !hints.hintOn;
								// FindGameObjectsWithTag returns only active objects, so this
								// hides every hint marker currently shown.
								GameObject[] hintsArray = GameObject.FindGameObjectsWithTag ("Hint");
								for (int i = 0; i < hintsArray.Length; i++) {
										hintsArray [i].SetActive (false);
								}
								hints.hintInactivityTime = 10F;
								hints.hintDisableTime = 1.5f;
								// Unlike DisableHint, which enables the button unconditionally,
								// this re-enables it only when coins still cover a hint.
								CheckCoinsForHint ();
						}
				}
		}

		public IEnumerator WaitForAnimation (Animator animator) {
				AnimatorStateInfo stateInfo;
				// Yields before the first read, so the state is sampled at least one frame after
				// the call. The loop ends when layer 0 reaches normalizedTime 1 or the animator's
				// object goes inactive.
				do {
						yield return null; 
			
						stateInfo = animator.GetCurrentAnimatorStateInfo (0);
				} while (animator.gameObject.activeInHierarchy && stateInfo.normalizedTime < 1f);
				// Hides the game that ResumeGame shows again: the time-attack game or the level's game.
				if (GeneralSettings.world2CurrentLevel == 3)
				{
					games.gameTA.SetActive(false);
				}
				else switch (GeneralSettings.world2GameNumberInLevel[2]) {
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
		
				// Stops any clock coroutine, which could otherwise still run one pending tick
				// after pausing.
				StopAllCoroutines ();
				ResetCombo ();
				DisableHint ();
		
				// Swaps the game music back to the menu music while paused.
				SoundManager.Instance.BackgroundMusicStop ();
				SoundManager.Instance.BackgroundMenuMusicPlay ();
				SoundManager.Instance.SoundClickPlay ();
		}
		

		//PAUSE GAME
		public void PauseGame () {
				menuManager.ShowMenu(menus.pauseMenu);
				// Clearing startGame lets the clock loops end and idles Update. The game itself is
				// hidden only after the pause menu animation finishes in WaitForAnimation.
				Variables.startGame = false;
				Variables.pauseOn = true;
				StartCoroutine (WaitForAnimation (menus.pauseMenu.GetComponent<Animator> ()));
		}

		/// <summary>
		/// Stops the clock coroutine from before the pause and a pending WaitForAnimation, then
		/// starts a fresh clock coroutine.
		/// </summary>
		public void ResumeGame () {
				StopAllCoroutines ();
				Variables.startGame = true;
				Variables.pauseOn = false;
				// Turns the paused game back on with the same selection Awake uses.
				if (GeneralSettings.world2CurrentLevel == 2) {
						switch (GeneralSettings.world2GameNumberInLevel  [GeneralSettings.world2CurrentLevel]) {
						case 1:
								if (!games.game1.activeSelf) {
										games.game1.SetActive(true);
								}
								break;
						case 2:
								if (!games.game2.activeSelf) {
										games.game2.SetActive(true);
								}
								break;
						case 3:
								if (!games.game3.activeSelf) {
										games.game3.SetActive(true);
								}
								break;
						case 4:
								if (!games.game4.activeSelf) {
										games.game4.SetActive(true);
								}
								break;
						case 5:
								if (!games.game5.activeSelf) {
										games.game5.SetActive(true);
								}
								break;
						case 6:
								if (!games.game6.activeSelf) {
										games.game6.SetActive(true);
								}
								break;
						}
			
						// playTime is not reset, so the count-up clock continues from the paused
						// total.
						StartCoroutine (Playtimer ());
				} else if (GeneralSettings.world2CurrentLevel == 3) {
						switch (GeneralSettings.world2GameNumberInLevel[3]) {
						case 1:
								if (!games.gameTA.activeSelf) {
										games.gameTA.SetActive(true);
								}
								break;
						}
						// timeInt keeps its remaining value, so the countdown continues instead of
						// restarting at 30.
						StartCoroutine (CountdownTimer());
				}
				SoundManager.Instance.BackgroundMenuMusicStop();
				SoundManager.Instance.BackgroundMusicPlay();
				SoundManager.Instance.SoundClickPlay();
				menuManager.ShowMenu(menus.gamePlayMenu);
		}

		//LIST ITEMS METHODS
		public void ChangeObjectInList (string key, string value) {
				// Slots are checked in order 1 to 4, and only the first slot whose text equals
				// value is refilled. If no slot matches, nothing changes, and no collider is
				// enabled or entry removed.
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
		
		private void SetAndRemoveText (Text itemText, GameObject itemAnimationHolder) {
				if (hiddenObjectsDictionary.Count > 0) {
						// The text must be read before EnableCollider removes this entry. Calling
						// them the other way round would show the following entry's text while
						// enabling a different object.
						itemText.text = hiddenObjectsDictionary.First ().Value;
						itemAnimationHolder.animation.Play ("ItemsAnimation");
				}else {
						// With the dictionary empty, the slot is cleared with the disappear
						// animation. EnableCollider then does nothing.
						itemText.text = string.Empty;
						itemAnimationHolder.animation.Play ("ItemsDisapearAnimation");
				}
				EnableCollider();
		}

		public void EnableCollider() {
				
				if(hiddenObjectsDictionary.Count>0) {
						// Maps each list name to its scene object. Enabling the collider lets
						// RaycastFunct2D hit the object and lets HintTheObject pick it.
						// GameObject.Find returns null when no active object has that name, and
						// .collider2D then throws before the entry is removed.
						switch (hiddenObjectsDictionary.First().Key) {
						case "Eiffel Tower":
								GameObject.Find ("Object_1").collider2D.enabled = true;
								break;
						case "Van":
								GameObject.Find ("Object_2").collider2D.enabled = true;
								break;
						case "Cocktail":
								GameObject.Find ("Object_3").collider2D.enabled = true;
								break;
						case "Cutting Board":
								GameObject.Find ("Object_4").collider2D.enabled = true;
								break;
						case "Orange Tree":
								GameObject.Find ("Object_5").collider2D.enabled = true;
								break;
						case "Jukebox":
								GameObject.Find ("Object_6").collider2D.enabled = true;
								break;
						case "Bottle":
								GameObject.Find ("Object_7").collider2D.enabled = true;
								break;
						case "Golf Clubs":
								GameObject.Find ("Object_8").collider2D.enabled = true;
								break;
						case "Gramophone":
								GameObject.Find ("Object_9").collider2D.enabled = true;
								break;
						case "Harp":
								GameObject.Find ("Object_10").collider2D.enabled = true;
								break;
						case "Old Camera":
								GameObject.Find ("Object_11").collider2D.enabled = true;
								break;
						case "Book":
								GameObject.Find ("Object_12").collider2D.enabled = true;
								break;
						case "Baby Stroller":
								GameObject.Find ("Object_13").collider2D.enabled = true;
								break;
						case "Plasma Ball":
								GameObject.Find ("Object_14").collider2D.enabled = true;
								break;
						case "Cursor":
								GameObject.Find ("Object_15").collider2D.enabled = true;
								break;
						case "Lava Lamp":
								GameObject.Find ("Object_16").collider2D.enabled = true;
								break;
						case "Ruler":
								GameObject.Find ("Object_17").collider2D.enabled = true;
								break;
						case "Sunglasses":
								GameObject.Find ("Object_18").collider2D.enabled = true;
								break;
						case "Bow and Arrows":
								GameObject.Find ("Object_19").collider2D.enabled = true;
								break;
						case "Typewriter":
								GameObject.Find ("Object_20").collider2D.enabled = true;
								break;
						case "Megaphone":
								GameObject.Find ("Object_21").collider2D.enabled = true;
								break;
						case "Broom":
								GameObject.Find ("Object_22").collider2D.enabled = true;
								break;
						case "Octopus":
								GameObject.Find ("Object_23").collider2D.enabled = true;
								break;
						case "Origami":
								GameObject.Find ("Object_24").collider2D.enabled = true;
								break;
						case "Gift":
								GameObject.Find ("Object_25").collider2D.enabled = true;
								break;
						case "Bird":
								GameObject.Find ("Object_27").collider2D.enabled = true;
								break;
						case "Roses":
								GameObject.Find ("Object_28").collider2D.enabled = true;
								break;
						case "Clock":
								GameObject.Find ("Object_29").collider2D.enabled = true;
								break;
						case "Skateboard":
								GameObject.Find ("Object_30").collider2D.enabled = true;
								break;
						case "Shoes":
								GameObject.Find ("Object_31").collider2D.enabled = true;
								break;
						case "Desk Lamp":
								GameObject.Find ("Object_32").collider2D.enabled = true;
								break;
						case "Candlestick":
								GameObject.Find ("Object_33").collider2D.enabled = true;
								break;
						case "Scroll":
								GameObject.Find ("Object_34").collider2D.enabled = true;
								break;
						case "Telescope":
								GameObject.Find ("Object_35").collider2D.enabled = true;
								break;
						case "Djembe":
								GameObject.Find ("Object_36").collider2D.enabled = true;
								break;
						case "Speaker":
								GameObject.Find ("Object_38").collider2D.enabled = true;
								break;
						case "Giraffe":
								GameObject.Find ("Object_39").collider2D.enabled = true;
								break;
						case "Crown":
								GameObject.Find ("Object_40").collider2D.enabled = true;
								break;
						}
						// The entry is removed even when its name has no case. Example: entries
						// Van then Harp — the first call enables Object_2 and drops Van, and the
						// next call enables Object_10.
						hiddenObjectsDictionary.Remove (hiddenObjectsDictionary.First().Key);
				}
		}

		public void AddScore (int pointsPerObject) {

				// Tiers are tested from 2x upward and the first set flag wins. FillCombo and
				// ComboByTime keep at most one set. Example: combo3x with 100 points adds 300, and
				// with no tier set 100 is added.
				if (combos.combo2x == true) {
						pointsSum += 2 * pointsPerObject;
				} else if (combos.combo3x == true) {
						pointsSum += 3 * pointsPerObject;
				} else if (combos.combo4x == true) {
						pointsSum += 4 * pointsPerObject;																																				
				} else if (combos.combo5x == true) {
						pointsSum += 5 * pointsPerObject;
				} else if (combos.combo6x == true) {
						pointsSum += 6 * pointsPerObject;																																			
				} else {
						pointsSum += 1 * pointsPerObject;
				}
		
				GeneralSettings.world2PointsSum = pointsSum;
		}


		//COMBO METHODS
		public void FillCombo () {

				// No tier advances until numberOfHiddenObjects is above zero. The correct sound
				// and the hint idle reset below still happen.
				if (numberOfHiddenObjects > 0) {
						// An empty bar starts 2x. Each later find while the bar is below 1 moves
						// up one tier and refills it, and 6x stays at 6x. Example: find at 0 s
						// gives 2x at fill 1, and a find 1 s later (fill about 0.67) gives 3x.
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

				SoundManager.Instance.SoundCorrectPlay();
				hints.hintInactivityTime = 10F;
		}

		/// <summary>
		/// Scaled by Time.deltaTime, so when called each frame it drains a full bar in about 3
		/// seconds. When it reaches 0, every tier clears. Image.fillAmount is clamped to 0–1, so
		/// the next FillCombo sees exactly 0 and restarts at 2x.
		/// </summary>
		public void ComboByTime () {
				//odstevanje casa po tretjini
				if (combos.combo2x) { 
						combos.comboFull.fillAmount -= 0.33333334f * Time.deltaTime;
						if (combos.comboFull.fillAmount <= 0) {
								combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
						}
				} else if (combos.combo3x) {
						// Clearing the lower flags in each branch keeps only the current tier set
						// for AddScore.
						combos.combo2x = false;
						combos.comboFull.fillAmount -= 0.33333334f * Time.deltaTime;
						if (combos.comboFull.fillAmount <= 0) {
								combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
				
						}
				} else if (combos.combo4x) {
						combos.combo2x = combos.combo3x = false;
						combos.comboFull.fillAmount -= 0.33333334f * Time.deltaTime;
						if (combos.comboFull.fillAmount <= 0) {
								combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
						}
				} else if (combos.combo5x) {
						combos.combo2x = combos.combo3x = combos.combo4x = false;
						combos.comboFull.fillAmount -= 0.33333334f * Time.deltaTime;
						if (combos.comboFull.fillAmount <= 0) {
								combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
						}
				} else if (combos.combo6x) {
						combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
						combos.comboFull.fillAmount -= 0.33333334f * Time.deltaTime;
						if (combos.comboFull.fillAmount <= 0) {
								combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
						}
				} else {
						combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
				}

		}
		

		//WRONG ANSWER METHODS
		public void WrongAnswer () {
		
				isWrongAnswer = true;

				// Each wrong tap opens or extends the 2-second chain window and adds one to the
				// count that PauseGameOnFiveWrongAnswers checks.
				timerForWrongAnswers = 2f;
				if (timerForWrongAnswers >= 0)
						numberOfWrongAnswers++;

				// The marker goes at the pointer's world x and y, with z fixed at 20, the same
				// depth used for hint markers.
				Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
				Vector3 rayOrigin = ray.origin;
		
				GameObject wrongAnswerObject = WrongAnswerObjectPooler.instance.GetPooledObject();
				// With no free pooled marker, the method returns here. The sound, ResetCombo and
				// DisableHint are then skipped, though the count has already risen.
				if(wrongAnswerObject == null) return;
		
				wrongAnswerObject.transform.position = new Vector3(rayOrigin.x, rayOrigin.y, 20f);
				wrongAnswerObject.transform.rotation = transform.rotation;
				wrongAnswerObject.SetActive(true); 
				

				SoundManager.Instance.SoundWrongPlay();

				ResetCombo ();
				DisableHint ();
		}

		public void ResetWrongAnswers () {
				// Acts only after at least one wrong tap. It closes the chain window and hides the
				// active markers tagged WrongAnswer.
				if (numberOfWrongAnswers > 0) {
						
						numberOfWrongAnswers = 0;	
						timerForWrongAnswers = 0f;
						isWrongAnswer = false;

						GameObject[] wrongArray  = GameObject.FindGameObjectsWithTag ("WrongAnswer");
						if (wrongArray != null) {
								for (int i = 0; i  < wrongArray.Length; i++) {
										wrongArray [i].SetActive (false);
								}
						} else {
								Debug.LogWarning ("wrongArray is null: " + wrongArray);
						}
				}
		}

		public void PauseGameOnFiveWrongAnswers () {
				// Five wrong taps, each within 2 s of the previous one, trigger the penalty. The
				// chain state is cleared first so the count starts fresh afterwards.
				if (numberOfWrongAnswers >= 5) {
						numberOfWrongAnswers = 0;
						timerForWrongAnswers = 0f;
						isWrongAnswer = false;
						// PauseGame starts WaitForAnimation on the pause menu's animator.
						// Deactivating that menu right after makes the wait loop exit, so the game
						// gets hidden a frame later.
						PauseGame();
						if (menus.pauseMenu.activeSelf) {
								menus.pauseMenu.SetActive (false);
						}
						menuManager.ShowMenu(menus.penaltyPauseMenu);
						// Calls Start on the penalty menu's script through SendMessage, so the
						// penalty menu restarts each time it is shown.
						scripts.penaltyPauseMenuScript.SendMessage ("Start");
				}
		}

		public void ResetCombo () {
				// Clears every tier and empties the bar, so the next find starts again at 2x.
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
				combos.comboFull.fillAmount = 0f;
		}


		//HINT METHODS
		public void Hint () {
				// A hint already on screen costs nothing and shows nothing new, but the combo is
				// still reset below.
				if (!hints.hintOn) {
						if (GeneralSettings.coins >= GeneralSettings.coinsForHint) {
								// The coins are deducted and saved to PlayerPrefs before the
								// marker is placed. They stay spent even if HintTheObject finds no
								// target or no free marker.
								GeneralSettings.coins -= GeneralSettings.coinsForHint;
								PlayerPrefs.SetInt("coins",GeneralSettings.coins);
								PlayerPrefs.Save(); 

								hints.lostCoinsAnimator.Play (hints.lostCoinsState, -1, 0f);
				
								HintTheObject ();
						} else {
								Debug.LogWarning ("coins<: ");
								// Too few coins opens the coin menu, which pauses the game through
								// BuyCoins.
								BuyCoins ();
						}
				}

				ResetCombo ();
				SoundManager.Instance.SoundClickPlay ();
		}

		/// <summary>
		/// The target is the first child of "HiddenObjects" whose collider is enabled. Only objects
		/// currently on the list have enabled colliders, so the hint always points at one of them.
		/// When no pooled marker is free, it returns with hintOn left false.
		/// </summary>
		private void HintTheObject () {
				GameObject hiddenObjects = GameObject.Find ("HiddenObjects");

				if (hiddenObjects != null) {
						int childrenCount = hiddenObjects.transform.childCount;
			
						for (int i = 0; i < childrenCount; i++) {
								if (hiddenObjects.transform.GetChild (i).collider2D.enabled) {
										GameObject hintObject = HintObjectPooler.instance.GetPooledObject();
										if(hintObject == null) return;
					
										// Set before the marker is placed, so
										// DisableHintAfterSeconds starts its 1.5 s countdown on
										// the next frame.
										hints.hintOn = true;
					
										hintObject.transform.position = new Vector3(hiddenObjects.transform.GetChild(i).transform.position.x,
												hiddenObjects.transform.GetChild(i).transform.position.y,	20f);
										hintObject.transform.rotation = hiddenObjects.transform.GetChild(i).transform.rotation;
										
										hintObject.SetActive(true);
										// The button is disabled only when the marker actually
										// became active in the hierarchy.
										if(hintObject.activeInHierarchy) {
												DisableBtnHint();
										}
										break;
								} 
							
						}
				} else {
						Debug.LogWarning ("hiddenObjects is null: " + hiddenObjects);
				}
		}

		public void DisableHint () {
				// Restores both hint timers to their defaults and shows the button again whatever
				// the coin balance. Wrong taps, Hint's pause paths and WaitForAnimation rely on
				// this full reset.
				hints.hintOn = false;
				hints.hintDisableTime = 1.5f;
				hints.hintInactivityTime = 10F;
				
				GameObject[] hintsArray = GameObject.FindGameObjectsWithTag ("Hint");
				if (hintsArray != null) {
						for (int i = 0; i < hintsArray.Length; i++) {
								hintsArray [i].SetActive (false);
						}
						EnableBtnHint();
						
				} else {
						Debug.LogWarning ("hintsArray is null: " + hintsArray);
				}
		}

		private void CheckCoinsForHint () {
				// Enables the button only when coins cover a hint. It never disables it.
				if (GeneralSettings.coins >= GeneralSettings.coinsForHint) {
						EnableBtnHint ();
				}
		}

		private void EnableBtnHint () {
				hints.btnHint.interactable = true;
		}

		private void DisableBtnHint () {
				hints.btnHint.interactable = false;
		}

		private void BuyCoins () {
				// Works like PauseGame without the menu animation: the clock is stopped and the
				// game hidden immediately, since both VideoForCoins methods start a fresh clock.
				try {
						menuManager.ShowMenu(menus.videoForCoinsMenu);
						Variables.startGame = false;
						StopAllCoroutines ();
						Variables.pauseOn = true;
						
						if (GeneralSettings.world2CurrentLevel == 2) {
								//go through all 6 games and switch them off
								switch (GeneralSettings.world2GameNumberInLevel  [GeneralSettings.world2CurrentLevel]) {
								case 1:
										if (games.game1.activeSelf) {
												games.game1.SetActive(false);
										}
										break;
								case 2:
										if (games.game2.activeSelf) {
												games.game2.SetActive(false);
										}
										break;
								case 3:
										if (games.game3.activeSelf) {
												games.game3.SetActive(false);
										}
										break;
								case 4:
										if (games.game4.activeSelf) {
												games.game4.SetActive(false);
										}
										break;
								case 5:
										if (games.game5.activeSelf) {
												games.game5.SetActive(false);
										}
										break;
								case 6:
										if (games.game6.activeSelf) {
												games.game6.SetActive(false);
										}
										break;
								}
						} else if (GeneralSettings.world2CurrentLevel == 3) {
								switch (GeneralSettings.world2GameNumberInLevel[3]) {
								case 1:
										if (games.gameTA.activeSelf) {
												games.gameTA.SetActive(false);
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
	
		public void VideoForCoinsYes () {
				// Starts the video through BannerAndInterstital, then resumes play straight away
				// the same way ResumeGame does.
				BannerAndInterstital.Instance.WatcUnityAdsVideoForCoins();

				// Unlike ResumeGame, this does not call StopAllCoroutines. It relies on BuyCoins
				// having stopped the clock when this menu opened.
				Variables.startGame = true;
				Variables.pauseOn = false;
				if (GeneralSettings.world2CurrentLevel == 2) {
						switch (GeneralSettings.world2GameNumberInLevel  [GeneralSettings.world2CurrentLevel]) {
						case 1:
								if (!games.game1.activeSelf) {
										games.game1.SetActive(true);
								}
								break;
						case 2:
								if (!games.game2.activeSelf) {
										games.game2.SetActive(true);
								}
								break;
						case 3:
								if (!games.game3.activeSelf) {
										games.game3.SetActive(true);
								}
								break;
						case 4:
								if (!games.game4.activeSelf) {
										games.game4.SetActive(true);
								}
								break;
						case 5:
								if (!games.game5.activeSelf) {
										games.game5.SetActive(true);
								}
								break;
						case 6:
								if (!games.game6.activeSelf) {
										games.game6.SetActive(true);
								}
								break;
						}
			
						StartCoroutine (Playtimer ());
				} else if (GeneralSettings.world2CurrentLevel == 3) {
						switch (GeneralSettings.world2GameNumberInLevel[3]) {
						case 1:
								if (!games.gameTA.activeSelf) {
										games.gameTA.SetActive(true);
								}
								break;
						}
						StartCoroutine (CountdownTimer());
				}
				SoundManager.Instance.BackgroundMenuMusicStop();
				SoundManager.Instance.BackgroundMusicPlay();
				SoundManager.Instance.SoundClickPlay();
				SoundManager.Instance.SoundClickPlay();

				menuManager.ShowMenu(menus.gamePlayMenu);
		}

		public void VideoForCoinsNo () {
				// Declining resumes play exactly as VideoForCoinsYes does, only without starting
				// the video.
				Variables.startGame = true;
				Variables.pauseOn = false;
				if (GeneralSettings.world2CurrentLevel == 2) {
						switch (GeneralSettings.world2GameNumberInLevel  [GeneralSettings.world2CurrentLevel]) {
						case 1:
								if (!games.game1.activeSelf) {
										games.game1.SetActive(true);
								}
								break;
						case 2:
								if (!games.game2.activeSelf) {
										games.game2.SetActive(true);
								}
								break;
						case 3:
								if (!games.game3.activeSelf) {
										games.game3.SetActive(true);
								}
								break;
						case 4:
								if (!games.game4.activeSelf) {
										games.game4.SetActive(true);
								}
								break;
						case 5:
								if (!games.game5.activeSelf) {
										games.game5.SetActive(true);
								}
								break;
						case 6:
								if (!games.game6.activeSelf) {
										games.game6.SetActive(true);
								}
								break;
						}
			
						StartCoroutine (Playtimer ());
				} else if (GeneralSettings.world2CurrentLevel == 3) {
						switch (GeneralSettings.world2GameNumberInLevel[3]) {
						case 1:
								if (!games.gameTA.activeSelf) {
										games.gameTA.SetActive(true);
								}
								break;
						}
						StartCoroutine (CountdownTimer());
				}
				SoundManager.Instance.BackgroundMenuMusicStop();
				SoundManager.Instance.BackgroundMusicPlay();
				SoundManager.Instance.SoundClickPlay();
				SoundManager.Instance.SoundClickPlay();

				menuManager.ShowMenu(menus.gamePlayMenu);

		}
		
		public string RaycastFunct2D (Vector3 v) {
					// A zero-length 2D raycast from the screen point's world position returns the
					// collider under that point. Objects whose colliders are still disabled are
					// not hit, so only listed objects, or other collidable objects, give a name.
					Vector2 origin = Camera.main.ScreenToWorldPoint (v);
					RaycastHit2D hit = Physics2D.Raycast (origin, Vector2.zero);
		
					if (hit.collider != null) {
						return hit.transform.name;
					} else {
						// An empty string means nothing collidable was under the point.
						return string.Empty;
					}
		}

		//switcher for english\russian
		public void changeFontForRussian () {
				// Applies the alternate font only when "_rus" is chosen and it is not already in
				// use. Only Text components that still use normalFont are switched, and any other
				// font is left as it is.
				if ( PlayerPrefs.GetString("choosenLanguage") == "_rus" && currentUsedFont != russianFont ) {

						currentUsedFont = russianFont;
						Text[] texts = Resources.FindObjectsOfTypeAll<Text> ();
						foreach (Text text in texts) {
								if(text.font == normalFont) {
										Debug.Log("font: "+text.font.name + " changed into: " + russianFont.name);
										text.font = russianFont;
								}
						}
				}

				// Switches back when another language is chosen while the alternate font is in
				// use. The currentUsedFont guard keeps repeated calls from rescanning every Text.
				if ( PlayerPrefs.GetString("choosenLanguage") != "_rus" && currentUsedFont == russianFont ) {

						currentUsedFont = normalFont;
						Text[] texts = Resources.FindObjectsOfTypeAll<Text> ();
						foreach (Text text in texts) {
								if(text.font == russianFont) {
										Debug.Log("font: "+text.font.name + " changed into: " + normalFont.name);
										text.font = normalFont;
								}
						}
				}
		}
}
