/*
 * Runs the first hidden-object round of level ten, which has exactly four objects. Start sets
 * their translated words and schedules StartGame. When world2GameNumberInLevel[8] is 1, StartGame
 * disables the colliders and fills and shuffles the controller's dictionary. All four words end up
 * on the four item texts, just in shuffled order. Update then drives FindHiddenObjects, Win and
 * the controller's wrong-answer pause each frame until four finds end the round.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelTenGameOne : MonoBehaviour {

	// Script for finding 4 hidden objects. AND USES STUFF FROM GameControllerLevelTen.cs.

	public GameControllerLevelTen gameController;
	/// <summary>
	/// Exactly four entries are read in Start, at indexes 0 to 3.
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
		clickedOn = string.Empty;
		// Points added through AddScore for each find.
		pointsPerObject = 10000;
		
		// Filling hidden objects with translated values.
		hiddenObjectsInThisGame[0].GetComponent<HiddenObject>().translatedWord = LanguageManager.number2;
		hiddenObjectsInThisGame[1].GetComponent<HiddenObject>().translatedWord = LanguageManager.billiardBalls;
		hiddenObjectsInThisGame[2].GetComponent<HiddenObject>().translatedWord = LanguageManager.fife;
		hiddenObjectsInThisGame[3].GetComponent<HiddenObject>().translatedWord = LanguageManager.carmine;
		
		// Setup waits startGameTime seconds before StartGame runs.
		Invoke("StartGame", gameController.startGameTime);		
	}
	
	void StartGame() {
		// Only stage index 1 of level ten starts this round.
		if (GeneralSettings.world2GameNumberInLevel[8] == 1) {
			
				Variables.startGame = true;

				// Disabling all colliders at start.
				for (int i = 0; i < hiddenObjectsInThisGame.Length; i++) {
					hiddenObjectsInThisGame[i].collider2D.enabled = false;
				}

				// Adding key and value pairs in dictionary.
				gameController.hiddenObjectsDictionary = new Dictionary<string, string>(hiddenObjectsInThisGame.Length);
				for (int i = 0; i < hiddenObjectsInThisGame.Length; i++) {
					// hiddenObjectName is the key, so two objects sharing a name make Add throw.
					gameController.hiddenObjectsDictionary.Add(hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().hiddenObjectName, 
						hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().translatedWord);
				}

				// Shuffling the hidden objects.
				gameController.hiddenObjectsDictionary = Randomness.ShuffleStringsDictionary(gameController.hiddenObjectsDictionary);
				// With four objects, keys[0] to keys[3] cover every entry, so the shuffle only
				// changes which text shows which word.
				keys = new List<string>(gameController.hiddenObjectsDictionary.Keys);
								
				// Filling text components of buttons with random values.
				gameController.items.item1text.text = gameController.hiddenObjectsDictionary[keys[0]];
				gameController.items.item2text.text = gameController.hiddenObjectsDictionary[keys[1]];
				gameController.items.item3text.text = gameController.hiddenObjectsDictionary[keys[2]];
				gameController.items.item4text.text = gameController.hiddenObjectsDictionary[keys[3]];

				// EnableCollider is called four times, matching the four item texts.
				for (int i = 0; i < 4; i++) {
					gameController.EnableCollider();
				}
				
		}
		
	}
	
	void Update() {
		// Each frame, while the shared flag is set, the steps run in order: click, win test, then
		// wrong-answer pause.
		if (Variables.startGame) {
			FindHiddenObjects();
			Win();
			gameController.PauseGameOnFiveWrongAnswers();
		}
	}
	
	void Win() {
		if (GeneralSettings.world2GameNumberInLevel[8] == 1) {
			// Four finds win the round. Index 1 becomes 2, which ends this script's guards, and
			// the index, the coins and world2Points[8] are saved to PlayerPrefs.
			if (gameController.numberOfHiddenObjects == 4) {
				Variables.startGame = false;
				// The high-score menu follows 1.1 seconds after the flag is cleared.
				Invoke("CallFinishLevelHolder", 1.1f);
				GeneralSettings.world2GameNumberInLevel[8]++;
				GeneralSettings.coins += GeneralSettings.coinsAddedOnEndOfLevel;
				GeneralSettings.world2Points[8] += gameController.pointsSum;
				PlayerPrefs.SetInt("levelTenGameNumber", GeneralSettings.world2GameNumberInLevel[8]);
				PlayerPrefs.SetInt("coins", GeneralSettings.coins);
				PlayerPrefs.SetInt("pointsInLevelTen", GeneralSettings.world2Points[8]);
				PlayerPrefs.Save();
			}
		}
	}

	void CallFinishLevelHolder() {
		gameController.ResetCombo();
		gameController.menuManager.ShowMenu(gameController.menus.highScoreMenu);
		// Calls FinishHolderInHighScoreMenu by name on the high-score object.
		gameController.scripts.highScoreScript.SendMessage("FinishHolderInHighScoreMenu");
	}
	
	// Raycast for finding hidden object and setting it to Bingo position + starting bingo animation.
	void FindHiddenObjects() {
		if (GeneralSettings.world2GameNumberInLevel[8] == 1) {
			if (Input.GetMouseButtonDown (0)) {
				// Two raycasts from the same mouse position must agree before the click counts.
				clickedOn = gameController.RaycastFunct2D(Input.mousePosition);
				string mouseClickResult = gameController.RaycastFunct2D(Input.mousePosition);
				if (clickedOn.Equals(mouseClickResult)) {
					// Background is the miss target and triggers WrongAnswer.
					if (mouseClickResult.Equals("Background")) {
						// Wrong answer.
						gameController.WrongAnswer();
					} else if (mouseClickResult.Equals("Buttons")) {
						// Leaving here also skips ComboByTime for this frame.
						return;
					} else {
						// A hit plays the object's AnimationHolder and places the bingo marker.
						// Its collider is then disabled before the count and score go up.
						GameObject.Find(mouseClickResult + "/AnimationHolder").animation.Play();
						SetBingo(mouseClickResult);
						GameObject.Find(mouseClickResult).collider2D.enabled = false;
						gameController.numberOfHiddenObjects++;
						gameController.AddScore(pointsPerObject);
						key = GameObject.Find(mouseClickResult).GetComponent<HiddenObject>().hiddenObjectName;
						value = GameObject.Find(mouseClickResult).GetComponent<HiddenObject>().translatedWord;
						// Passes the clicked object's name and word, then fills the combo, resets
						// the wrong-answer run and disables the hint.
						gameController.ChangeObjectInList(key, value);
						gameController.FillCombo();
						gameController.ResetWrongAnswers();
						gameController.DisableHint();
					}
				}				
			}
			gameController.ComboByTime(); // stupid place to inherit from gameControllerLevelTen but nothing else to do.
		}
	}
		
	void SetBingo(string result) {
		// If the bingo state is already playing on layer 0, it is restarted from time 0.
		stateInfo = gameController.bingos.bingoAnimator.GetCurrentAnimatorStateInfo(0);
		if (stateInfo.nameHash == gameController.bingos.bingoStateHash)
		{
			gameController.bingos.bingoAnimator.Play(gameController.bingos.bingoStateHash, -1, 0f);
		}
		gameController.bingos.bingoAnimator.Play(gameController.bingos.bingoStateHash);
		gameController.bingos.bingo.transform.position = GameObject.Find(result).transform.position;
		// The first true flag from 2x to 6x sets the label, and otherwise it reads X1.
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
