/*
 * Runs one hidden-object round for the world-two levels 6 and 7. Awake saves the current level,
 * resets score and wrong-answer state, hides every menu, turns on the game picked by the level and
 * its game number, and schedules StartGame after startGameTime seconds. While Variables.startGame
 * is true, Update runs the hint timers and the wrong-answer window, and a coroutine ticks either
 * an elapsed clock (level 6) or a 30-second countdown (level 7). Each found object goes through
 * ChangeObjectInList, SetAndRemoveText and EnableCollider, which take the next
 * hiddenObjectsDictionary entry and enable only that object's collider, while AddScore and
 * FillCombo turn finds into points and multiplier steps. Pause, penalty and the coins-for-video
 * menu clear the static flags, stop coroutines and hide the game; ResumeGame and the video answers
 * bring it back and restart the matching timer.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Linq;


/// <summary>
/// Per-scene controller that the game objects, menus and buttons call into; it keeps no state of
/// its own beyond these fields and the static flags in Variables and GeneralSettings.
/// </summary>
public class GameControllerLevelNine : MonoBehaviour {

    /// <summary>
    /// Inspector-assigned holders whose members this controller reads and writes directly, for
    /// example the combo flags and fill bar in combos and the hint timers in hints.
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
    /// Whole seconds elapsed, counted by Playtimer; minutes and seconds are only the display parts,
    /// recomputed on each tick by both timer coroutines.
    /// </summary>
    private int playTime;
    private int minutes;
    private int seconds;

    public UnityEngine.UI.Text timeText;

    private GameObject item1;
    private GameObject item2;
    private GameObject item3;
    private GameObject item4;

    private UnityEngine.UI.Text item1text;
    private UnityEngine.UI.Text item2text;
    private UnityEngine.UI.Text item3text;
    private UnityEngine.UI.Text item4text;

    /// <summary>
    /// Running score for the round, copied into GeneralSettings.world2PointsSum on every AddScore
    /// call.
    /// </summary>
    [HideInInspector]
    public int pointsSum;
    /// <summary>
    /// Awake starts this at zero, and FillCombo only changes the multiplier while it is above zero.
    /// </summary>
    [HideInInspector]
    public int numberOfHiddenObjects;
    /// <summary>
    /// SetAndRemoveText shows the Value of the first entry, and EnableCollider then enables the
    /// collider for that same entry's Key and removes it, so entries are used up one per found
    /// object.
    /// </summary>
    [HideInInspector]
    public Dictionary<string, string> hiddenObjectsDictionary;

    /// <summary>
    /// Delay in seconds between Awake and StartGame; Awake sets it to 1.25.
    /// </summary>
    [HideInInspector]
    public float startGameTime;

    /// <summary>
    /// A 2-second window that each WrongAnswer restarts; Update counts it down while isWrongAnswer
    /// is set, and once it reaches zero the miss count clears.
    /// </summary>
    [HideInInspector]
    public float timerForWrongAnswers;
    private bool isWrongAnswer;
    [HideInInspector]
    public int numberOfWrongAnswers;

    //for countdown timer
    private int timeInt;
    /// <summary>
    /// Seconds left in the level-7 countdown, set to 30 in Awake; CountdownTimer lowers it by one
    /// per second and ResumeGame continues from whatever is left.
    /// </summary>
    public int TimeInt
    {
        get { return timeInt; }
        set { timeInt = value; }
    }

    /// <summary>
    /// changeFontForRussian swaps Text fonts between normalFont and russianFont, and
    /// currentUsedFont records which one was last applied so a swap happens only when it and the
    /// saved language disagree.
    /// </summary>
    public Font normalFont;
    public Font russianFont;
    public Font currentUsedFont;

    void Awake()
    {
        // Runs before any menu is shown, so texts that appear afterwards already use the font for
        // the chosen language.
        changeFontForRussian();
        // Stores the current level under "world2Level" and flushes PlayerPrefs to disk straight
        // away.
        PlayerPrefs.SetInt("world2Level", GeneralSettings.world2CurrentLevel);
        PlayerPrefs.Save();
        print("game in level "+GeneralSettings.world2CurrentLevel+": "+ GeneralSettings.world2GameNumberInLevel[GeneralSettings.world2CurrentLevel]);
        startGameTime = 1.25f;
        numberOfHiddenObjects = pointsSum = 0;
        // The four list slots start empty; ChangeObjectInList later matches them by their text.
        items.item1text.text = items.item2text.text = items.item3text.text = items.item4text.text = string.Empty;
        timerForWrongAnswers = 0;
        numberOfWrongAnswers = 0;
        // Precomputes the hash of the full state path once, so later code can compare against it
        // without hashing the string each time.
        bingos.bingoStateHash = Animator.StringToHash("Base Layer.Bingo2Animation");

        //for new game
        timeInt = 30;
        // Defaults for a new round: a hint marker stays visible for 1.5 seconds, and the hint
        // button is nudged after 10 seconds without use.
        hints.hintDisableTime = 1.5f;
        hints.hintInactivityTime = 10;
        // lostCoinsState is the state Hint plays from its start when coins are spent.
        hints.lostCoinsState = Animator.StringToHash("Base Layer.LoseCoins");
        hints.buyCoinsState = Animator.StringToHash("Base Layer.BuyHints");

        //for avoid null exception
        menuManager.disabledObjects = new GameObject[5];
        menuManager.disabledObjects[0] = menus.pauseMenu;
        menuManager.disabledObjects[1] = menus.highScoreMenu;
        menuManager.disabledObjects[2] = menus.penaltyPauseMenu;
        menuManager.disabledObjects[3] = menus.gamePlayMenu;
        menuManager.disabledObjects[4] = menus.videoForCoinsMenu;

        // Hides all five menus; StartGame later shows gamePlayMenu on its own.
        menuManager.DisableObject(menus.pauseMenu);
        menuManager.DisableObject(menus.highScoreMenu);
        menuManager.DisableObject(menus.penaltyPauseMenu);
        menuManager.DisableObject(menus.gamePlayMenu);
        menuManager.DisableObject(menus.videoForCoinsMenu);

        // Level 6 picks one of game1 to game6 by its game number, and level 7 only knows game
        // number 1, which maps to gameTA. Any other level or number turns on nothing. For example,
        // level 6 with game number 3 activates game3.
        switch (GeneralSettings.world2CurrentLevel)
        {
            case 6:
                switch (GeneralSettings.world2GameNumberInLevel[GeneralSettings.world2CurrentLevel])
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
                    default: break;
                }
                break;
            case 7:
                switch (GeneralSettings.world2GameNumberInLevel[GeneralSettings.world2CurrentLevel])
                {
                    case 1:
                        if (!games.gameTA.activeSelf)
                        {
                            games.gameTA.SetActive(true);
                        }
                        break;
                    default: break;
                }
                break;
            default: break;
        }

        // Invoke looks the method up by name, so this string must stay equal to StartGame; with
        // startGameTime at 1.25 the round starts 1.25 seconds after Awake.
        Invoke("StartGame", startGameTime);

        // Turns the hint button on only when the player can pay for a hint; otherwise its state is
        // left as it is.
        CheckCoinsForHint();

        // Swaps menu music for in-game music.
        SoundManager.Instance.BackgroundMenuMusicStop();
        SoundManager.Instance.BackgroundMusicPlay();
    }

    void StartGame()
    {
        // Shows the gameplay menu only once the start delay has passed.
        menuManager.ShowMenu(menus.gamePlayMenu);
        // This flag gates Update and keeps both timer loops running, so it must be set before a
        // timer starts.
        Variables.startGame = true;
        // An empty bar means the next FillCombo starts the multiplier at 2x.
        combos.comboFull.fillAmount = 0;
        //start the combo from x1 or reset combo
        combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;

        //for playTimer.cs 
        playTime = 0;
        // Level 6 counts up from zero, while level 7 counts down from timeInt, which Awake set to
        // 30.
        seconds = 0;
        minutes = 0;
        switch (GeneralSettings.world2CurrentLevel)
        {
            case 6:
                StartCoroutine(Playtimer());
                break;
            case 7:
                // CountdownTimer first changes the label one second after it starts, so the label
                // is set here to read 00:30 until then.
                timeText.text = String.Format("{0:00}:{1:00}", minutes, 30);    //at the beginnig there will be 00:30 sec
                StartCoroutine(CountdownTimer());
                break;
            default: break;
        }
    }

    void Update()
    {
        if (Variables.startGame)
        {
            // Both hint helpers rely on Time.deltaTime, so they have to run every frame the round
            // is live.
            HintBtnInactivity();    //check if hint button is innactive
            DisableHintAfterSeconds();

            if (isWrongAnswer)
            {
                // Only counts down while a miss is pending; the timer stays still otherwise.
                timerForWrongAnswers -= Time.deltaTime;
            }

            // This runs on every frame the timer is at or below zero, not just once, so
            // numberOfWrongAnswers can only build up while a 2-second window is still open.
            if (timerForWrongAnswers <= 0)    //after 2 seconds
            {
                timerForWrongAnswers = 0;
                numberOfWrongAnswers = 0;
                isWrongAnswer = false;
            }
        }
    }

    IEnumerator Playtimer()
    {
        // The flag is checked after each one-second wait, so clearing it ends the loop at the next
        // tick without another label update.
        while (Variables.startGame)
        {
            yield return new WaitForSeconds(1f);

            // playTime is split into minutes and seconds, with minutes wrapped at 60. For example,
            // 125 gives "02:05", and 3725 gives 62 minutes wrapped to 2, so it also reads "02:05".
            playTime++;
            seconds = playTime % 60;
            minutes = playTime / 60;
            minutes = minutes % 60;
            timeText.text = String.Format("{0:00}:{1:00}", minutes, seconds);
        }
    }

    IEnumerator CountdownTimer()
    {
        while (Variables.startGame)
        {
            yield return new WaitForSeconds(1f);
            // Each second lowers timeInt by one while it is above zero and redraws the label, for
            // example 30 becomes "00:29".
            if (timeInt > 0)
            {
                // The check is on the value before the decrement, so the clock sound plays on the
                // five ticks that take the label from 00:05 down to 00:00.
                if (timeInt <= 5 && timeInt > 0)
                {
                    SoundManager.Instance.ClockPlay();
                }

                timeInt--;
                seconds = timeInt % 60;
                minutes = timeInt / 60;
                minutes = minutes % 60;
                timeText.text = String.Format("{0:00}:{1:00}", minutes, seconds);
            }
            else
            {
                // Once timeInt is zero this branch repeats every second while the round stays
                // started, rewriting 00:00 and calling both clock sounds again each time.
                timeText.text = String.Format("{0:00}:{1:00}", minutes, timeInt);
                SoundManager.Instance.ClockPlayStop();
                SoundManager.Instance.ClockEndPlay();
            }
        }
    }
    
    /// <summary>
    /// check if the button hint has been touched in 10 sec.
    /// if not, activate animation and sound
    /// </summary>
    void HintBtnInactivity()
    {
        // Counts down only while no hint is shown and the player can afford one; the >= 0 test
        // lets the value drop just below zero, which sends the next frame to the nudge branch.
        if (hints.hintInactivityTime >= 0 && !hints.hintOn && GeneralSettings.coins >= GeneralSettings.coinsForHint)
        {
            hints.hintInactivityTime -= Time.deltaTime;
        }
        else if (!hints.hintOn && GeneralSettings.coins >= GeneralSettings.coinsForHint)    //if 10 sec has passed
        {
            // After roughly 10 seconds of affordable but unused hints, the button animation and
            // sound play once, and the timer restarts from 10.
            hints.buttonHintAnimHolder.animation.Play();
            SoundManager.Instance.SoundHintInactivity();
            hints.hintInactivityTime = 10;
        }
        else if (hints.hintOn || GeneralSettings.coins < GeneralSettings.coinsForHint)
        {
            // While a hint is showing or coins are too low, the timer is held at 10, so the nudge
            // always needs a full 10 seconds once both conditions are met again.
            hints.hintInactivityTime = 10;
        }
    }

    /// <summary>
    /// diable hint after 1.5 sec.
    /// </summary>
    void DisableHintAfterSeconds()
    {
        if (hints.hintOn)
        {
            // Drains the 1.5-second display time only while a hint marker is visible.
            hints.hintDisableTime -= Time.deltaTime;
            if (hints.hintDisableTime <= 0)
            {
                // Inside this branch hintOn is known to be true, so the toggle always sets it to
                // false.
                hints.hintOn = !hints.hintOn;

                //DISABLE HINT
                GameObject[] hintsArray = GameObject.FindGameObjectsWithTag("Hint");
                for (int i = 0; i < hintsArray.Length; i++)
                {
                    hintsArray[i].SetActive(false);
                }

                // Both timers go back to their defaults so the next hint gets the full 1.5 seconds
                // and the nudge waits a full 10.
                hints.hintInactivityTime = 10;
                hints.hintDisableTime = 1.5f;

                // HintTheObject turned the button off when it showed the marker, so it is turned
                // back on here only if another hint is affordable.
                CheckCoinsForHint();
            }
        }
    }

    /// <summary>
    /// wait until the animation is finished, then deactivate the game
    /// </summary>
    /// <returns></returns>
    public IEnumerator WaitForAnimation(Animator animator)
    {
        // The loop checks after yielding at least one frame, so the Animator has entered its new
        // state before normalizedTime is read. Only layer 0 is checked, and the loop ends once the
        // clip has played through once or the pause menu is hidden.
        do
        {
            yield return null;
        } while (animator.gameObject.activeInHierarchy && animator.GetCurrentAnimatorStateInfo(0).normalizedTime < 1.0f);

        // Hides the game that ResumeGame shows again: the time-attack game or the level's game.
        if (GeneralSettings.world2CurrentLevel == 7)
        {
            // Outside level 7 the game number is read from index 6, the same slot the level-6
            // lookups in Awake and ResumeGame use.
            games.gameTA.SetActive(false);
        }
        else switch (GeneralSettings.world2GameNumberInLevel[6])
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

        // Stops any timer coroutine still inside its one-second wait, so it cannot tick again if
        // the round is resumed.
        StopAllCoroutines();
        
        // Clears the multiplier and any visible hint before switching from in-game music back to
        // menu music.
        ResetCombo();
        //dezactivate HINT
        DisableHint();

        SoundManager.Instance.BackgroundMusicStop();
        SoundManager.Instance.BackgroundMenuMusicPlay();
        SoundManager.Instance.SoundClickPlay();
    }

    public void PauseGame()
    {
        // Showing the pause menu starts its Animator, and the WaitForAnimation coroutine started
        // below waits on that Animator.
        menuManager.ShowMenu(menus.pauseMenu);
        // Clearing startGame freezes Update's hint and penalty logic and ends the timer loops at
        // their next check.
        Variables.startGame = false;
        Variables.pauseOn = true;

        // Requires an Animator on pauseMenu; the game is hidden only after the menu animation
        // finishes or the menu is hidden.
        StartCoroutine(WaitForAnimation(menus.pauseMenu.GetComponent<Animator>()));
    }

    public void ResumeGame()
    {
        // Stops every coroutine first, including a WaitForAnimation that has not finished, so it
        // cannot hide the game after the resume.
        StopAllCoroutines();
        Variables.startGame = true;
        Variables.pauseOn = false;

        // Turns the same game back on that Awake chose, then restarts the timer. Playtimer
        // continues from the saved playTime and CountdownTimer from the remaining timeInt, because
        // neither is reset here.
        switch (GeneralSettings.world2CurrentLevel)
        {
            case 6:
                switch (GeneralSettings.world2GameNumberInLevel[GeneralSettings.world2CurrentLevel])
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
                    default: break;
                }
                StartCoroutine(Playtimer());
                break;
            case 7:
                switch (GeneralSettings.world2GameNumberInLevel[GeneralSettings.world2CurrentLevel])
                {
                    case 1:
                        if (!games.gameTA.activeSelf)
                        {
                            games.gameTA.SetActive(true);
                        }
                        break;
                }
                StartCoroutine(CountdownTimer());
                break;
            default: break;
        }

        SoundManager.Instance.BackgroundMenuMusicStop();
        SoundManager.Instance.BackgroundMusicPlay();
        SoundManager.Instance.SoundClickPlay();
        // The gameplay menu is shown last, after the game and music are back.
        menuManager.ShowMenu(menus.gamePlayMenu);
    }

    /// <summary>
    /// Slots are checked from 1 to 4 and only the first whose text equals value is refilled. If no
    /// slot shows value, nothing changes and no new collider is enabled.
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

    void SetAndRemoveText(UnityEngine.UI.Text itemText, GameObject itemAnimationHolder)
    {
        // With entries left, the slot takes the next entry's text and plays the appear animation;
        // with none left, it is cleared and plays the disappear animation.
        if (hiddenObjectsDictionary.Count > 0)
        {
            itemText.text = hiddenObjectsDictionary.First().Value;
            itemAnimationHolder.animation.Play("ItemsAnimation");
        }
        else    //dispose them
        {
            itemText.text = string.Empty;
            itemAnimationHolder.animation.Play("ItemsDisapearAnimation");
        }
        // Runs after the text is set, so the slot shows the same entry whose object EnableCollider
        // now makes tappable.
        EnableCollider();
    }

    /// <summary>
    /// parse dictionary, get the first key and only enable the first one in the list.
    /// </summary>
    public void EnableCollider()
    {
        // Does nothing once the dictionary is empty.
        if (hiddenObjectsDictionary.Count > 0)
        {
            // Maps the first key to a fixed scene object named Object_N, for example "Egg" turns
            // on Object_9's collider. GameObject.Find only finds active objects. A key not listed
            // here enables nothing but is still removed below.
            switch (hiddenObjectsDictionary.First().Key)
            {
                #region add colliders
                case "Clothes Hanger":
                    GameObject.Find("Object_1").collider2D.enabled = true;
                    break;
                case "Pineapple":
                    GameObject.Find("Object_2").collider2D.enabled = true;
                    break;
                case "Bicycle":
                    GameObject.Find("Object_3").collider2D.enabled = true;
                    break;
                case "Bonsai Tree":
                    GameObject.Find("Object_4").collider2D.enabled = true;
                    break;
                case "Moustache":
                    GameObject.Find("Object_5").collider2D.enabled = true;
                    break;
                case "Tea":
                    GameObject.Find("Object_6").collider2D.enabled = true;
                    break;
                case "Wooden Man":
                    GameObject.Find("Object_7").collider2D.enabled = true;
                    break;
                case "Green Bottle":
                    GameObject.Find("Object_8").collider2D.enabled = true;
                    break;
                case "Egg":
                    GameObject.Find("Object_9").collider2D.enabled = true;
                    break;
                case "Camera":
                    GameObject.Find("Object_10").collider2D.enabled = true;
                    break;
                case "Spoon":
                    GameObject.Find("Object_11").collider2D.enabled = true;
                    break;
                case "Books":
                    GameObject.Find("Object_12").collider2D.enabled = true;
                    break;
                case "Horse":
                    GameObject.Find("Object_13").collider2D.enabled = true;
                    break;
                case "Donut":
                    GameObject.Find("Object_14").collider2D.enabled = true;
                    break;
                case "Bird House":
                    GameObject.Find("Object_15").collider2D.enabled = true;
                    break;
                case "Butterfly":
                    GameObject.Find("Object_16").collider2D.enabled = true;
                    break;
                case "Rainbow Lollipop":
                    GameObject.Find("Object_17").collider2D.enabled = true;
                    break;
                case "Glasses":
                    GameObject.Find("Object_18").collider2D.enabled = true;
                    break;
                case "UFO":
                    GameObject.Find("Object_19").collider2D.enabled = true;
                    break;
                case "NY":
                    GameObject.Find("Object_20").collider2D.enabled = true;
                    break;
                case "Earth":
                    GameObject.Find("Object_21").collider2D.enabled = true;
                    break;
                case "Radio":
                    GameObject.Find("Object_22").collider2D.enabled = true;
                    break;
                case "Antlers":
                    GameObject.Find("Object_23").collider2D.enabled = true;
                    break;
                case "Rorschach Test":
                    GameObject.Find("Object_24").collider2D.enabled = true;
                    break;
                case "Chess Set":
                    GameObject.Find("Object_25").collider2D.enabled = true;
                    break;
                case "Alarm Clock":
                    GameObject.Find("Object_26").collider2D.enabled = true;
                    break;
                case "Anchor":
                    GameObject.Find("Object_27").collider2D.enabled = true;
                    break;
                case "Light Bulbs":
                    GameObject.Find("Object_28").collider2D.enabled = true;
                    break;
                case "Headphones":
                    GameObject.Find("Object_29").collider2D.enabled = true;
                    break;
                case "Arrows":
                    GameObject.Find("Object_30").collider2D.enabled = true;
                    break;
                case "Sun":
                    GameObject.Find("Object_31").collider2D.enabled = true;
                    break;
                case "Candlestick":
                    GameObject.Find("Object_32").collider2D.enabled = true;
                    break;
                case "Pharaoh":
                    GameObject.Find("Object_33").collider2D.enabled = true;
                    break;
                case "Wooden Stars":
                    GameObject.Find("Object_34").collider2D.enabled = true;
                    break;
                #endregion
                default:
                    break;
            }
            //remove these keys from the list
            hiddenObjectsDictionary.Remove(hiddenObjectsDictionary.First().Key);
        }
    }

    #region points,combo and tap check
    public void AddScore(int pointsPerObject)
    {
        // Only one multiplier applies, checked from 2x up to 6x, with 1x when none is set. For
        // example, with combo3x on, 10 points adds 30.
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
        
        // Keeps the shared total in step after every award.
        GeneralSettings.world2PointsSum = pointsSum;
    }

    /// <summary>
    /// fill the combo if all the hidden objects aren't found yet
    /// </summary>
    public void FillCombo()
    {
        // No multiplier change happens when the hidden-object count is zero or less, but the sound
        // and inactivity reset below still run.
        if (numberOfHiddenObjects > 0)  //if still exist hidden objects
        {
            //combo stuff here 
            if (combos.comboFull.fillAmount == 0)
            {
                // An empty bar starts the first step: the multiplier becomes 2x and the bar is
                // full.
                combos.comboFull.fillAmount = 1;
                combos.combo2x = true;
            }
            else if (combos.comboFull.fillAmount < 1 && combos.combo2x)
            {
                // Each later find while the bar is partly drained moves up one step and refills
                // the bar. For example, a find at fill 0.5 with 2x on gives 3x and fill 1.
                combos.comboFull.fillAmount = 1;
                combos.combo2x = false;
                combos.combo3x = true;
            }
            else if (combos.comboFull.fillAmount < 1 && combos.combo3x)
            {
                combos.comboFull.fillAmount = 1;
                combos.combo2x = combos.combo3x = false;
                combos.combo4x = true;
            }
            else if (combos.comboFull.fillAmount < 1 && combos.combo4x)
            {
                combos.comboFull.fillAmount = 1;
                combos.combo2x = combos.combo3x = combos.combo4x = false;
                combos.combo5x = true;
            }
            else if (combos.comboFull.fillAmount < 1 && combos.combo5x)
            {
                combos.comboFull.fillAmount = 1;
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
                combos.combo6x = true;
            }
            else if (combos.comboFull.fillAmount < 1 && combos.combo6x)
            {
                // At 6x the multiplier stays 6x and only the bar refills. If the bar is still
                // exactly 1, no branch matches and nothing changes.
                combos.comboFull.fillAmount = 1;
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
                combos.combo6x = true;
            }
        }

        SoundManager.Instance.SoundCorrectPlay();
        //reset hint inactivity time
        hints.hintInactivityTime = 10;
    }

    public void ComboByTime()
    {

        if (combos.combo2x)
        {
            // Drains about one third of the bar per second, so a full bar empties in about 3
            // seconds. Reaching zero or below clears every flag, so AddScore falls back to 1x.
            combos.comboFull.fillAmount -= 0.33333334f * Time.deltaTime;
            if (combos.comboFull.fillAmount <= 0) //x2 combo has passed
            {
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
            }
        }
        else if (combos.combo3x)
        {
            // Each lower flag is cleared again so only the active multiplier stays set while its
            // bar drains.
            combos.combo2x = false;
            combos.comboFull.fillAmount -= 0.33333334f * Time.deltaTime;
            if (combos.comboFull.fillAmount <= 0) //x3 combo has passed
            {
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
            }
        }
        else if (combos.combo4x)
        {
            combos.combo2x = combos.combo3x = false;
            combos.comboFull.fillAmount -= 0.33333334f * Time.deltaTime;
            if (combos.comboFull.fillAmount <= 0) //x4 combo has passed
            {
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
            }
        }
        else if (combos.combo5x)
        {
            combos.combo2x = combos.combo3x = combos.combo4x = false;
            combos.comboFull.fillAmount -= 0.33333334f * Time.deltaTime;
            if (combos.comboFull.fillAmount <= 0) //x5 combo has passed
            {
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
            }
        }
        else if (combos.combo6x)
        {
            combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
            combos.comboFull.fillAmount -= 0.33333334f * Time.deltaTime;
            if (combos.comboFull.fillAmount <= 0) //x6 combo has passed
            {
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
            }
        }
        else
        {
            // With no multiplier active, the lower flags are cleared; the bar is left as it is.
            combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
        }
    }
    #endregion

    /// <summary>
    /// add prefabs with "WRONG" textsprite when you tap on the wrong object
    /// </summary>
    public void WrongAnswer()
    {
        //for penalty
        isWrongAnswer = true;
        // Every miss restarts the 2-second window and adds one to the count. Five misses before
        // Update sees the window run out let PauseGameOnFiveWrongAnswers trigger.
        timerForWrongAnswers = 2f;
        if (timerForWrongAnswers >= 0)
        {
            numberOfWrongAnswers++;
        }

        //sprites using POOLER
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        Vector3 mouseOrigin = ray.origin;
        // If the pool returns nothing, the method leaves here and skips the sound, the combo reset
        // and the hint reset below.
        GameObject wrongAnswerGameObject = WrongAnswerObjectPooler.instance.GetPooledObject();
        if (wrongAnswerGameObject == null)
        {
            return;
        }
        wrongAnswerGameObject.transform.position = new Vector3(mouseOrigin.x, mouseOrigin.y, 20);  //should appear in camera field of view
        // The marker takes this controller's rotation.
        wrongAnswerGameObject.transform.rotation = transform.rotation;
        wrongAnswerGameObject.SetActive(true);

        //SOUND
        SoundManager.Instance.SoundWrongPlay();
        
        //RESET combo
        ResetCombo();
        //DISABLE HINT
        DisableHint();
    }

    /// <summary>
    /// disable wrong answer 
    /// </summary>
    public void ResetWrongAnswers()
    {
        // Acts only when misses have been counted: it clears the counter, the timer and the flag,
        // and hides every active object tagged WrongAnswer.
        if (numberOfWrongAnswers > 0)
        {
            numberOfWrongAnswers = 0;  //resets the numbers
            timerForWrongAnswers = 0;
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

    /// <summary>
    /// check if there are 5 wrong answers in less than 2 seconds script
    /// </summary>
    public void PauseGameOnFiveWrongAnswers()
    {
        // The counters are cleared before pausing so the same five misses cannot trigger a second
        // pause.
        if (numberOfWrongAnswers >= 5)
        {
            numberOfWrongAnswers = 0;
            timerForWrongAnswers = 0;
            isWrongAnswer = false;

            // PauseGame shows the pause menu and starts WaitForAnimation. Hiding the pause menu
            // right after makes that coroutine's activeInHierarchy check fail on its next frame,
            // so it goes on to hide the game while only the penalty menu is visible.
            PauseGame();

            //bool needed, bec at pause there were 2 penalty menus
            if (menus.pauseMenu.activeSelf)
            {
                menus.pauseMenu.SetActive(false);
            }

            menuManager.ShowMenu(menus.penaltyPauseMenu);
            // SendMessage runs that script's Start method by name again, so the penalty menu
            // restarts its own setup every time it is shown.
            scripts.penaltyPauseMenuScript.SendMessage("Start");
        }
    }

    /// <summary>
    /// disable all the combos indicators
    /// </summary>
    public void ResetCombo()
    {
        // Clears every flag and empties the bar; the next FillCombo then starts again at 2x.
        combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
        combos.comboFull.fillAmount = 0;

    }

    /// <summary>
    /// check if hint is on. if false, check if player has coins.
    /// </summary>
    public void Hint()
    {
        // Pressing while a hint is already showing spends nothing; it only resets the combo and
        // plays the click below.
        if (!hints.hintOn)  //if the hint is dezactivated
        {
            if (GeneralSettings.coins >= GeneralSettings.coinsForHint)
            {
                // The cost is taken and saved under "coins" right away, before the marker is
                // placed.
                GeneralSettings.coins -= GeneralSettings.coinsForHint;

                //save coins to device
                PlayerPrefs.SetInt("coins", GeneralSettings.coins);
                PlayerPrefs.Save();

                //PLAY ANIMATION
                hints.lostCoinsAnimator.Play(hints.lostCoinsState, -1, 0f);

                HintTheObject();
            }
            else
            {
                Debug.LogWarning("coins<: ");
                // Too few coins opens the video-for-coins menu, which pauses the round.
                BuyCoins();
            }
        }
        // Every press resets the multiplier, whether or not a hint was bought.
        ResetCombo();
        SoundManager.Instance.SoundClickPlay();
    }

    /// <summary>
    /// disable game objects and enable the one indicated by hint button
    /// </summary>
    void HintTheObject()
    {
        // Looks for the root named HiddenObjects; if it is missing, only a warning is logged.
        GameObject hiddenObjects = GameObject.Find("HiddenObjects");
        if (hiddenObjects != null)
        {
            int childCount = hiddenObjects.transform.childCount;

            // The child whose collider is on is the object EnableCollider made the current target,
            // and the loop stops at the first one it finds.
            for (int i = 0; i < childCount; i++)    //find all the chileds from hiddenobjects and find the one that has an active collider
            {
                if (hiddenObjects.transform.GetChild(i).collider2D.enabled)
                {
                    // If the hint pool is empty, it returns before hintOn is set, so
                    // DisableHintAfterSeconds has nothing to count down.
                    GameObject go = HintObjectPooler.instance.GetPooledObject();
                    if (go == null)
                    {
                        return;
                    }
                    // Setting hintOn starts the 1.5-second auto-hide in DisableHintAfterSeconds
                    // and holds the inactivity timer at 10.
                    hints.hintOn = true;
                    go.transform.position = new Vector3(hiddenObjects.transform.GetChild(i).transform.position.x, hiddenObjects.transform.GetChild(i).transform.position.y, 20);  //should appear in camera field of view
                    go.transform.rotation = hiddenObjects.transform.GetChild(i).transform.rotation;
                    go.SetActive(true);
                    if (go.activeInHierarchy)
                    {
                        // The button is turned off while the marker is visible and turned back on
                        // by DisableHint or DisableHintAfterSeconds.
                        DisableBtnHint();   //reset also the inactivity hint dialog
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

    public void DisableHint()
    {
        // Resets both hint timers to their defaults and hides every active Hint-tagged marker.
        hints.hintOn = false;
        hints.hintDisableTime = 1.5f;
        hints.hintInactivityTime = 10;
        GameObject[] hintsArray = GameObject.FindGameObjectsWithTag("Hint");
        if (hintsArray != null)
        {
            for (int i = 0; i < hintsArray.Length; i++)
            {
                hintsArray[i].SetActive(false);
            }
            // Unlike CheckCoinsForHint, this turns the button on without checking coins.
            EnableBtnHint();    //reset also inactivity hint dialog
        }
        else
        {
            Debug.LogWarning("hintsArray is null: " + hintsArray);
        }
    }

    private void CheckCoinsForHint()
    {
        // Only ever turns the button on; with too few coins the button keeps its current state.
        if (GeneralSettings.coins >= GeneralSettings.coinsForHint)
        {
            EnableBtnHint();
        }
    }

    private void EnableBtnHint()
    {
        hints.btnHint.interactable = true;
    }

    private void DisableBtnHint()
    {
        hints.btnHint.interactable = false;
    }

    private void BuyCoins()
    {
        try
        {
            // Pauses the round the same way PauseGame does, but hides the game at once instead of
            // waiting for a menu animation.
            menuManager.ShowMenu(menus.videoForCoinsMenu);
            Variables.startGame = false;
            StopAllCoroutines();
            Variables.pauseOn = true;

            // Uses the same level and game-number lookup as Awake, so it hides the same game
            // object that Awake turned on.
            switch (GeneralSettings.world2CurrentLevel)         //dezactivates all games
            {
                case 6:
                    switch (GeneralSettings.world2GameNumberInLevel[GeneralSettings.world2CurrentLevel])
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
                    break;
                case 7:
                    switch (GeneralSettings.world2GameNumberInLevel[GeneralSettings.world2CurrentLevel])
                    {
                        case 1:
                            if (games.gameTA.activeSelf)
                            {
                                games.gameTA.SetActive(false);
                            }
                            break;
                    }
                    break;
                default: break;
            }

            ResetCombo();
            //dezactivate HINT
            DisableHint();

            SoundManager.Instance.BackgroundMusicStop();
            SoundManager.Instance.BackgroundMenuMusicPlay();
            SoundManager.Instance.SoundClickPlay();
        }
        catch (UnityException ex)
        {
            // Only UnityException is caught and logged. Any steps done before the throw stay done,
            // and other exception types pass on to the caller.
            Debug.LogError("ex.Message: " + ex.Message);
        }
    }

    public void VideoForCoinsYes()
    {
        // Hands the reward video to BannerAndInterstital.Instance, then resumes the round straight
        // away; no coins are added here.
        BannerAndInterstital.Instance.WatcUnityAdsVideoForCoins();

        Variables.startGame = true;
        Variables.pauseOn = false;

        // BuyCoins already stopped every coroutine, so only the timer started here runs. As in
        // ResumeGame, the clock continues from playTime or timeInt.
        switch (GeneralSettings.world2CurrentLevel)
        {
            case 6:
                switch (GeneralSettings.world2GameNumberInLevel[GeneralSettings.world2CurrentLevel])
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
                    default: break;
                }
                StartCoroutine(Playtimer());
                break;
            case 7:
                switch (GeneralSettings.world2GameNumberInLevel[GeneralSettings.world2CurrentLevel])
                {
                    case 1:
                        if (!games.gameTA.activeSelf)
                        {
                            games.gameTA.SetActive(true);
                        }
                        break;
                }
                StartCoroutine(CountdownTimer());
                break;
            default: break;
        }

        SoundManager.Instance.BackgroundMenuMusicStop();
        SoundManager.Instance.BackgroundMusicPlay();
        SoundManager.Instance.SoundClickPlay();
        SoundManager.Instance.SoundClickPlay();
        menuManager.ShowMenu(menus.gamePlayMenu);
    }

    public void VideoForCoinsNo()
    {
        // Resumes exactly like VideoForCoinsYes, but without requesting the video.
        Variables.startGame = true;
        Variables.pauseOn = false;

        switch (GeneralSettings.world2CurrentLevel)
        {
            case 6:
                switch (GeneralSettings.world2GameNumberInLevel[GeneralSettings.world2CurrentLevel])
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
                    default: break;
                }
                StartCoroutine(Playtimer());
                break;
            case 7:
                switch (GeneralSettings.world2GameNumberInLevel[GeneralSettings.world2CurrentLevel])
                {
                    case 1:
                        if (!games.gameTA.activeSelf)
                        {
                            games.gameTA.SetActive(true);
                        }
                        break;
                }
                StartCoroutine(CountdownTimer());
                break;
            default: break;
        }

        SoundManager.Instance.BackgroundMenuMusicStop();
        SoundManager.Instance.BackgroundMusicPlay();
        SoundManager.Instance.SoundClickPlay();
        SoundManager.Instance.SoundClickPlay();
        menuManager.ShowMenu(menus.gamePlayMenu);
    }

    /// <summary>
    /// return the name of the object that was touched, based on touch position
    /// </summary>
    /// <param name="v">Touhc screen position</param>
    /// <returns></returns>
    public string RaycastFunct2D(Vector3 v)  //SEND the touch position  //RETURN the name of the object that was touched by player
    {
        // Assigning to a Vector2 drops z. A zero-direction Raycast then works as a point test that
        // hits a collider under that world point.
        Vector2 v2 = Camera.main.ScreenToWorldPoint(v);   //convert from vector3 to vector2
        RaycastHit2D hit = Physics2D.Raycast(v2, Vector2.zero);

        if (hit.collider != null)
        {
            // Returns the GameObject name of the hit, for example Object_9, and an empty string
            // when nothing is under the point.
            return hit.transform.name;
        }
        else
        {
            return string.Empty;
        }
    }

    public void changeFontForRussian()
    {
        // Runs only when the saved language is "_rus" and the Russian font is not applied yet, so
        // repeat calls do nothing.
        if (PlayerPrefs.GetString("choosenLanguage") == "_rus" && currentUsedFont != russianFont)
        {
            currentUsedFont = russianFont;
            // Find all texts in the Resources
            UnityEngine.UI.Text[] texts = Resources.FindObjectsOfTypeAll<UnityEngine.UI.Text>();

            // FindObjectsOfTypeAll also returns inactive objects, so Text in hidden menus changes
            // too; only Text using normalFont is switched.
            foreach (UnityEngine.UI.Text text in texts)
            {
                if (text.font == normalFont)
                {
                    Debug.Log("font: " + text.font.name + " changed into: " + russianFont.name);
                    text.font = russianFont;
                }
            }
        }

        // The reverse swap runs only when the language is not "_rus" and the Russian font was
        // applied earlier, and it switches only Text using russianFont.
        if (PlayerPrefs.GetString("choosenLanguage") != "_rus" && currentUsedFont == russianFont)
        {
            currentUsedFont = normalFont;
            // Find all texts in the Resources
            UnityEngine.UI.Text[] texts = Resources.FindObjectsOfTypeAll<UnityEngine.UI.Text>();

            foreach (UnityEngine.UI.Text text in texts)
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
