/*
 * Runs one play session of a hidden-object game: level 3 picks one of six sub-games and counts
 * time upward, and level 4 runs a single time-attack sub-game against a 30-second countdown. Awake
 * records the level, resets the score and hint state, hides the five menus, activates the chosen
 * sub-game and schedules StartGame. StartGame shows the gameplay menu, raises Variables.startGame
 * and starts the matching timer coroutine, after which Update drives the hint and wrong-answer
 * timers. Pause, penalty and ad-for-coins paths hide that same sub-game and stop coroutines, and
 * the resume paths show it again and start a fresh timer. Found objects flow through
 * ChangeObjectInList, SetAndRemoveText and EnableCollider, while AddScore, FillCombo and
 * ComboByTime keep a 2x to 6x score multiplier.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;

/// <summary>
/// Awake dereferences the holder objects below on its first frame, so they must already be assigned
/// in the Inspector when the scene loads.
/// </summary>
public class GameControllerLevelThree : MonoBehaviour {

    #region prefab references
    /// <summary>
    /// Holder objects that bundle the scene's scripts, item slots, combo bar, sub-game roots,
    /// menus, hint UI and bingo animator that this controller reads and writes.
    /// </summary>
    public ScriptsL5 scripts;
    public ItemsL5 items;
    public CombosL5 combos;
    public GamesL5 games;
    public MenusL5 menus;
    public HintL5 hints;
    public BingoL5 bingos;
    public MenuManager menuManager;
    #endregion

    #region time properties  
    /// <summary>
    /// Whole seconds elapsed since StartGame in level 3; minutes and seconds are derived from it
    /// (or from timeInt in level 4) for display only.
    /// </summary>
    private int playTime = 0;
    private int minutes = 0;
    private int seconds = 0;
    /// <summary>
    /// Shared by both timers: Playtimer writes elapsed time, CountdownTimer writes remaining time,
    /// both as mm:ss.
    /// </summary>
    public Text timeText;
    #endregion

    #region items to be found
    private GameObject item1;
    private GameObject item2;
    private GameObject item3;
    private GameObject item4;

    private Text item1text;
    private Text item2text;
    private Text item3text;
    private Text item4text;
    #endregion

    /// <summary>
    /// Running score for the session, copied to GeneralSettings.pointsSum after every AddScore so
    /// other code can read it.
    /// </summary>
    [HideInInspector] public int pointsSum;
    /// <summary>
    /// FillCombo only moves the combo while this is above zero; Awake starts it at 0.
    /// </summary>
    [HideInInspector] public int numberOfHiddenObjects;
    /// <summary>
    /// Maps an object name (the keys in EnableCollider) to the text shown in an item slot; First()
    /// is treated as the next object, and EnableCollider removes it after use, so each entry is
    /// consumed once.
    /// </summary>
    [HideInInspector] public Dictionary<string, string> hiddenObjectsDictionary;

    #region game states
    /// <summary>
    /// Delay in seconds that Awake passes to Invoke before StartGame runs.
    /// </summary>
    [HideInInspector] public float startGameTime;
  
    /// <summary>
    /// Window in seconds during which another miss still adds to numberOfWrongAnswers; WrongAnswer
    /// sets it to 2 and Update counts it down while isWrongAnswer is true.
    /// </summary>
    [HideInInspector] public float timerForWrongAnswers;
    private bool isWrongAnswer = false;
    /// <summary>
    /// Misses made less than two seconds apart; when the window runs out Update resets it to 0, and
    /// PauseGameOnFiveWrongAnswers triggers the penalty at 5.
    /// </summary>
    [HideInInspector] public int numberOfWrongAnswers;
    #endregion

    /// <summary>
    /// Seconds left on the level-4 countdown; Awake sets it to 30 and CountdownTimer lowers it by
    /// one per second until it reaches 0.
    /// </summary>
    private int timeInt;

    public int TimeInt
    {
        get
        {
            return timeInt;
        }
        set
        {
            timeInt = value;
        }
    }

   //new fonts switching with Russian language with has different signs
    public Font normalFont;
    /// <summary>
    /// normalFont and russianFont are swapped on every Text by changeFontForRussian;
    /// currentUsedFont records which of them was applied last so the swap runs only on a change.
    /// </summary>
    public Font russianFont;
    public Font currentUsedFont;

    /// <summary>
    /// Runs before any Start, so the level is stored and the menus hidden before other scripts read
    /// them.
    /// </summary>
    void Awake()
    {
        changeFontForRussian();

        //level tracking for all game objects (need to be before Start method)
        PlayerPrefs.SetInt("level", GeneralSettings.currentLevel);
        PlayerPrefs.Save();
        print("game in level " + GeneralSettings.currentLevel + ": " + GeneralSettings.gameNumberInLevel[GeneralSettings.currentLevel]);

        // Same value as the delay used by the Invoke below; changing it changes how long the scene
        // shows before play begins.
        startGameTime = 1.25f;
        pointsSum = numberOfHiddenObjects = 0;

        // Clears all four list slots; ChangeObjectInList later finds a slot by comparing its text,
        // so the slots must start empty, not with stale names.
        items.item4text.text = items.item3text.text = items.item2text.text = items.item1text.text = string.Empty;
        numberOfWrongAnswers = 0;

        // Hash of the full state path, so the bingo animator can be compared or played by state
        // without repeated string lookups.
        bingos.bingoStateHash = Animator.StringToHash("Base Layer.Bingo2Animation");

        // Level-4 countdown length; StartGame prints 00:30 to match before the first tick.
        timeInt = 30;
        // A hint stays visible for 1.5 s (DisableHintAfterSeconds), and the hint button pulses
        // after 10 s without a hint or a correct find (HintBtnInactivity).
        hints.hintDisableTime = 1.5f;
        hints.hintInactivityTime = 10f;
        hints.lostCoinsState = Animator.StringToHash("Base Layer.LoseCoins");
        hints.buyCoinsState = Animator.StringToHash("Base Layer.BuyHints");

        // The five menus are handed to the menu manager and then each is hidden, so only the
        // chosen sub-game shows until StartGame brings up the gameplay menu.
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

       

        //start the right game
        //first game...
        if (GeneralSettings.currentLevel == 3)
        {
            // The stored game number picks which sub-game root to activate; a number outside 1 to
            // 6 activates none.
            switch (GeneralSettings.gameNumberInLevel[(int)Levels.Level3])
            {
                case 1:
                    if (games.game1.activeSelf == false)
                    { games.game1.SetActive(true); } 
                    break;
                case 2:
                    if (games.game2.activeSelf == false)
                    { games.game2.SetActive(true); } 
                    break;
                case 3:
                    if (games.game3.activeSelf == false)
                    { games.game3.SetActive(true); } 
                    break;
                case 4:
                    if (games.game4.activeSelf == false)
                    { games.game4.SetActive(true); } 
                    break;
                case 5:
                    if (games.game5.activeSelf == false)
                    { games.game5.SetActive(true); } 
                    break;
                case 6:
                    if (games.game6.activeSelf == false)
                    { games.game6.SetActive(true); } 
                    break;
            }
        }
        else if (GeneralSettings.currentLevel == 4)
        {
            // Level 4 has only sub-game 1, the time-attack root.
            switch (GeneralSettings.gameNumberInLevel[(int)Levels.Level4])
            {
                case 1:
                    if (games.gameTA.activeSelf == false)
                    { games.gameTA.SetActive(true); }  
                    break;
            }
        }
            //call after 1.25 seconds
            Invoke("StartGame", startGameTime);

            // Only enables the hint button when coins cover the hint cost; it never disables it.
            CheckCoinsForHint();

            // Swaps menu music for in-game music; the pause and ad paths swap it back.
            SoundManager.Instance.BackgroundMenuMusicStop();
            SoundManager.Instance.BackgroundMusicPlay();
    }

    /// <summary>
    /// Called once by the Invoke in Awake; raising Variables.startGame is what lets Update and the
    /// timer loops run.
    /// </summary>
    void StartGame()
    {
        //show the game ui
        menuManager.ShowMenu(menus.gamePlayMenu);
        //---------------------

        Variables.startGame = true;

        // combos size 1
        combos.comboFull.fillAmount = 0f;
        // All multiplier flags off and an empty bar means AddScore scores at 1x and the next
        // FillCombo restarts at 2x.
        combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;

        //-------------------------
        // time progress
        //-------------------------
        playTime = 0;
        // Clearing the display fields means the level-4 line below prints 00 for minutes.
        seconds = 0;
        minutes = 0;

        if (GeneralSettings.currentLevel == 3)
        {
            // Level 3 counts time upward from zero.
            StartCoroutine(Playtimer());
        }
                //-------------------------
                // countdown timer
                //-------------------------
                else if (GeneralSettings.currentLevel == 4)
            {
                // Prints the starting 00:30 at once, since the coroutine waits one second before
                // its first update.
                timeText.text = string.Format("{0:00}:{1:00}", minutes, 30);
                    StartCoroutine(CountdownTimer());
            }
    }

    /// <summary>
    /// All per-frame hint and wrong-answer logic is gated on Variables.startGame, so it is frozen
    /// while paused or while the ad menu is open.
    /// </summary>
    void Update()
    {
        if (Variables.startGame == true)
        {

            // hint button inactivity check
		    HintBtnInactivity();
		    // disable hint after specified period of time
            DisableHintAfterSeconds();

		
		    // wrong answer check
		    if (isWrongAnswer == true) {
                // Counts down the two-second window opened by the last WrongAnswer.
                timerForWrongAnswers -= Time.deltaTime;
            }
		    // time is run out
            if (timerForWrongAnswers <= 0)
            {
			    // Runs every frame while no window is open (the timer starts at 0), keeping the
			    // miss count at 0; a gap of more than two seconds between misses therefore
			    // restarts the count.
			    timerForWrongAnswers = 0;
			    numberOfWrongAnswers = 0;
			    isWrongAnswer = false;
            }
        }
	
    }

    /// <summary>
    /// Ticks once per second while Variables.startGame stays true; pausing also stops it through
    /// StopAllCoroutines, and resuming starts a new loop that continues from the kept playTime.
    /// </summary>
    IEnumerator Playtimer()
    {
        while(Variables.startGame)
        {
            yield return new WaitForSeconds(1);
            playTime++;

            // Example: playTime 125 gives 125 % 60 = 5 seconds and 125 / 60 = 2 minutes, shown as
            // 02:05; minutes wrap at 60, so 3725 also shows 02:05.
            seconds = playTime % 60;
            minutes = (playTime / 60) % 60;

            timeText.text = string.Format("{0:00}:{1:00}", minutes, seconds);
        }
    }

    /// <summary>
    /// Counts timeInt down once per second; since timeInt is never reset here, a resumed game
    /// continues from the value it had when paused.
    /// </summary>
    IEnumerator CountdownTimer()
    {
        while (Variables.startGame)
        {
            yield return new WaitForSeconds(1);

            if (timeInt > 0)
            {
                // The clock sound plays on the ticks that start at 5 through 1, so it covers the
                // display going from 00:04 down to 00:00.
                if (timeInt <= 5 && timeInt > 0) { SoundManager.Instance.ClockPlay(); }

                timeInt--;

                seconds = timeInt % 60;
                minutes = (timeInt / 60) % 60;

                timeText.text = string.Format("{0:00}:{1:00}", minutes, seconds);
            }
            else
            {
                // Once time is 0 this branch runs every second while the loop continues,
                // re-printing 00 seconds and replaying the clock-end sound each time.
                timeText.text = string.Format("{0:00}:{1:00}", minutes, timeInt);

                SoundManager.Instance.ClockPlayStop();
                SoundManager.Instance.ClockEndPlay();
            }
        } //while
    }

    /// <summary>
    /// Three cases per frame: with no hint showing and enough coins, the idle timer counts down;
    /// once it drops below zero the button animation and sound play and the timer restarts at 10;
    /// if a hint is showing or coins are short, the timer is held at 10.
    /// </summary>
    void HintBtnInactivity()
    {
        // Example: with 10 s left and about 0.016 s per frame, roughly 625 frames pass before the
        // else-if branch fires the pulse.
        if (hints.hintInactivityTime >= 0 && hints.hintOn == false && GeneralSettings.coins >= GeneralSettings.coinsForHint)
        {
            hints.hintInactivityTime -= Time.deltaTime;
        }
        else if (hints.hintOn == false && GeneralSettings.coins >= GeneralSettings.coinsForHint)
        {
            // Uses the legacy Animation component on the button holder, not an Animator.
            hints.buttonHintAnimHolder.animation.Play();
            SoundManager.Instance.SoundHintInactivity();
            hints.hintInactivityTime = 10;
        }
        else if(hints.hintOn == true || GeneralSettings.coins < GeneralSettings.coinsForHint)
        {
            hints.hintInactivityTime = 10;
        }
    }

    void DisableHintAfterSeconds()
    {
        // While a hint is showing, it is hidden again after hintDisableTime seconds.
        if (hints.hintOn == true)
        {
            hints.hintDisableTime -= Time.deltaTime;

            if (hints.hintDisableTime <= 0)
            {
                // hintOn is known to be true here, so this sets it to false.
                hints.hintOn = !hints.hintOn;

                // FindGameObjectsWithTag returns only active objects, so this hides every hint
                // marker currently visible and leaves pooled inactive ones alone.
                GameObject[] hintsObjectsArray = GameObject.FindGameObjectsWithTag("Hint");
                for (int i = 0; i < hintsObjectsArray.Length; i++)
                {
                    hintsObjectsArray[i].SetActive(false);
                }

                // Both timers go back to their Awake values so the next hint lasts 1.5 s and the
                // idle pulse waits 10 s.
                hints.hintInactivityTime = 10;
                hints.hintDisableTime = 1.5f;

                // Re-enables the hint button that HintTheObject disabled, but only if coins still
                // cover another hint.
                CheckCoinsForHint();
            }
        }
    }

    
    /// <summary>
    /// Waits frame by frame until the animator's layer-0 state reaches normalizedTime 1 (one full
    /// play) or its object is deactivated, then hides the current game, so the hide happens after
    /// the pause menu has animated in.
    /// </summary>
    public IEnumerator WaitForAnimation(Animator animator)
    {
        AnimatorStateInfo stateInfo;
        do
        {
            yield return null;

            // Read after the yield so the state reflects the frame just rendered.
            stateInfo = animator.GetCurrentAnimatorStateInfo (0);
        }
        while (animator.gameObject.activeInHierarchy && 1.0f > stateInfo.normalizedTime);


        // Hides the game that ResumeGame shows again: the time-attack game or the level's game.
        if (GeneralSettings.currentLevel == 4)
        {
            games.gameTA.SetActive(false);
        }
        else switch (GeneralSettings.gameNumberInLevel[(int)Levels.Level3])
        {
            case 1:
                if (games.game1.activeSelf == true)
                {
                    games.game1.SetActive(false);
                }
                break;
            case 2:
                if (games.game2.activeSelf == true)
                {
                    games.game2.SetActive(false);
                }
                break;
            case 3:
                if (games.game3.activeSelf == true)
                {
                    games.game3.SetActive(false);
                }
                break;
            case 4:
                if (games.game4.activeSelf == true)
                {
                    games.game4.SetActive(false);
                }
                break;
            case 5:
                if (games.game5.activeSelf == true)
                {
                    games.game5.SetActive(false);
                }
                break;
            case 6:
                if (games.game6.activeSelf == true)
                {
                    games.game6.SetActive(false);
                }
                break;
        }

        // Stops the play or countdown timer so time does not advance while the game is hidden.
        StopAllCoroutines();
        // A pause also costs the current combo and removes any visible hint.
        ResetCombo();
        DisableHint();
        SoundManager.Instance.BackgroundMusicStop();
        SoundManager.Instance.BackgroundMenuMusicPlay();
        SoundManager.Instance.SoundClickPlay();
    }

    /// <summary>
    /// Clearing Variables.startGame freezes Update logic and ends the timer loop at its next check;
    /// the game itself is hidden later by WaitForAnimation.
    /// </summary>
    public void PauseGame()
    {
        //show pause menu
        menuManager.ShowMenu(menus.pauseMenu);

        Variables.startGame = false;
        Variables.pauseOn = true;
        // The pause menu must carry an Animator; GetComponent returns null otherwise and
        // WaitForAnimation would fail on its first read.
        StartCoroutine(WaitForAnimation(menus.pauseMenu.GetComponent<Animator>()));
    }

    public void ResumeGame()
    {
        // Stops any WaitForAnimation still waiting, so it cannot hide the game after it has been
        // shown again, and stops an old timer so only one timer loop runs.
        StopAllCoroutines();
        Variables.startGame = true;
        Variables.pauseOn = false;

        // Same sub-game selection as Awake, and a fresh timer continuing from the kept playTime or
        // timeInt.
        if (GeneralSettings.currentLevel == 3)
        {
            switch (GeneralSettings.gameNumberInLevel[(int)Levels.Level3])
            {
                case 1:
                    if (games.game1.activeSelf == false)
                    {
                        games.game1.SetActive(true);
                    }
                    break;
                case 2:
                    if (games.game2.activeSelf == false)
                    {
                        games.game2.SetActive(true);
                    }
                    break;
                case 3:
                    if (games.game3.activeSelf == false)
                    {
                        games.game3.SetActive(true);
                    }
                    break;
                case 4:
                    if (games.game4.activeSelf == false)
                    {
                        games.game4.SetActive(true);
                    }
                    break;
                case 5:
                    if (games.game5.activeSelf == false)
                    {
                        games.game5.SetActive(true);
                    }
                    break;
                case 6:
                    if (games.game6.activeSelf == false)
                    {
                        games.game6.SetActive(true);
                    }
                    break;
            }
            StartCoroutine(Playtimer());
        }
            else if (GeneralSettings.currentLevel == 4)
        {
                switch (GeneralSettings.gameNumberInLevel[(int)Levels.Level4])
                {
                    case 1:
                        if (games.gameTA.activeSelf == false) { games.gameTA.SetActive(true); }
                        break;
                }
                StartCoroutine(CountdownTimer());
        }

        SoundManager.Instance.BackgroundMenuMusicStop();
        SoundManager.Instance.BackgroundMusicPlay();
        SoundManager.Instance.SoundClickPlay();
        menuManager.ShowMenu(menus.gamePlayMenu);
    }

    /// <summary>
    /// Matching uses the value text shown in a slot; the slots are checked 1 to 4 and only the
    /// first match is refilled, and if no slot matches nothing changes.
    /// </summary>
    public void ChangeObjectInList(string key, string value)
    {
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

    //edit the content of itemText and provide playing animations
    void SetAndRemoveText(Text itemText, GameObject itemAnimationHolder)
    {
        if (hiddenObjectsDictionary.Count > 0)
        {
            // Example: with the first entry keyed Kiwi, the slot shows Kiwi's value and
            // EnableCollider below enables Object_16 and removes Kiwi, so the text shown and the
            // clickable object stay paired.
            itemText.text = hiddenObjectsDictionary.First().Value;
            // Both clips are played by name on the legacy Animation component, so the holder must
            // contain clips with exactly these names.
            itemAnimationHolder.animation.Play("ItemsAnimation");
        }
        else
        {
            itemText.text = string.Empty;
            itemAnimationHolder.animation.Play("ItemsDisapearAnimation");
        }

        // Must come after the text is read from First(), because EnableCollider removes that same
        // entry.
        EnableCollider();
    }

    //enable collider for the first current visible object on the list
    public void EnableCollider()
    {
        if (hiddenObjectsDictionary.Count > 0)
        {
            // 42 names map to Object_1 through Object_42; a key not listed here enables nothing
            // but is still removed below.
            switch (hiddenObjectsDictionary.First().Key)
            {
                case "Avocado":
                    // GameObject.Find only returns active objects, so the named object must be
                    // active in the current sub-game; if it is not found, the null result makes
                    // this line throw.
                    GameObject.Find("Object_1").collider2D.enabled = true;
                    break;
                case "Bicycle":
                    GameObject.Find("Object_2").collider2D.enabled = true;
                    break;
                case "Blender":
                    GameObject.Find("Object_3").collider2D.enabled = true;
                    break;
                case "Ladybug":
                    GameObject.Find("Object_4").collider2D.enabled = true;
                    break;
                case "Crown":
                    GameObject.Find("Object_5").collider2D.enabled = true;
                    break;
                case "Cake":
                    GameObject.Find("Object_6").collider2D.enabled = true;
                    break;
                case "Dolphin":
                    GameObject.Find("Object_7").collider2D.enabled = true;
                    break;
                case "Dynamite":
                    GameObject.Find("Object_8").collider2D.enabled = true;
                    break;
                case "Telescope":
                    GameObject.Find("Object_9").collider2D.enabled = true;
                    break;
                case "Bottle":
                    GameObject.Find("Object_10").collider2D.enabled = true;
                    break;
                case "Camera":
                    GameObject.Find("Object_11").collider2D.enabled = true;
                    break;
                case "Earth":
                    GameObject.Find("Object_12").collider2D.enabled = true;
                    break;
                case "Swim Ring":
                    GameObject.Find("Object_13").collider2D.enabled = true;
                    break;
                case "Dress":
                    GameObject.Find("Object_14").collider2D.enabled = true;
                    break;
                case "Cash Register":
                    GameObject.Find("Object_15").collider2D.enabled = true;
                    break;
                case "Kiwi":
                    GameObject.Find("Object_16").collider2D.enabled = true;
                    break;
                case "Books":
                    GameObject.Find("Object_17").collider2D.enabled = true;
                    break;
                case "Arrow":
                    GameObject.Find("Object_18").collider2D.enabled = true;
                    break;
                case "Bird House":
                    GameObject.Find("Object_19").collider2D.enabled = true;
                    break;
                case "Lion":
                    GameObject.Find("Object_20").collider2D.enabled = true;
                    break;
                case "Leaf":
                    GameObject.Find("Object_21").collider2D.enabled = true;
                    break;
                case "Mask":
                    GameObject.Find("Object_22").collider2D.enabled = true;
                    break;
                case "Mouse Trap":
                    GameObject.Find("Object_23").collider2D.enabled = true;
                    break;
                case "Nautilus":
                    GameObject.Find("Object_24").collider2D.enabled = true;
                    break;
                case "Christmas Tree":
                    GameObject.Find("Object_25").collider2D.enabled = true;
                    break;
                case "Dog":
                    GameObject.Find("Object_26").collider2D.enabled = true;
                    break;
                case "Rubber Stamp":
                    GameObject.Find("Object_27").collider2D.enabled = true;
                    break;
                case "Rooster":
                    GameObject.Find("Object_28").collider2D.enabled = true;
                    break;
                case "Radio":
                    GameObject.Find("Object_29").collider2D.enabled = true;
                    break;
                case "Chess Set":
                    GameObject.Find("Object_30").collider2D.enabled = true;
                    break;
                case "Clock":
                    GameObject.Find("Object_31").collider2D.enabled = true;
                    break;
                case "Snowboard":
                    GameObject.Find("Object_32").collider2D.enabled = true;
                    break;
                case "Coffee Cup":
                    GameObject.Find("Object_33").collider2D.enabled = true;
                    break;
                case "Paper Clip":
                    GameObject.Find("Object_34").collider2D.enabled = true;
                    break;
                case "Woman's Shoe":
                    GameObject.Find("Object_35").collider2D.enabled = true;
                    break;
                case "License Plate":
                    GameObject.Find("Object_36").collider2D.enabled = true;
                    break;
                case "Trumpet":
                    GameObject.Find("Object_37").collider2D.enabled = true;
                    break;
                case "Paddle":
                    GameObject.Find("Object_38").collider2D.enabled = true;
                    break;
                case "Spur":
                    GameObject.Find("Object_39").collider2D.enabled = true;
                    break;
                case "Pyramid":
                    GameObject.Find("Object_40").collider2D.enabled = true;
                    break;
                case "White Umbrella":
                    GameObject.Find("Object_41").collider2D.enabled = true;
                    break;
                case "Pie":
                    GameObject.Find("Object_42").collider2D.enabled = true;
                    break;
            }

            // Consumes the entry just handled; with an empty dictionary the method does nothing.
            hiddenObjectsDictionary.Remove(hiddenObjectsDictionary.First().Key);
        }
    }

    // regular score method
    public void AddScore(int pointsPerObject)
    {
        // Only the first true flag counts, in the order 2x to 6x; the combo code keeps at most one
        // of them on. Example: combo3x on and 10 points per object adds 30.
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

        // Copied to the shared settings on every call so the latest total is available outside
        // this scene object.
        GeneralSettings.pointsSum = pointsSum;
    }

    public void FillCombo()
    {
        // A correct find with an empty bar starts the 2x combo with a full bar.
        if (combos.comboFull.fillAmount == 0f && numberOfHiddenObjects > 0)
        {
            combos.comboFull.fillAmount = 1f;
            combos.combo2x = true;
        }
        else if (combos.comboFull.fillAmount < 1f && numberOfHiddenObjects > 0 && combos.combo2x == true)
        {
            combos.comboFull.fillAmount = 1f;
            combos.combo2x = false;
            combos.combo3x = true;
            
        }
        else if (combos.comboFull.fillAmount < 1f && numberOfHiddenObjects > 0 && combos.combo3x == true)
        {
            combos.comboFull.fillAmount = 1f;
            combos.combo2x = combos.combo3x = false;
            combos.combo4x = true;
        }
        else if (combos.comboFull.fillAmount < 1f && numberOfHiddenObjects > 0 && combos.combo4x == true)
        {
            combos.comboFull.fillAmount = 1f;
            combos.combo2x = combos.combo3x = combos.combo4x = false;
            combos.combo5x = true;
        }
        else if (combos.comboFull.fillAmount < 1f && numberOfHiddenObjects > 0 && combos.combo5x == true)
        {
            combos.comboFull.fillAmount = 1f;
            combos.combo2x = combos.combo3x= combos.combo4x= combos.combo5x = false;
            combos.combo6x = true;
        }
        else if (combos.comboFull.fillAmount < 1f && numberOfHiddenObjects > 0 && combos.combo6x == true)
        {
            combos.comboFull.fillAmount = 1f;
            combos.combo2x = combos.combo3x= combos.combo4x= combos.combo5x = false;
            combos.combo6x = true ;
        }

        SoundManager.Instance.SoundCorrectPlay();
	    // A correct find counts as activity, so the hint-button pulse waits another full 10 s.
	    hints.hintInactivityTime = 10;
    }

    /// <summary>
    /// Drains the combo bar by 0.33333334 of its length per second when called once per frame, so a
    /// full bar empties in 3 s; on reaching 0 every multiplier is cleared.
    /// </summary>
    public void ComboByTime()
    {
        if (combos.combo2x == true)
        {
            // Example: at 60 fps each call removes about 0.0056, so 180 frames empty the bar.
            combos.comboFull.fillAmount -= (0.33333334f * Time.deltaTime);
            // Image.fillAmount is clamped to 0..1, so a drained bar reads exactly 0 and
            // FillCombo's first branch restarts the ladder at 2x.
            if (combos.comboFull.fillAmount <= 0f)
            {
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
            }
        }
        else if (combos.combo3x == true)
        {
            // Each branch also clears the lower flags so only the active multiplier stays set.
            combos.combo2x = false;
            combos.comboFull.fillAmount -= (0.33333334f * Time.deltaTime);
            if (combos.comboFull.fillAmount <= 0f)
            {
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
            }
        }
        else if (combos.combo4x == true)
        {
            combos.combo2x = combos.combo3x = false;
            combos.comboFull.fillAmount -= (0.33333334f * Time.deltaTime);
            if (combos.comboFull.fillAmount <= 0f)
            {
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
            }
        }
        else if (combos.combo5x == true)
        {
            combos.combo2x = combos.combo3x = combos.combo4x = false;
            combos.comboFull.fillAmount -= (0.33333334f * Time.deltaTime);
            if (combos.comboFull.fillAmount <= 0f)
            {
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
            }
        }
        else if (combos.combo6x == true)
        {
            combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
            combos.comboFull.fillAmount -= (0.33333334f * Time.deltaTime);
            if (combos.comboFull.fillAmount <= 0f)
            {
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
            }
        }
        else
        {
            combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
        }
    }

    /// <summary>
    /// Opens a two-second window and counts the miss, places a pooled marker where the player
    /// tapped, and costs the combo and any visible hint.
    /// </summary>
    public void WrongAnswer()
    {
        isWrongAnswer = true;
        timerForWrongAnswers = 2;

        if (timerForWrongAnswers >= 0)
        {
            numberOfWrongAnswers++;
        }
	
        // The ray origin is the tapped point in world space; z
        // is set to 20 below so the marker sits at a fixed depth.
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        Vector3 newPos = ray.origin;

        // The pool may hand back null when it has no free object; the method then stops here,
        // after the miss is already counted but before the sound and combo reset.
        GameObject  Go = WrongAnswerObjectPooler.instance.GetPooledObject();

         // Don't try to call SetActive on a null GameObject please :)
         if (Go == null)
             {
				 return;
             }
		
         // Only x and y come from the tap; see the note above for the depth.
         Go.transform.position = new Vector3(newPos.x, newPos.y, 20);
         Go.transform.rotation = transform.rotation;

         Go.SetActive(true);

        SoundManager.Instance.SoundWrongPlay();

        ResetCombo();
        DisableHint();
    }
	
	/// <summary>
	/// Clears the miss count and window, and hides every active marker tagged WrongAnswer; it does
	/// nothing when no misses are counted.
	/// </summary>
	public void ResetWrongAnswers()
	{
		if(numberOfWrongAnswers > 0)
        {
			numberOfWrongAnswers = 0;
			timerForWrongAnswers = 0;
			isWrongAnswer = false;
			
			GameObject[] wrongArray = GameObject.FindGameObjectsWithTag("WrongAnswer");
			if (wrongArray != null) {
				for (int i = 0; i < wrongArray.Length; i++) {
					wrongArray [i].SetActive (false);
				}
			} else {
				Debug.LogWarning("wrongArray is null: " + wrongArray);
			}
		}
	}

	/// <summary>
	/// At five or more misses the counters are cleared and the game goes through PauseGame, but the
	/// penalty menu is shown instead of the pause menu.
	/// </summary>
	public void PauseGameOnFiveWrongAnswers() {

		if(numberOfWrongAnswers >= 5) {
			//reset wrong answers
			numberOfWrongAnswers = 0;
			timerForWrongAnswers = 0;
			isWrongAnswer = false;
			
			//pause game			
			PauseGame();
			
			//hide pause and show penalty pause			
			if (menus.pauseMenu.activeSelf) 
            {
				// Deactivating the pause menu ends the WaitForAnimation that PauseGame started
				// (its activeInHierarchy check fails), which then hides the sub-game and stops the
				// timers.
				menus.pauseMenu.SetActive(false);
			}
			
            menuManager.ShowMenu(menus.penaltyPauseMenu);

			// RequireReceiver makes Unity log an error if that object has no Start method to
			// receive the message; this re-runs the penalty menu's Start each time the penalty is
			// applied.
			scripts.penaltyPauseMenuScript.SendMessage("Start", SendMessageOptions.RequireReceiver);
		}
	}

	public void ResetCombo()
	{
        combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
        combos.comboFull.fillAmount = 0;
	}
	
	/// <summary>
	/// When no hint is showing, enough coins buy a hint and too few open the ad-for-coins menu; the
	/// combo is reset and the click sound plays on every press, even when a hint is already
	/// showing.
	/// </summary>
	public void Hint()
	{
        if (hints.hintOn == false)
        {
            if (GeneralSettings.coins >= GeneralSettings.coinsForHint)
            {
                //remove coins
                GeneralSettings.coins -= GeneralSettings.coinsForHint;
                // The new balance is saved at once so it persists even if the session ends before
                // a normal save.
                PlayerPrefs.SetInt("coins", GeneralSettings.coins);
                PlayerPrefs.Save();
                //show animation for hints
                hints.lostCoinsAnimator.Play(hints.lostCoinsState, -1, 0f);

                //get the position of the first found item in the current active Game and apply to the hint object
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
    /// Looks under the HiddenObjects root for the first child whose collider is enabled (the object
    /// EnableCollider made clickable) and places one pooled hint marker on it.
    /// </summary>
    void HintTheObject() 
    {
        // GameObject.Find only returns an active object, so the root must be active under this
        // exact name.
        GameObject hiddenObjects = GameObject.Find ("HiddenObjects");
        if (hiddenObjects != null) 
        {
            int count = hiddenObjects.transform.childCount;
            for (int i = 0; i < count; i++) 
            {    
                //if the first child (Object in Games) has enabled collider ... that means is visible and ready to be hinted
                if (hiddenObjects.transform.GetChild(i).collider2D.enabled) 
                {
                    GameObject Go = HintObjectPooler.instance.GetPooledObject();   
                    // Don't try to call SetActive on a null GameObject please :)
                    if (Go == null) 
                    {
                        return;
                    }

                    // Set before the marker is shown so Update starts the 1.5 s countdown in
                    // DisableHintAfterSeconds.
                    hints.hintOn = true;

                    //apply the position of the first found object in the list and rigth rotation
                    Go.transform.position = new Vector3(hiddenObjects.transform.GetChild(i).transform.position.x, hiddenObjects.transform.GetChild(i).transform.position.y, 20);
                    Go.transform.rotation = hiddenObjects.transform.GetChild(i).transform.rotation;

                    Go.SetActive(true);               

                    if (Go.activeInHierarchy)
                    {
                        // The button stays disabled while the hint is showing; DisableHint or
                        // CheckCoinsForHint enables it again.
                        DisableBtnHint();
                    }
                    // Only the first enabled child gets a hint.
                    break;
                } //if
            } //for
        } //if
        else 
        {
            Debug.LogWarning("hiddenObjects is null: " + hiddenObjects);
        }
    }

	/// <summary>
	/// Hides all visible hint markers, resets both hint timers to their Awake values and re-enables
	/// the button without checking coins, unlike CheckCoinsForHint.
	/// </summary>
	public void DisableHint()
	{
        hints.hintOn = false;

        hints.hintDisableTime = 1.5f;
        hints.hintInactivityTime = 10f;
        GameObject[] hintsArray = GameObject.FindGameObjectsWithTag("Hint");
  				 if (hintsArray != null) 
            {
				for (int i = 0; i < hintsArray.Length; i++) {
					hintsArray [i].SetActive (false);
				}
            EnableBtnHint ();
  				} else {
  					Debug.LogWarning("hintsArray is null: " + hintsArray);
  				}
	}

    void CheckCoinsForHint() 
    {
        if (GeneralSettings.coins >= GeneralSettings.coinsForHint)
        { EnableBtnHint(); }
    }

	void EnableBtnHint()
	{
        hints.btnHint.interactable = true;
	}
		
	void DisableBtnHint()
	{
        hints.btnHint.interactable = false;
	}

	/// <summary>
	/// Opens the ad-for-coins menu and halts play the same way a pause does, but at once instead of
	/// after an animation; the coin purchase itself happens elsewhere.
	/// </summary>
	void BuyCoins() 
    {
		try {
            //show ad menu and stop game
            menuManager.ShowMenu(menus.videoForCoinsMenu);

            Variables.startGame = false;
            // Stops the play or countdown timer; VideoForCoinsYes or VideoForCoinsNo starts a new
            // one.
            StopAllCoroutines();
            Variables.pauseOn = true;

            if (GeneralSettings.currentLevel == 3)
            {
                switch (GeneralSettings.gameNumberInLevel[(int)Levels.Level3])
                {
                    case 1:
                        if (games.game1.activeSelf == true)
                        {
                            games.game1.SetActive(false);
                        }
                        break;
                    case 2:
                        if (games.game2.activeSelf == true)
                        {
                            games.game2.SetActive(false);
                        }
                        break;
                    case 3:
                        if (games.game3.activeSelf == true)
                        {
                            games.game3.SetActive(false);
                        }
                        break;
                    case 4:
                        if (games.game4.activeSelf == true)
                        {
                            games.game4.SetActive(false);
                        }
                        break;
                    case 5:
                        if (games.game5.activeSelf == true)
                        {
                            games.game5.SetActive(false);
                        }
                        break;
                    case 6:
                        if (games.game6.activeSelf == true)
                        {
                            games.game6.SetActive(false);
                        }
                        break;
                }
            }
            //disable next game...
            else if (GeneralSettings.currentLevel == 4)
            {
                switch (GeneralSettings.gameNumberInLevel[(int)Levels.Level4])
                {
                    case 1:
                        if (games.gameTA.activeSelf == true) { games.gameTA.SetActive(false); }
                        break;
                }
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
	/// Starts the rewarded ad and then resumes the game at once, reactivating the current sub-game
	/// and starting a fresh timer as ResumeGame does.
	/// </summary>
	public void VideoForCoinsYes()
    {            
        //Playing the ad
        BannerAndInterstital.Instance.WatcUnityAdsVideoForCoins();

        Variables.startGame = true;
        Variables.pauseOn = false;

        if (GeneralSettings.currentLevel == 3)
        {
            switch (GeneralSettings.gameNumberInLevel[(int)Levels.Level3])
            {
                case 1:
                    if (games.game1.activeSelf == false)
                    {
                        games.game1.SetActive(true);
                    }
                    break;
                case 2:
                    if (games.game2.activeSelf == false)
                    {
                        games.game2.SetActive(true);
                    }
                    break;
                case 3:
                    if (games.game3.activeSelf == false)
                    {
                        games.game3.SetActive(true);
                    }
                    break;
                case 4:
                    if (games.game4.activeSelf == false)
                    {
                        games.game4.SetActive(true);
                    }
                    break;
                case 5:
                    if (games.game5.activeSelf == false)
                    {
                        games.game5.SetActive(true);
                    }
                    break;
                case 6:
                    if (games.game6.activeSelf == false)
                    {
                        games.game6.SetActive(true);
                    }
                    break;
            }
            StartCoroutine(Playtimer());
        }
            //continue next game...
            else if (GeneralSettings.currentLevel == 4)
        {
            switch (GeneralSettings.gameNumberInLevel[(int)Levels.Level4])
                {
                    case 1:
                        if (games.gameTA.activeSelf == false) { games.gameTA.SetActive(true); }
                        break;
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
	/// Declining the ad resumes the game the same way as accepting it, without the ad call.
	/// </summary>
	public void VideoForCoinsNo() 
    {
        Variables.startGame = true;
        Variables.pauseOn = false;

        if (GeneralSettings.currentLevel == 3)
        {
            switch (GeneralSettings.gameNumberInLevel[(int)Levels.Level3])
            {
                case 1:
                    if (games.game1.activeSelf == false)
                    {
                        games.game1.SetActive(true);
                    }
                    break;
                case 2:
                    if (games.game2.activeSelf == false)
                    {
                        games.game2.SetActive(true);
                    }
                    break;
                case 3:
                    if (games.game3.activeSelf == false)
                    {
                        games.game3.SetActive(true);
                    }
                    break;
                case 4:
                    if (games.game4.activeSelf == false)
                    {
                        games.game4.SetActive(true);
                    }
                    break;
                case 5:
                    if (games.game5.activeSelf == false)
                    {
                        games.game5.SetActive(true);
                    }
                    break;
                case 6:
                    if (games.game6.activeSelf == false)
                    {
                        games.game6.SetActive(true);
                    }
                    break;
            }
            StartCoroutine(Playtimer());
        }
            //continue next game
            else if (GeneralSettings.currentLevel == 4)
        {
                switch (GeneralSettings.gameNumberInLevel[(int)Levels.Level4])
                {
                    case 1:
                        if (games.gameTA.activeSelf == false) { games.gameTA.SetActive(true); }
                        break;
                }
                StartCoroutine(CountdownTimer());
        }

        SoundManager.Instance.BackgroundMenuMusicStop();
        SoundManager.Instance.BackgroundMusicPlay();
        SoundManager.Instance.SoundClickPlay();
        SoundManager.Instance.SoundClickPlay();
        menuManager.ShowMenu(menus.gamePlayMenu);
	}
	
    //2D raycast
	public string RaycastFunct2D(Vector3 v)
    {
        Vector2 pos = Camera.main.ScreenToWorldPoint(v);
        // Disabled colliders are not hit, so only objects whose colliders EnableCollider has
        // turned on can be returned.
        RaycastHit2D hit = Physics2D.Raycast(pos, Vector2.zero);
		
        if (hit.collider != null) 
        {
            return hit.transform.name;
		} else return string.Empty;
    }

    /// <summary>
    /// Swaps fonts on every Text, including inactive ones, to match the saved language;
    /// currentUsedFont guards both directions so repeated calls with an unchanged language do
    /// nothing.
    /// </summary>
    public void changeFontForRussian()
    {
        if (PlayerPrefs.GetString("choosenLanguage") == "_rus") { if (currentUsedFont != russianFont)
            { currentUsedFont = russianFont;

            // Resources.FindObjectsOfTypeAll also returns inactive objects, so hidden menus are
            // switched too, not only the visible UI.
            Text[] objectsWithText = Resources.FindObjectsOfTypeAll<Text>();
            foreach (Text textWithFont in objectsWithText)
            {
                // Only Text using the normal font is switched, so Text set to any other font keeps
                // it.
                if (textWithFont.font == normalFont) {
                    Debug.Log("font: " + textWithFont.font.name + " changed into: " + russianFont.name);  
                    textWithFont.font = russianFont; }
            } } }

        // Reverts only when the Russian font was applied last; an initial currentUsedFont other
        // than russianFont leaves every Text as assigned.
        if (PlayerPrefs.GetString("choosenLanguage") != "_rus") { if (currentUsedFont == russianFont)
            { currentUsedFont = normalFont;
                Text[] objectsWithText = Resources.FindObjectsOfTypeAll<Text>();
                foreach (Text textWithFont in objectsWithText)
                {
                    if (textWithFont.font == russianFont)
                    {
                        Debug.Log("font: " + textWithFont.font.name + " changed into: " + normalFont.name);
                        textWithFont.font = normalFont;
                    }
                }
            }
        }
    }
}
