/*
 * Runs the second hidden-object round of level one. Start gives each scene object its translated
 * word and schedules StartGame after the controller's delay. StartGame then disables every object
 * collider, builds the controller's name-to-word dictionary, shuffles it and writes four words
 * into the item texts. Each frame, Update handles clicks through FindHiddenObjects, then checks
 * Win, then runs the controller's wrong-answer pause. Most state lives on gameController and on
 * the static Variables and GeneralSettings fields, so the guard on gameNumberInLevel[0] being 2 is
 * what keeps this script idle outside its round.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelOneGameTwo : MonoBehaviour {

	// Script for finding hidden objects. AND USES STUFF FROM GameControllerLevelOne.CS!
	
	public GameControllerLevelOne gameController;
	/// <summary>
	/// Each entry carries a HiddenObject. Start indexes 0 to 5 directly, so the array needs at
	/// least six objects, in the same order as the words assigned below.
	/// </summary>
	public GameObject[] hiddenObjectsInThisGame;
	private List<string> keys;
	private string clickedOn;
	private string key;
	private string value;
	private int pointsPerObject;
	private AnimatorStateInfo stateInfo;
	
	void Start () {
			
		// Initializing variables and starting timer.
		clickedOn = key = value = string.Empty;
		// Score passed to AddScore for every object found; any combo scaling happens inside the
		// controller.
		pointsPerObject = 10000;
		
		// Filling hidden objects with translated values.
		hiddenObjectsInThisGame[0].GetComponent<HiddenObject>().translatedWord = LanguageManager.airplane;
		hiddenObjectsInThisGame[1].GetComponent<HiddenObject>().translatedWord = LanguageManager.kettle;
		hiddenObjectsInThisGame[2].GetComponent<HiddenObject>().translatedWord = LanguageManager.horse;
		hiddenObjectsInThisGame[3].GetComponent<HiddenObject>().translatedWord = LanguageManager.musicNote;
		hiddenObjectsInThisGame[4].GetComponent<HiddenObject>().translatedWord = LanguageManager.typewritter;
		hiddenObjectsInThisGame[5].GetComponent<HiddenObject>().translatedWord = LanguageManager.letter;

		// StartGame runs once, startGameTime seconds after Start.
		Invoke("StartGame", gameController.startGameTime);		
	}
	
	void StartGame() {
		// Only stage index 2 sets up this round; at any other value nothing runs and the start
		// flag is left as it was.
		if (GeneralSettings.gameNumberInLevel[0] == 2) {
			
				Variables.startGame = true;

				// Disabling all colliders at start.
				for (int i = 0; i < hiddenObjectsInThisGame.Length; i++) {
					hiddenObjectsInThisGame[i].collider2D.enabled = false;
				}

				// Adding key and value pairs in dictionary.
				gameController.hiddenObjectsDictionary = new Dictionary<string, string>(hiddenObjectsInThisGame.Length);
				for (int i = 0; i < hiddenObjectsInThisGame.Length; i++) {
					// Keys are hiddenObjectName values, so two objects sharing a name make
					// Dictionary.Add throw and stop the setup part way.
					gameController.hiddenObjectsDictionary.Add(hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().hiddenObjectName, 
						hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().translatedWord);
				}

				// Shuffling the hidden objects.
				gameController.hiddenObjectsDictionary = Randomness.ShuffleStringsDictionary(gameController.hiddenObjectsDictionary);
				// The key order after the shuffle decides which four words are shown; keys[0] to
				// keys[3] need at least four entries.
				keys = new List<string>(gameController.hiddenObjectsDictionary.Keys);

				// Filling text components of buttons with random values.
				gameController.items.item1text.text = gameController.hiddenObjectsDictionary[keys[0]];
				gameController.items.item2text.text = gameController.hiddenObjectsDictionary[keys[1]];
				gameController.items.item3text.text = gameController.hiddenObjectsDictionary[keys[2]];
				gameController.items.item4text.text = gameController.hiddenObjectsDictionary[keys[3]];

				// EnableCollider is called four times, once per item text filled above.
				for (int i = 0; i < 4; i++) {
					gameController.EnableCollider();
				}
				
		}
		
	}
	
	void Update() {
		if (Variables.startGame) {
			// Each frame runs in this order: handle the click, test for the win, then let the
			// controller check wrong answers.
			FindHiddenObjects();
			Win();
			gameController.PauseGameOnFiveWrongAnswers();
		}
	}
	
	void Win() {
		if (GeneralSettings.gameNumberInLevel[0] == 2) {
			// Six finds end the round. Raising the stage index from 2 to 3 makes every guard in
			// this script fail afterwards, so the coins and points are added only once. The new
			// index, the coins and the level points are then written to PlayerPrefs and saved.
			if (gameController.numberOfHiddenObjects == 6) {
				Variables.startGame = false;
				// The high-score menu appears 1.1 seconds later, by which time Update has already
				// stopped.
				Invoke("CallFinishLevelHolder", 1.1f);
				GeneralSettings.gameNumberInLevel[0]++;
				GeneralSettings.coins += GeneralSettings.coinsAddedOnEndOfLevel;
				GeneralSettings.points[0] += gameController.pointsSum;
				PlayerPrefs.SetInt("levelOneGameNumber", GeneralSettings.gameNumberInLevel[0]);
				PlayerPrefs.SetInt("coins", GeneralSettings.coins);
				PlayerPrefs.SetInt("pointsInLevelOne", GeneralSettings.points[0]);
				PlayerPrefs.Save();
			}
		}
	}

	void CallFinishLevelHolder() {
		gameController.ResetCombo();
		gameController.menuManager.ShowMenu(gameController.menus.highScoreMenu);
		// SendMessage calls FinishHolderInHighScoreMenu by name on the high-score object, after
		// the menu has been shown.
		gameController.scripts.highScoreScript.SendMessage("FinishHolderInHighScoreMenu");
	}
	
	// Raycast for finding hidden object and setting it to Bingo position + starting bingo animation.
	void FindHiddenObjects() {
		if (GeneralSettings.gameNumberInLevel[0] == 2) {
			if (Input.GetMouseButtonDown (0)) {
				// Both raycasts use the same mouse position, and the click is handled only when
				// the two results match.
				clickedOn = gameController.RaycastFunct2D(Input.mousePosition);
				string mouseClickResult = gameController.RaycastFunct2D(Input.mousePosition);
				if (clickedOn.Equals(mouseClickResult)) {
					// A hit on the object named Background counts as a wrong answer.
					if (mouseClickResult.Equals("Background")) {
						// Wrong answer.
						gameController.WrongAnswer();
					} else if (mouseClickResult.Equals("Buttons")) {
						// Returning here also skips ComboByTime for this frame.
						return;
					} else {
						// A found object plays its child AnimationHolder animation and gets the
						// bingo marker, and its collider is turned off before it is counted and
						// scored.
						GameObject.Find(mouseClickResult + "/AnimationHolder").animation.Play();
						SetBingo(mouseClickResult);
						GameObject.Find(mouseClickResult).collider2D.enabled = false;
						gameController.numberOfHiddenObjects++;
						gameController.AddScore(pointsPerObject);
						// The clicked object's own name and word, not the shuffled keys, are
						// handed to ChangeObjectInList.
						key = GameObject.Find(mouseClickResult).GetComponent<HiddenObject>().hiddenObjectName;
						value = GameObject.Find(mouseClickResult).GetComponent<HiddenObject>().translatedWord;
						gameController.ChangeObjectInList(key, value);
						gameController.FillCombo();
						gameController.ResetWrongAnswers();
						gameController.DisableHint();
					}
				}				
			}
			gameController.ComboByTime(); // stupid place to inherit from gameControllerLevelOne but nothing else to do.
		}
	}
		
	void SetBingo(string result) {
		// If the bingo animator is already in the bingo state, it is restarted from normalized
		// time 0, so a quick second find replays the animation from its start.
		stateInfo = gameController.bingos.bingoAnimator.GetCurrentAnimatorStateInfo(0);
		if (stateInfo.nameHash == gameController.bingos.bingoStateHash)
		{
			gameController.bingos.bingoAnimator.Play(gameController.bingos.bingoStateHash, -1, 0f);
		}
		gameController.bingos.bingoAnimator.Play(gameController.bingos.bingoStateHash);
		gameController.bingos.bingo.transform.position = GameObject.Find(result).transform.position;
		// The first set flag, checked from 2x up to 6x, picks the label, and X1 is shown when none
		// is set. Example: combo3x alone gives X3.
		if (gameController.combos.combo2x) {
			gameController.bingos.bingoMultiplierText.text = "X2";
		} else if (gameController.combos.combo3x) {
			gameController.bingos.bingoMultiplierText.text = "X3";
		} else if (gameController.combos.combo4x) {
			gameController.bingos.bingoMultiplierText.text = "X4";
		} else if (gameController.combos.combo5x) {
			gameController.bingos.bingoMultiplierText.text = "X5";
		} else if (gameController.combos.combo6x) {
			gameController.bingos.bingoMultiplierText.text = "X6";
		} else {
			gameController.bingos.bingoMultiplierText.text = "X1";
		}
	}
}
