/*
 * Plays world one's level scenes end to end through the test engine. Each test starts the game,
 * invokes the main menu's LoadLevel method for a level and slot, and waits out the level's 1.25 s
 * start. It then taps hidden objects, waits on the clock and checks scores, combos, hints, pauses,
 * penalties and what is saved to PlayerPrefs. The five level controllers are different types, so
 * Play returns the controller it finds as dynamic, and Game reads the running game by field name
 * through reflection, letting one test body cover every level. FindShown and FindAll play by
 * reading the word in a slot and tapping the matching active HiddenObject.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// World one's levels, from the start through the menu's level buttons.
/// </summary>
public class WorldOneTests : GameTest
{
    /// <summary>
    /// Play builds both the menu method name and the controller type name from these, so index
    /// level - 1 must stay in step with LoadLevelOne through LoadLevelFive.
    /// </summary>
    static readonly string[] Names = { "One", "Two", "Three", "Four", "Five" };
    /// <summary>
    /// Field names looked up on a level's games object; for a level without one of them, Game
    /// returns null.
    /// </summary>
    static readonly string[] GameNames = { "game1", "game2", "game3", "game4", "game5", "game6", "gameTA" };
    /// <summary>
    /// Tapping this point counts as a wrong answer in the tests below.
    /// </summary>
    static readonly Vector3 Background = new Vector3(1200, 650, 0);

    /// <summary>From the start through the level button of the slot, past the level's 1.25 s start.</summary>
    static dynamic Play(int level, int slot)
    {
        StartGame();
        // Reflection is used because each level has its own LoadLevel method; the slot picks the
        // entry in that level's menu, one frame lets the scene load, and 1.3 s of play covers the
        // 1.25 s start.
        typeof(GameControllerMainMenu).GetMethod("LoadLevel" + Names[level - 1]).Invoke(Find<GameControllerMainMenu>(), new object[] { slot });
        Engine.Frame();
        Engine.Run(1.3f);
        // FindObjectsOfTypeAll also returns inactive objects; matching by type name lets the same
        // code reach every level's controller.
        return Resources.FindObjectsOfTypeAll<MonoBehaviour>().First(c => c.GetType().Name == "GameControllerLevel" + Names[level - 1]);
    }

    static GameControllerLevelOne LevelOne(int game)
    {
        // The saved game number is read when the level starts, so it must be set before Play.
        PlayerPrefs.SetInt("levelOneGameNumber", game);
        return Play(1, 0);
    }

    static GameObject Game(object level, string name)
    {
        object games = level.GetType().GetField("games").GetValue(level);
        // The ?. turns a missing field into null, which the GameNames filters treat as not
        // running.
        return (GameObject)games.GetType().GetField(name)?.GetValue(games);
    }

    static Text[] Slots(dynamic level)
    {
        // The four visible word slots; an empty text means that slot has nothing left to find.
        return new Text[] { level.items.item1text, level.items.item2text, level.items.item3text, level.items.item4text };
    }

    static void Tap(Vector3 at)
    {
        Engine.Tap(at.x, at.y);
        // The frame after the tap lets the input be handled before the caller checks state.
        Engine.Frame();
    }

    /// <summary>Taps the hidden object whose name the slot shows.</summary>
    static GameObject FindShown(Text slot)
    {
        // Matches on translatedWord and skips inactive objects, so a word that also sits in a
        // hidden game is not tapped there; First throws if nothing matches.
        GameObject found = Resources.FindObjectsOfTypeAll<HiddenObject>().First(h => h.gameObject.activeInHierarchy && h.translatedWord == slot.text).gameObject;
        Tap(found.transform.position);
        return found;
    }

    static List<string> FindAll(Text[] slots, Text multiplier)
    {
        List<string> shown = new List<string>();
        // Taps the first filled slot each time and records the multiplier after each find; the
        // loop ends only when all four slots are empty, which in these tests is the end of the
        // round.
        while (slots.Any(s => s.text != ""))
        {
            FindShown(slots.First(s => s.text != ""));
            shown.Add(multiplier.text);
        }
        return shown;
    }

    [Theory]
    [InlineData(2, 120000, 1)]
    [InlineData(5, 470000, 3)]
    public void ARoundOfLevelOneScoresFindsWithTheComboThenSavesAndShowsTheFinishScreen(int game, int points, int stars)
    {
        GameControllerLevelOne level = LevelOne(game);
        Text[] slots = Slots(level);
        // Only the saved game is active, and the four slots start with four different words.
        Assert.Equal(new[] { "game" + game }, GameNames.Where(g => Game(level, g)?.activeSelf == true));
        Assert.Equal(4, slots.Select(s => s.text).Where(t => t != "").Distinct().Count());
        Engine.Run(2f);
        // The clock counts up from zero: 2 s of play reads "00:02".
        Assert.Equal("00:02", level.timeText.text);

        string word = slots[0].text;
        GameObject first = FindShown(slots[0]);
        // A first find scores 10000 at X1, moves the bingo effect onto the object, switches its
        // collider off so it can't be found again, refills the slot with a new word and starts the
        // 2x combo.
        Assert.Equal("X1", level.bingos.bingoMultiplierText.text);
        Assert.Equal(10000, level.pointsSum);
        Assert.Equal(first.transform.position, level.bingos.bingo.transform.position);
        Assert.False(first.GetComponent<Collider2D>().enabled);
        Assert.DoesNotContain(word, slots.Select(s => s.text));
        Assert.NotEqual("", slots[0].text);
        Assert.True(level.combos.combo2x);

        // A miss counts one wrong answer, leaves a WrongAnswer marker at the tap, plays the wrong
        // sound and empties the combo.
        Tap(Background);
        Assert.Equal(1, level.numberOfWrongAnswers);
        Assert.Contains(GameObject.FindGameObjectsWithTag("WrongAnswer"), m => m.transform.position.x == Background.x);
        Assert.Equal(1, SoundManager.Instance.soundWrong.playCount);
        Assert.Equal((0f, false), (level.combos.comboFull.fillAmount, level.combos.combo2x));

        // Because the miss broke the combo, the next find is back at X1; its 2x window is still
        // open at 2.9 s and gone by 3.05 s.
        FindShown(slots[0]);
        Assert.Equal("X1", level.bingos.bingoMultiplierText.text);
        Engine.Run(2.9f);
        Assert.True(level.combos.combo2x);
        Engine.Run(0.15f);
        Assert.False(level.combos.combo2x);
        // With finds one frame apart the combo never lapses, so the multiplier climbs by one per
        // find from X1 and stops at X6: X1, X2, …, X6, X6.
        List<string> multipliers = FindAll(slots, level.bingos.bingoMultiplierText);
        Assert.Equal(Enumerable.Range(1, multipliers.Count).Select(i => "X" + Math.Min(i, 6)), multipliers);
        Assert.Equal(points, level.pointsSum);
        // Finishing saves the next game number, the score and 270 coins, which is 250 plus the 20
        // coin reward shown below.
        Assert.Equal(game + 1, PlayerPrefs.GetInt("levelOneGameNumber"));
        Assert.Equal(270, PlayerPrefs.GetInt("coins"));
        Assert.Equal(points, PlayerPrefs.GetInt("pointsInLevelOne"));

        // The finish screen appears between 1 and 1.15 s after the last find and shows the score
        // as the high score; stars are saved with a fill of 0.2 each, so 3 stars store 0.6.
        Engine.Run(1f);
        Assert.False(level.menus.highScoreMenu.activeSelf);
        Engine.Run(0.15f);
        Assert.True(level.menus.highScoreMenu.activeSelf);
        HighScoreMenu finish = level.scripts.highScoreScript;
        Assert.Equal(LanguageManager.pointsWon + " " + points, finish.pointsWonText.text);
        Assert.Equal(LanguageManager.coinsReward + " 20", finish.coinsRewardText.text);
        Assert.Equal(LanguageManager.highScore + " " + points, finish.highScoreText.text);
        Assert.Equal(stars, PlayerPrefs.GetInt("starsWonLevelOne"));
        Assert.Equal(stars * 0.2f, PlayerPrefs.GetFloat("fillAmountForStarsInLevelOne"), 4);
        Assert.Equal(points, PlayerPrefs.GetInt("highScoreInLevelOne"));

        // Back in the menu, the level shows its stars out of 5 and as big star icons, and level
        // two is unlocked only at 3 stars or more.
        level.menuManager.LoadScene("Menu");
        Engine.Run(0.1f);
        GameControllerMainMenu menu = Find<GameControllerMainMenu>();
        Assert.Equal(stars + "/5", menu.numberOfStars[0].text);
        Assert.Equal(stars, menu.mainMenuLevelOneBigStars.Count(s => s.activeSelf));
        Assert.Equal(stars >= 3 ? 1 : 0, PlayerPrefs.GetInt("levelTwoUnlocked"));
    }

    [Fact]
    public void AHintCostsFiftyCoinsAndMarksTheFirstObjectToFindAndWithoutCoinsOpensTheVideoOffer()
    {
        // 60 coins pay for one 50 coin hint and leave too few for a second.
        PlayerPrefs.SetInt("coins", 60);
        GameControllerLevelOne level = LevelOne(2);
        Animation nudge = level.hints.buttonHintAnimHolder.animation;
        // The hint button nudge plays once, between 9.8 and 10.1 s after the start wait.
        Engine.Run(9.8f);
        Assert.Equal(0, nudge.playCount);
        Engine.Run(0.3f);
        Assert.Equal(1, nudge.playCount);

        // The marker goes to the first hidden object in game2 that still has its collider enabled,
        // at z 20, and the hint button stays locked while it shows; the marker disappears between
        // 1.45 and 1.55 s.
        level.Hint();
        Assert.Equal(10, PlayerPrefs.GetInt("coins"));
        Transform hidden = level.games.game2.transform.Find("HiddenObjects");
        Transform target = Enumerable.Range(0, hidden.childCount).Select(hidden.GetChild).First(t => t.collider2D.enabled);
        GameObject marker = GameObject.FindWithTag("Hint");
        Assert.Equal(new Vector3(target.position.x, target.position.y, 20f), marker.transform.position);
        Assert.False(level.hints.btnHint.interactable);
        Engine.Run(1.45f);
        Assert.True(marker.activeSelf);
        Engine.Run(0.1f);
        Assert.False(marker.activeSelf);

        // With 10 coins the hint charges nothing, opens the video offer and hides the running
        // game.
        level.Hint();
        Assert.Equal(10, PlayerPrefs.GetInt("coins"));
        Assert.True(level.menus.videoForCoinsMenu.activeSelf);
        Assert.False(level.games.game2.activeSelf);
    }

    [Fact]
    public void TheVideoOfferAsksTheActivityForTheVideoOnYesAndEitherAnswerResumesTheClock()
    {
        PlayerPrefs.SetInt("coins", 0);
        GameControllerLevelOne level = LevelOne(2);
        Engine.Run(1f);
        // With no coins the hint opens the offer and stops play, so the clock text stays the same
        // for 2 s.
        level.Hint();
        Assert.False(Variables.startGame);
        string time = level.timeText.text;
        Engine.Run(2f);
        Assert.Equal(time, level.timeText.text);

        // Yes sends WatcUnityAdsVideoForCoins through "PorukaOdUnity" and returns straight to
        // play, so the clock moves again.
        level.VideoForCoinsYes();
        Assert.Contains(AndroidJavaObject.Calls, c => c.Method == "PorukaOdUnity" && (string)c.Args[0] == "WatcUnityAdsVideoForCoins");
        Assert.True(level.menus.gamePlayMenu.activeSelf && level.games.game2.activeSelf && Variables.startGame);
        Engine.Run(2.05f);
        Assert.NotEqual(time, level.timeText.text);

        level.Hint();
        int calls = AndroidJavaObject.Calls.Count;
        time = level.timeText.text;
        // No sends nothing to the activity but resumes play the same way.
        level.VideoForCoinsNo();
        Assert.Equal(calls, AndroidJavaObject.Calls.Count);
        Assert.True(level.menus.gamePlayMenu.activeSelf && level.games.game2.activeSelf && Variables.startGame);
        Engine.Run(2.05f);
        Assert.NotEqual(time, level.timeText.text);
    }

    [Theory]
    [InlineData(1, 0, "game1")]
    [InlineData(2, 1, "game3")]
    [InlineData(2, 2, "gameTA")]
    [InlineData(3, 3, "game4")]
    [InlineData(3, 4, "gameTA")]
    [InlineData(4, 5, "game2")]
    [InlineData(4, 6, "gameTA")]
    [InlineData(5, 7, "game6")]
    [InlineData(5, 8, "gameTA")]
    public void PauseStopsTheClockAndHidesTheRunningGameAndResumeBringsBothBack(int number, int slot, string running)
    {
        // Time attack needs no saved game; other rows save the digit in the game's name, so for
        // "game3" running[4] - '0' gives 3.
        if (running != "gameTA")
        {
            PlayerPrefs.SetInt("level" + Names[number - 1] + "GameNumber", running[4] - '0');
        }
        dynamic level = Play(number, slot);
        GameObject game = Game(level, running);
        AudioSource gameplayMusic = SoundManager.Instance.soundBackgroundGameplay, menuMusic = SoundManager.Instance.soundBackgroundMenu;
        Engine.Run(1f);
        // A first pause and resume settle the level before the clock is measured: 2.05 s after the
        // resume the clock has moved exactly 2 s.
        level.PauseGame();
        Engine.Run(0.5f);
        level.ResumeGame();
        string time = level.timeText.text;
        Engine.Run(2.05f);
        Assert.True(game.activeSelf && Variables.startGame);
        Assert.Equal(2, Math.Abs(Seconds(level.timeText.text) - Seconds(time)));
        // Pausing shows the pause menu at once but hides the running game only between 0.9 and 1.1
        // s later, switches to the menu music and freezes the clock.
        level.PauseGame();
        Assert.True(level.menus.pauseMenu.activeSelf);
        Engine.Run(0.9f);
        Assert.True(game.activeSelf);
        Engine.Run(0.2f);
        Assert.False(game.activeSelf);
        time = level.timeText.text;
        Assert.True(menuMusic.isPlaying && !gameplayMusic.isPlaying);
        Engine.Run(2f);
        Assert.Equal(time, level.timeText.text);

        // Resume shows the game and the gameplay menu immediately, swaps the music back and
        // restarts the clock within 1.05 s.
        level.ResumeGame();
        Assert.True(game.activeSelf);
        Assert.True(level.menus.gamePlayMenu.activeSelf && !level.menus.pauseMenu.activeSelf);
        Assert.True(gameplayMusic.isPlaying && !menuMusic.isPlaying);
        Engine.Run(1.05f);
        Assert.NotEqual(time, level.timeText.text);
    }

    [Theory]
    [InlineData(1, 0)]
    [InlineData(2, 1)]
    [InlineData(3, 3)]
    [InlineData(4, 5)]
    [InlineData(5, 7)]
    public void AnAnswerToTheVideoOfferWithinASecondLeavesTheClockAtOneSecondASecond(int number, int slot)
    {
        // Answering the offer 0.2 s after it opened must leave a clock that moves 3 s in 3.05 s,
        // not faster, in every level.
        PlayerPrefs.SetInt("coins", 0);
        dynamic level = Play(number, slot);
        Engine.Run(1.5f);
        level.Hint();
        Engine.Run(0.2f);
        level.VideoForCoinsNo();
        int time = Seconds(level.timeText.text);
        Engine.Run(3.05f);
        Assert.Equal(time + 3, Seconds(level.timeText.text));
    }

    [Fact]
    public void FiveWrongTapsEachWithinTwoSecondsShowThePenaltyAndPlayResumesByItself()
    {
        GameControllerLevelOne level = LevelOne(2);
        // Four misses stay under the penalty; a find after them resets the count and clears the
        // markers.
        Action wrongTaps = () => Enumerable.Range(0, 4).ToList().ForEach(i => Tap(Background));
        wrongTaps();
        FindShown(Slots(level)[0]);
        Assert.Equal(0, level.numberOfWrongAnswers);
        Assert.Empty(GameObject.FindGameObjectsWithTag("WrongAnswer"));
        // Misses more than 2 s apart start a new count: after the 2.1 s wait, the next four misses
        // plus one more within 1.9 s bring on the penalty with the fifth.
        wrongTaps();
        Engine.Run(2.1f);
        wrongTaps();
        Engine.Run(1.9f);
        Assert.False(level.menus.penaltyPauseMenu.activeSelf);

        Tap(Background);
        // The penalty screen stops play without showing the pause menu and lifts itself between
        // 4.9 and 5.1 s, bringing back the gameplay menu and the game.
        Assert.True(level.menus.penaltyPauseMenu.activeSelf);
        Assert.False(level.menus.pauseMenu.activeSelf);
        Assert.False(Variables.startGame);
        Engine.Run(4.9f);
        Assert.True(level.menus.penaltyPauseMenu.activeSelf);
        Engine.Run(0.2f);
        Assert.False(level.menus.penaltyPauseMenu.activeSelf);
        Assert.True(level.menus.gamePlayMenu.activeSelf && level.games.game2.activeSelf && Variables.startGame);
    }

    [Theory]
    [InlineData(2, 2)]
    [InlineData(3, 4)]
    [InlineData(4, 6)]
    [InlineData(5, 8)]
    public void TheTimeAttackCountsDownFromThirtyWithTheClockSoundInTheLastFiveSeconds(int number, int slot)
    {
        dynamic level = Play(number, slot);
        AudioSource clock = SoundManager.Instance.soundClock;
        // Slots 2, 4, 6 and 8 open the time attack game, whose clock starts at "00:30" and counts
        // down.
        Assert.Equal(new[] { "gameTA" }, GameNames.Where(g => Game(level, g)?.activeSelf == true));
        Assert.Equal("00:30", level.timeText.text);
        // After 25.5 s it reads "00:05" with no tick yet; the tick starts by "00:04", and at
        // "00:00" the end sound plays and the tick stops.
        Engine.Run(25.5f);
        Assert.Equal("00:05", level.timeText.text);
        Assert.Equal(0, clock.playCount);
        Engine.Run(1f);
        Assert.Equal("00:04", level.timeText.text);
        Assert.Equal(1, clock.playCount);
        Engine.Run(5f);
        Assert.Equal("00:00", level.timeText.text);
        Assert.True(SoundManager.Instance.soundClockEnd.isPlaying && !clock.isPlaying);
    }

    [Theory]
    [InlineData(2, 1, "levelTwoGameNumber", 3)]
    [InlineData(3, 3, "levelThreeGameNumber", 6)]
    [InlineData(4, 5, "levelFourGameNumber", 2)]
    [InlineData(5, 7, "levelFiveGameNumber", 4)]
    public void TheSavedGameNumberPicksTheGameAndTheCallsOfAGameScriptWork(int number, int slot, string key, int game)
    {
        // The saved game number picks which game is active when the level starts.
        PlayerPrefs.SetInt(key, game);
        dynamic level = Play(number, slot);
        Assert.Equal(new[] { "game" + game }, GameNames.Where(g => Game(level, g)?.activeSelf == true));
        GameObject running = Game(level, "game" + game);
        HiddenObject[] objects = running.GetComponentsInChildren<HiddenObject>().Take(6).ToArray();
        Text[] slots = Slots(level);
        // Mapping each name to itself lets the slot texts be set to raw names below;
        // EnableCollider after each slot turns on only the colliders of shown words, leaving the
        // fifth and sixth objects off.
        level.hiddenObjectsDictionary = objects.ToDictionary(o => o.hiddenObjectName, o => o.hiddenObjectName);
        for (int i = 0; i < 4; i++)
        {
            slots[i].text = objects[i].hiddenObjectName;
            level.EnableCollider();
        }
        Assert.Equal(new[] { true, true, true, true, false, false }, objects.Select(o => o.collider2D.enabled));

        // Does a find by hand: the object is disabled and counted, then scored and replaced in
        // slot 0 by the next unused object, whose collider turns on while the slot animation
        // plays.
        objects[0].collider2D.enabled = false;
        level.numberOfHiddenObjects++;
        level.AddScore(10000);
        level.ChangeObjectInList(objects[0].hiddenObjectName, slots[0].text);
        level.FillCombo();
        Assert.Equal(objects[4].hiddenObjectName, slots[0].text);
        Assert.True(objects[4].collider2D.enabled);
        Assert.Equal("ItemsAnimation", level.items.item1AnimHolder.animation.lastPlayed);
        level.AddScore(10000);
        // Two AddScore calls of 10000 give 30000, not 20000, so the find steps between them also
        // affect the sum.
        Assert.Equal(30000, level.pointsSum);

        // A wrong answer empties the combo; ResetWrongAnswers zeroes the count and removes the
        // markers.
        level.WrongAnswer();
        Assert.Equal(1, level.numberOfWrongAnswers);
        Assert.Equal(0f, level.combos.comboFull.fillAmount);
        level.ResetWrongAnswers();
        Assert.Equal(0, level.numberOfWrongAnswers);
        Assert.Empty(GameObject.FindGameObjectsWithTag("WrongAnswer"));

        // With objects[0] found, the hint marks objects[1]; DisableHint removes the marker and
        // unlocks the button.
        level.Hint();
        Assert.Equal(objects[1].transform.position.x, GameObject.FindWithTag("Hint").transform.position.x);
        level.DisableHint();
        Assert.Null(GameObject.FindWithTag("Hint"));
        Assert.True(level.hints.btnHint.interactable);
    }

    [Fact]
    public void LeavingFromThePauseAndTheFinishScreenReturnsToTheMenuWithTheProgressKept()
    {
        GameControllerLevelOne level = LevelOne(2);
        // One find and one 50 coin hint, then leaving from the pause, keeps the spent coins: the
        // menu opens on level menu 1 and shows 200, 250 less 50.
        FindShown(Slots(level)[0]);
        level.Hint();
        level.PauseGame();
        Engine.Run(1.1f);
        level.menuManager.LoadScene("Menu");
        Engine.Frame();
        Assert.Equal("levelMenu_1,settingsSubMenu", string.Join(",", Scenes.ShownMenus().OrderBy(n => n)));
        Assert.Equal("200", Find<GameControllerMenu>().coins.text);

        // Slot 0 again runs game2, since leaving mid-round did not advance the game number.
        Find<GameControllerMainMenu>().LoadLevelOne(0);
        Engine.Frame();
        Engine.Run(1.3f);
        level = Find<GameControllerLevelOne>();
        Assert.True(level.games.game2.activeSelf);
        FindAll(Slots(level), level.bingos.bingoMultiplierText);
        // Waiting 1.2 s lets the finish screen show before leaving; the 20 coin reward brings 220,
        // and the saved game number moves to 3.
        Engine.Run(1.2f);
        level.menuManager.LoadScene("Menu");
        Engine.Frame();
        Assert.Equal("levelMenu_1,settingsSubMenu", string.Join(",", Scenes.ShownMenus().OrderBy(n => n)));
        Assert.Equal("220", Find<GameControllerMenu>().coins.text);
        Assert.Equal((3, 220), (PlayerPrefs.GetInt("levelOneGameNumber"), PlayerPrefs.GetInt("coins")));
    }
}
