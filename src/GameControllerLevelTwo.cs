/*
 * Runs a hidden-object round: Awake sets up the hint timers, hides the five menus, turns on the
 * game object picked by GeneralSettings.currentLevel and gameNumberInLevel, and schedules
 * StartGame 1.25 seconds later. StartGame sets Variables.startGame, and that flag gates Update's
 * per-frame hint and wrong-answer timers and the one-second timer coroutines: a count-up clock in
 * level 1 and a 30-second countdown in level 2. A found item flows through ChangeObjectInList,
 * SetAndRemoveText and EnableCollider, which take the next entry from hiddenObjectsDictionary,
 * show its text in the freed slot and enable the matching scene collider so RaycastFunct2D can hit
 * it. Points are multiplied by the combo step that FillCombo raises and ComboByTime drains. Pause,
 * penalty and the video-for-coins menu each clear startGame and stop the coroutines, and each
 * resume path turns the game back on and starts a fresh timer coroutine.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Inspector group for the two menu scripts; only penaltyPauseMenuScript is used here, when five
/// quick wrong answers open the penalty menu.
/// </summary>
[System.Serializable]
public class ScriptsL2
{
    public PenaltyPauseMenuL2 penaltyPauseMenuScript;
    public PauseMenuL2 pauseMenuScript;
}

/// <summary>
/// Inspector group for the four item slots; the code here reads only the Text fields and the
/// animation holders, through items, and never the plain GameObject fields.
/// </summary>
[System.Serializable]
public class ItemsL2
{
    public GameObject item1;
    public GameObject item2;
    public GameObject item3;
    public GameObject item4;
    public Text item1text;
    public Text item2text;
    public Text item3text;
    public Text item4text;
    public GameObject item1AnimHolder;
    public GameObject item2AnimHolder;
    public GameObject item3AnimHolder;
    public GameObject item4AnimHolder;
}

/// <summary>
/// Combo bar image and multiplier flags. FillCombo keeps at most one flag true at a time, and
/// AddScore takes its multiplier from the first true flag, or 1 when none is set.
/// </summary>
[System.Serializable]
public class CombosL2
{
    public Image comboFull;
    /// <summary>
    /// Each flag stands for one multiplier step; ResetCombo and an emptied bar in ComboByTime clear
    /// all five together.
    /// </summary>
    public bool combo2x;
    public bool combo3x;
    public bool combo4x;
    public bool combo5x;
    public bool combo6x;
}

/// <summary>
/// Game objects that Awake and the resume paths turn on: game1 to game6 for level 1, chosen by
/// gameNumberInLevel[1], and gameTA for level 2.
/// </summary>
[System.Serializable]
public class GamesL2
{
    public GameObject game1;
    public GameObject game2;
    public GameObject game3;
    public GameObject game4;
    public GameObject game5;
    public GameObject game6;
    public GameObject gameTA;
}

/// <summary>
/// The five menus that Awake registers with menuManager and hides before the round starts.
/// </summary>
[System.Serializable]
public class MenusL2
{
    public GameObject pauseMenu;
    public GameObject highScoreMenu;
    public GameObject penaltyPauseMenu;
    public GameObject gamePlayMenu;
    public GameObject videoForCoinsMenu;
}

/// <summary>
/// Hint timing, hint button and coin animation state shared by Update, Hint, DisableHint and
/// DisableHintAfterSeconds.
/// </summary>
[System.Serializable]
public class HintL2
{
    /// <summary>
    /// Seconds left before a shown hint is removed; it counts down only while hintOn is true and is
    /// reset to 1.5 whenever a hint ends.
    /// </summary>
    public float hintDisableTime;
    /// <summary>
    /// Seconds of idle time before the hint button animation plays; reset to 10 after each nudge
    /// and held at 10 while a hint is on or coins are short.
    /// </summary>
    public float hintInactivityTime;
    public GameObject buttonHintAnimHolder;
    public bool hintOn;
    public Animator lostCoinsAnimator;
    /// <summary>
    /// Animator state hash for the lost-coins animation, set in Awake and played from its start
    /// each time Hint spends coins.
    /// </summary>
    public int lostCoinsState;
    public Animator earnCoinsAnimator;
    public int earnCoinsState;
    public Animator buyCoinsAnimator;
    public int buyCoinsState;
    public Button btnHint;
}

[System.Serializable]
public class BingoL2
{   
    public int bingoAnimHash;
    /// <summary>
    /// Full-path hash of the bingo animation state, computed once in Awake.
    /// </summary>
    public int bingoStateHash;
}

/// <summary>
/// Scene controller for a round; one instance drives the timer, items, combo, hints, wrong answers
/// and all menu changes in between.
/// </summary>
public class GameControllerLevelTwo : MonoBehaviour
{   
    public ScriptsL2 scripts;
    public ItemsL2 items;
    public CombosL2 combos;
    public GamesL2 games;
    public MenusL2 menus;
    public HintL2 hints;
    public BingoL2 bingos;
    public MenuManager menuManager;

    /// <summary>
    /// Seconds elapsed in the level 1 count-up clock; StartGame sets it to 0, and the resume paths
    /// keep it so the clock goes on from where it stopped.
    /// </summary>
    private int playTime;
    private int minutes;
    private int seconds;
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
    
    /// <summary>
    /// True while the wrong-answer window is counting down; Update lowers the timer only when this
    /// is set.
    /// </summary>
    private bool isWrongAnswer;
    [HideInInspector]
    public int numberOfWrongAnswers;
    /// <summary>
    /// Seconds left in the level 2 countdown. Awake sets 30, StartGame does not reset it, and a
    /// resume keeps counting down from the current value.
    /// </summary>
    private int timeInt;

    public int TimeInt
    {
        get { return timeInt; }
        set { timeInt = value; }
    }
    public Font normalFont;
    public Font russianFont;
    /// <summary>
    /// Font the Text objects currently use; changeFontForRussian compares against it so that it
    /// swaps fonts only when the language and this value disagree.
    /// </summary>
    public Font currentUsedFont;
       

    void Awake()
    {   
        // Fonts are swapped first so the menus and texts set up below already use the font for the
        // chosen language.
        changeFontForRussian();
        print("GeneralSettings.currentLevel: " + GeneralSettings.currentLevel);
     
        // Stores the current level under "level" and flushes PlayerPrefs at once, so the value
        // survives an app exit in mid-round.
        PlayerPrefs.SetInt("level", GeneralSettings.currentLevel);
        PlayerPrefs.Save();
       
        print("game in level " + GeneralSettings.currentLevel + ": " +
            GeneralSettings.gameNumberInLevel[GeneralSettings.currentLevel]);
        // Must match the delay passed to Invoke below; the two values are not tied together in
        // code.
        startGameTime = 1.25f;
        pointsSum = numberOfHiddenObjects = 0;
        // Clears all four item slots, so the slot texts are empty until other code fills them.
        items.item1text.text = items.item4text.text = items.item3text.text =
            items.item2text.text = string.Empty;
        numberOfWrongAnswers = 0;

        bingos.bingoStateHash = Animator.StringToHash("Base Layer.Bingo2Animation");

        // Countdown length for level 2: 30 seconds, which StartGame shows as 00:30 before the
        // first tick.
        timeInt = 30;
        // Same defaults that DisableHint and DisableHintAfterSeconds restore: 1.5 seconds of hint
        // display and 10 seconds of idle time before the button nudge.
        hints.hintDisableTime = 1.5f;
        hints.hintInactivityTime = 10f;
        hints.lostCoinsState = Animator.StringToHash("Base Layer.LoseCoins");
        hints.buyCoinsState = Animator.StringToHash("Base Layer.BuyHints");

        // The five menus go into the array before the DisableObject calls below, so all of them
        // are in place when the hiding starts.
        menuManager.disabledObjects = new GameObject[5];
        menuManager.disabledObjects[0] = menus.pauseMenu;
        menuManager.disabledObjects[1] = menus.highScoreMenu;
        menuManager.disabledObjects[2] = menus.penaltyPauseMenu;
        menuManager.disabledObjects[3] = menus.gamePlayMenu;
        menuManager.disabledObjects[4] = menus.videoForCoinsMenu;

        //hiding menus
        menuManager.DisableObject(menus.pauseMenu);
        menuManager.DisableObject(menus.highScoreMenu);
        menuManager.DisableObject(menus.penaltyPauseMenu);
        menuManager.DisableObject(menus.gamePlayMenu);
        menuManager.DisableObject(menus.videoForCoinsMenu);
        
        //starting game
        if (GeneralSettings.currentLevel == 1)
        {  
            switch (GeneralSettings.gameNumberInLevel[1])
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
        else if (GeneralSettings.currentLevel == 2)
        {       
            switch (GeneralSettings.gameNumberInLevel[2])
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
        }
        // Invoke finds the method by its string name, so renaming StartGame stops the round from
        // starting without any compile error.
        Invoke("StartGame", startGameTime);
        // Enables the hint button only when coins cover a hint; with too few coins the button is
        // left as the scene set it.
        CheckCoinsForHint();

        
        SoundManager.Instance.BackgroundMenuMusicStop();
        SoundManager.Instance.BackgroundMusicPlay();
    }
    
    void StartGame()
    {   
        // Shows the gameplay menu and sets startGame, which switches on Update's timers and lets
        // the timer coroutine loop.
        menuManager.ShowMenu(menus.gamePlayMenu);        
        Variables.startGame = true;
        // Begins with an empty bar and no multiplier, so the first FillCombo call sets 2x.
        combos.comboFull.fillAmount = 0;
        combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
        playTime = 0;
        seconds = 0; 
        minutes = 0;

        if (GeneralSettings.currentLevel == 1)
        {
            StartCoroutine(Playtimer());
        }
        else if (GeneralSettings.currentLevel == 2)
        {
            // The literal 30 shows the starting countdown; the first tick after one second
            // replaces it with the real remaining time from timeInt.
            timeText.text = string.Format("{0:00}:{1:00}", minutes, 30);
            StartCoroutine(CountdownTimer());
        }
    }

    void Update()
    {
        // All per-frame logic stops while startGame is false, so pausing or the video menu also
        // freezes the hint and wrong-answer timers.
        if (Variables.startGame)
        {
            HintBtnInactivity();
            DisableHintAfterSeconds();
            
            if (isWrongAnswer)
            {
                timerForWrongAnswers -= Time.deltaTime;
            }

            // Ends the wrong-answer window: after 2 seconds with no new miss, the count of misses
            // goes back to 0, so it never reaches the penalty threshold of 5.
            if (timerForWrongAnswers <= 0)
            {
                timerForWrongAnswers = 0;
                numberOfWrongAnswers = 0;
                isWrongAnswer = false;
            }
        }
    }

    #region Coroutines
    /// <summary>
    /// Level 1 clock. It waits one second before each update, and the loop ends on the tick after
    /// startGame turns false.
    /// </summary>
    IEnumerator Playtimer()
    {
        while (Variables.startGame)
        {
            yield return new WaitForSeconds(1.0f);
            playTime++;
            seconds = playTime % 60;
            // Example: playTime 125 gives minutes 2 and seconds 5, shown as "02:05"; minutes wrap
            // at 60, so 3661 shows "01:01".
            minutes = (playTime / 60) % 60;
            timeText.text = string.Format("{0:00}:{1:00}", minutes, seconds);
        }       
    }

    /// <summary>
    /// Level 2 countdown. Each second it lowers timeInt by one and redraws the clock until it hits
    /// 0; from then on every later tick while startGame stays true takes the else branch.
    /// </summary>
    IEnumerator CountdownTimer()
    {
        while (Variables.startGame)
        {            
            yield return new WaitForSeconds(1.0f);
            if (timeInt > 0)
            {
                // The clock sound plays on the ticks where timeInt is 5 down to 1 before the
                // decrement, so it covers the last five seconds shown as 00:04 to 00:00.
                if (timeInt <= 5 && timeInt > 0)
                {
                    SoundManager.Instance.ClockPlay();
                }
                timeInt--;
                // Example: timeInt 30 goes to 29 and shows "00:29"; a value of 75 would show
                // "01:15".
                seconds = timeInt % 60;
                minutes = (timeInt / 60) % 60;
                timeText.text = string.Format("{0:00}:{1:00}", minutes, seconds);
            }
            else
            {
                // At 0 it prints the minutes from the last tick, which is 0, with timeInt, giving
                // "00:00", then stops the ticking sound and plays the end sound.
                timeText.text = string.Format("{0:00}:{1:00}", minutes, timeInt);
                SoundManager.Instance.ClockPlayStop();
                SoundManager.Instance.ClockEndPlay();
            }
        }
    }
    #endregion

    #region Hint btn inactivity
    /// <summary>
    /// The else-if chain has three cases: counting down while the hint is off and affordable;
    /// playing the button nudge once the count goes below 0 and restarting it at 10; and holding at
    /// 10 while a hint is on or coins are short.
    /// </summary>
    void HintBtnInactivity()
    {
        if (hints.hintInactivityTime >= 0 && hints.hintOn == false &&
            GeneralSettings.coins >= GeneralSettings.coinsForHint)
        {
            hints.hintInactivityTime -= Time.deltaTime;
        }
        else if (!hints.hintOn && GeneralSettings.coins >= GeneralSettings.coinsForHint)
        {
            // Plays the legacy Animation component on the holder; the sound goes with it once for
            // every 10 idle seconds.
            hints.buttonHintAnimHolder.animation.Play();
            SoundManager.Instance.SoundHintInactivity();
            hints.hintInactivityTime = 10f;
        }
        else if (hints.hintOn || GeneralSettings.coins < GeneralSettings.coinsForHint)
        {
            hints.hintInactivityTime = 10f;
        }
    }

    #region Hint Disable In Time
    /// <summary>
    /// Removes a hint 1.5 seconds after it was shown. It deactivates every active object tagged
    /// "Hint" and puts both hint timers back.
    /// </summary>
    void DisableHintAfterSeconds()
    {
        if (hints.hintOn)
        {
            hints.hintDisableTime -= Time.deltaTime;
            if (hints.hintDisableTime <= 0)
            {
                // hintOn is known to be true here, so this turns it off.
                hints.hintOn = !hints.hintOn;
                GameObject[] hintsArray = GameObject.FindGameObjectsWithTag("Hint");
                for (int i = 0; i < hintsArray.Length; i++)
                {
                    hintsArray[i].SetActive(false);
                }

                hints.hintInactivityTime = 10f;
                hints.hintDisableTime = 1.5f;                
                // Unlike DisableHint, this path re-enables the button only when coins still cover
                // another hint; with too few coins it stays disabled from HintTheObject.
                CheckCoinsForHint();
            }
        }
    }
    #endregion

    #endregion   

    #region MouseClickFunctions     

    public IEnumerator WaitForAnimation(Animator animator)
    {
        // Waits at least one frame before reading the state, then keeps yielding until layer 0's
        // current state reports normalizedTime of 1 or more, meaning the pause menu animation has
        // played through once, or until the pause menu is hidden, as the penalty menu does.
        do
        {
            // Yields one frame so the state read after it already reflects the pause menu that
            // PauseGame has just shown.
            yield return null;           
        } while (animator.gameObject.activeInHierarchy && animator.GetCurrentAnimatorStateInfo(0).normalizedTime < 1);

        // Hides the game that ResumeGame shows again: the time-attack game or the level's game.
        if (GeneralSettings.currentLevel == 2)
        {
            games.gameTA.SetActive(false);
        }
        else switch (GeneralSettings.gameNumberInLevel[1])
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

        // Stops the timer coroutine so no clock runs while paused; ResumeGame later starts a new
        // one.
        StopAllCoroutines();
        ResetCombo();
        DisableHint();
        SoundManager.Instance.BackgroundMusicStop();
        SoundManager.Instance.BackgroundMenuMusicPlay();
        SoundManager.Instance.SoundClickPlay();        
    }

    public void PauseGame()
    {
        menuManager.ShowMenu(menus.pauseMenu);
        
        // Clearing startGame stops Update's timers and ends the timer loop after its current
        // one-second wait; pauseOn marks the pause for code that reads Variables.
        Variables.startGame = false;
        Variables.pauseOn = true;        
        // The wait needs the pause menu to carry an Animator; its state on layer 0 decides when
        // the game is hidden.
        StartCoroutine(WaitForAnimation(menus.pauseMenu.GetComponent<Animator>()));    
    }

    /// <summary>
    /// Each resume path starts a new timer coroutine once the earlier one is stopped (here, or in
    /// BuyCoins for the video offer), otherwise two timers would tick at the same time.
    /// </summary>
    public void ResumeGame()
    {
        // This also ends a WaitForAnimation that is still waiting, so when resume comes before the
        // pause animation finishes, that coroutine never hides the game or resets the combo and
        // hint.
        StopAllCoroutines();
        Variables.startGame = true;
        Variables.pauseOn = false;
        
        // Turns the same game back on that Awake chose, only if it is off, then starts the level's
        // clock coroutine.
        if (GeneralSettings.currentLevel == 1)
        {
            switch (GeneralSettings.gameNumberInLevel[1])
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
        else if (GeneralSettings.currentLevel == 2)
        {
            switch (GeneralSettings.gameNumberInLevel[2])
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
        
        // Swaps menu music back to game music before the gameplay menu is shown again.
        SoundManager.Instance.BackgroundMenuMusicStop();
        SoundManager.Instance.BackgroundMusicPlay();
        SoundManager.Instance.SoundClickPlay();        
        menuManager.ShowMenu(menus.gamePlayMenu);
    }   

    #endregion


    #region ItemsToFind
    /// <summary>
    /// Finds the first of the four slots whose text equals value and refills that slot. The key
    /// argument is not read; when no slot matches, nothing changes and no collider is enabled.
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
    /// Puts the next dictionary entry's text into the freed slot, or empties it with the disappear
    /// animation when no entries are left. EnableCollider then enables and removes that same first
    /// entry, so the text shown and the object made clickable belong together.
    /// </summary>
    void SetAndRemoveText(Text itemText, GameObject itemAnimationHolder)
    {
        // The dictionary must be read before EnableCollider runs, since EnableCollider removes the
        // entry whose value is shown here.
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
        // Runs on both branches; with an empty dictionary EnableCollider does nothing.
        EnableCollider();
    }
    #endregion

    #region CollidersFunc   
    /// <summary>
    /// Makes the next target clickable. It maps the first dictionary key to a scene object named
    /// Object_1 to Object_37, enables its 2D collider, then removes the key. An unknown key enables
    /// nothing but is still removed.
    /// </summary>
    public void EnableCollider()
    {
        if (hiddenObjectsDictionary.Count > 0)
        {
            Debug.Log("count>0 so enabling colliders");
            // GameObject.Find only finds active objects, so each mapped object must be active in
            // the scene when its turn comes.
            switch (hiddenObjectsDictionary.First().Key)
            {
                case ("Tea"):
                    GameObject.Find("Object_1").collider2D.enabled = true;
                    break;
                case ("Joystick"):
                    GameObject.Find("Object_2").collider2D.enabled = true;
                    break;
                case ("Red Car"):
                    GameObject.Find("Object_3").collider2D.enabled = true;
                    break;
                case ("Billiard Balls"):
                    GameObject.Find("Object_4").collider2D.enabled = true;
                    break;
                case ("Telescope"):
                    GameObject.Find("Object_5").collider2D.enabled = true;
                    break;
                case ("Flamingo"):
                    GameObject.Find("Object_6").collider2D.enabled = true;
                    break;
                case ("Blue Bottle"):
                    GameObject.Find("Object_7").collider2D.enabled = true;
                    break;
                case ("Dress"):
                    GameObject.Find("Object_8").collider2D.enabled = true;
                    break;
                case ("Accordion"):
                    GameObject.Find("Object_9").collider2D.enabled = true;
                    break;
                case ("Yo-Yo"):
                    GameObject.Find("Object_10").collider2D.enabled = true;
                    break;
                case ("Bowling Pin"):
                    GameObject.Find("Object_11").collider2D.enabled = true;
                    break;
                case ("Umbrella"):
                    GameObject.Find("Object_12").collider2D.enabled = true;
                    break;
                case ("Key"):
                    GameObject.Find("Object_13").collider2D.enabled = true;
                    break;
                case ("Cow"):
                    GameObject.Find("Object_14").collider2D.enabled = true;
                    break;
                case ("Swans"):
                    GameObject.Find("Object_15").collider2D.enabled = true;
                    break;
                case ("Hand Fan"):
                    GameObject.Find("Object_16").collider2D.enabled = true;
                    break;
                case ("Sword"):
                    GameObject.Find("Object_17").collider2D.enabled = true;
                    break;
                case ("Bee"):
                    GameObject.Find("Object_18").collider2D.enabled = true;
                    break;
                case ("Glasses"):
                    GameObject.Find("Object_19").collider2D.enabled = true;
                    break;
                case ("Origami"):
                    GameObject.Find("Object_20").collider2D.enabled = true;
                    break;
                case ("Dog"):
                    GameObject.Find("Object_21").collider2D.enabled = true;
                    break;
                case ("Sneakers"):
                    GameObject.Find("Object_22").collider2D.enabled = true;
                    break;
                case ("Quill"):
                    GameObject.Find("Object_23").collider2D.enabled = true;
                    break;
                case ("Playstation"):
                    GameObject.Find("Object_24").collider2D.enabled = true;
                    break;
                case ("Horseshoe"):
                    GameObject.Find("Object_25").collider2D.enabled = true;
                    break;
                case ("Bird"):
                    GameObject.Find("Object_26").collider2D.enabled = true;
                    break;
                case ("Rocket"):
                    GameObject.Find("Object_27").collider2D.enabled = true;
                    break;
                case ("Ferris Wheel"):
                    GameObject.Find("Object_28").collider2D.enabled = true;
                    break;
                case ("Rubik's Cube"):
                    GameObject.Find("Object_29").collider2D.enabled = true;
                    break;
                case ("Watch"):
                    GameObject.Find("Object_30").collider2D.enabled = true;
                    break;
                case ("Hat"):
                    GameObject.Find("Object_31").collider2D.enabled = true;
                    break;
                case ("Pinecone"):
                    GameObject.Find("Object_32").collider2D.enabled = true;
                    break;
                case ("Headphones"):
                    GameObject.Find("Object_33").collider2D.enabled = true;
                    break;
                case ("Heart"):
                    GameObject.Find("Object_34").collider2D.enabled = true;
                    break;
                case ("Frog"):
                    GameObject.Find("Object_35").collider2D.enabled = true;
                    break;
                case ("Wooden Giraffe"):
                    GameObject.Find("Object_36").collider2D.enabled = true;
                    break;
                case ("One Way Sign"):
                    GameObject.Find("Object_37").collider2D.enabled = true;
                    break;

                default:
                    break;
            }
            // Removal follows the switch so the entry is used once; the next call moves on to the
            // next entry.
            hiddenObjectsDictionary.Remove(hiddenObjectsDictionary.First().Key);
        }
    }
    #endregion   

    #region ScoreFunc
    /// <summary>
    /// Adds pointsPerObject times the current multiplier and copies the total into
    /// GeneralSettings.pointsSum. Example: with combo3x set and 10 points per object, the sum grows
    /// by 30; with no flag set, by 10.
    /// </summary>
    public void AddScore(int pointsPerObject)
    {
        if (combos.combo2x)
        {
            pointsSum = pointsSum + (2 * pointsPerObject);
        }
        else if (combos.combo3x)
        {
            pointsSum = pointsSum + (3 * pointsPerObject);
        }
        else if (combos.combo4x)
        {
            pointsSum = pointsSum + (4 * pointsPerObject);
        }
        else if (combos.combo5x)
        {
            pointsSum = pointsSum + (5 * pointsPerObject);
        }
        else if (combos.combo6x)
        {
            pointsSum = pointsSum + (6 * pointsPerObject);
        }
        else
        {
            pointsSum = pointsSum + (1 * pointsPerObject);
        }       

        GeneralSettings.pointsSum = pointsSum;
    }
    #endregion

    #region ComboFunc
    /// <summary>
    /// Each correct find refills the bar and moves up one step: an empty bar starts 2x, and a bar
    /// that has partly drained with 2x to 5x active moves to the next step. 6x stays at 6x, and a
    /// bar still exactly full changes nothing.
    /// </summary>
    public void FillCombo()
    {
        if (numberOfHiddenObjects > 0)
        {
            // Exact comparison with 0: the bar has to have reached 0, as after ResetCombo or a
            // fully drained bar, to start a new combo at 2x.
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
                combos.comboFull.fillAmount = 1f;
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
                combos.combo6x = true;
            }
        }       
        // The correct-answer sound plays on every call, even when numberOfHiddenObjects is 0 and
        // the combo does not change.
        SoundManager.Instance.SoundCorrectPlay();
    }

    /// <summary>
    /// Drains the bar by (1/3) * Time.deltaTime for each call, so called once per frame a full bar
    /// empties in about 3 seconds. Once it reaches 0 or below, all multiplier flags are cleared and
    /// the combo is over.
    /// </summary>
    public void ComboByTime()
    {
        if (combos.combo2x)
        {
            combos.comboFull.fillAmount -= (1f / 3f) * Time.deltaTime;
            if (combos.comboFull.fillAmount <= 0f)
            {
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
            }
        }
        else if (combos.combo3x)
        {
            combos.combo2x = false;
            combos.comboFull.fillAmount -= (1f / 3f) * Time.deltaTime;
            if (combos.comboFull.fillAmount <= 0f)
            {
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
            }
        }
        else if (combos.combo4x)
        {
            combos.combo2x = combos.combo3x = false;
            combos.comboFull.fillAmount -= (1f / 3f) * Time.deltaTime;
            if (combos.comboFull.fillAmount <= 0f)
            {
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
            }
        }
        else if (combos.combo5x)
        {
            combos.combo2x = combos.combo3x = combos.combo4x = false;
            combos.comboFull.fillAmount -= (1f / 3f) * Time.deltaTime;
            if (combos.comboFull.fillAmount <= 0f)
            {
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
            }
        }
        else if (combos.combo6x)
        {
            combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
            combos.comboFull.fillAmount -= (1f / 3f) * Time.deltaTime;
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

    #region WrongAnswerFunc
    /// <summary>
    /// Records a miss. It restarts the 2-second window, adds one to the miss count, and shows a
    /// pooled marker where the pointer is.
    /// </summary>
    public void WrongAnswer()
    {
        isWrongAnswer = true;
        timerForWrongAnswers = 2f;
        if (timerForWrongAnswers >= 0f)
        {
            numberOfWrongAnswers = numberOfWrongAnswers + 1;
        }
        // The ray origin is the world point under the mouse; only its x and y are used, with z
        // fixed at 20 for the marker.
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        Vector3 mousePos = ray.origin;

        GameObject wrongAnswer = WrongAnswerObjectPooler.instance.GetPooledObject();
        // When the pool has no free marker the method returns here, before the sound, the combo
        // reset and the hint reset.
        if (wrongAnswer == null)
        {
            return;
        }
        wrongAnswer.transform.position = new Vector3(mousePos.x, mousePos.y, 20f);
        wrongAnswer.transform.rotation = transform.rotation;
        wrongAnswer.SetActive(true);
        SoundManager.Instance.SoundWrongPlay();

        // A miss ends the combo at once and removes any shown hint, giving the hint button back.
        ResetCombo();
        DisableHint();
    }

    /// <summary>
    /// Clears the miss count and window and hides every active wrong-answer marker; it does nothing
    /// while the count is 0.
    /// </summary>
    public void ResetWrongAnswers()
    {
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

    public void PauseGameOnFiveWrongAnswers()
    {
        // Five misses, each within 2 seconds of the one before it, open the penalty pause; the
        // count and window are cleared first so the check does not fire again.
        if (numberOfWrongAnswers >= 5)
        {
            numberOfWrongAnswers = 0;
            timerForWrongAnswers = 0f;
            isWrongAnswer = false;            
            // PauseGame opens the normal pause menu and starts its animation wait. That menu is
            // then hidden and the penalty menu shown, which ends the wait at once.
            PauseGame();

            if (menus.pauseMenu.activeSelf)
            {
                menus.pauseMenu.SetActive(false);
            }

            menuManager.ShowMenu(menus.penaltyPauseMenu);
            // SendMessage calls the penalty script's Start method again by name, so the penalty
            // menu restarts each time it opens.
            scripts.penaltyPauseMenuScript.SendMessage("Start");
        }
    }
    #endregion  

    /// <summary>
    /// Clears every multiplier and empties the bar; WaitForAnimation, WrongAnswer, Hint and
    /// BuyCoins all use it.
    /// </summary>
    public void ResetCombo()
    {

        combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
        combos.comboFull.fillAmount = 0;
    }

    #region HintFunc
    /// <summary>
    /// Spends coins on a hint when none is showing: it deducts coinsForHint, saves the balance,
    /// plays the lost-coins animation from its start and points at the current target. With too few
    /// coins it opens the video-for-coins menu instead. Example: 50 coins and a cost of 20 leave 30
    /// saved in PlayerPrefs.
    /// </summary>
    public void Hint()
    {
        if (!hints.hintOn)
        {
            if (GeneralSettings.coins >= GeneralSettings.coinsForHint)
            {
                GeneralSettings.coins -= GeneralSettings.coinsForHint;
                PlayerPrefs.SetInt("coins", GeneralSettings.coins);
                PlayerPrefs.Save();
                hints.lostCoinsAnimator.Play(hints.lostCoinsState, -1, 0f);
                HintTheObject();
            }
            else
            {
                Debug.LogWarning("coins<: ");
                BuyCoins();
            }
        }
        // Runs even when a hint is already showing, so pressing the button always ends the combo.
        ResetCombo();
        SoundManager.Instance.SoundClickPlay();
    }    

    /// <summary>
    /// Marks the current target: the first child of "HiddenObjects" whose 2D collider is enabled,
    /// which is the object EnableCollider last made clickable. A pooled hint object goes to its x
    /// and y at z 20.
    /// </summary>
    void HintTheObject()
    {
        GameObject hiddenObjects = GameObject.Find("HiddenObjects");
        if (hiddenObjects != null)
        {
            int childs = hiddenObjects.transform.childCount;

            for (int i = 0; i < childs; i++)
            {
                if (hiddenObjects.transform.GetChild(i).collider2D.enabled == true)
                {
                    GameObject hintObject = HintObjectPooler.instance.GetPooledObject();
                    // With no free pooled hint the method returns with hintOn still false; the
                    // coins spent in Hint stay spent.
                    if (hintObject == null)
                    {
                        return;
                    }
                    // hintOn is set before the hint is shown so DisableHintAfterSeconds starts
                    // counting it down on the next frame.
                    hints.hintOn = true;
                    hintObject.transform.position = new Vector3(hiddenObjects.transform.GetChild(i).transform.position.x,
                        hiddenObjects.transform.GetChild(i).transform.position.y, 20f);
                    hintObject.transform.rotation = hiddenObjects.transform.GetChild(i).transform.rotation;
                    hintObject.SetActive(true);
                    // The button is disabled only when the hint really became active, so a hint
                    // can't be bought twice while one is showing.
                    if (hintObject.activeInHierarchy)
                    {
                        DisableBtnHint();
                    }
                    // Only one hint per purchase: the loop stops at the first enabled collider.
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
    /// Ends any hint at once and restores both timers. It re-enables the hint button without
    /// checking coins, unlike the timed path in DisableHintAfterSeconds.
    /// </summary>
    public void DisableHint()
    {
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
            EnableBtnHint();
        }
        else
        {
            Debug.LogWarning("hintsArray is null: " + hintsArray);
        }
    }

    /// <summary>
    /// Only enables the button; it never disables it when coins are short.
    /// </summary>
    void CheckCoinsForHint()
    {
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
    #endregion

    /// <summary>
    /// Opens the video-for-coins menu in place of a hint. Like a pause, it clears startGame, stops
    /// all coroutines and hides the active game, so VideoForCoinsYes and VideoForCoinsNo can start
    /// a fresh timer.
    /// </summary>
    private void BuyCoins()
    {
        try
        {
            menuManager.ShowMenu(menus.videoForCoinsMenu);
            Variables.startGame = false;
            // Stopping coroutines here is what lets both video answers start a new timer coroutine
            // without stopping anything themselves.
            StopAllCoroutines();
            Variables.pauseOn = true;

            if (GeneralSettings.currentLevel == 1)
            {
                switch (GeneralSettings.gameNumberInLevel[1])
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
            else if (GeneralSettings.currentLevel == 2)
            {
                switch (GeneralSettings.gameNumberInLevel[2])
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
            // Only a UnityException is caught and logged; other exception types pass through to
            // the caller.
            Debug.LogError("ex.Message: " + ex.Message);    
        }
    }

    /// <summary>
    /// Asks the ad helper to play the coin video, then resumes the round right away, in the same
    /// frame, by the same steps as ResumeGame, except that no coroutines are stopped here.
    /// </summary>
    public void VideoForCoinsYes()
    {
        BannerAndInterstital.Instance.WatcUnityAdsVideoForCoins();

        Variables.startGame = true;
        Variables.pauseOn = false;

        if (GeneralSettings.currentLevel == 1)
        {
            switch (GeneralSettings.gameNumberInLevel[1])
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
        else if (GeneralSettings.currentLevel == 2)
        {
            switch (GeneralSettings.gameNumberInLevel[2])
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
    /// Closes the video offer without an ad and resumes the round the same way as VideoForCoinsYes.
    /// </summary>
    public void VideoForCoinsNo()
    {
        Variables.startGame = true;
        Variables.pauseOn = false;

        if (GeneralSettings.currentLevel == 1)
        {
            switch (GeneralSettings.gameNumberInLevel[1])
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
        else if (GeneralSettings.currentLevel == 2)
        {
            switch (GeneralSettings.gameNumberInLevel[2])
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
      
    #region RaycastForColliders2D
    /// <summary>
    /// Returns the name of the object whose 2D collider is under screen point v, or an empty string
    /// for no hit. A zero-direction ray tests only that point, and disabled colliders are not hit,
    /// so only targets enabled by EnableCollider and other active colliders register.
    /// </summary>
    public string RaycastFunct2D(Vector3 v)
    {
        //Use the 2D Physics API.
        Vector2 v2 = Camera.main.ScreenToWorldPoint(v);
        //Raycast, which works with 2D colliders
        RaycastHit2D hit = Physics2D.Raycast(v2, Vector2.zero); //Vector2.zero - for 2d collider

        if (hit.collider != null)
        {
            return hit.transform.name;
        }
        else
        {
            return string.Empty;
        }
    }
    #endregion

    #region changeFontForRussian
    /// <summary>
    /// Swaps fonts on every Text that Resources.FindObjectsOfTypeAll returns, including inactive
    /// ones. It goes to russianFont when the "choosenLanguage" preference is "_rus" and back to
    /// normalFont otherwise. Each swap runs only when currentUsedFont shows the other font is in
    /// use, so it works once per change.
    /// </summary>
    public void changeFontForRussian()
    {
        if (PlayerPrefs.GetString("choosenLanguage") == "_rus")
        {

            if (currentUsedFont != russianFont)
            {
                currentUsedFont = russianFont;
                Text[] ts = Resources.FindObjectsOfTypeAll<Text>();
                foreach (Text t in ts)
                {
                    // Only texts using normalFont are switched; texts set to any other font keep
                    // it.
                    if (t.font == normalFont)
                    {
                        Debug.Log("font: " + t.font.name + " changed into: " + russianFont.name);
                        t.font = russianFont;
                    }
                }
            }
        }

        if (PlayerPrefs.GetString("choosenLanguage") != "_rus")
        {
            // When currentUsedFont is normalFont or unset, as on a first non-Russian run, no text
            // is touched.
            if (currentUsedFont == russianFont)
            {
                currentUsedFont = normalFont;
                Text[] ts = Resources.FindObjectsOfTypeAll<Text>();
                foreach (Text t in ts)
                {
                    if (t.font == russianFont)
                    {
                        Debug.Log("font: " + t.font.name + " changed into: " + normalFont.name);
                        t.font = normalFont;
                    }
                }
            }
        }
    }
    #endregion
}
