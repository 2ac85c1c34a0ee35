/*
 * Runs one hidden-object round: Awake saves the level to PlayerPrefs, resets counters, hides the
 * menus, shows the game picked for level 8 or 9 and schedules StartGame, which sets the shared
 * Variables.startGame flag read by Update and the timers. Level 8 counts play time up; level 9
 * counts down from 30 seconds. Pausing, the penalty and the coin offer hide the game and stop
 * coroutines; ResumeGame or the offer's answers show it again and start one new timer. A found
 * name passed to ChangeObjectInList reaches EnableCollider, which takes the next entry from
 * hiddenObjectsDictionary, while combo, hint and wrong-answer timers tick each frame.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class GameControllerLevelTen : MonoBehaviour {
    
    //scripts
    public ScriptsL5 scripts;

    //items
    public ItemsL10 items;
    
    //combos
    public CombosL10 combos;

    //games
    public GamesL10 games;

    //menus
    public MenusL10 menus;

    //hints
    public HintL10 hints;

    //bingo
    public BingoL10 bingos;

    /// <summary>
    /// Awake fills its disabledObjects with the five menus, so every ShowMenu call here hides all
    /// of them before showing the requested one.
    /// </summary>
    public MenuManager menuManager;

    /// <summary>
    /// Seconds played on level 8, advanced by Playtimer; only StartGame resets it, so after a pause
    /// or the coin offer the clock continues from this value.
    /// </summary>
    private int playTime;
    /// <summary>
    /// minutes and seconds hold the last split written to timeText, from playTime on level 8 or
    /// timeInt on level 9.
    /// </summary>
    private int minutes = 0;
    private int seconds = 0;
    public Text timeText;

    private GameObject item1;
    private GameObject item2;
    private GameObject item3;
    private GameObject item4;

    private Text item1text;
    private Text item2text;
    private Text item3text;
    private Text item4text;

    /// <summary>
    /// Running score; AddScore adds to it and mirrors it to GeneralSettings.world2PointsSum.
    /// </summary>
    [HideInInspector]
    public int pointsSum = 0;

    /// <summary>
    /// FillCombo only steps the multiplier while this is above zero; Awake sets it to 0.
    /// </summary>
    [HideInInspector]
    public int numberOfHiddenObjects = 0;

    /// <summary>
    /// Maps the key that EnableCollider matches to the text shown in an item slot; it starts null,
    /// so it must be assigned before any find reaches SetAndRemoveText or EnableCollider.
    /// </summary>
    [HideInInspector]
    public Dictionary<string, string> hiddenObjectsDictionary = null;

    /// <summary>
    /// Delay in seconds before Invoke runs StartGame.
    /// </summary>
    [HideInInspector]
    public float startGameTime = 0f;

    /// <summary>
    /// Seconds left in the window in which misses add up; WrongAnswer sets it to 2 and Update
    /// drains it while isWrongAnswer is true.
    /// </summary>
    [HideInInspector]
    public float timerForWrongAnswers = 0f;

    [HideInInspector]
    public bool isWrongAnswer = false;

    /// <summary>
    /// Misses counted in the current window; at five, PauseGameOnFiveWrongAnswers opens the penalty
    /// menu.
    /// </summary>
    [HideInInspector]
    public int numberOfWrongAnswers = 0;

    /// <summary>
    /// Seconds left on the level-9 countdown; Awake starts it at 30.
    /// </summary>
    private int timeInt;

    /// <summary>
    /// changeFontForRussian moves every Text between these two fonts; currentUsedFont records which
    /// one was last applied, so a repeated call with the same language does nothing.
    /// </summary>
    public Font normalFont;
    public Font russianFont;
    public Font currentUsedFont = null;

    /// <summary>
    /// Lets other code read or change the seconds left; CountdownTimer uses the new value at its
    /// next tick.
    /// </summary>
    public int TimeInt {
        get {
            return timeInt;
        }
        set {
            timeInt = value;
        }
    }

    private void Awake()
    {
        // Runs first so fonts are already swapped when any menu is shown.
        changeFontForRussian();

        // Saves the current world and level to PlayerPrefs so they are still there the next time
        // the app starts.
        PlayerPrefs.SetInt("world2Level", GeneralSettings.world2CurrentLevel);
        PlayerPrefs.SetInt("world", GeneralSettings.currentWorld);
        PlayerPrefs.Save();

        print("game in level " + GeneralSettings.world2CurrentLevel + ": " + GeneralSettings.world2GameNumberInLevel[GeneralSettings.world2CurrentLevel]);

        startGameTime = 1.25f;
        pointsSum = numberOfHiddenObjects = 0;

        // Clears all four item slots; SetAndRemoveText later writes names into them from
        // hiddenObjectsDictionary.
        items.item1text.text = items.item2text.text = items.item3text.text = items.item4text.text = string.Empty;

        timerForWrongAnswers = 0f;
        numberOfWrongAnswers = 0;



        // Stored as a hash because Animator calls such as Play accept the hashed full state path.
        bingos.bingoStateHash = Animator.StringToHash("Base Layer.Bingo2Animation");

        timeInt = 30;
        // A shown hint lasts 1.5 s and the hint button pulses after 10 s without a find;
        // DisableHint and DisableHintAfterSeconds restore these same values.
        hints.hintDisableTime = 1.5f;
        hints.hintInactivityTime = 10f;
        // Hint replays lostCoinsState from its start each time coins are spent.
        hints.lostCoinsState = Animator.StringToHash("Base Layer.LoseCoins");
        hints.buyCoinsState = Animator.StringToHash("Base Layer.BuyHints");

        //disabling menus
        menuManager.disabledObjects = new GameObject[5];
        // ShowMenu hides exactly these entries before showing one, so a menu not listed here stays
        // visible when another is shown. This array must be filled before MenuManager.Start caches
        // its length.
        menuManager.disabledObjects[0] = menus.pauseMenu;
        menuManager.disabledObjects[1] = menus.highScoreMenu;
        menuManager.disabledObjects[2] = menus.penaltyPauseMenu;
        menuManager.disabledObjects[3] = menus.gamePlayMenu;
        menuManager.disabledObjects[4] = menus.videoForCoinsMenu;


        // All menus start hidden; StartGame shows gamePlayMenu after the delay.
        menuManager.DisableObject(menus.pauseMenu);
        menuManager.DisableObject(menus.highScoreMenu);
        menuManager.DisableObject(menus.penaltyPauseMenu);
        menuManager.DisableObject(menus.gamePlayMenu);
        menuManager.DisableObject(menus.videoForCoinsMenu);

        // world2GameNumberInLevel picks the game: level 8 offers games 1 to 6 and level 9 only
        // game 1, the time-attack game; any other number activates nothing.
        if (GeneralSettings.world2CurrentLevel == 8)
        {
            switch (GeneralSettings.world2GameNumberInLevel[8])
            {
                case 1:
                    if (!games.game1.activeSelf)
                    {
                        games.game1.SetActive(true);
                    }
                    break;
                case 2:
                    if (!games.game2.activeSelf)
                    {
                        games.game2.SetActive(true);
                    }
                    break;
                case 3:
                    if (!games.game3.activeSelf)
                    {
                        games.game3.SetActive(true);
                    }
                    break;
                case 4:
                    if (!games.game4.activeSelf)
                    {
                        games.game4.SetActive(true);
                    }
                    break;
                case 5:
                    if (!games.game5.activeSelf)
                    {
                        games.game5.SetActive(true);
                    }
                    break;
                case 6:
                    if (!games.game6.activeSelf)
                    {
                        games.game6.SetActive(true);
                    }
                    break;
            }
        }
        else if (GeneralSettings.world2CurrentLevel == 9)
        {
            switch (GeneralSettings.world2GameNumberInLevel[9])
            {
                case 1:
                    if (!games.gameTA.activeSelf)
                    {
                        games.gameTA.SetActive(true);
                    }
                    break;
            }
        }
        else 
        {
        }

        // Invoke finds StartGame by name, so renaming that method breaks the start without a
        // compile error.
        Invoke("StartGame", startGameTime);
        
        // Only turns the hint button on; when coins are short it keeps its current state.
        CheckCoinsForHint();

        // Swaps menu music for in-game music; the pause and coin-offer paths swap it back.
        SoundManager.Instance.BackgroundMenuMusicStop();
        SoundManager.Instance.BackgroundMusicPlay();
    }

    private void StartGame()
    {
        // Opens play after the Awake delay: shows the gameplay menu, sets startGame so Update and
        // the timer loops run, and clears any combo left on the bar.
        menuManager.ShowMenu(menus.gamePlayMenu);
        Variables.startGame = true;

        combos.comboFull.fillAmount = 0f;
        combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;

        // Play time starts from zero only here; the resume paths keep the stored value.
        playTime = 0;
        seconds = 0;
        minutes = 0;

        // Starts exactly one timer for the level; levels other than 8 and 9 get none.
        if (GeneralSettings.world2CurrentLevel == 8)
        {
            StartCoroutine(Playtimer());
        }
        else if (GeneralSettings.world2CurrentLevel == 9)
        {
            // Shows 00:30 before the first tick, matching timeInt from Awake; minutes is 0 at this
            // point.
            timeText.text = string.Format("{0:00}:{1:00}", minutes, 30);
            StartCoroutine(CountdownTimer());
        }
    }

    // Update is called once per frame
    void Update() {
        // All per-frame work waits on startGame, so hint and wrong-answer timers freeze while the
        // pause, penalty or coin-offer menu is open.
        if (Variables.startGame)
        {
            HintBtnInactivity();
            DisableHintAfterSeconds();
            // Only a pending miss drains the window; with none pending the timer stays 0 and the
            // block below clears the count every frame.
            if (isWrongAnswer)
            {                
                timerForWrongAnswers -= Time.deltaTime;
            }
            // When the 2 s window runs out the count drops to 0, so five misses reach the penalty
            // only if each comes within 2 s of the one before.
            if (timerForWrongAnswers <= 0f)
            {
                timerForWrongAnswers = 0;
                numberOfWrongAnswers = 0;
                isWrongAnswer = false;               
            }
        }       
    }

    IEnumerator Playtimer()
    {
        // Counts whole seconds up and writes mm:ss; e.g. playTime 125 gives 125 % 60 = 5 and 125 /
        // 60 = 2, shown as 02:05. Minutes wrap at 60, so 3600 seconds shows 00:00.
        while (Variables.startGame)
        {
            // The flag is checked only before each wait, so a loop could survive a quick pause and
            // resume: ResumeGame and BuyCoins stop it before a new timer starts.
            yield return new WaitForSeconds(1);
            playTime++;
            seconds = playTime % 60;
            minutes = (playTime / 60) % 60;
            timeText.text = string.Format("{0:00}:{1:00}", minutes, seconds);
        }
    }

    IEnumerator CountdownTimer()
    {
        // Counts timeInt down once per second and shows mm:ss; the clock sound plays on the ticks
        // that start from 5, 4, 3, 2 and 1, and the tick from 1 shows 00:00.
        while (Variables.startGame)
        {
            yield return new WaitForSeconds(1);
            if (timeInt > 0)
            {
                if (timeInt <= 5 && timeInt > 0)
                {
                    SoundManager.Instance.ClockPlay();
                }
                timeInt--;
                seconds = timeInt % 60;
                minutes = (timeInt / 60) % 60;
                timeText.text = string.Format("{0:00}:{1:00}", minutes, seconds);
            }
            else
            {
                // With no time left, each later second redraws a zero, stops the clock sound and
                // plays the end sound again, until startGame is cleared.
                timeText.text = string.Format("{0:00}:{1:00}", minutes, timeInt);
                SoundManager.Instance.ClockPlayStop();
                SoundManager.Instance.ClockEndPlay();
            }
        }
    }
    
    //Hint animation
    private void HintBtnInactivity()
    {
        // Counts idle time down only while no hint is showing and a hint is affordable; once it
        // drops below 0 the next branch pulses the button and restarts at 10, so an idle player
        // sees a pulse about every 10 s.
        if (hints.hintInactivityTime >= 0f && hints.hintOn == false && GeneralSettings.coins >= GeneralSettings.coinsForHint)
        {
            hints.hintInactivityTime -= Time.deltaTime;
        }
        else if (hints.hintOn == false && GeneralSettings.coins >= GeneralSettings.coinsForHint)
        {
            hints.buttonHintAnimHolder.animation.Play();
            SoundManager.Instance.SoundHintInactivity();
            hints.hintInactivityTime = 10f;
        }
        else if (hints.hintOn == true || GeneralSettings.coins < GeneralSettings.coinsForHint)
        {
            // Holding the count at 10 while a hint is on or coins are short means the idle wait
            // starts from the full 10 s when that changes.
            hints.hintInactivityTime = 10f;
        }
    }

    private void DisableHintAfterSeconds()
    {
        // Hides a shown hint once hintDisableTime (1.5 s) has run out, then restores the idle
        // countdown and the button.
        if (hints.hintOn == true)
        {
            hints.hintDisableTime -= Time.deltaTime;
            if (hints.hintDisableTime <= 0f)
            {
                // hintOn is true inside this branch, so the toggle sets it to false.
                hints.hintOn = !hints.hintOn;
                // FindGameObjectsWithTag returns only active objects, which here are the shown
                // hint markers.
                GameObject[] hintsArray = GameObject.FindGameObjectsWithTag("Hint");
                for (int i = 0; i < hintsArray.Length; i++)
                {
                    hintsArray[i].SetActive(false);
                }
                hints.hintInactivityTime = 10f;
                hints.hintDisableTime = 1.5f;
                // Turns the button back on only if coins still cover a hint; HintTheObject had
                // turned it off.
                CheckCoinsForHint();
            }
        }
    }

    /// <summary>
    /// Waits until the pause menu animation has finished one full cycle (normalizedTime 1) or the
    /// menu is hidden, then hides the game and stops every coroutine on this component, including
    /// both timers.
    /// </summary>
    public IEnumerator WaitForAnimation (Animator animator)
    {
        AnimatorStateInfo animationState;
        do
        {
            // Yields before the first read so the newly shown pause menu's Animator has had a
            // frame to enter its state.
            yield return null;
            animationState = animator.GetCurrentAnimatorStateInfo(0);
        }
        while (animator.gameObject.activeInHierarchy && animationState.normalizedTime < 1.0f);

        // Hides the game that ResumeGame shows again: the time-attack game or the level's game.
        if (GeneralSettings.world2CurrentLevel == 9)
        {
            games.gameTA.SetActive(false);
        }
        else switch (GeneralSettings.world2GameNumberInLevel[8])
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

        // A pause drops any combo and shown hint, so play resumes with no multiplier and the hint
        // button on.
        ResetCombo();
        DisableHint();

        // Switches to menu music; ResumeGame switches back to game music.
        SoundManager.Instance.BackgroundMusicStop();
        SoundManager.Instance.BackgroundMenuMusicPlay();
        SoundManager.Instance.SoundClickPlay();
    }

    public void PauseGame ()
    {
        // ShowMenu also hides the gameplay menu; clearing startGame freezes Update, and
        // WaitForAnimation hides the game once the menu animation ends.
        menuManager.ShowMenu(menus.pauseMenu);
        Variables.startGame = false;
        Variables.pauseOn = true;
        StartCoroutine(WaitForAnimation(menus.pauseMenu.GetComponent<Animator>()));
    }

    public void ResumeGame()
    {
        // Also ends a WaitForAnimation still waiting on the pause menu, so it cannot hide the game
        // after play resumes.
        StopAllCoroutines();
        Variables.startGame = true;
        Variables.pauseOn = false;

        // Shows the same game that WaitForAnimation or BuyCoins hid and starts one timer, which
        // continues from playTime or timeInt as they were left.
        if (GeneralSettings.world2CurrentLevel == 8)
        {
            switch (GeneralSettings.world2GameNumberInLevel[8])
            {
                case 1:
                    if (!games.game1.activeSelf)
                    {
                        games.game1.SetActive(true);
                    }
                    break;
                case 2:
                    if (!games.game2.activeSelf)
                    {
                        games.game2.SetActive(true);
                    }
                    break;
                case 3:
                    if (!games.game3.activeSelf)
                    {
                        games.game3.SetActive(true);
                    }
                    break;
                case 4:
                    if (!games.game4.activeSelf)
                    {
                        games.game4.SetActive(true);
                    }
                    break;
                case 5:
                    if (!games.game5.activeSelf)
                    {
                        games.game5.SetActive(true);
                    }
                    break;
                case 6:
                    if (!games.game6.activeSelf)
                    {
                        games.game6.SetActive(true);
                    }
                    break;
            }
            StartCoroutine(Playtimer());
        }
        else if (GeneralSettings.world2CurrentLevel == 9)
        {
            switch (GeneralSettings.world2GameNumberInLevel[9])
            {
                case 1:
                    if (!games.gameTA.activeSelf)
                    {
                        games.gameTA.SetActive(true);
                    }
                    break;
            }
            StartCoroutine(CountdownTimer());
        }

        SoundManager.Instance.BackgroundMenuMusicStop();
        SoundManager.Instance.BackgroundMusicPlay();
        SoundManager.Instance.SoundClickPlay();
        // Shown last so ShowMenu hides whichever pause, penalty or offer menu was open.
        menuManager.ShowMenu(menus.gamePlayMenu);
    }

    #region Items Settings

    public void ChangeObjectInList(string key, string value)
    {
        // Replaces only the first slot whose text equals value; with the same text in several
        // slots the later ones keep it, and if no slot matches, nothing changes and no collider is
        // enabled.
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

    private void SetAndRemoveText(Text itemText, GameObject itemAnimationHolder)
    {
        // Reads the next entry before EnableCollider removes it, so the slot's new text and the
        // collider turned on belong to the same entry. With an empty dictionary the slot is
        // cleared and plays its disappear animation.
        if (hiddenObjectsDictionary.Count > 0)
        {
            itemText.text = hiddenObjectsDictionary.First().Value;
            itemAnimationHolder.animation.Play("ItemsAnimation");
        }
        else
        {
            itemText.text = string.Empty;
            itemAnimationHolder.animation.Play("ItemsDisapearAnimation");
        }
        // Runs in both branches; with an empty dictionary it changes nothing.
        EnableCollider();
    }

    public void EnableCollider()
    {
        
        // Each call consumes the dictionary's first entry: e.g. if that key is "Car", Object_2's
        // collider is enabled and the entry removed, so the next call sees the following entry.
        if (hiddenObjectsDictionary.Count > 0)
        {
            // A key not listed below enables no collider, but its entry is still removed after the
            // switch.
            switch (hiddenObjectsDictionary.First().Key)
            {
                case "Number 2":
                    GameObject.Find("Object_1").collider2D.enabled = true;  //"Number 2"
                    break;
                case "Car":
                    GameObject.Find("Object_2").collider2D.enabled = true; //"Car"
                    break;
                case "Banana":
                    GameObject.Find("Object_3").collider2D.enabled = true; //"Banana"
                    break;
                case "Tricycle":
                    GameObject.Find("Object_4").collider2D.enabled = true; //"Tricycle"
                    break;
                case "Billiard Balls":
                    GameObject.Find("Object_5").collider2D.enabled = true; //"Billiard Balls"
                    break;
                case "Shoes":
                    GameObject.Find("Object_6").collider2D.enabled = true; //"Shoes"
                    break;
                case "Chocolate":
                    GameObject.Find("Object_7").collider2D.enabled = true; //"Chocolate"
                    break;
                case "Flowers":
                    GameObject.Find("Object_8").collider2D.enabled = true; //"Flowers"
                    break;
                case "Bottle of Wine":
                    GameObject.Find("Object_9").collider2D.enabled = true; //"Bottle of Wine"
                    break;
                case "Fife":
                    GameObject.Find("Object_10").collider2D.enabled = true; //"Fife"
                    break;
                case "Desk Globe":
                    GameObject.Find("Object_11").collider2D.enabled = true; //"Desk Globe"
                    break;
                case "Grapes":
                    GameObject.Find("Object_12").collider2D.enabled = true; //"Grapes"
                    break;
                case "iPhone":
                    GameObject.Find("Object_13").collider2D.enabled = true; //"iPhone"
                    break;
                case "Security Camera":
                    GameObject.Find("Object_14").collider2D.enabled = true; //"Security Camera"
                    break;
                case "Carmine":
                    GameObject.Find("Object_15").collider2D.enabled = true; //"Carmine"
                    break;
                case "Padlock":
                    GameObject.Find("Object_16").collider2D.enabled = true; //"Padlock"
                    break;
                case "Pegasus":
                    GameObject.Find("Object_17").collider2D.enabled = true; //"Pegasus"
                    break;
                case "Ship's Wheel":
                    GameObject.Find("Object_18").collider2D.enabled = true; //"Ship's Wheel"
                    break;
                case "Beach Ball":
                    GameObject.Find("Object_19").collider2D.enabled = true; //"Beach Ball"
                    break;
                case "Cat Statue":
                    GameObject.Find("Object_20").collider2D.enabled = true; //"Cat Statue"
                    break;
                case "OK":
                    GameObject.Find("Object_21").collider2D.enabled = true; //"OK"
                    break;
                case "Scissors":
                    GameObject.Find("Object_22").collider2D.enabled = true; //"Scissors"
                    break;
                case "City Map":
                    GameObject.Find("Object_23").collider2D.enabled = true; //"City Map"
                    break;
                case "Rolling Pin":
                    GameObject.Find("Object_24").collider2D.enabled = true; //"Rolling Pin"
                    break;
                case "Palm":
                    GameObject.Find("Object_25").collider2D.enabled = true; //"Palm"
                    break;
                case "Red Bell Pepper":
                    GameObject.Find("Object_26").collider2D.enabled = true; //"Red Bell Pepper"
                    break;
                case "Mushroom":
                    GameObject.Find("Object_27").collider2D.enabled = true; //"Mushroom"
                    break;
                case "Record":
                    GameObject.Find("Object_28").collider2D.enabled = true; //"Record"
                    break;
                case "Reflector":
                    GameObject.Find("Object_29").collider2D.enabled = true; //"Reflector"
                    break;
                case "Tennis Racket":
                    GameObject.Find("Object_30").collider2D.enabled = true; //"Tennis Racket"
                    break;
                case "Flag":
                    GameObject.Find("Object_31").collider2D.enabled = true; //"Flag"
                    break;
                case "Clock":
                    GameObject.Find("Object_32").collider2D.enabled = true; //"Clock"
                    break;
                case "Ice Cream":
                    GameObject.Find("Object_33").collider2D.enabled = true; //"Ice Cream"
                    break;
                case "Handbag":
                    GameObject.Find("Object_34").collider2D.enabled = true; //"Handbag"
                    break;
                case "Cherries":
                    GameObject.Find("Object_35").collider2D.enabled = true; //"Cherries"
                    break;
                case "Fan":
                    GameObject.Find("Object_36").collider2D.enabled = true; //"Fan"
                    break;
                case "Snake":
                    GameObject.Find("Object_37").collider2D.enabled = true; //"Snake"
                    break;
                case "Star":
                    GameObject.Find("Object_38").collider2D.enabled = true; //"Star"
                    break;
            }
            // Removed after the switch so both First() calls refer to the same entry.
            hiddenObjectsDictionary.Remove(hiddenObjectsDictionary.First().Key);
        }

    }

    #endregion

    #region Combo and Score

    public void AddScore (int pointsPerObject)
    {
        // Uses the first combo flag that is set; e.g. 10 points with combo3x adds 30, and with no
        // flag adds 10.
        if (combos.combo2x)
        {
            pointsSum += pointsPerObject * 2;
        }
        else if (combos.combo3x)
        {
            pointsSum += pointsPerObject * 3;
        }
        else if (combos.combo4x)
        {
            pointsSum += pointsPerObject * 4;
        }
        else if (combos.combo5x)
        {
            pointsSum += pointsPerObject * 5;
        }
        else if (combos.combo6x)
        {
            pointsSum += pointsPerObject * 6;
        }
        else
        {
            pointsSum += pointsPerObject * 1;
        }
        GeneralSettings.world2PointsSum = pointsSum;
    }

    public void FillCombo()
    {
        // With numberOfHiddenObjects at 0 the multiplier stays as it is, but the sound and the
        // idle reset below still happen.
        if (numberOfHiddenObjects > 0)
        {
            // An empty bar starts 2x at full; a bar that ComboByTime drained below 1 moves up one
            // step and refills. A find while the bar is still exactly 1 matches no branch and
            // changes nothing.
            if (combos.comboFull.fillAmount == 0f)
            {
                combos.comboFull.fillAmount = 1f;
                combos.combo2x = true;
            }
            else if (combos.comboFull.fillAmount < 1f && combos.combo2x)
            {
                combos.comboFull.fillAmount = 1f;
                combos.combo2x = false;
                combos.combo3x = true;
            }
            else if (combos.comboFull.fillAmount < 1f && combos.combo3x)
            {
                combos.comboFull.fillAmount = 1f;
                combos.combo2x = combos.combo3x = false;
                combos.combo4x = true;
            }
            else if (combos.comboFull.fillAmount < 1f && combos.combo4x)
            {
                combos.comboFull.fillAmount = 1f;
                combos.combo2x = combos.combo3x = combos.combo4x = false;
                combos.combo5x = true;
            }
            else if (combos.comboFull.fillAmount < 1f && combos.combo5x)
            {
                combos.comboFull.fillAmount = 1f;
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
                combos.combo6x = true;
            }
            else if (combos.comboFull.fillAmount < 1f && combos.combo6x)
            {
                // 6x is the top step, so further finds only refill the bar.
                combos.comboFull.fillAmount = 1f;
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
                combos.combo6x = true;
            }
        }
        SoundManager.Instance.SoundCorrectPlay();
        // A correct find restarts the idle wait before the hint button pulses.
        hints.hintInactivityTime = 10f;
    }

    public void ComboByTime()
    {
        // Each call drains deltaTime / 3, so calls once per frame empty a full bar in 3 s. Image
        // keeps fillAmount within 0 to 1, so the bar stops at 0, all flags clear, and FillCombo's
        // next find restarts at 2x.
        if (combos.combo2x)
        {
            combos.comboFull.fillAmount -= 1f / 3f * Time.deltaTime;
            if (combos.comboFull.fillAmount <= 0f)
            {
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
            }
        }
        else if (combos.combo3x)
        {
            // Each branch also clears the lower flags, so only the active step stays set.
            combos.combo2x = false;
            combos.comboFull.fillAmount -= 1f / 3f * Time.deltaTime;
            if (combos.comboFull.fillAmount <= 0f)
            {
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
            }
        }
        else if (combos.combo4x)
        {
            combos.combo2x = combos.combo3x = false;
            combos.comboFull.fillAmount -= 1f / 3f * Time.deltaTime;
            if (combos.comboFull.fillAmount <= 0f)
            {
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
            }
        }
        else if (combos.combo5x)
        {
            combos.combo2x = combos.combo3x = combos.combo4x = false;
            combos.comboFull.fillAmount -= 1f / 3f * Time.deltaTime;
            if (combos.comboFull.fillAmount <= 0f)
            {
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
            }
        }
        else if (combos.combo6x)
        {
            combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
            combos.comboFull.fillAmount -= 1f / 3f * Time.deltaTime;
            if (combos.comboFull.fillAmount <= 0f)
            {
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
            }
        }
        else
        {
            combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
        }
    }

    #endregion

    #region Wrong Answer

    public void WrongAnswer ()
    {
        // Records a miss and opens a 2 s window in which further misses add to the count checked
        // by PauseGameOnFiveWrongAnswers.
        isWrongAnswer = true;
        timerForWrongAnswers = 2f;
        if (timerForWrongAnswers >= 0f)
        {
            numberOfWrongAnswers++;
        }

        // Takes the ray origin's x and y as the world point under the pointer; the marker sits at
        // z 20.
        Ray mouseRay = Camera.main.ScreenPointToRay(Input.mousePosition);
        Vector3 vectorStart = mouseRay.origin;
        GameObject wrongAnswer;


        wrongAnswer = WrongAnswerObjectPooler.instance.GetPooledObject();
        // jeżeli obiekt jest pusty dla jakiegokolwiek powodu, to tutaj się kończy program 
        if (wrongAnswer == null)
        {
            return;
        }
        wrongAnswer.transform.position = new Vector3(vectorStart.x, vectorStart.y, 20f);
        wrongAnswer.transform.rotation = transform.rotation;
        wrongAnswer.SetActive(true);

        SoundManager.Instance.SoundWrongPlay();
        // Reached only when a marker was taken from the pool, so a miss with an empty pool is
        // counted but leaves combo and hint as they were.
        ResetCombo();
        DisableHint();
    }

    public void ResetWrongAnswers ()
    {
        // Does nothing when no miss is counted; otherwise clears the window and hides every active
        // WrongAnswer marker.
        if (numberOfWrongAnswers > 0)
        {
            numberOfWrongAnswers = 0;
            timerForWrongAnswers = 0f;
            isWrongAnswer = false;
            GameObject[] wrongArray = GameObject.FindGameObjectsWithTag("WrongAnswer");
            if (wrongArray != null)
            {
                for (int i = 0; i < wrongArray.Length; i++)
                {
                    wrongArray[i].SetActive(false);
                }
            }
            else
            {
                Debug.LogWarning("wrongArray is null: " + wrongArray);
            }
        }
    }

    public void PauseGameOnFiveWrongAnswers ()
    {
        // At five misses, pauses through PauseGame and then swaps its pause menu for the penalty
        // menu.
        if (numberOfWrongAnswers >= 5)
        {
            numberOfWrongAnswers = 0;
            timerForWrongAnswers = 0f;
            isWrongAnswer = false;
            PauseGame();
            // Hiding the pause menu ends WaitForAnimation's wait on its next frame, so the game is
            // hidden and the timers stop at once rather than after the animation.
            if (menus.pauseMenu.activeSelf)
            {
                menus.pauseMenu.SetActive(false);
            }
            menuManager.ShowMenu(menus.penaltyPauseMenu);
            // SendMessage calls every method named Start on the penalty script's GameObject, each
            // time the penalty opens.
            scripts.penaltyPauseMenuScript.SendMessage("Start");
        }
    }

    #endregion

    #region Hints

    public void ResetCombo ()
    {
        // Leaves no multiplier and an empty bar, so FillCombo's next find starts at 2x.
        combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
        combos.comboFull.fillAmount = 0f;
    }

    public void Hint()
    {
        // Spends coins for one hint only when none is showing; when coins are short it opens the
        // coin offer instead. The combo is reset either way.
        if (hints.hintOn == false)
        {
            if (GeneralSettings.coins >= GeneralSettings.coinsForHint)
            {
                // Coins are deducted and saved before HintTheObject looks for a target.
                GeneralSettings.coins -= GeneralSettings.coinsForHint;
                PlayerPrefs.SetInt("coins", GeneralSettings.coins);
                PlayerPrefs.Save();

                // Layer -1 and time 0 replay the lost-coins state from its start even if it is
                // already playing.
                hints.lostCoinsAnimator.Play(hints.lostCoinsState, -1, 0f);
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

    private void HintTheObject()
    {
        // Marks the first child of HiddenObjects, in hierarchy order, whose collider is enabled;
        // EnableCollider is what turns colliders on.
        GameObject hiddenObjectsParent = GameObject.Find("HiddenObjects");
        if (hiddenObjectsParent != null)
        {
            for (int i = 0; i < hiddenObjectsParent.transform.childCount; i++)
            {
                if (hiddenObjectsParent.transform.GetChild(i).collider2D.enabled)
                {
                    GameObject hintObject = HintObjectPooler.instance.GetPooledObject();
                    // jeżeli obiekt jest pusty dla jakiegokolwiek powodu, to tutaj się kończy program 
                    if (hintObject == null)
                    {
                        return;
                    }
                    // hintOn is set only once a marker exists, so DisableHintAfterSeconds starts
                    // timing from here.
                    hints.hintOn = true;
                    hintObject.transform.position = new Vector3(hiddenObjectsParent.transform.GetChild(i).gameObject.transform.position.x, hiddenObjectsParent.transform.GetChild(i).gameObject.transform.position.y, 20f);
                    hintObject.transform.rotation = hiddenObjectsParent.transform.GetChild(i).gameObject.transform.rotation;
                    hintObject.SetActive(true);
                    // The button is turned off only if the marker is active in the hierarchy,
                    // which needs its parents to be active too.
                    if (hintObject.activeInHierarchy)
                    {
                        DisableBtnHint();
                    }
                    break;
                }
            }
        }
        else
        {
            Debug.LogWarning("hiddenObjects is null: " + hiddenObjectsParent);
        }
    }

    //FOR COMBO
    public void DisableHint()
    {
        // Clears a shown hint and restores both timers to their Awake values; a miss, a pause and
        // the coin offer all call it.
        hints.hintOn = false;
        hints.hintDisableTime = 1.5f;
        hints.hintInactivityTime = 10f;

        GameObject[] hintsArray = GameObject.FindGameObjectsWithTag("Hint");
        if (hintsArray != null)
        {
            for (int i = 0; i < hintsArray.Length; i++)
            {
                hintsArray[i].SetActive(false);
            }
            // Turns the button on whatever the coin count; CheckCoinsForHint is the path that
            // checks coins.
            EnableBtnHint();
        }
        else
        {
            Debug.LogWarning("hintsArray is null: " + hintsArray);
        }
    }

    private void CheckCoinsForHint ()
    {
        // Only turns the button on; with too few coins it leaves the button as it is.
        if (GeneralSettings.coins >= GeneralSettings.coinsForHint)
        {
            EnableBtnHint();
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

    private void BuyCoins()
    {
        try
        {
            // Pauses play while the video offer is shown and stops the running timers;
            // VideoForCoinsYes and VideoForCoinsNo start a new one.
            menuManager.ShowMenu(menus.videoForCoinsMenu);
            Variables.startGame = false;
            StopAllCoroutines();
            Variables.pauseOn = true;

            // Hides the same game that the resume paths show again for this level and game number.
            if (GeneralSettings.world2CurrentLevel == 8)
            {
                switch (GeneralSettings.world2GameNumberInLevel[8])
                {
                    case 1:
                        if (games.game1.activeSelf)
                        {
                            games.game1.SetActive(false);
                        }

                        break;
                    case 2:
                        if (games.game2.activeSelf)
                        {
                            games.game2.SetActive(false);
                        }

                        break;
                    case 3:
                        if (games.game3.activeSelf)
                        {
                            games.game3.SetActive(false);
                        }

                        break;
                    case 4:
                        if (games.game4.activeSelf)
                        {
                            games.game4.SetActive(false);
                        }
                        break;
                    case 5:
                        if (games.game5.activeSelf)
                        {
                            games.game5.SetActive(false);
                        }
                        break;
                    case 6:
                        if (games.game6.activeSelf)
                        {
                            games.game6.SetActive(false);
                        }
                        break;
                }
            }
            else if (GeneralSettings.world2CurrentLevel == 9)
            {
                switch (GeneralSettings.world2GameNumberInLevel[9])
                {
                    case 1:
                        if (games.gameTA.activeSelf)
                        {
                            games.gameTA.SetActive(false);
                        }
                        break;
                }
            }
            else
            {
            }

            // The combo and any shown hint are dropped before the offer.
            ResetCombo();
            DisableHint();

            SoundManager.Instance.BackgroundMusicStop();
            SoundManager.Instance.BackgroundMenuMusicPlay();
            SoundManager.Instance.SoundClickPlay();
        }
        catch (UnityException ex)
        {
            // Logs a UnityException thrown by any step above instead of letting it leave the
            // button handler.
            Debug.LogError("ex.Message: " + ex.Message);
        }
        
        
    }


    

    public void VideoForCoinsYes ()
    {
        // Requests the coin video, then resumes play with the same steps as VideoForCoinsNo.
        BannerAndInterstital.Instance.WatcUnityAdsVideoForCoins();
        Variables.startGame = true;
        Variables.pauseOn = false;

        if (GeneralSettings.world2CurrentLevel == 8)
        {
            switch (GeneralSettings.world2GameNumberInLevel[8])
            {
                case 1:
                    if (!games.game1.activeSelf)
                    {
                        games.game1.SetActive(true);
                    }
                    break;
                case 2:
                    if (!games.game2.activeSelf)
                    {
                        games.game2.SetActive(true);
                    }
                    break;
                case 3:
                    if (!games.game3.activeSelf)
                    {
                        games.game3.SetActive(true);
                    }
                    break;
                case 4:
                    if (!games.game4.activeSelf)
                    {
                        games.game4.SetActive(true);
                    }
                    break;
                case 5:
                    if (!games.game5.activeSelf)
                    {
                        games.game5.SetActive(true);
                    }
                    break;
                case 6:
                    if (!games.game6.activeSelf)
                    {
                        games.game6.SetActive(true);
                    }
                    break;
            }
            // BuyCoins stopped every coroutine, so this is the only timer running; it continues
            // from the stored playTime.
            StartCoroutine(Playtimer());
        }
        else if (GeneralSettings.world2CurrentLevel == 9)
        {
            switch (GeneralSettings.world2GameNumberInLevel[9])
            {
                case 1:
                    if (!games.gameTA.activeSelf)
                    {
                        games.gameTA.SetActive(true);
                    }
                    break;
            }
            // The countdown continues from timeInt as it was when the offer opened.
            StartCoroutine(CountdownTimer());
        }

        SoundManager.Instance.BackgroundMenuMusicStop();
        SoundManager.Instance.BackgroundMusicPlay();
        SoundManager.Instance.SoundClickPlay();
        SoundManager.Instance.SoundClickPlay();
        menuManager.ShowMenu(menus.gamePlayMenu);
    }

    public void VideoForCoinsNo()
    {
        // Declines the offer and resumes play, showing the game again and starting one timer for
        // the level.
        Variables.startGame = true;
        Variables.pauseOn = false;

        if (GeneralSettings.world2CurrentLevel == 8)
        {
            switch (GeneralSettings.world2GameNumberInLevel[8])
            {
                case 1:
                    if (!games.game1.activeSelf)
                    {
                        games.game1.SetActive(true);
                    }
                    break;
                case 2:
                    if (!games.game2.activeSelf)
                    {
                        games.game2.SetActive(true);
                    }
                    break;
                case 3:
                    if (!games.game3.activeSelf)
                    {
                        games.game3.SetActive(true);
                    }
                    break;
                case 4:
                    if (!games.game4.activeSelf)
                    {
                        games.game4.SetActive(true);
                    }
                    break;
                case 5:
                    if (!games.game5.activeSelf)
                    {
                        games.game5.SetActive(true);
                    }
                    break;
                case 6:
                    if (!games.game6.activeSelf)
                    {
                        games.game6.SetActive(true);
                    }
                    break;
            }
            StartCoroutine(Playtimer());
        }
        else if (GeneralSettings.world2CurrentLevel == 9)
        {
            switch (GeneralSettings.world2GameNumberInLevel[9])
            {
                case 1:
                    if (!games.gameTA.activeSelf)
                    {
                        games.gameTA.SetActive(true);
                    }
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
    #endregion

    #region Returing name of object

    public string RaycastFunct2D(Vector3 v)
    {
        // ScreenToWorldPoint returns a Vector3; assigning it to a Vector2 drops z.
        Vector2 touchPosWorld2D = Camera.main.ScreenToWorldPoint(v);

        // A zero-direction ray tests only the point itself, so the hit is the enabled 2D collider
        // containing it. Hidden objects use names Object_1 to Object_38, so one counts only after
        // EnableCollider has turned its collider on.
        RaycastHit2D hit = Physics2D.Raycast(touchPosWorld2D, Vector2.zero);

        if (hit.collider != null)
        {
            return hit.transform.name;
        }
        // No collider at the point gives an empty string rather than null.
        return string.Empty;
    }

    #endregion


    public void changeFontForRussian()
    {
        // Acts only when the saved language and currentUsedFont disagree; e.g. "_rus" with the
        // normal font moves every Text using normalFont to russianFont. FindObjectsOfTypeAll also
        // returns inactive Texts, so hidden menus change too.
        if (PlayerPrefs.GetString("choosenLanguage") == "_rus" && currentUsedFont != russianFont)
        {
            currentUsedFont = russianFont;
            Text[] texts = Resources.FindObjectsOfTypeAll<Text>();
            foreach (Text text in texts)
            {
                if (text.font == normalFont)
                {
                    Debug.Log("font: " + text.font.name + " changed into: " + russianFont.name);
                    text.font = russianFont;
                }
            }
        }
        // When the language is not "_rus" and the Russian font was applied, moves those Texts back
        // to normalFont.
        if (PlayerPrefs.GetString("choosenLanguage") != "_rus" && currentUsedFont == russianFont)
        {
            currentUsedFont = normalFont;
            Text[] texts = Resources.FindObjectsOfTypeAll<Text>();
            foreach (Text text in texts)
            {
                if (text.font == russianFont)
                {
                    Debug.Log("font: " + text.font.name + " changed into: " + normalFont.name);
                    text.font = normalFont;
                }
            }
        }
    }
}
