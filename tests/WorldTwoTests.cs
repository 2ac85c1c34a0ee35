/*
 * Drives world two of the game through simulated frames and taps, and checks scores, combos,
 * clocks, pause, hints, the video-for-coins offer and the wrong-tap penalty. Each test first
 * writes PlayerPrefs keys, then calls Play, which opens the chosen level by reflection from the
 * Slots name, so any pref that should affect the level must be set before Play. The helpers locate
 * objects by name in Engine.Objects and advance time with Engine.Frame and Engine.Run. The
 * assertions also read shared static state such as Variables.startGame and SoundManager.Instance.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// World two's levels, from the start through the world-two level buttons.
/// </summary>
public class WorldTwoTests : GameTest
{
    /// <summary>
    /// A slot index selects both the level and its mode: even indices are the normal levels Six to
    /// Ten and odd indices their time-attack variants, so slot 7 is "NineTA". Tests also build
    /// PlayerPrefs keys from these names, such as "levelEightGameNumber".
    /// </summary>
    static readonly string[] Slots = { "Six", "SixTA", "Seven", "SevenTA", "Eight", "EightTA", "Nine", "NineTA", "Ten", "TenTA" };

    /// <summary>Scene 0, the logo's start button, world two's card, then the level button of the slot, past the start delay.</summary>
    static void Play(int slot)
    {
        // Written before StartGame so the unlock is already stored when the menus start reading
        // prefs.
        PlayerPrefs.SetInt("worldTwoUnlocked", 1);
        StartGame();
        GameControllerMenu menu = Find<GameControllerMenu>();
        menu.LogoHolderStartBtn();
        menu.LoadWorldTwo(2);
        // The "TA" suffix is stripped to find the button method, so slots 6 and 7 both call
        // LoadLevelNine, with the slot (6 or 7) as its argument. If the method is renamed,
        // GetMethod returns null and Invoke throws a NullReferenceException.
        typeof(GameControllerMainMenu2).GetMethod("LoadLevel" + Slots[slot].Replace("TA", "")).Invoke(Find<GameControllerMainMenu2>(), new object[] { slot });
        Engine.Frame();
        Engine.Run(1.3f);
    }

    static GameObject Obj(string name)
    {
        // First throws if no object has this name; if several share it, the earliest in
        // Engine.Objects wins.
        return Engine.Objects.First(o => o.name == name);
    }

    static Text Clock()
    {
        return Obj("timeText").GetComponent<Text>();
    }

    /// <summary>The hidden objects the player can tap now (their colliders are on).</summary>
    static GameObject[] Listed()
    {
        // Results keep Engine.Objects order, so Listed()[0] is a fixed choice, and callers that
        // index it need at least one tappable object left.
        return Engine.Objects.Where(o => o.activeInHierarchy && o.GetComponent<HiddenObject>() != null && o.collider2D.enabled).ToArray();
    }

    static void AssertFourNamesListed()
    {
        string[] names = Enumerable.Range(1, 4).Select(i => Obj("item" + i + "text").GetComponent<Text>().text).OrderBy(n => n).ToArray();
        // Four distinct non-empty names means no label is blank and none is repeated.
        Assert.Equal(4, names.Distinct().Count(n => n != ""));
        // The sorted words of the tappable objects must equal the labels exactly, so there must
        // also be exactly four tappable objects.
        Assert.Equal(Listed().Select(o => o.GetComponent<HiddenObject>().translatedWord).OrderBy(n => n), names);
    }

    static GameObject Tap(GameObject target)
    {
        // Taps at the object's own x and y; the following frame lets the tap be handled before the
        // caller asserts.
        Engine.Tap(target.transform.position.x, target.transform.position.y);
        Engine.Frame();
        return target;
    }

    static void WrongTaps(int count)
    {
        for (int i = 0; i < count; i++)
        {
            // The tests use (1200, 650) as a point with no hidden object under it; the penalty
            // test expects the wrong-answer marker at exactly this x and y.
            Engine.Tap(1200, 650);
            Engine.Frame();
        }
    }

    static void RunUntil(Func<bool> done, float seconds = 40f)
    {
        // The condition is checked before each 1/60 s frame, so a condition that already holds
        // costs no frames, and a limit of 1.1 s allows about 66 frames before the timeout
        // assertion fails.
        for (float t = 0; !done(); t += 1f / 60f)
        {
            Assert.True(t < seconds, "timed out");
            Engine.Frame();
        }
    }

    [Fact]
    public void LevelNineTimeAttackScoresFindsUntilTheClockEndsThenSavesTheRoundAndTheStars()
    {
        PlayerPrefs.SetInt("levelNineTAUnlocked", 1);
        PlayerPrefs.SetInt("pointsInLevelNineTA", 1450000);
        PlayerPrefs.SetInt("highScoreInLevelNineTA", 40000);
        Play(7);
        GameControllerLevelNine level = Find<GameControllerLevelNine>();
        Assert.True(level.games.gameTA.activeSelf);
        Assert.Equal(31, Find<LevelNineTimeAttack>().hiddenObjectsInThisGame.Length);
        Assert.Equal(27, level.hiddenObjectsDictionary.Count);
        AssertFourNamesListed();
        // Three quick finds score combos X1, X2 and X3, worth 10000, 20000 and 30000 points, for
        // the 60000 checked below.
        for (int combo = 1; combo <= 3; combo++)
        {
            GameObject found = Tap(Listed()[0]);
            Assert.False(found.collider2D.enabled);
            Assert.Equal("X" + combo, level.bingos.bingoMultiplierText.text);
            Assert.Equal(found.transform.position, level.bingos.bingo.transform.position);
            AssertFourNamesListed();
        }
        Assert.Equal(60000, level.pointsSum);

        // The time-attack clock starts at 00:30, so the 40 s default limit is enough; the extra
        // frame that follows lets the end of the round be handled.
        RunUntil(() => level.timeText.text == "00:00");
        Engine.Frame();
        Assert.False(Variables.startGame);
        Assert.Equal(270, PlayerPrefs.GetInt("coins"));
        // 1450000 from the earlier rounds plus this round's 60000 gives 1510000.
        Assert.Equal(1510000, PlayerPrefs.GetInt("pointsInLevelNineTA"));
        Engine.Run(1.1f);
        HighScoreMenu finish = level.scripts.highScoreScript;
        Assert.True(level.menus.highScoreMenu.activeSelf);
        Assert.Equal(LanguageManager.pointsWon + " 60000", finish.pointsWonText.text);
        Assert.Equal(LanguageManager.coinsReward + " 20", finish.coinsRewardText.text);
        Assert.Equal(LanguageManager.highScore + " 60000", finish.highScoreText.text);
        Assert.Equal(3, PlayerPrefs.GetInt("starsWonLevelNineTA"));
        Assert.Equal(0.6f, PlayerPrefs.GetFloat("fillAmountForStarsInLevelNineTA"), 4);
        // The stored high score of 40000 is replaced because 60000 is higher.
        Assert.Equal(60000, PlayerPrefs.GetInt("highScoreInLevelNineTA"));
    }

    [Theory]
    [InlineData(1, 4)]
    [InlineData(4, 10)]
    [InlineData(5, 12)]
    public void ARoundOfLevelTenIsSavedAndTheMenusShowItsStars(int gameNumber, int objects)
    {
        foreach (string unlocked in Slots.Skip(1).Take(8))
        {
            PlayerPrefs.SetInt("level" + unlocked + "Unlocked", 1);
        }
        PlayerPrefs.SetInt("numberOfUnlockedLevelInWorldTwo", 9);
        PlayerPrefs.SetInt("levelTenGameNumber", gameNumber);
        PlayerPrefs.SetInt("pointsInLevelTen", 1900000);
        // These 5 stars plus the 3 won here give the world total of "8/50" checked at the end.
        PlayerPrefs.SetInt("starsWonLevelSix", 5);
        Play(8);
        GameControllerLevelTen level = Find<GameControllerLevelTen>();
        Assert.True(Obj("game" + gameNumber).activeSelf);
        AssertFourNamesListed();
        Engine.Run(1f);
        Assert.Equal("00:01", level.timeText.text);
        int points = 0, combo = 0;
        for (int k = 1; k <= objects; k++)
        {
            // Waiting 3.1 s before the second find ends the combo, so scoring restarts at X1. With
            // 4 objects the points are 10000 + 10000 + 20000 + 30000 = 70000. With 12 objects the
            // later finds run X1 to X6 and then stay at X6, for 10000 + 510000 = 520000.
            if (k == 2)
            {
                Engine.Run(3.1f);
                Assert.False(level.combos.combo2x);
                combo = 0;
            }
            GameObject found = Tap(Listed()[0]);
            combo = Math.Min(combo + 1, 6);
            points += combo * 10000;
            Assert.Equal(points, level.pointsSum);
            Assert.Equal("X" + combo, level.bingos.bingoMultiplierText.text);
            Assert.Equal(found.transform.position, level.bingos.bingo.transform.position);
            Assert.False(found.collider2D.enabled);
        }
        // Once every object is found, all four item labels are empty.
        Assert.Equal("", level.items.item1text.text + level.items.item2text.text + level.items.item3text.text + level.items.item4text.text);
        Assert.Equal(270, PlayerPrefs.GetInt("coins"));
        // The stored game number moves on by one, so the next visit to Level Ten opens the next
        // game.
        Assert.Equal(gameNumber + 1, PlayerPrefs.GetInt("levelTenGameNumber"));
        Assert.Equal(1900000 + points, PlayerPrefs.GetInt("pointsInLevelTen"));

        Engine.Run(1.1f);
        HighScoreMenu finish = level.scripts.highScoreScript;
        Assert.True(level.menus.highScoreMenu.activeSelf);
        Assert.Equal(LanguageManager.pointsWon + " " + points, finish.pointsWonText.text);
        Assert.Equal(LanguageManager.coinsReward + " 20", finish.coinsRewardText.text);
        Assert.Equal(LanguageManager.highScore + " " + points, finish.highScoreText.text);
        Assert.Equal(3, PlayerPrefs.GetInt("starsWonLevelTen"));
        Assert.Equal(0.6f, PlayerPrefs.GetFloat("fillAmountForStarsInLevelTen"), 4);
        Assert.Equal(points, PlayerPrefs.GetInt("highScoreInLevelTen"));

        level.menuManager.LoadScene("Menu");
        Engine.Frame();
        Engine.Run(2f);
        GameControllerMainMenu2 menu = Find<GameControllerMainMenu2>();
        // Index 8 is Level Ten's position in Slots, and the menu lists the same order.
        Assert.Equal("3/5", menu.numberOfStars[8].text);
        Assert.Equal(new[] { true, true, true, false, false }, menu.mainMenu2LevelTenBigStars.Select(s => s.activeSelf));
        Assert.Equal(1, PlayerPrefs.GetInt("levelTenTAUnlocked"));
        Assert.True(menu.playButtons[8].activeSelf);
        // Escape leaves for the screen that holds GameControllerWorlds, where the world two star
        // total is read.
        Engine.PressKey(KeyCode.Escape);
        Engine.Run(0.1f);
        Assert.Equal("8/50", Find<GameControllerWorlds>().starsInWorlds.worldTwoStars.text);
    }

    [Theory]
    [InlineData(0, 3, "game3")]
    [InlineData(1, 1, "gameTA")]
    [InlineData(2, 5, "game5")]
    [InlineData(3, 1, "gameTA")]
    [InlineData(4, 6, "game6")]
    [InlineData(5, 1, "gameTA")]
    [InlineData(6, 2, "game2")]
    [InlineData(7, 1, "gameTA")]
    [InlineData(8, 4, "game4")]
    [InlineData(9, 1, "gameTA")]
    public void PauseHidesTheRunningGameAndStopsTheClockAndResumeShowsIt(int slot, int gameNumber, string gameName)
    {
        // For odd slots this writes a key like "levelSixTAGameNumber", yet the game shown is still
        // gameTA.
        PlayerPrefs.SetInt("level" + Slots[slot] + "GameNumber", gameNumber);
        Play(slot);
        GameObject controller = GameObject.Find("GameController"), game = Obj(gameName);
        Assert.True(game.activeSelf);
        Engine.Run(1f);
        // A short pause and resume first, to check that the clock keeps normal speed after it.
        controller.SendMessage("PauseGame");
        Engine.Run(0.5f);
        controller.SendMessage("ResumeGame");
        int time = Seconds(Clock().text);
        Engine.Run(2.05f);
        Assert.True(game.activeSelf && Variables.startGame);
        // Math.Abs covers both directions: normal clocks count up and time-attack clocks count
        // down, and each moves 2 s in 2.05 s.
        Assert.Equal(2, Math.Abs(Seconds(Clock().text) - time));
        controller.SendMessage("PauseGame");
        Assert.True(Obj("pauseMenu").activeSelf);
        Assert.False(Variables.startGame);
        // The game object is hidden only after this delay, not at the moment of the pause.
        Engine.Run(1.1f);
        Assert.False(game.activeSelf);
        Assert.True(SoundManager.Instance.soundBackgroundMenu.isPlaying);
        Assert.False(SoundManager.Instance.soundBackgroundGameplay.isPlaying);
        string stopped = Clock().text;
        Engine.Run(2f);
        Assert.Equal(stopped, Clock().text);

        // On resume the game reappears at once, with no delay.
        controller.SendMessage("ResumeGame");
        Assert.True(game.activeSelf);
        Assert.True(Obj("gamePlayMenu").activeSelf);
        Assert.False(Obj("pauseMenu").activeSelf);
        Assert.True(SoundManager.Instance.soundBackgroundGameplay.isPlaying);
        Engine.Run(1.1f);
        Assert.NotEqual(stopped, Clock().text);
    }

    [Fact]
    public void HintTakesCoinsAndMarksTheFirstObjectToFindAndTheIdleButtonNudges()
    {
        // With 110 coins one hint leaves 60, so a hint costs 50.
        PlayerPrefs.SetInt("coins", 110);
        Play(7);
        GameControllerLevelNine level = Find<GameControllerLevelNine>();
        // About ten seconds without input make the hint button's nudge animation play once.
        Engine.Run(10.1f);
        Assert.Equal(1, level.hints.buttonHintAnimHolder.animation.playCount);
        Transform holder = level.games.gameTA.transform.Find("HiddenObjects");
        GameObject first = Enumerable.Range(0, holder.childCount).Select(i => holder.GetChild(i).gameObject).First(o => o.collider2D.enabled);

        level.Hint();
        Assert.Equal(60, PlayerPrefs.GetInt("coins"));
        GameObject marker = GameObject.FindGameObjectsWithTag("Hint").Single();
        // The marker takes the x and y of the first tappable child under HiddenObjects, with z set
        // to 20.
        Assert.Equal(new Vector3(first.transform.position.x, first.transform.position.y, 20), marker.transform.position);
        Assert.False(level.hints.btnHint.interactable);
        // The marker is still shown at 1.4 s and gone by 1.6 s, and the hint button is usable
        // again after that.
        Engine.Run(1.4f);
        Assert.True(marker.activeSelf);
        Engine.Run(0.2f);
        Assert.False(marker.activeSelf);
        Assert.True(level.hints.btnHint.interactable);
    }

    [Fact]
    public void WithTooFewCoinsTheHintOffersTheVideoYesOrNoResumesAndTheVideoPaysCoins()
    {
        // 30 coins is less than the 50 a hint costs, so Hint opens the video offer.
        PlayerPrefs.SetInt("coins", 30);
        PlayerPrefs.SetInt("levelEightGameNumber", 2);
        Play(4);
        GameObject controller = GameObject.Find("GameController"), game = Obj("game2"), offer = Obj("videoForCoinsMenu");
        // Both answers must pause the clock while the offer is open and restart it after the
        // answer.
        foreach (string answer in new[] { "VideoForCoinsYes", "VideoForCoinsNo" })
        {
            controller.SendMessage("Hint");
            Assert.True(offer.activeSelf);
            Assert.False(game.activeSelf);
            Engine.Run(1.1f);
            string stopped = Clock().text;
            Engine.Run(1f);
            Assert.Equal(stopped, Clock().text);
            controller.SendMessage(answer);
            Assert.False(offer.activeSelf);
            Assert.True(game.activeSelf);
            Assert.True(Obj("gamePlayMenu").activeSelf);
            Engine.Run(1.1f);
            Assert.NotEqual(stopped, Clock().text);
        }
        // Only the "Yes" answer sends the Android message, so exactly one such call is recorded.
        Assert.Single(AndroidJavaObject.Calls, c => c.Method == "PorukaOdUnity" && (string)c.Args[0] == "WatcUnityAdsVideoForCoins");
        Engine.SendApplicationPause(true);
        // The completion callback arrives between an application pause and resume; afterwards the
        // level stays loaded and the 30 coins grow to 80.
        GameObject.Find("RewardVideoManager").SendMessage("UnityAdsVideoCompleted", "true");
        Engine.SendApplicationPause(false);
        Engine.Run(0.7f);
        Assert.Equal("Level 8", Application.loadedLevelName);
        Assert.Equal(80, PlayerPrefs.GetInt("coins"));
    }

    [Theory]
    [InlineData(0)]
    [InlineData(2)]
    [InlineData(4)]
    [InlineData(6)]
    [InlineData(8)]
    public void AnAnswerToTheVideoOfferWithinASecondLeavesTheClockAtOneSecondASecond(int slot)
    {
        PlayerPrefs.SetInt("coins", 0);
        Play(slot);
        GameObject controller = GameObject.Find("GameController");
        Engine.Run(1.5f);
        controller.SendMessage("Hint");
        Engine.Run(0.2f);
        // The answer comes 0.2 s after the offer opens; the clock must then advance exactly 3 s
        // over 3.05 s.
        controller.SendMessage("VideoForCoinsNo");
        int time = Seconds(Clock().text);
        Engine.Run(3.05f);
        Assert.Equal(time + 3, Seconds(Clock().text));
    }

    [Fact]
    public void FiveQuickWrongTapsGiveThePenaltyThatEndsByItself()
    {
        PlayerPrefs.SetInt("levelTenGameNumber", 4);
        Play(8);
        GameControllerLevelTen level = Find<GameControllerLevelTen>();
        GameObject penalty = level.menus.penaltyPauseMenu;
        // One wrong tap places a marker and plays the wrong sound.
        WrongTaps(1);
        Assert.Equal(new Vector3(1200, 650, 20), GameObject.FindGameObjectsWithTag("WrongAnswer").Single().transform.position);
        Assert.True(SoundManager.Instance.soundWrong.isPlaying);
        WrongTaps(3);
        // After four wrong taps, a 2.1 s wait means four more taps still give no penalty.
        Engine.Run(2.1f);
        WrongTaps(4);
        Assert.False(penalty.activeSelf);
        // A correct find removes the wrong-answer markers and turns on the 2x combo.
        Tap(Listed()[0]);
        Assert.Empty(GameObject.FindGameObjectsWithTag("WrongAnswer"));
        Assert.True(level.combos.combo2x);
        // Four wrong taps clear the combo and its fill bar but do not yet start the penalty.
        WrongTaps(4);
        Assert.False(level.combos.combo2x);
        Assert.Equal(0f, level.combos.comboFull.fillAmount);
        Assert.False(penalty.activeSelf);

        // The fifth wrong tap in quick succession opens the penalty menu and stops the game
        // without opening the pause menu.
        WrongTaps(1);
        Assert.True(penalty.activeSelf);
        Assert.False(level.menus.pauseMenu.activeSelf);
        Assert.True(Variables.penaltyPauseOn);
        Assert.False(Variables.startGame);
        // The penalty closes by itself within 5.1 s and the game runs again, so the next find is
        // the second one in this round.
        Engine.Run(5.1f);
        Assert.False(penalty.activeSelf);
        Assert.True(level.menus.gamePlayMenu.activeSelf);
        Assert.True(level.games.game4.activeSelf);
        Tap(Listed()[0]);
        Assert.Equal(2, level.numberOfHiddenObjects);
    }

    [Theory]
    [InlineData(1)]
    [InlineData(3)]
    [InlineData(5)]
    [InlineData(7)]
    [InlineData(9)]
    public void TimeAttackClockCountsDownFromThirtyWithTheClockSoundAtTheEnd(int slot)
    {
        Play(slot);
        Text clock = Clock();
        Assert.True(Obj("gameTA").activeSelf);
        Assert.Equal("00:30", clock.text);
        Engine.Run(1f);
        Assert.Equal("00:29", clock.text);
        // The clock sound is still off at 00:05 and must start within 1.1 s, by 00:04.
        RunUntil(() => clock.text == "00:05");
        Assert.False(SoundManager.Instance.soundClock.isPlaying);
        RunUntil(() => clock.text == "00:04", 1.1f);
        Assert.True(SoundManager.Instance.soundClock.isPlaying);
        // From 00:04 the clock must reach 00:00 within 4.1 s.
        RunUntil(() => clock.text == "00:00", 4.1f);
    }
}
