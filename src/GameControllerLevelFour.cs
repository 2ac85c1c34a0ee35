/*
 * Runs a level-5 hidden-object round or a level-6 time-attack round. Awake picks which game holder
 * to activate from GeneralSettings.gameNumberInLevel, and StartGame runs 1.25 seconds later to set
 * Variables.startGame and start either a count-up clock or a 30-second countdown. Other scripts
 * report finds through ChangeObjectInList, AddScore and FillCombo, which refill the item slots
 * from hiddenObjectsDictionary, enable the next object's collider and raise a decaying score
 * multiplier; misses go through WrongAnswer, and five quick misses force a penalty pause. Hints
 * cost coins and time out on their own, and the pause and coin-offer menus hide the game and stop
 * the clock coroutine until ResumeGame or a VideoForCoins answer restarts it. Variables.startGame
 * is the shared flag that gates Update and ends the timer loops.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic; //Dictionary
using System.Linq; //Dictionary  

/// <summary>
/// The inspector groups hold the scene references, and much of the round's state lives in those
/// groups and in the static GeneralSettings and Variables, so values set here are the ones other
/// scripts read.
/// </summary>
public class GameControllerLevelFour : MonoBehaviour {

    [Header("Scripts")]
    public ScriptsL5 scripts;
    [Header("Items")]
    public ItemsL5 items;
    [Header("Combo")]
    public CombosL5 combos;
    [Header("Games Holders")]
    public GamesL5 games;
    [Header("Menus")]
    public MenusL5 menus;
    [Header("Hints")]
    public HintL5 hints;
    [Header("BINGO")]
    public BingoL5 bingos;

    [HideInInspector]
    public int pointsSum;

    /// <summary>
    /// Whole seconds elapsed in a level-5 round; only StartGame zeroes it, so it carries over
    /// through pauses and the coin offer.
    /// </summary>
    private int playTime;
    /// <summary>
    /// Shared display fields written by both Playtimer and CountdownTimer; the zero-time text in
    /// CountdownTimer reuses the last minutes value.
    /// </summary>
    private int minutes;
    private int seconds;
    [Header("Texts")]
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
    public int numberOfHiddenObjects; //number of hidden objects in scene
    [HideInInspector]
    public Dictionary<string, string> hiddenObjectsDictionary;

    [Header("Start Game")]
    [HideInInspector]
    public float startGameTime;

    [Header("Wrong Answers")]
    [HideInInspector]
    public float timerForWrongAnswers = 0;
    /// <summary>
    /// True from a miss until the window runs out; Update lowers timerForWrongAnswers only while it
    /// is set.
    /// </summary>
    private bool isWrongAnswer = false;
    [HideInInspector]
    public int numberOfWrongAnswers;

    [Header("Menu Manager")]
    public MenuManager menuManager;

    /// <summary>
    /// Exposes the countdown seconds so other scripts can read or change the time left in a
    /// time-attack round; CountdownTimer uses any new value on its next tick.
    /// </summary>
    public int TimeInt {
        get { return timeInt; }
        set { timeInt = value; }
    }

    private int timeInt;

    void Awake()
    {
        // Runs before the menus are hidden; the font search also covers Text components on
        // inactive objects, so hidden menus are switched too.
        changeFontForRussian();
        // Stores the level being played in PlayerPrefs and writes it to disk at once.
        PlayerPrefs.SetInt("level", GeneralSettings.currentLevel);
        PlayerPrefs.Save();
        startGameTime = 1.25f;
        pointsSum = numberOfHiddenObjects = 0;
        // Clears the four item slots; a slot gets text only when SetAndRemoveText runs for a found
        // object.
        items.item1text.text = items.item2text.text = items.item3text.text = items.item4text.text = string.Empty;
        numberOfWrongAnswers = 0;
        bingos.bingoStateHash = Animator.StringToHash("Base Layer.Bingo2Animation");
        //CountdownTime
        this.timeInt = 30;
        //HintTheObject
        hints.hintDisableTime = 5f;
        // Hints start with 5 seconds on screen and 10 idle seconds before the button is nudged;
        // the hint code resets to these same values later.
        hints.hintInactivityTime = 10f;
        hints.lostCoinsState = Animator.StringToHash("Base Layer.LoseCoins");
        hints.buyCoinsState = Animator.StringToHash("Base Layer.BuyHints");

        // Gives the menu manager the five menus and hides each of them, so none shows during the
        // 1.25-second delay before StartGame shows the gameplay menu.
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

        // Run the needed game number from level 5 
        if (GeneralSettings.currentLevel == 5)
        { //Find the reference to the needed Treasure hunt Game
            // gameNumberInLevel is indexed by level number; for level 5 the values 1 to 6 pick
            // game1 to game6, and any other value activates nothing.
            switch (GeneralSettings.gameNumberInLevel[5])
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

                default:
                    break;
            }
        }
        else if (GeneralSettings.currentLevel == 6)
        {
            // Level 6 has a single time-attack game, chosen when its entry is 1.
            switch (GeneralSettings.gameNumberInLevel[6])
            {
                case 1: //BINGO (Level 6 = Time Attack)
                    if (!games.gameTA.activeSelf)
                    {
                        games.gameTA.SetActive(true);
                    }
                    break;
            }
        }
        
        // StartGame is invoked by name after startGameTime, so play and the clock begin only 1.25
        // seconds after Awake.
        Invoke("StartGame", startGameTime);
        // Enables the hint button if a hint is affordable; it is not disabled here when coins fall
        // short.
        CheckCoinsForHint();
        SoundManager.Instance.BackgroundMenuMusicStop();
        SoundManager.Instance.BackgroundMusicPlay();
    }

    /// <summary>
    /// Begins play: once Variables.startGame is set, Update runs the hint and wrong-answer timers
    /// and the clock coroutine keeps looping.
    /// </summary>
    void StartGame()
    {
        menuManager.ShowMenu(menus.gamePlayMenu);
        Variables.startGame = true;
        //Combo
        combos.comboFull.fillAmount = 0;
        combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
        //Timer
        playTime = 0;
        seconds = 0;
        minutes = 0;

        // Level 5 counts up from 00:00.
        if (GeneralSettings.currentLevel == 5)
        {
            StartCoroutine(Playtimer());
        }
        else if (GeneralSettings.currentLevel == 6)
        {
            // The countdown's first update comes one second after it starts, so 00:30 is shown
            // now, matching the 30 that Awake gives timeInt.
            timeText.text = string.Format("{0:00}:{1:00}", minutes, 30);
            StartCoroutine(CountdownTimer());
        }
    }

    void Update()
    {
        // Nothing is counted while paused or before StartGame: the hint timers and the
        // wrong-answer window freeze while Variables.startGame is false.
        if (Variables.startGame)
        {
            HintBtnInactivity();
            DisableHintAfterSeconds();

            // reducing the timer
            if (isWrongAnswer)
            {
                // Counts the 2-second window since the last miss down by real frame time.
                timerForWrongAnswers -= Time.deltaTime;
            }

            // resting back the  timer and the numbers of wrong answers
            if (timerForWrongAnswers <= 0f)
            {
                // timerForWrongAnswers rests at 0 between misses, so this runs on every idle frame
                // and holds the count at 0; the count survives only while a window is open.
                timerForWrongAnswers = 0;
                numberOfWrongAnswers = 0;
                isWrongAnswer = false;
            }
        }
    }

    /// <summary>
    /// Counts up once per second while play is on and shows mm:ss. Example: playTime 125 gives
    /// seconds 5 and minutes 2, shown as 02:05; minutes wrap at 60, so 3600 shows 00:00.
    /// </summary>
    IEnumerator Playtimer()
    {
        // The flag is tested only before each wait, so after it is cleared one more tick can still
        // get through unless StopAllCoroutines ends the loop first.
        while (Variables.startGame)
        {
            yield return new WaitForSeconds(1f);
            playTime++;
            seconds = (playTime % 60);
            minutes = (playTime / 60) % 60;
            timeText.text = string.Format("{0:00}:{1:00}", minutes, seconds);
        }
    }

    /// <summary>
    /// Counts timeInt down once per second for time attack. The clock sound plays on the ticks that
    /// start at 5, 4, 3, 2 and 1, so it goes with the display moving from 00:04 to 00:00.
    /// </summary>
    IEnumerator CountdownTimer()
    {
        while (Variables.startGame)
        {
            yield return new WaitForSeconds(1f);
            if (timeInt > 0)
            {
                if (timeInt <= 5 && timeInt > 0)
                {
                    SoundManager.Instance.ClockPlay();
                }

                timeInt--;
                // Example: timeInt 29 shows 00:29; a value above 59, such as 75, would show 01:15.
                seconds = (timeInt % 60);
                minutes = (timeInt / 60) % 60;
                timeText.text = string.Format("{0:00}:{1:00}", minutes, seconds);
            }
            else
            {
                // Once time is out, each later tick shows 00:00 (minutes is already 0 from the
                // last decrement), stops the ticking sound and plays the end sound, and this
                // repeats every second while Variables.startGame stays true.
                timeText.text = string.Format("{0:00}:{1:00}", minutes, timeInt);
                SoundManager.Instance.ClockPlayStop();
                SoundManager.Instance.ClockEndPlay();
            }
        }
    }

    /// <summary>
    /// Nudges the player toward the hint button. While no hint is shown and one is affordable,
    /// hintInactivityTime counts down from 10; once it drops below 0, the button animation and
    /// sound play and the count restarts at 10. While a hint is on screen or none is affordable, it
    /// is held at 10, and FillCombo also resets it on each find.
    /// </summary>
    void HintBtnInactivity()
    {
        if (hints.hintInactivityTime >= 0 && !hints.hintOn && (GeneralSettings.coins >= GeneralSettings.coinsForHint))
        {
            hints.hintInactivityTime -= Time.deltaTime;
        }
        else if (!hints.hintOn && (GeneralSettings.coins >= GeneralSettings.coinsForHint))
        {
            hints.buttonHintAnimHolder.animation.Play();
            SoundManager.Instance.SoundHintInactivity();
            hints.hintInactivityTime = 10f;
        }
        else if (hints.hintOn || GeneralSettings.coins < GeneralSettings.coinsForHint)
        {
            hints.hintInactivityTime = 10f;
        }
    }

    void DisableHintAfterSeconds()
    {
        //if "_hint" is active
        if (hints.hintOn)
        {
            // A bought hint stays on screen for hintDisableTime seconds: 5 at the start and after
            // a timeout, 1.5 after DisableHint (a wrong tap, the coin offer or a pause).
            hints.hintDisableTime -= Time.deltaTime;

            if (hints.hintDisableTime <= 0f)
            {
                // hintOn is true in this branch, so this turns it off.
                hints.hintOn = !hints.hintOn;
                // The tag search returns only active objects, so this hides the hint markers that
                // are showing.
                GameObject[] hintArray = GameObject.FindGameObjectsWithTag("Hint");

                for (int i = 0; i < hintArray.Length; i++)
                {
                    hintArray[i].SetActive(false);
                }
                // Unlike DisableHint, this restores the 5-second duration and re-enables the
                // button only if another hint is affordable.
                hints.hintInactivityTime = 10f;
                hints.hintDisableTime = 5f;
                CheckCoinsForHint();
            }
        }
    }

    /// <summary>
    ///  Wait for animation first, then run the games
    ///  the Animator is the pause menu Animator component
    /// </summary>
    public IEnumerator WaitForAnimation(Animator animator)
    { //While info is Normal then wait for the animation
        // The game is deactivated once the pause animation on layer 0 has played to its end, or
        // the pause menu is hidden. A looping state with a normalized time below 1 would keep
        // waiting.
        AnimatorStateInfo info;
        //wait for the animation to be finished then run the games
        do
        {
            yield return null;
            info = animator.GetCurrentAnimatorStateInfo(0);
        } while (animator.gameObject.activeInHierarchy && info.normalizedTime < 1.0f);

        // Hides the game that ResumeGame shows again: the time-attack game or the level's game.
        if (GeneralSettings.currentLevel == 6)
        {
            games.gameTA.SetActive(false);
        }
        else switch (GeneralSettings.gameNumberInLevel[5])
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
            default:
                break;
        }

        //breaking the two coroutines, resetting all cominations, disabling hint and
        //go to menu, to load the next game
        StopAllCoroutines();
        // Besides the stopped clock, pausing breaks the combo and removes any shown hint, which
        // re-enables the hint button.
        ResetCombo();
        DisableHint();

        SoundManager.Instance.BackgroundMusicStop();
        SoundManager.Instance.BackgroundMenuMusicPlay();
        SoundManager.Instance.SoundClickPlay();
    }

    /// <summary>
    /// Clearing Variables.startGame freezes Update's timers and ends the clock loop; the game
    /// holder is hidden only after the pause menu's animation finishes, in WaitForAnimation.
    /// </summary>
    public void PauseGame()
    {
        menuManager.ShowMenu(menus.pauseMenu);
        Variables.startGame = false;
        Variables.pauseOn = true;

        //Wait for the pause menu animation, then disable the game
        StartCoroutine(WaitForAnimation(menus.pauseMenu.GetComponent<Animator>()));
    }

    /// <summary>
    /// StopAllCoroutines comes first so that a WaitForAnimation still waiting cannot hide the game
    /// after it is shown again, and so that only the new clock coroutine runs; two loops would
    /// advance the clock twice per second.
    /// </summary>
    public void ResumeGame()
    {
        StopAllCoroutines();
        Variables.startGame = true;
        Variables.pauseOn = false;

        if (GeneralSettings.currentLevel == 5)
        {
            #region Activating the games when resuming
            switch (GeneralSettings.gameNumberInLevel[5])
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
                default:
                    break;
            }
            #endregion
            // playTime was not reset, so the count-up continues from where the pause left it.
            StartCoroutine(Playtimer());
        }
        else if (GeneralSettings.currentLevel == 6)
        {
            switch (GeneralSettings.gameNumberInLevel[6])
            {
                case 1:
                    if (!games.gameTA.activeSelf)
                    {
                        games.gameTA.SetActive(true);
                    }
                    break;
                default:
                    break;
            }
            // timeInt keeps its remaining seconds, so the countdown continues instead of
            // restarting at 30.
            StartCoroutine(CountdownTimer());
        }

        SoundManager.Instance.BackgroundMenuMusicStop();
        SoundManager.Instance.BackgroundMusicPlay();
        SoundManager.Instance.SoundClickPlay();
        menuManager.ShowMenu(menus.gamePlayMenu);
    }

    /// <summary>
    /// Called with a found object's display text. Of the four slots, checked in order 1 to 4, the
    /// first whose text equals value is refilled; if none match, nothing changes and no collider is
    /// enabled.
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

    /// <summary>
    ///  pliying the animation, setting the texts and objects from the dictionary
    ///  and changing the followed animation and text 
    /// </summary>
    /// <param name="itemText"></param>
    /// <param name="itemAnimationHolder"></param>
    private void SetAndRemoveText(Text itemText, GameObject itemAnimationHolder)
    {
        // The slot takes the text of the entry that EnableCollider is about to activate and
        // remove, so the text shown and the tappable object stay paired. With nothing left, the
        // slot empties and plays its disappear animation.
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
        // Called in both branches; with an empty dictionary it does nothing.
        EnableCollider();
    }

    /// <summary>
    /// enabling the collider of the objet, when the right on touch
    /// </summary>
    public void EnableCollider()
    {
        //after getting the right object, taken from the Hiden Objects List
        if (hiddenObjectsDictionary.Count > 0)
        {
            Debug.Log(hiddenObjectsDictionary.First().Key);
            // Maps each key to its scene object, Object_1 to Object_39, and turns its Collider2D
            // on, which lets RaycastFunct2D hit it and HintTheObject find it. A key not in this
            // list enables nothing, but its entry is still removed below.
            switch (hiddenObjectsDictionary.First().Key)
            {
                case "Rake":
                    GameObject.Find("Object_1").collider2D.enabled = true;
                    break;
                case "Avocado":
                    GameObject.Find("Object_2").collider2D.enabled = true;
                    break;
                case "Hot Air Balloon":
                    GameObject.Find("Object_3").collider2D.enabled = true;
                    break;
                case "Kendama":
                    GameObject.Find("Object_4").collider2D.enabled = true;
                    break;
                case "Joystick":
                    GameObject.Find("Object_5").collider2D.enabled = true;
                    break;
                case "Bottle":
                    GameObject.Find("Object_6").collider2D.enabled = true;
                    break;
                case "Tractor":
                    GameObject.Find("Object_7").collider2D.enabled = true;
                    break;
                case "Christmas Tree":
                    GameObject.Find("Object_8").collider2D.enabled = true;
                    break;
                case "Old Camera":
                    GameObject.Find("Object_9").collider2D.enabled = true;
                    break;
                case "Padlock":
                    GameObject.Find("Object_10").collider2D.enabled = true;
                    break;
                case "Wrench":
                    GameObject.Find("Object_11").collider2D.enabled = true;
                    break;
                case "Dice":
                    GameObject.Find("Object_12").collider2D.enabled = true;
                    break;
                case "Cake":
                    GameObject.Find("Object_13").collider2D.enabled = true;
                    break;
                case "Crown":
                    GameObject.Find("Object_14").collider2D.enabled = true;
                    break;
                case "Desk Lamp":
                    GameObject.Find("Object_15").collider2D.enabled = true;
                    break;
                case "Chain":
                    GameObject.Find("Object_16").collider2D.enabled = true;
                    break;
                case "Tiger":
                    GameObject.Find("Object_17").collider2D.enabled = true;
                    break;
                case "Letter M":
                    GameObject.Find("Object_18").collider2D.enabled = true;
                    break;
                case "Coffee Grinder":
                    GameObject.Find("Object_19").collider2D.enabled = true;
                    break;
                case "Candle":
                    GameObject.Find("Object_20").collider2D.enabled = true;
                    break;
                case "Quill":
                    GameObject.Find("Object_21").collider2D.enabled = true;
                    break;
                case "Hourglass":
                    GameObject.Find("Object_22").collider2D.enabled = true;
                    break;
                case "Propeller":
                    GameObject.Find("Object_23").collider2D.enabled = true;
                    break;
                case "Bird":
                    GameObject.Find("Object_24").collider2D.enabled = true;
                    break;
                case "Ski Sign":
                    GameObject.Find("Object_25").collider2D.enabled = true;
                    break;
                case "Flowers":
                    GameObject.Find("Object_26").collider2D.enabled = true;
                    break;
                case "Cooking Pot":
                    GameObject.Find("Object_27").collider2D.enabled = true;
                    break;
                case "Skis":
                    GameObject.Find("Object_28").collider2D.enabled = true;
                    break;
                case "Ice Cream":
                    GameObject.Find("Object_29").collider2D.enabled = true;
                    break;
                case "Brown Star":
                    GameObject.Find("Object_30").collider2D.enabled = true;
                    break;
                case "Saltshaker":
                    GameObject.Find("Object_31").collider2D.enabled = true;
                    break;
                case "Helmet":
                    GameObject.Find("Object_32").collider2D.enabled = true;
                    break;
                case "Snowman":
                    GameObject.Find("Object_33").collider2D.enabled = true;
                    break;
                case "Clothes":
                    GameObject.Find("Object_34").collider2D.enabled = true;
                    break;
                case "Old Phone":
                    GameObject.Find("Object_35").collider2D.enabled = true;
                    break;
                case "Handbag":
                    GameObject.Find("Object_36").collider2D.enabled = true;
                    break;
                case "Traffic Cone":
                    GameObject.Find("Object_37").collider2D.enabled = true;
                    break;
                case "Trumpet":
                    GameObject.Find("Object_38").collider2D.enabled = true;
                    break;
                case "Fruit Basket":
                    GameObject.Find("Object_39").collider2D.enabled = true;
                    break;
                default:
                    break;
            }
            //Removing the selected row, after seting collider and text to empty strin
            hiddenObjectsDictionary.Remove(hiddenObjectsDictionary.First().Key);
        }
    }

    # region Coins And Points Functions

    /// <summary>
    /// Multiplies by whichever combo flag is set, checking 2x first; each step in FillCombo clears
    /// the lower flags. Example: 10 points with combo4x adds 40, and with no flag set it adds 10.
    /// </summary>
    public void AddScore(int pointsPerObject)
    {
        if (combos.combo2x)
        {
            pointsSum += 2 * pointsPerObject;
        }
        else if (combos.combo3x)
        {
            pointsSum += 3 * pointsPerObject;
        }
        else if (combos.combo4x)
        {
            pointsSum += 4 * pointsPerObject;
        }
        else if (combos.combo5x)
        {
            pointsSum += 5 * pointsPerObject;
        }
        else if (combos.combo6x)
        {
            pointsSum += 6 * pointsPerObject;
        }
        else
        {
            pointsSum += pointsPerObject;
        }
        // Mirrors the score into the static GeneralSettings so other scripts read the same total.
        GeneralSettings.pointsSum = pointsSum;
    }

    /// <summary>
    ///Combo	
    /// </summary>
    public void FillCombo()
    {
        // Each call raises the multiplier one step: an empty bar gives 2x, and a partly drained
        // bar moves 2x to 3x and on up to 6x, which is the cap. Each step refills the bar to 1, so
        // a further find counts only after ComboByTime has lowered it below 1.
        if (this.numberOfHiddenObjects > 0)  // if there is hidden objects in scene
        {
            if (combos.comboFull.fillAmount == 0)  // if combo is empty, then add first combo
            {
                combos.comboFull.fillAmount = 1;
                combos.combo2x = true;
            }
            else if (combos.comboFull.fillAmount < 1 && combos.combo2x)  // if combo is in status 2x, then add next combo
            {
                combos.comboFull.fillAmount = 1;
                combos.combo2x = false;
                combos.combo3x = true;
            }
            else if (combos.comboFull.fillAmount < 1 && combos.combo3x)  // if combo is in status 3x, then add next combo
            {
                combos.comboFull.fillAmount = 1;
                combos.combo2x = combos.combo3x = false;
                combos.combo4x = true;
            }
            else if (combos.comboFull.fillAmount < 1 && combos.combo4x)  // if combo is in status 4x, then add next combo
            {
                combos.comboFull.fillAmount = 1;
                combos.combo2x = combos.combo3x = combos.combo4x = false;
                combos.combo5x = true;
            }
            else if (combos.comboFull.fillAmount < 1 && combos.combo5x)  // if combo is in status 5x, then add next combo
            {
                combos.comboFull.fillAmount = 1;
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
                combos.combo6x = true;
            }
            else if (combos.comboFull.fillAmount < 1 && combos.combo6x)  // if combo is in status 6x, then keep only this combo
            {
                combos.comboFull.fillAmount = 1;
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
                combos.combo6x = true;
            }
        }
        // The correct sound and the 10-second hint idle reset happen on every call, even when
        // numberOfHiddenObjects is 0.
        SoundManager.Instance.SoundCorrectPlay();
        hints.hintInactivityTime = 10;
    }

    /// <summary>
    /// Drains the bar by a third of the frame time per call, so if it runs every frame a full bar
    /// lasts 3 seconds (about 0.0056 per frame at 60 frames per second). When the bar reaches 0,
    /// every multiplier drops and AddScore is back to 1x; each branch also clears the flags below
    /// the active one.
    /// </summary>
    public void ComboByTime()
    {
        // the combo is reducing in time
        //only in combos.combo 2x,3x up to 6x!!!
        if (combos.combo2x)
        {
            combos.comboFull.fillAmount -= (1f / 3f) * Time.deltaTime;
            if (combos.comboFull.fillAmount <= 0)
            {
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
            }
        }
        else if (combos.combo3x)
        {
            combos.combo2x = false;
            combos.comboFull.fillAmount -= (1f / 3f) * Time.deltaTime;
            if (combos.comboFull.fillAmount <= 0)
            {
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
            }
        }
        else if (combos.combo4x)
        {
            combos.combo2x = combos.combo3x = false;
            combos.comboFull.fillAmount -= (1f / 3f) * Time.deltaTime;
            if (combos.comboFull.fillAmount <= 0)
            {
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
            }
        }
        else if (combos.combo5x)
        {
            combos.combo2x = combos.combo3x = combos.combo4x = false;
            combos.comboFull.fillAmount -= (1f / 3f) * Time.deltaTime;
            if (combos.comboFull.fillAmount <= 0)
            {
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
            }
        }
        else if (combos.combo6x)
        {
            combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
            combos.comboFull.fillAmount -= (1f / 3f) * Time.deltaTime;
            if (combos.comboFull.fillAmount <= 0)
            {
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
            }
        }
        else
        {
            combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
        }
    }

    public void WrongAnswer()
    {
        // Each miss restarts the 2-second window and adds one to the count, then shows a pooled
        // marker under the pointer.
        isWrongAnswer = true;
        timerForWrongAnswers = 2f;
        if (timerForWrongAnswers >= 0)
        {
            numberOfWrongAnswers++;
        }

        // getting the touch position
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        // The ray's origin lies under the pointer; only its x and y are used, with z fixed at 20.
        Vector3 pos = ray.origin;

        GameObject wrong = WrongAnswerObjectPooler.instance.GetPooledObject();
        // check if there is a wrong object
        if (wrong == null)
        {
            // With the pool empty, the miss is still counted, but no marker, sound, combo reset or
            // hint removal happens.
            return;
        }

        wrong.transform.position = new Vector3(pos.x, pos.y, 20f);
        wrong.transform.rotation = this.transform.rotation;

        wrong.SetActive(true);
        SoundManager.Instance.SoundWrongPlay();
        // A miss breaks the combo and removes any shown hint.
        ResetCombo();
        DisableHint();
    }

    /// <summary>
    /// disabling the active wrong pool objects
    /// </summary>
    public void ResetWrongAnswers()
    {
        // Does nothing when no misses are counted; otherwise it closes the window and hides every
        // active object tagged WrongAnswer.
        if (numberOfWrongAnswers > 0)
        {
            numberOfWrongAnswers = 0;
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
    /// GOTO PauseGame() When count == 5
    /// </summary>
    public void PauseGameOnFiveWrongAnswers()
    {
        if (numberOfWrongAnswers >= 5)
        {
            // The counters are cleared first, so the same misses cannot trigger the penalty again.
            numberOfWrongAnswers = 0;
            timerForWrongAnswers = 0;
            isWrongAnswer = false;

            // PauseGame starts WaitForAnimation on the pause menu's Animator. Hiding that menu
            // right after makes the wait loop end on its next frame, because the menu is no longer
            // active in the hierarchy, so the game is hidden and the clock stopped almost at once.
            PauseGame();

            if (menus.pauseMenu.activeSelf)
            {
                menus.pauseMenu.SetActive(false);
            }

            menuManager.ShowMenu(menus.penaltyPauseMenu);
            // SendMessage reruns the penalty menu script's Start, so it begins again each time the
            // penalty is shown.
            scripts.penaltyPauseMenuScript.SendMessage("Start");
        }
    }

    public void ResetCombo()
    {
        combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
        combos.comboFull.fillAmount = 0;
    }

    #endregion //Score

    #region Hint Functions

    /// <summary>
    /// The hint button's handler. When no hint is showing, it spends coinsForHint and shows a
    /// marker if that is affordable, or opens the coin offer if not. Example: 50 coins and a price
    /// of 20 leave 30, saved to PlayerPrefs at once. The combo is reset on every press, even while
    /// a hint is already on.
    /// </summary>
    public void Hint()
    {
        //Check if hint is not ON
        if (!hints.hintOn)
        {
            //If user has coins reduce the amount by coinsForHint value
            if (GeneralSettings.coins >= GeneralSettings.coinsForHint)
            {
                GeneralSettings.coins -= GeneralSettings.coinsForHint;
                PlayerPrefs.SetInt("coins", GeneralSettings.coins);
                PlayerPrefs.Save();
                // This re-enables the button only if another hint is still affordable;
                // HintTheObject then disables it while the marker shows.
                CheckCoinsForHint();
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
    /// Marks the first child of HiddenObjects, in child order, whose Collider2D is enabled, that
    /// is, an object EnableCollider has made tappable. The pooled marker takes the child's x, y and
    /// rotation, with z fixed at 20, and the loop stops after one marker.
    /// </summary>
    void HintTheObject()
    {
        GameObject hidenObjects = GameObject.Find("HiddenObjects"); //Parent Object for all Hide Objects
        int hidenObjectsChildCount = hidenObjects.transform.childCount;
        for (int i = 0; i < hidenObjectsChildCount; i++)
        {
            //If Collider is enabled on child 
            if (hidenObjects.transform.GetChild(i).collider2D.enabled)
            {
                //Get pulled obj
                GameObject hint = HintObjectPooler.instance.GetPooledObject();

                // check if there is a hint object
                if (hint == null)
                {
                    // With the pool empty, no marker appears and hintOn stays false.
                    return;
                }

                hints.hintOn = true;

                //Position of hint
                hint.transform.position = new Vector3
                    (
                    hidenObjects.transform.GetChild(i).transform.position.x,
                    hidenObjects.transform.GetChild(i).transform.position.y,
                    20f
                    );
                //Rotation of hint
                hint.transform.rotation = hidenObjects.transform.GetChild(i).transform.rotation;
                //Set hint active
                hint.SetActive(true);

                //Disable the hint button while the hint is shown
                if (hint.activeInHierarchy)
                {
                    DisableBtnHint();
                }
                break;
            }
        }
    }

    /// <summary>
    /// Clears any shown hint at once and re-enables the button whatever the coin count, so a press
    /// with too few coins leads to BuyCoins.
    /// </summary>
    public void DisableHint()
    {
        //Disable hint object
        hints.hintOn = false;
        //Reset its time to 1.5 seconds
        hints.hintDisableTime = 1.5f;
        hints.hintInactivityTime = 10f;
        //Get the hint object
        GameObject[] hintArray = GameObject.FindGameObjectsWithTag("Hint");
        //Disable hint object
        for (int i = 0; i < hintArray.Length; i++)
        {
            hintArray[i].SetActive(false);
        }
        hints.hintInactivityTime = 10f;
        EnableBtnHint();
    }

    /// <summary>
    /// Only ever enables the button; when coins fall short the button is left as it is.
    /// </summary>
    void CheckCoinsForHint()
    {
        //If coins are more than value in coinsForHint enable hintButton
        if (GeneralSettings.coins >= GeneralSettings.coinsForHint)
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
    
    #endregion //Hints

    #region Buy Coin

    /// <summary>
    /// Opens the coin offer and holds the round like a pause, but hides the game holder at once
    /// instead of waiting for an animation. A UnityException raised on the way is logged, and the
    /// steps after it are skipped.
    /// </summary>
    void BuyCoins()
    {
        try
        {
            menuManager.ShowMenu(menus.videoForCoinsMenu);
            // Opening the coin offer pauses play like the pause menu and stops the running clock.
            Variables.startGame = false;
            StopAllCoroutines();
            Variables.pauseOn = true;
            ////Disableing the game, dependent on the Level			

            if (GeneralSettings.currentLevel == 5)
            {
                switch (GeneralSettings.gameNumberInLevel[5])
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
                    default:
                        break;
                }
            }
            else if (GeneralSettings.currentLevel == 6)
            {
                switch (GeneralSettings.gameNumberInLevel[6])
                {
                    case 1:
                        if (games.gameTA.activeSelf)
                        {
                            games.gameTA.SetActive(false);
                        }
                        break;
                    default:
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
    /// Starts the ad through BannerAndInterstital, then resumes play just as VideoForCoinsNo does;
    /// this method adds no coins itself.
    /// </summary>
    public void VideoForCoinsYes()
    {
        BannerAndInterstital.Instance.WatcUnityAdsVideoForCoins();

        Variables.startGame = true;
        Variables.pauseOn = false;
        //Enabling the game, dependent on the Level			

        if (GeneralSettings.currentLevel == 5)
        {
            switch (GeneralSettings.gameNumberInLevel[5])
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

                default:
                    break;
            }
            // There is no StopAllCoroutines here: BuyCoins stopped the clock when the offer
            // opened, and this restarts it from the kept playTime or timeInt.
            StartCoroutine(Playtimer());
        }
        else if (GeneralSettings.currentLevel == 6)
        {
            switch (GeneralSettings.gameNumberInLevel[6])
            {
                case 1:
                    if (!games.gameTA.activeSelf)
                    {
                        games.gameTA.SetActive(true);
                    }
                    break;
                default:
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
    /// Declining the offer resumes play with no hint, showing the game holder again and restarting
    /// the matching clock.
    /// </summary>
    public void VideoForCoinsNo()
    {
        Variables.startGame = true;
        Variables.pauseOn = false;
        //Enabling the game, dependent on the Level			

        if (GeneralSettings.currentLevel == 5)
        {
            switch (GeneralSettings.gameNumberInLevel[5])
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

                default:
                    break;
            }
            StartCoroutine(Playtimer());
        }
        else if (GeneralSettings.currentLevel == 6)
        {
            switch (GeneralSettings.gameNumberInLevel[6])
            {
                case 1:
                    if (!games.gameTA.activeSelf)
                    {
                        games.gameTA.SetActive(true);
                    }
                    break;
                default:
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

    #endregion //Buy Coins

    /// <summary>
    /// Raycast from a point on mouse click to chek what the object
    /// returs the name of the object or an empty string
    /// </summary>
    public string RaycastFunct2D(Vector3 v)
    {
        // Converting to a Vector2 drops the depth, and a zero direction makes the cast test only
        // that point. Only enabled colliders are hit, so a hidden object becomes tappable once
        // EnableCollider has turned its collider on.
        Vector2 touchPos = Camera.main.ScreenToWorldPoint(v);
        // get touched game object form raycast
        RaycastHit2D hit = Physics2D.Raycast(touchPos, Vector2.zero);
        if (hit.collider != null)
        {
            return hit.transform.name;
        }
        return string.Empty;
    }

    /// <summary>
    /// The pair of fonts that changeFontForRussian swaps between; currentUsedFont records which one
    /// was applied last, so a swap runs only when the language changes.
    /// </summary>
    public Font normalFont; //the default text font
    public Font russianFont; // the used  text font in Russian
    public Font currentUsedFont;

    /// <summary>
    /// Applies the font for the saved language to every Text, including those on inactive objects,
    /// by replacing one font of the pair with the other; texts in any other font are left alone.
    /// Example: with "_rus" saved and currentUsedFont still normal, all normal-font texts switch,
    /// and the next call does nothing.
    /// </summary>
    public void changeFontForRussian()
    {
        if (PlayerPrefs.GetString("choosenLanguage") == "_rus" && currentUsedFont != russianFont)
        {
            currentUsedFont = russianFont;
            Text[] textFields = Resources.FindObjectsOfTypeAll<Text>();
            foreach (var tf in textFields)
            {
                if (tf.font == normalFont)
                {
                    Debug.Log("font: " + tf.font.name + " changed into: " + russianFont.name);
                    tf.font = russianFont;
                }

            }
        }
        // The reverse swap runs only after a Russian swap has been applied, so with another
        // language and currentUsedFont not set to the Russian font, no search is made.
        if (PlayerPrefs.GetString("choosenLanguage") != "_rus" && currentUsedFont == russianFont)
        {
            currentUsedFont = normalFont;
            Text[] textFields = Resources.FindObjectsOfTypeAll<Text>();
            foreach (var tf in textFields)
            {
                if (tf.font == russianFont)
                {
                    Debug.Log("font: " + tf.font.name + " changed into: " + normalFont.name);
                    tf.font = normalFont;
                }

            }
        }
    }

}
