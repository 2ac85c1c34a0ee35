/*
 * Runs the fifth game of level one as a hidden-object round. Start gives each of the twelve
 * objects its translated name. After gameController.startGameTime, StartGame builds a shuffled
 * name dictionary on the shared GameControllerLevelOne and shows the first four names. While
 * Variables.startGame is true, Update handles clicks, checks for a win and lets the controller
 * pause after wrong answers. Each find scores points, places a bingo marker with the current combo
 * multiplier and hands the object to the controller's list. At twelve finds, progress, coins and
 * points are saved and the finish screen opens.
 */
using System.Collections.Generic;
using UnityEngine;

public class LevelOneGameFive : MonoBehaviour
{
    public GameControllerLevelOne gameController;
    
    /// <summary>
    /// Indices 0 to 11 are paired with fixed translations in Start, so the array needs at least
    /// twelve entries in that order.
    /// </summary>
    public GameObject[] hiddenObjectsInThisGame;

    /// <summary>
    /// Shuffled key order; the first four keys fill the four on-screen name slots.
    /// </summary>
    private List<string> keys;

    private string clickedOn;
    private string key;
    private string value;

    /// <summary>
    /// Passed to AddScore on each find; any combo scaling happens inside the controller.
    /// </summary>
    private int pointsPerObject;

    AnimatorStateInfo stateInfo;

    private void Start()
    {
        // Cleared to empty strings so the fields never hold null before the first click.
        clickedOn = key = value = string.Empty;

        pointsPerObject = 10000;

        hiddenObjectsInThisGame[0].GetComponent<HiddenObject>().translatedWord = LanguageManager.headStatue;
        hiddenObjectsInThisGame[1].GetComponent<HiddenObject>().translatedWord = LanguageManager.turtle;
        hiddenObjectsInThisGame[2].GetComponent<HiddenObject>().translatedWord = LanguageManager.greenBottle;
        hiddenObjectsInThisGame[3].GetComponent<HiddenObject>().translatedWord = LanguageManager.mask;
        hiddenObjectsInThisGame[4].GetComponent<HiddenObject>().translatedWord = LanguageManager.milkshake;
        hiddenObjectsInThisGame[5].GetComponent<HiddenObject>().translatedWord = LanguageManager.openSign;
        hiddenObjectsInThisGame[6].GetComponent<HiddenObject>().translatedWord = LanguageManager.iron;
        hiddenObjectsInThisGame[7].GetComponent<HiddenObject>().translatedWord = LanguageManager.blueBird;
        hiddenObjectsInThisGame[8].GetComponent<HiddenObject>().translatedWord = LanguageManager.compass;
        hiddenObjectsInThisGame[9].GetComponent<HiddenObject>().translatedWord = LanguageManager.womansShoe;
        hiddenObjectsInThisGame[10].GetComponent<HiddenObject>().translatedWord = LanguageManager.oldPhone;
        hiddenObjectsInThisGame[11].GetComponent<HiddenObject>().translatedWord = LanguageManager.rabbitToy;

        // StartGame runs through Invoke by method name, so renaming StartGame breaks this delayed
        // call.
        Invoke("StartGame", gameController.startGameTime);
    }

    void StartGame()
    {
        // Runs only when the saved game number for level one is 5; otherwise this component leaves
        // the scene untouched.
        if (GeneralSettings.gameNumberInLevel[0] == 5)
        {
            Variables.startGame = true;

            for (int i = 0; i < hiddenObjectsInThisGame.Length; i++)
            {
                // Every collider is turned off before the list is built, so no object can be
                // clicked until the controller enables colliders.
                hiddenObjectsInThisGame[i].collider2D.enabled = false;
            }

            // Dictionary.Add throws on a duplicate key, so each hiddenObjectName in this game must
            // be unique.
            gameController.hiddenObjectsDictionary = new Dictionary<string, string>(hiddenObjectsInThisGame.Length);

            for (int i = 0; i < hiddenObjectsInThisGame.Length; i++)
            {
                gameController.hiddenObjectsDictionary.Add(hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().hiddenObjectName,
                                                              hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().translatedWord);
            }

            gameController.hiddenObjectsDictionary = Randomness.ShuffleStringsDictionary(gameController.hiddenObjectsDictionary);

            // A list copy of the keys is taken after shuffling so the first four entries can be
            // read by index.
            keys = new List<string>(gameController.hiddenObjectsDictionary.Keys);
            gameController.items.item1text.text = gameController.hiddenObjectsDictionary[keys[0]];
            gameController.items.item2text.text = gameController.hiddenObjectsDictionary[keys[1]];
            gameController.items.item3text.text = gameController.hiddenObjectsDictionary[keys[2]];
            gameController.items.item4text.text = gameController.hiddenObjectsDictionary[keys[3]];


            // EnableCollider is called four times, the same count as the name slots filled above.
            for (int i = 0; i < 4; i++)
            {
                gameController.EnableCollider();
            }
        }
    }

    private void Update()
    {
        // Win clears startGame, which stops clicks, win checks and pause checks from the next
        // frame on.
        if (Variables.startGame)
        {
            FindHiddenObjects();
            Win();
            gameController.PauseGameOnFiveWrongAnswers();
        }
    }

