/*
 * Runs the time-attack mode of a hidden-object level. Start gives each of the 31 objects its
 * localized word by fixed index, then after gameControllerTA.startGameTime seconds
 * StartTimeAttackMode builds a name-to-word dictionary, shuffles it and shows the first four
 * words. While Variables.startGame is true, each frame handles taps, checks whether the timer has
 * hit zero and lets the controller pause after wrong answers. Every step is gated on
 * GeneralSettings.world2GameNumberInLevel[7] being 1. When time runs out the game stops, coins and
 * points are added and saved, and the high-score menu opens 1.1 s later.
 */
using UnityEngine;

using System.Collections.Generic;
using System;


public class LevelNineTimeAttack : MonoBehaviour
{


	
	public  GameControllerLevelNine            	gameControllerTA;
	public  GameObject[]   			hiddenObjectsInThisGame;

	/// <summary>
	/// Snapshot of the shuffled key order; its first four entries fill the item labels.
	/// </summary>
	private List<string> 			keys;
	private string          		clickedOn;
	private string					key;
	private string					value;

	/// <summary>
	/// Score passed to AddScore for each found object.
	/// </summary>
	private int						pointsPerObject;
	private AnimatorStateInfo		stateInfo;

	void Start  () 
	{

		clickedOn = key = value = string.Empty;
		pointsPerObject = 10000;

		// The array needs at least 31 entries, and each index is tied to one word, so reordering
		// the array in the inspector pairs objects with the wrong words.
		hiddenObjectsInThisGame[0].GetComponent<HiddenObject>().translatedWord	=	LanguageManager.clothesHanger;
		hiddenObjectsInThisGame[1].GetComponent<HiddenObject>().translatedWord	=	LanguageManager.pineapple;
		hiddenObjectsInThisGame[2].GetComponent<HiddenObject>().translatedWord	=	LanguageManager.bicycle;
		hiddenObjectsInThisGame[3].GetComponent<HiddenObject>().translatedWord	=   LanguageManager.bonsaiTree;
		hiddenObjectsInThisGame[4].GetComponent<HiddenObject>().translatedWord	=	LanguageManager.moustache;
		hiddenObjectsInThisGame[5].GetComponent<HiddenObject>().translatedWord	=	LanguageManager.tea;
		hiddenObjectsInThisGame[6].GetComponent<HiddenObject>().translatedWord	=	LanguageManager.woodenMan;
		hiddenObjectsInThisGame[7].GetComponent<HiddenObject>().translatedWord	=	LanguageManager.greenBottle;
		hiddenObjectsInThisGame[8].GetComponent<HiddenObject>().translatedWord	=	LanguageManager.egg;
		hiddenObjectsInThisGame[9].GetComponent<HiddenObject>().translatedWord	=	LanguageManager.cameraHO;
		hiddenObjectsInThisGame[10].GetComponent<HiddenObject>().translatedWord	=	LanguageManager.books;
		hiddenObjectsInThisGame[11].GetComponent<HiddenObject>().translatedWord	=	LanguageManager.horse;
		hiddenObjectsInThisGame[12].GetComponent<HiddenObject>().translatedWord	=	LanguageManager.donut;
		hiddenObjectsInThisGame[13].GetComponent<HiddenObject>().translatedWord	=	LanguageManager.birdHouse;
		hiddenObjectsInThisGame[14].GetComponent<HiddenObject>().translatedWord	=	LanguageManager.butterfly;
		hiddenObjectsInThisGame[15].GetComponent<HiddenObject>().translatedWord	=	LanguageManager.rainbowLollipop;
		hiddenObjectsInThisGame[16].GetComponent<HiddenObject>().translatedWord	=	LanguageManager.glasses;
		hiddenObjectsInThisGame[17].GetComponent<HiddenObject>().translatedWord	=	LanguageManager.ufo;
		hiddenObjectsInThisGame[18].GetComponent<HiddenObject>().translatedWord	=	LanguageManager.nY;
		hiddenObjectsInThisGame[19].GetComponent<HiddenObject>().translatedWord	=	LanguageManager.earth;
		hiddenObjectsInThisGame[20].GetComponent<HiddenObject>().translatedWord	=	LanguageManager.radio;
		hiddenObjectsInThisGame[21].GetComponent<HiddenObject>().translatedWord	=	LanguageManager.rorschachTest;
		hiddenObjectsInThisGame[22].GetComponent<HiddenObject>().translatedWord	=	LanguageManager.alarmClock;
		hiddenObjectsInThisGame[23].GetComponent<HiddenObject>().translatedWord	=	LanguageManager.anchor;
		hiddenObjectsInThisGame[24].GetComponent<HiddenObject>().translatedWord	=	LanguageManager.lightBulbs;
		hiddenObjectsInThisGame[25].GetComponent<HiddenObject>().translatedWord	=	LanguageManager.headphones;
		hiddenObjectsInThisGame[26].GetComponent<HiddenObject>().translatedWord	=	LanguageManager.arrows;
		hiddenObjectsInThisGame[27].GetComponent<HiddenObject>().translatedWord	=	LanguageManager.sun;
		hiddenObjectsInThisGame[28].GetComponent<HiddenObject>().translatedWord	=	LanguageManager.candlestick;
		hiddenObjectsInThisGame[29].GetComponent<HiddenObject>().translatedWord	=	LanguageManager.pharaoh;
		hiddenObjectsInThisGame[30].GetComponent<HiddenObject>().translatedWord	=	LanguageManager.woodenStars;
		
		// Called by name after the controller's start delay, so the objects already carry their
		// words when the dictionary is built.
		Invoke("StartTimeAttackMode", gameControllerTA.startGameTime);

	}

