/*
 * Runs one hidden-object round in Unity. Awake resets score, hint and wrong-answer state, hides
 * the menus, activates the game object chosen by GeneralSettings.gameNumberInLevel[0], and
 * schedules StartGame. While Variables.startGame is true, Update drives the clock text, the idle
 * pulse on the hint button, hint expiry and the wrong-answer window, and the Playtimer coroutine
 * counts whole seconds. Player input arrives through the public methods: finds go through
 * ChangeObjectInList, AddScore and FillCombo, misses through WrongAnswer, and hints through Hint.
 * Pause, penalty and the coins menu clear Variables.startGame, which ends Playtimer, so every
 * resume path starts it again.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Groups the high-score and penalty-pause script references so they show as one nested block in
/// the Inspector when used as a field.
/// </summary>
[System.Serializable]
public class ScriptsL7
{
	public HighScoreMenu highScoreScript;
	public PenaltyPauseMenu penaltyPauseMenuScript;
}

/// <summary>
/// Four parallel item slots: slot N uses itemN for its image, itemNtext for its label and
/// itemNAnimHolder for its animation.
/// </summary>
[System.Serializable]
public class ItemsL7
{
	public UnityEngine.UI.Image item1;
	public UnityEngine.UI.Image item2;
	public UnityEngine.UI.Image item3;
	public UnityEngine.UI.Image item4;
	
	public UnityEngine.UI.Text item1text;
	public UnityEngine.UI.Text item2text;
	public UnityEngine.UI.Text item3text;
	public UnityEngine.UI.Text item4text;
	
	public UnityEngine.GameObject item1AnimHolder;
	public UnityEngine.GameObject item2AnimHolder;
	public UnityEngine.GameObject item3AnimHolder;
	public UnityEngine.GameObject item4AnimHolder;
}

/// <summary>
/// The bar image plus multiplier flags; the flags are runtime state, so they are hidden from the
/// Inspector.
/// </summary>
[System.Serializable]
public class CombosL7
{
	public UnityEngine.UI.Image comboFull;

	[UnityEngine.HideInInspector]
	public bool combo2x, combo3x, combo4x, combo5x, combo6x;
}

[System.Serializable]
public class GamesL7
{
	//game object for each game depend on level
	public UnityEngine.GameObject game1, game2, game3, game4, game5, game6, gameTA;
}

/// <summary>
/// Menu roots that the controller shows and hides through MenuManager.
/// </summary>
[System.Serializable]
public class MenusL7
{
	public UnityEngine.GameObject gamePlayMenu, highScoreMenu, pauseMenu, penaltyPauseMenu, startMenu, videoForCoinsMenu;
}

public class GameControllerLevelOne : MonoBehaviour {

	public Scripts scripts;
	public Items items;
	public Combos combos;
	public Games games;
	public Menus menus;
	public Hint hints;
	public Bingo bingos;
	public MenuManager menuManager;
	
	//time is playing in game
	int playTime;
	/// <summary>
	/// Derived from playTime in Playtimer: 125 s gives 02:05, and minutes wrap at 60, so 3600 s
	/// shows 00:00.
	/// </summary>
	int minutes;
	int seconds;
	public UnityEngine.UI.Text timeText;
	
	//objects child in the items
	GameObject item1;
	GameObject item2;
	GameObject item3;
	GameObject item4;

	Text item1text;
	Text item2text;
	Text item3text;
	Text item4text;
	
	/// <summary>
	/// Running score. AddScore adds multiplied points to it and copies it to
	/// GeneralSettings.pointsSum.
	/// </summary>
	[HideInInspector]
	public int pointsSum;
	[HideInInspector]
	public int numberOfHiddenObjects;
	/// <summary>
	/// Key is matched by name in EnableCollider and Value is the label shown in an item slot. This
	/// class never creates it, so it must be assigned before SetAndRemoveText or EnableCollider
	/// reads Count.
	/// </summary>
	[HideInInspector]
	public Dictionary<string, string> hiddenObjectsDictionary;
	[HideInInspector]
	public float startGameTime;
	
	/// <summary>
	/// Seconds left in the wrong-answer window. WrongAnswer sets it to 2 and Update counts it down,
	/// and at zero numberOfWrongAnswers returns to 0. So the five misses that trigger the penalty
	/// must each fall within 2 s of the one before.
	/// </summary>
	[HideInInspector]
	public float timerForWrongAnswers;
	bool isWrongAnswer;
	[HideInInspector]
	public int numberOfWrongAnswers;
	
	/// <summary>
	/// changeFontForRussian swaps Text components between these two fonts, and currentUsedFont
	/// records which one is applied now.
	/// </summary>
	public Font normalFont;
	public Font russianFont;
	public Font currentUsedFont;

	/// <summary>
	/// The font swap runs first so that every Text already has the right font when the menus
	/// appear.
	/// </summary>
	void Awake () {
		changeFontForRussian();
		PlayerPrefs.SetInt("level", GeneralSettings.currentLevel);
		PlayerPrefs.Save();
		print("game in level " + GeneralSettings.currentLevel + ": " + GeneralSettings.gameNumberInLevel[GeneralSettings.currentLevel]);
		//variables setup before game starting
		startGameTime = 1.25f;
		numberOfHiddenObjects = pointsSum = 0;
		items.item1text.text = string.Empty;
		items.item2text.text = items.item3text.text = items.item4text.text = string.Empty;
		numberOfWrongAnswers = 0;
		// State paths are hashed once here so that the animators can later be played by integer
		// id.
		bingos.bingoStateHash = Animator.StringToHash("Base Layer.Bingo2Animation");
		hints.hintDisableTime = 1.5f;
		hints.hintInactivityTime = 10f;
		hints.lostCoinsState = Animator.StringToHash("Base Layer.LoseCoins");
		hints.buyCoinsState = Animator.StringToHash("Base Layer.BuyHints");
		//objects setup in MenuManager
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
		
		//active game object depend on level
		switch(GeneralSettings.gameNumberInLevel[0])
		{
			case 1:
				games.game1.SetActive(true);
				break;
			case 2:
				games.game2.SetActive(true);
				break;
			case 3:
				games.game3.SetActive(true);
				break;
			case 4:
				games.game4.SetActive(true);
				break;
			case 5:
				games.game5.SetActive(true);
				break;
			case 6:
				games.game6.SetActive(true);
				break;
		}
		//invoke method after few seconds
		Invoke("StartGame", startGameTime);
		CheckCoinsForHint();
		SoundManager.Instance.BackgroundMenuMusicStop();
		SoundManager.Instance.BackgroundMusicPlay();
	}
	
	/// <summary>
	/// The flag must be true before Playtimer starts, because the coroutine loops only while it
	/// holds.
	/// </summary>
	void StartGame()
	{
		//activated game playing menu
		menuManager.ShowMenu(menus.gamePlayMenu);
		Variables.startGame = true;
		combos.comboFull.fillAmount = 0f;
		combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
		playTime = 0;
		seconds = 0;
		minutes = 0;
		StartCoroutine (Playtimer());
	}
	
	void Update () {
		// This runs even when the game has not started, so Escape still works on the menus.
		QuitGame();
		if(Variables.startGame)
		{
			ShowPlayTime();
			HintBtnInactivity();
			DisableHintAfterSeconds();
			// The countdown runs only after a miss. Before any miss the timer is already 0, so the
			// reset branch below simply reruns each frame.
			if(isWrongAnswer)
			 {
				 timerForWrongAnswers -= Time.deltaTime;
			 }
			if(timerForWrongAnswers <= 0.0f)
			{
				timerForWrongAnswers = 0.0f;
				numberOfWrongAnswers = 0;
				isWrongAnswer = false;
			}
		}
	}
	
	void QuitGame() {
		//exit or pause game
		if (Input.GetKeyUp("escape"))
		{
			if(Variables.startGame)
			{
				PauseGame();
			}
			else
			{
				Application.Quit();
			}
		}
	}
	
	void ShowPlayTime()
	{
		//showing play time while game is started
		timeText.text = string.Format("{0:00}:{1:00}", minutes, seconds);
	}

	/// <summary>
	/// While no hint is showing and a hint is affordable, it counts 10 s down; once below zero it
	/// plays the button animation and sound and starts again at 10. An active hint or too few coins
	/// holds the timer at 10.
	/// </summary>
	void HintBtnInactivity()
	{
		//hint btn inactivity for some time
		if(hints.hintInactivityTime >= 0.0f && !hints.hintOn && GeneralSettings.coins >= GeneralSettings.coinsForHint)
		{
			hints.hintInactivityTime -= Time.deltaTime;
		}
		else if(!hints.hintOn && GeneralSettings.coins >= GeneralSettings.coinsForHint)
		{
			hints.buttonHintAnimHolder.animation.Play();
			SoundManager.Instance.SoundHintInactivity();
			hints.hintInactivityTime = 10f;
		}
		else if(hints.hintOn || GeneralSettings.coins < GeneralSettings.coinsForHint)
		{
			hints.hintInactivityTime = 10f;
		}
	}
	
	/// <summary>
	/// A hint marker stays for 1.5 s. Then hintOn is cleared, every object tagged Hint is hidden,
	/// both timers are reset, and the button is re-enabled only if coins still cover a hint.
	/// </summary>
	void DisableHintAfterSeconds()
	{
		//disable found hint object after few seconds
		if(hints.hintOn)
		{
			hints.hintDisableTime -= Time.deltaTime;
			if(hints.hintDisableTime <= 0.0f)
			{
				hints.hintOn = ! hints.hintOn;
				GameObject[] hintArray = GameObject.FindGameObjectsWithTag("Hint");
				for (int i = 0; i < hintArray.Length; i++){
					hintArray[i].SetActive(false);
				}
				 hints.hintInactivityTime = 10f;
				 hints.hintDisableTime = 1.5f;
				CheckCoinsForHint();
			}
		}
	}

	//************* Additional game loop methods ************
	public IEnumerator WaitForAnimation ( Animator animator  )
	{
		AnimatorStateInfo animState;
		do 
		{ 
			yield return null;
			//get current playing animation configuration
			animState = animator.GetCurrentAnimatorStateInfo(0);
			//auto exit from current animation counter
			 if(animState.normalizedTime >= 1.0f || !animator.gameObject.activeInHierarchy)
			 {
				switch(GeneralSettings.gameNumberInLevel[0])
				{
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
				}

				StopAllCoroutines();
				ResetCombo();
				DisableHint();
				SoundManager.Instance.BackgroundMusicStop();
				SoundManager.Instance.BackgroundMenuMusicPlay();
				SoundManager.Instance.SoundClickPlay();
			 }
		} while( animState.normalizedTime < 1.0f && animator.gameObject.activeInHierarchy );
	}	
	#region button functions
	/// <summary>
	/// Clearing startGame stops the per-frame game logic in Update. The game object is hidden only
	/// after the pause menu animation ends, through WaitForAnimation.
	/// </summary>
	public void PauseGame()
	{
		menuManager.ShowMenu(menus.pauseMenu);
		Variables.startGame = false;
		Variables.pauseOn = true;
		StartCoroutine (WaitForAnimation(menus.pauseMenu.GetComponent<Animator>()));
	}
	
	public void ResumeGame()
	{
		// Stopping coroutines first keeps a pending WaitForAnimation from hiding the game after
		// resume. It also keeps the old Playtimer, which would see startGame true again after its
		// wait, from counting alongside the new one.
		StopAllCoroutines();
		Variables.startGame = true;
		Variables.pauseOn = false;
		//active game object depend on level
		switch(GeneralSettings.gameNumberInLevel[0])
		{
			case 1:
				games.game1.SetActive(true);
				break;
			case 2:
				games.game2.SetActive(true);
				break;
			case 3:
				games.game3.SetActive(true);
				break;
			case 4:
				games.game4.SetActive(true);
				break;
			case 5:
				games.game5.SetActive(true);
				break;
			case 6:
				games.game6.SetActive(true);
				break;
		}
		StartCoroutine (Playtimer());
		SoundManager.Instance.BackgroundMenuMusicStop();
		SoundManager.Instance.BackgroundMusicPlay();
		SoundManager.Instance.SoundClickPlay();
		menuManager.ShowMenu(menus.gamePlayMenu);
	}

	/// <summary>
	/// The increment follows each full one-second wait, even if startGame went false during that
	/// wait, unless StopAllCoroutines ends it first.
	/// </summary>
	public IEnumerator Playtimer()
	{
		while(Variables.startGame)
		{
			yield return new WaitForSeconds(1);
			playTime += 1;
			seconds = playTime % 60;
			minutes = (playTime / 60) % 60;
		}
	}
	
	/// <summary>
	/// Compares value with the four slot labels in order, and only the first match is refilled. If
	/// no label matches, no slot changes and no further collider is enabled.
	/// </summary>
	public void ChangeObjectInList(string key,string value)
	{
		//set up second or another hidden object for find. Not the first
		//when the object was found
		if (items.item1text.text.Equals(value))
		{
			SetAndRemoveText(items.item1text, items.item1AnimHolder);
		}
		else if (items.item2text.text.Equals(value))
		{
			SetAndRemoveText(items.item2text, items.item2AnimHolder);
		}
		else if (items.item3text.text.Equals(value))
		{
			SetAndRemoveText(items.item3text, items.item3AnimHolder);
		}
		else if (items.item4text.text.Equals(value))
		{
			SetAndRemoveText(items.item4text, items.item4AnimHolder);
		}
	}
	
	/// <summary>
	/// The label is read before EnableCollider removes that same first entry, so the slot shows the
	/// object that just became tappable. When the dictionary is empty the slot is cleared and plays
	/// its disappear animation.
	/// </summary>
	void SetAndRemoveText(UnityEngine.UI.Text itemText, GameObject itemAnimationHolder)
	{
		if(hiddenObjectsDictionary.Count > 0)
		{
			itemText.text = hiddenObjectsDictionary.First().Value;
			itemAnimationHolder.animation.Play("ItemsAnimation");
		}
		else
		{
			itemText.text = string.Empty;
			itemAnimationHolder.animation.Play("ItemsDisapearAnimation");
		}
		EnableCollider();
	}
	
	/// <summary>
	/// Maps the first key to the scene object Object_N and enables its 2D collider, so
	/// RaycastFunct2D can now hit it. A key with no case still gets removed but enables nothing.
	/// GameObject.Find only returns active objects, so the named object must be active. An empty
	/// dictionary does nothing.
	/// </summary>
	public void EnableCollider()
	{
		//enable next hidden object for tap
		if(hiddenObjectsDictionary.Count > 0)
		{
			switch(hiddenObjectsDictionary.First().Key)
			{
				case "Airplane":
					GameObject.Find("Object_1").collider2D.enabled = true;
					break;
				case "Head Statue":
					GameObject.Find("Object_2").collider2D.enabled = true;
					break;
				case "Boxing Glove":
					GameObject.Find("Object_3").collider2D.enabled = true;
					break;
				case "Ladybug":
					GameObject.Find("Object_4").collider2D.enabled = true;
					break;
				case "Kettle":
					GameObject.Find("Object_5").collider2D.enabled = true;
					break;
				case "Green Bottle":
					GameObject.Find("Object_6").collider2D.enabled = true;
					break;
				case "Electric Guitar":
					GameObject.Find("Object_7").collider2D.enabled = true;
					break;
				case "Desk Globe":
					GameObject.Find("Object_8").collider2D.enabled = true;
					break;
				case "Horse":
					GameObject.Find("Object_9").collider2D.enabled = true;
					break;
				case "Turtle":
					GameObject.Find("Object_10").collider2D.enabled = true;
					break;
				case "Tulips":
					GameObject.Find("Object_11").collider2D.enabled = true;
					break;
				case "Cat":
					GameObject.Find("Object_12").collider2D.enabled = true;
					break;
				case "Mask":
					GameObject.Find("Object_13").collider2D.enabled = true;
					break;
				case "Milkshake":
					GameObject.Find("Object_14").collider2D.enabled = true;
					break;
				case "Sunglasses":
					GameObject.Find("Object_15").collider2D.enabled = true;
					break;
				case "Music Note":
					GameObject.Find("Object_16").collider2D.enabled = true;
					break;
				case "Open Sign":
					GameObject.Find("Object_17").collider2D.enabled = true;
					break;
				case "Iron":
					GameObject.Find("Object_18").collider2D.enabled = true;
					break;
				case "Typewriter":
					GameObject.Find("Object_19").collider2D.enabled = true;
					break;
				case "Letter":
					GameObject.Find("Object_20").collider2D.enabled = true;
					break;
				case "Pizza Slice":
					GameObject.Find("Object_21").collider2D.enabled = true;
					break;
				case "Blue Bird":
					GameObject.Find("Object_22").collider2D.enabled = true;
					break;
				case "Clock":
					GameObject.Find("Object_23").collider2D.enabled = true;
					break;
				case "Windmill":
					GameObject.Find("Object_24").collider2D.enabled = true;
					break;
				case "Compass":
					GameObject.Find("Object_25").collider2D.enabled = true;
					break;
				case "Woman's Shoe":
					GameObject.Find("Object_26").collider2D.enabled = true;
					break;
				case "Clothespin":
					GameObject.Find("Object_27").collider2D.enabled = true;
					break;
				case "Old Phone":
					GameObject.Find("Object_28").collider2D.enabled = true;
					break;
				case "Red Lips":
					GameObject.Find("Object_29").collider2D.enabled = true;
					break;
				case "Painting":
					GameObject.Find("Object_30").collider2D.enabled = true;
					break;
				case "Treble Clef":
					GameObject.Find("Object_31").collider2D.enabled = true;
					break;
				case "Rabbit Toy":
					GameObject.Find("Object_32").collider2D.enabled = true;
					break;
				case "Bell":
					GameObject.Find("Object_33").collider2D.enabled = true;
					break;
				case "Drum":
					GameObject.Find("Object_34").collider2D.enabled = true;
					break;
				case "Piano":
					GameObject.Find("Object_35").collider2D.enabled = true;
					break;
			}
			hiddenObjectsDictionary.Remove(hiddenObjectsDictionary.First().Key);
		}
	}
	
	/// <summary>
	/// Only the first set flag applies. For example, 100 points with combo3x adds 300, and with no
	/// flag set it adds 100.
	/// </summary>
	public void AddScore(int pointsPerObject)
	{
		if (combos.combo2x)
		{
			pointsSum += (2 * pointsPerObject);
		}
		else if (combos.combo3x)
		{
			pointsSum += (3 * pointsPerObject);
		}
		else if (combos.combo4x)
		{
			pointsSum += (4 * pointsPerObject);
		}
		else if (combos.combo5x)
		{
			pointsSum += (5 * pointsPerObject);
		}
		else if (combos.combo6x)
		{
			pointsSum += (6 * pointsPerObject);
		}
		else
		{
			pointsSum += (1 * pointsPerObject);
		}
		GeneralSettings.pointsSum = pointsSum;
	}
	
	/// <summary>
	/// Each correct find refills the bar to 1 and steps the multiplier. An empty bar gives 2x, and
	/// a partly drained bar moves 2x to 3x and so on up to 6x, which stays at 6x. A find while the
	/// bar is still exactly full changes nothing. The sound plays even when numberOfHiddenObjects
	/// is 0.
	/// </summary>
	public void FillCombo()
	{
		//checking count of hidden objects array
		if(numberOfHiddenObjects > 0)
		{
			//fill combo attribute to golden depend on previous combo if object right
			if (combos.comboFull.fillAmount == 0.0f)
			{
				combos.comboFull.fillAmount = 1.0f;
				combos.combo2x = true;
			}
			else if (combos.comboFull.fillAmount < 1.0f && combos.combo2x)
			{
				combos.comboFull.fillAmount = 1.0f;
				combos.combo2x = false;
				combos.combo3x = true;
			}
			else if (combos.comboFull.fillAmount < 1.0f && combos.combo3x)
			{
				combos.comboFull.fillAmount = 1.0f;
				combos.combo2x = combos.combo3x = false;
				combos.combo4x = true;
			}
			else if (combos.comboFull.fillAmount < 1.0f && combos.combo4x)
			{
				combos.comboFull.fillAmount = 1.0f;
				combos.combo2x = combos.combo3x = combos.combo4x = false;
				combos.combo5x = true;
			}
			else if (combos.comboFull.fillAmount < 1.0f && combos.combo5x)
			{
				combos.comboFull.fillAmount = 1.0f;
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
				combos.combo6x = true;
			}
			else if (combos.comboFull.fillAmount < 1.0f && combos.combo6x)
			{
				combos.comboFull.fillAmount = 1.0f;
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
				combos.combo6x = true;
			}
		}
		SoundManager.Instance.SoundCorrectPlay();
	}
	
	/// <summary>
	/// Drains 1/3 of the bar per second, so a full bar lasts 3 s. At empty every flag clears and
	/// AddScore falls back to 1x. Each branch also clears the lower flags, so only the highest
	/// multiplier remains set.
	/// </summary>
	public void ComboByTime()
	{
		//decrease combo attribute by time from golden, silver and reset
		if (combos.combo2x)
		{
			combos.comboFull.fillAmount -= 1f/3f * Time.deltaTime;
			if(combos.comboFull.fillAmount <= 0f)
			{
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
			}
		}
		else if (combos.combo3x)
		{
			combos.combo2x = false;
			combos.comboFull.fillAmount -= 1f/3f * Time.deltaTime;
			if(combos.comboFull.fillAmount <= 0f)
			{
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
			}
		}
		else if (combos.combo4x)
		{
			combos.combo2x = combos.combo3x = false;
			combos.comboFull.fillAmount -= 1f/3f * Time.deltaTime;
			if(combos.comboFull.fillAmount <= 0f)
			{
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
			}
		}
		else if (combos.combo5x)
		{
			combos.combo2x = combos.combo3x = combos.combo4x = false;
			combos.comboFull.fillAmount -= 1f/3f * Time.deltaTime;
			if(combos.comboFull.fillAmount <= 0f)
			{
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
			}
		}
		else if (combos.combo6x)
		{
			combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
			combos.comboFull.fillAmount -= 1f/3f * Time.deltaTime;
			if(combos.comboFull.fillAmount <= 0f)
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
	/// Starts a 2 s window and counts the miss, then places a pooled marker at the click's world
	/// position at z = 20. If the pool returns null, the method returns before the sound, combo
	/// reset and hint removal.
	/// </summary>
	public void WrongAnswer()
	{
		isWrongAnswer = true;
		timerForWrongAnswers = 2.0f;
		if(timerForWrongAnswers >= 0)
		{
			numberOfWrongAnswers++;
		}
		//getting click object 2D
		Ray ray2D = Camera.main.ScreenPointToRay(Input.mousePosition);
		//getting position of clicked into object
		Vector3 unproject2D = ray2D.origin;
		
		
		GameObject pooledInstance = WrongAnswerObjectPooler.instance.GetPooledObject();
		if (pooledInstance == null) return;
		pooledInstance.transform.position = new Vector3(unproject2D.x,unproject2D.y,20f);
		pooledInstance.transform.rotation = transform.rotation;
		// activate the object
		pooledInstance.SetActive(true);
		SoundManager.Instance.SoundWrongPlay();
		ResetCombo();
		DisableHint();
	}
	
	/// <summary>
	/// Does nothing when the count is already 0. Otherwise it clears the window and hides the
	/// active markers tagged WrongAnswer.
	/// </summary>
	public void ResetWrongAnswers()
	{
		//reset count of wrong answer and create new object
		if(numberOfWrongAnswers > 0)
		{
			numberOfWrongAnswers = 0;
			timerForWrongAnswers = 0f;
			isWrongAnswer = false;
			GameObject[] wrongArray = GameObject.FindGameObjectsWithTag("WrongAnswer");
			if(wrongArray != null)
			{
				for (int i = 0; i < wrongArray.Length; i++){
					wrongArray[i].SetActive(false);
				}
			}
			else
			{	
				Debug.LogWarning("wrongArray is null: " + wrongArray);
			}
		}
	}
	
	/// <summary>
	/// PauseGame starts WaitForAnimation on the pause menu's animator. Hiding that menu right after
	/// makes the coroutine see an inactive object on its next frame, so the game is hidden while
	/// the penalty menu shows. SendMessage then runs the penalty script's Start method again.
	/// </summary>
	public void PauseGameOnFiveWrongAnswers()
	{
		//pause game after 5 wrong answers
		if(numberOfWrongAnswers >= 5)
		{
			numberOfWrongAnswers = 0;
			timerForWrongAnswers = 0f;
			isWrongAnswer = false;
			PauseGame();
			if(menus.pauseMenu.activeSelf)
			{
				menus.pauseMenu.SetActive(false);
			}
			menuManager.ShowMenu(menus.penaltyPauseMenu);
			scripts.penaltyPauseMenuScript.SendMessage("Start");
		}
	}
	
	public void ResetCombo()
	{
		//reset combo attributes to default
		combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
		combos.comboFull.fillAmount = 0.0f;
	}
	
	/// <summary>
	/// Paying deducts the coins and saves them before the marker is placed, and the lost-coins
	/// animation restarts from time 0. Without enough coins the coins menu opens. The combo resets
	/// on every press, even when a hint is already showing.
	/// </summary>
	public void Hint()
	{
		if (!hints.hintOn)
		{
			if(GeneralSettings.coins >= GeneralSettings.coinsForHint)
			{
				GeneralSettings.coins -= GeneralSettings.coinsForHint;
				PlayerPrefs.SetInt("coins", GeneralSettings.coins);
				PlayerPrefs.Save();
				hints.lostCoinsAnimator.Play(hints.lostCoinsState,-1,0f);
				HintTheObject();
			}
			else
			{
				Debug.LogWarning("coins<: ");
				BuyCoins();
			}
		}
		ResetCombo();
		SoundManager.Instance.SoundClickPlay();
	}
	
	/// <summary>
	/// Marks the first child of HiddenObjects whose collider is enabled, which is the object
	/// currently open for tapping. The hint button stays disabled until DisableHintAfterSeconds or
	/// DisableHint runs.
	/// </summary>
	void HintTheObject()
	{
		GameObject hiddenObjects = GameObject.Find("HiddenObjects");
		if(hiddenObjects != null)
		{
			var numOfChildren = hiddenObjects.transform.childCount;
			
			for (int i = 0; i < numOfChildren ; i++)
			{
				if(hiddenObjects.transform.GetChild(i).collider2D.enabled)
				{
					GameObject pooledInstance = HintObjectPooler.instance.GetPooledObject();
					if (pooledInstance == null) return;
					
					hints.hintOn = true;
					
					pooledInstance.transform.position = new Vector3(hiddenObjects.transform.GetChild(i).transform.position.x, hiddenObjects.transform.GetChild(i).transform.position.y,20.0f);
					pooledInstance.transform.rotation = hiddenObjects.transform.GetChild(i).transform.rotation;
					// activate the object
					pooledInstance.SetActive(true);
					if(pooledInstance.activeInHierarchy)
					{
						DisableBtnHint();
					}
					break;
				}
			}
		}
		else
		{
			Debug.LogWarning("hiddenObjects is null: " + hiddenObjects);
		}
	}
	
	/// <summary>
	/// Ends a hint at once instead of after 1.5 s. Unlike CheckCoinsForHint, it re-enables the
	/// button whatever the coin count.
	/// </summary>
	public void DisableHint()
	{
		//Disable hint game object on game side, enable hint button after 10 second
		hints.hintOn = false;
		hints.hintDisableTime = 1.5f;
		hints.hintInactivityTime = 10f;
		
		GameObject[] hintArray = GameObject.FindGameObjectsWithTag("Hint");
		if(hintArray != null)
		{
			for (int i = 0; i < hintArray.Length; i++){
				hintArray[i].SetActive(false);
			}
			EnableBtnHint();
		}
		else
		{
			Debug.LogWarning("hintsArray is null: " + hintArray);
		}
	}
	
	#region hint button methods
	/// <summary>
	/// It only ever enables the button, never disables it.
	/// </summary>
	void CheckCoinsForHint()
	{
		if(GeneralSettings.coins >= GeneralSettings.coinsForHint)
		{
			EnableBtnHint();
		}
	}
	
	void EnableBtnHint()
	{
		hints.btnHint.interactable = true;
	}
	
	void DisableBtnHint()
	{
		hints.btnHint.interactable = false;
	}
	#endregion
	
	#region get coins from unityAds
	/// <summary>
	/// Does the same teardown as the end of WaitForAnimation, but straight away, with the coins
	/// menu shown instead of the pause menu. Any UnityException raised here is logged and not
	/// rethrown.
	/// </summary>
	void BuyCoins()
	{
		try
		{
			menuManager.ShowMenu(menus.videoForCoinsMenu);
			Variables.startGame = false;
			StopAllCoroutines();
			Variables.pauseOn = true;
			switch(GeneralSettings.gameNumberInLevel[0])
			{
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
			}
			ResetCombo();
			DisableHint();
			SoundManager.Instance.BackgroundMusicStop();
			SoundManager.Instance.BackgroundMenuMusicPlay();
			SoundManager.Instance.SoundClickPlay();
		}
		catch (UnityException ex)
		{
			Debug.LogError("ex.Message: " + ex.Message);
		}
	}
	
	/// <summary>
	/// Requests the ad video, then resumes like ResumeGame. It has no StopAllCoroutines call
	/// because BuyCoins already stopped them.
	/// </summary>
	public void VideoForCoinsYes()
	{
		BannerAndInterstital.Instance.WatcUnityAdsVideoForCoins();
		Variables.startGame = true;
		Variables.pauseOn = false;
		switch(GeneralSettings.gameNumberInLevel[0])
		{
			case 1:
				games.game1.SetActive(true);
				break;
			case 2:
				games.game2.SetActive(true);
				break;
			case 3:
				games.game3.SetActive(true);
				break;
			case 4:
				games.game4.SetActive(true);
				break;
			case 5:
				games.game5.SetActive(true);
				break;
			case 6:
				games.game6.SetActive(true);
				break;
		}
		StartCoroutine (Playtimer());
		SoundManager.Instance.BackgroundMenuMusicStop();
		SoundManager.Instance.BackgroundMusicPlay();
		SoundManager.Instance.SoundClickPlay();
		SoundManager.Instance.SoundClickPlay();
		menuManager.ShowMenu(menus.gamePlayMenu);
	}
	
	/// <summary>
	/// Resumes play exactly as VideoForCoinsYes does, but requests no video.
	/// </summary>
	public void VideoForCoinsNo()
	{
		Variables.startGame = true;
		Variables.pauseOn = false;
		switch(GeneralSettings.gameNumberInLevel[0])
		{
			case 1:
				games.game1.SetActive(true);
				break;
			case 2:
				games.game2.SetActive(true);
				break;
			case 3:
				games.game3.SetActive(true);
				break;
			case 4:
				games.game4.SetActive(true);
				break;
			case 5:
				games.game5.SetActive(true);
				break;
			case 6:
				games.game6.SetActive(true);
				break;
		}
		StartCoroutine (Playtimer());
		SoundManager.Instance.BackgroundMenuMusicStop();
		SoundManager.Instance.BackgroundMusicPlay();
		SoundManager.Instance.SoundClickPlay();
		SoundManager.Instance.SoundClickPlay();
		menuManager.ShowMenu(menus.gamePlayMenu);
	}
	#endregion
	#endregion

	/// <summary>
	/// A zero-direction 2D ray hits whatever enabled collider contains the point, so only objects
	/// unlocked by EnableCollider can be hit. With no hit it returns an empty string.
	/// </summary>
	public string RaycastFunct2D(Vector3 v)
	{
		Vector2 touchPosWorld2D = Camera.main.ScreenToWorldPoint(v);
		RaycastHit2D hit2D = Physics2D.Raycast(touchPosWorld2D, Vector2.zero);
		if (hit2D.collider != null)
		{
			return hit2D.transform.name;
		}
		return string.Empty;
	}
	
	/// <summary>
	/// Resources.FindObjectsOfTypeAll also returns inactive Text components, so hidden menus switch
	/// too. The currentUsedFont check means each direction of the swap runs only once until the
	/// language setting changes.
	/// </summary>
	public void changeFontForRussian()
	{
		if(PlayerPrefs.GetString("choosenLanguage") == "_rus" && currentUsedFont != russianFont)
		{
			currentUsedFont = russianFont;
			Text [] _AllObjects = Resources.FindObjectsOfTypeAll<Text>();
			foreach( Text _Object in _AllObjects)
			{
				if (_Object.font == normalFont)
				{
					Debug.Log("font: " + _Object.font.name + " changed into: " + russianFont.name);
					_Object.font = russianFont;
				}
			}
		}
		
		if(PlayerPrefs.GetString("choosenLanguage") != "_rus" && currentUsedFont == russianFont)
		{
			currentUsedFont = normalFont;
			Text [] _AllObjects = Resources.FindObjectsOfTypeAll<Text>();
			foreach( Text _Object in _AllObjects)
			{
				if (_Object.font == russianFont)
				{
					Debug.Log("font: " + _Object.font.name + " changed into: " + normalFont.name);
					_Object.font = normalFont;
				}
				
			}
		}
	}
}