    /// <summary>
    /// If uses finds all hidden objects in this level
    /// </summary>
    private void Win()
    {
        // Fires when the found count reaches 12. startGame is cleared first so the rewards below
        // are applied only once.
        if (GeneralSettings.gameNumberInLevel[0] == 5 && gameController.numberOfHiddenObjects == 12)
        {
            Variables.startGame = false;

            // After hidden object found (with small delay) open Finish Holder
            Invoke("CallFinishLevelHolder", 1.1f);

            // After the increment the saved game number is no longer 5, so StartGame and
            // FindHiddenObjects stay inactive for this game on later loads.
            GeneralSettings.gameNumberInLevel[0]++;
            GeneralSettings.coins += GeneralSettings.coinsAddedOnEndOfLevel;

            GeneralSettings.points[0] += gameController.pointsSum;

            PlayerPrefs.SetInt("levelOneGameNumber", GeneralSettings.gameNumberInLevel[0]);
            PlayerPrefs.SetInt("coins", GeneralSettings.coins);
            PlayerPrefs.SetInt("pointsInLevelOne", GeneralSettings.points[0]);

            PlayerPrefs.Save();
        }
    }

    void CallFinishLevelHolder()
    {
        gameController.ResetCombo();
        gameController.menuManager.ShowMenu(gameController.menus.highScoreMenu);
        // The finish screen is triggered through SendMessage by method name on the high-score
        // script.
        gameController.scripts.highScoreScript.SendMessage("FinishHolderInHighScoreMenu");
    }

    /// <summary>
    /// Mouse click
    /// </summary>
    private void FindHiddenObjects()
    {
        if (GeneralSettings.gameNumberInLevel[0] == 5)
        {
            if (Input.GetMouseButtonDown(0))
            {               
                // Both values come from a raycast at the same mouse position in the same frame,
                // and the click is handled only when they match.
                this.clickedOn = gameController.RaycastFunct2D(Input.mousePosition);
                string whatWasClicked = gameController.RaycastFunct2D(Input.mousePosition);

                if (clickedOn.Equals(whatWasClicked))
                {
                    // A click on "Background" counts as a wrong answer. "Buttons" is ignored so
                    // pause controls cost nothing. Any other name is treated as a hidden object.
                    if (whatWasClicked.Equals("Background"))
                    {
                        gameController.WrongAnswer();
                    }
                    else
                    {
                        //Pause buttons
                        if (whatWasClicked.Equals("Buttons"))
                        {
                            return;
                        }
             
                        // The hit object must have an "AnimationHolder" child and a HiddenObject
                        // component. Its collider is disabled so the same object cannot be counted
                        // twice.
                        GameObject.Find(whatWasClicked + "/AnimationHolder").animation.Play();
                        SetBingo(whatWasClicked);
                        GameObject.Find(whatWasClicked).collider2D.enabled = false;
                        gameController.numberOfHiddenObjects++;
                        gameController.AddScore(pointsPerObject);

                        key = GameObject.Find(whatWasClicked).GetComponent<HiddenObject>().hiddenObjectName;
                        value = GameObject.Find(whatWasClicked).GetComponent<HiddenObject>().translatedWord;
                        gameController.ChangeObjectInList(key, value);

                        // A correct find raises the combo, clears the wrong-answer streak and
                        // turns off any active hint.
                        gameController.FillCombo();
                        gameController.ResetWrongAnswers();
                        gameController.DisableHint();
                    }
                }
            }

            // Runs every frame while this game is active, not only on clicks, so the combo can
            // change with time.
            gameController.ComboByTime();
        }
    }

    /// <summary>
    /// Set bingo on found object
    /// </summary>
    /// <param name="result"></param>
    void SetBingo(string result)
    {
        // If the bingo animation is already in its state, it is restarted from time 0, so quick
        // consecutive finds replay it from the beginning. The marker then moves to the found
        // object.
        stateInfo = gameController.bingos.bingoAnimator.GetCurrentAnimatorStateInfo(0);
        if (stateInfo.nameHash == gameController.bingos.bingoStateHash)
        {
            gameController.bingos.bingoAnimator.Play(gameController.bingos.bingoStateHash, -1, 0f);
        }
        gameController.bingos.bingoAnimator.Play(gameController.bingos.bingoStateHash);

        gameController.bingos.bingo.transform.position = GameObject.Find(result).transform.position;

        // The label shows the first set combo flag from 2x up to 6x; with no flag set it shows X1.
        if (gameController.combos.combo2x)
        {
            gameController.bingos.bingoMultiplierText.text = "X2";
        }
        else if (gameController.combos.combo3x)
        {
            gameController.bingos.bingoMultiplierText.text = "X3";
        }
        else if (gameController.combos.combo4x)
        {
            gameController.bingos.bingoMultiplierText.text = "X4";
        }
        else if (gameController.combos.combo5x)
        {
            gameController.bingos.bingoMultiplierText.text = "X5";
        }
        else if (gameController.combos.combo6x)
        {
            gameController.bingos.bingoMultiplierText.text = "X6";
        }
        else
        {
            gameController.bingos.bingoMultiplierText.text = "X1";
        }
    }
}