	private void StartTimeAttackMode () 
	{

		// For any other value nothing is set up and Variables.startGame is left unchanged.
		if (GeneralSettings.world2GameNumberInLevel [7] == 1)
		{
			
			Variables.startGame = true;

			for (int i = 0; i < hiddenObjectsInThisGame.Length; i++)
			{
				
				// Every object starts untappable; only the colliders the controller enables later
				// can be hit.
				hiddenObjectsInThisGame[i].collider2D.enabled = false;
			}

			gameControllerTA.hiddenObjectsDictionary = new Dictionary<string, string>(hiddenObjectsInThisGame.Length);
			
			for(int i = 0; i < hiddenObjectsInThisGame.Length; i++)
			{
				
				// Add throws on a duplicate hiddenObjectName, so each name must be unique.
				gameControllerTA.hiddenObjectsDictionary.Add(hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().hiddenObjectName, hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().translatedWord);
				
			}
			
			// The field is replaced by the shuffled result, and the key list below follows that
			// order.
			gameControllerTA.hiddenObjectsDictionary = Randomness.ShuffleStringsDictionary(gameControllerTA.hiddenObjectsDictionary);
			
			// At least four entries are needed, or the keys[3] lookup throws.
			keys = new List<string>(gameControllerTA.hiddenObjectsDictionary.Keys);
			
			gameControllerTA.items.item1text.text = gameControllerTA.hiddenObjectsDictionary[keys[0]];
			gameControllerTA.items.item2text.text = gameControllerTA.hiddenObjectsDictionary[keys[1]];
			gameControllerTA.items.item3text.text = gameControllerTA.hiddenObjectsDictionary[keys[2]];
			gameControllerTA.items.item4text.text = gameControllerTA.hiddenObjectsDictionary[keys[3]];

			// Calls EnableCollider four times, matching the four labels filled above.
			for (int i = 0; i < 4; i++)
			{
				
				gameControllerTA.EnableCollider();

			}
		
		}

	}
	

	// Update is called once per frame
	void Update () 
	{

		// Order per frame: handle the tap, then the time check, then the wrong-answer pause.
		if(Variables.startGame) 
		{
			FindHiddenObjects();
			WinTimeAttack();
			gameControllerTA.PauseGameOnFiveWrongAnswers();
		}
	}
	
	private void WinTimeAttack()
	{
		
		if (GeneralSettings.world2GameNumberInLevel [7] == 1)
		{
			
			// Only an exact 0 ends the round. Clearing startGame stops Update from calling this
			// again, so coins and points are added once.
			if(gameControllerTA.TimeInt == 0)
			{
				
				print ("time int < 0");
				
				Variables.startGame = false;
				
				Invoke("CallFinishLevelHolder", 1.1f);
				
				GeneralSettings.world2GameNumberInLevel[7] = GeneralSettings.world2GameNumberInLevel[7];

				// Points build up across plays, for example 50000 stored plus a pointsSum of 30000
				// gives 80000.
				GeneralSettings.coins += GeneralSettings.coinsAddedOnEndOfLevel;
				GeneralSettings.world2Points[7] += gameControllerTA.pointsSum;

				// Both values are written and saved at once, so they persist even if the menu step
				// never runs.
				PlayerPrefs.SetInt("coins", GeneralSettings.coins);
				PlayerPrefs.SetInt("pointsInLevelNineTA", GeneralSettings.world2Points[7]);
				
				PlayerPrefs.Save();

			}
			
		}

	}

	private void CallFinishLevelHolder()
	{
		
		gameControllerTA.ResetCombo();
		gameControllerTA.menuManager.ShowMenu(gameControllerTA.menus.highScoreMenu);
		// DontRequireReceiver keeps SendMessage from logging an error when nothing handles the
		// message.
		gameControllerTA.scripts.highScoreScript.SendMessage("FinishHolderInHighScoreMenu", SendMessageOptions.DontRequireReceiver);
	}

	private void FindHiddenObjects()
	{

		if (GeneralSettings.world2GameNumberInLevel [7] == 1) {
						if (Input.GetMouseButtonDown (0)) {
								// The raycast gives the name of the hit object. "Background"
								// counts as a wrong tap, "Buttons" is ignored, and any other name
								// is treated as a hidden object.
								clickedOn = gameControllerTA.RaycastFunct2D (Input.mousePosition);
								string result = gameControllerTA.RaycastFunct2D (Input.mousePosition);

								if (clickedOn.Equals (result)) {
										if (result.Equals ("Background")) {
                    gameControllerTA.WrongAnswer();

										} else if (result.Equals ("Buttons")) {
												// This return also skips ComboByTime for this frame.
												return;
										} else {


												// Looks up the child "AnimationHolder" by path under
												// the object with that name; the object must have
												// this child.
												GameObject.Find(result + "/AnimationHolder").animation.Play();

												SetBingo(result);

												// Disabling the collider keeps the same object from
												// being counted twice.
												GameObject.Find (result).collider2D.enabled = false;

												gameControllerTA.numberOfHiddenObjects++;
												gameControllerTA.AddScore (pointsPerObject);

												key = GameObject.Find (result).GetComponent<HiddenObject> ().hiddenObjectName;
												value = GameObject.Find (result).GetComponent<HiddenObject> ().translatedWord;
												gameControllerTA.ChangeObjectInList (key, value);
												gameControllerTA.FillCombo ();

												//reset wrong answers counter on every right tap
												gameControllerTA.ResetWrongAnswers ();
												
												gameControllerTA.DisableHint ();

										}

								}


						}
						// Runs every active frame, not only on taps, so combo timing goes on
						// between clicks.
						gameControllerTA.ComboByTime ();
				
				}
	}

	private void SetBingo(string result)
	{

		stateInfo = gameControllerTA.bingos.bingoAnimator.GetCurrentAnimatorStateInfo (0);
		// If the bingo animation is already playing, it restarts from time 0 so that each find
		// replays it.
		if (stateInfo.nameHash == gameControllerTA.bingos.bingoStateHash) {
			gameControllerTA.bingos.bingoAnimator.Play (gameControllerTA.bingos.bingoStateHash, -1, 0f);
		}
		gameControllerTA.bingos.bingoAnimator.Play (gameControllerTA.bingos.bingoStateHash);

		// Moves the bingo effect to the found object.
		gameControllerTA.bingos.bingo.transform.position = GameObject.Find (result).transform.position;

		
		// The first flag that is true, checked from 2x up to 6x, sets the label; if none is set it
		// shows X1.
		if(gameControllerTA.combos.combo2x)
		{
			gameControllerTA.bingos.bingoMultiplierText.text = "X2";
		}
		else
			if(gameControllerTA.combos.combo3x)
		{
			gameControllerTA.bingos.bingoMultiplierText.text = "X3";
		}
		else
			if(gameControllerTA.combos.combo4x)
		{
			gameControllerTA.bingos.bingoMultiplierText.text = "X4";
		}
		else
			if(gameControllerTA.combos.combo5x)
		{
			gameControllerTA.bingos.bingoMultiplierText.text = "X5";
		}
		else
			if(gameControllerTA.combos.combo6x)
		{
			gameControllerTA.bingos.bingoMultiplierText.text = "X6";
		}
		else
			gameControllerTA.bingos.bingoMultiplierText.text = "X1";
	
	
	}

}
