/*
 * Drives the menu scene from a fresh start through the menu controllers' public button methods,
 * checking saved PlayerPrefs, the shown menus, texts, fonts, sounds and the calls recorded by
 * AndroidJavaObject. Each test seeds PlayerPrefs before StartGame so the menu reads them on load,
 * then advances with Engine.Frame or Engine.Run to check effects before and after their delays.
 * Shown joins the open menus' names in sorted order, so assertions ignore the order in which menus
 * opened.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The menu scene, from the start, through the buttons' own methods.
/// </summary>
public class MenuTests : GameTest
{
    static string Shown()
    {
        return string.Join(",", Scenes.ShownMenus().OrderBy(n => n));
    }

    /// <summary>
    /// PressKey holds the key for the next frame only, so the single Frame after it delivers
    /// exactly one Escape press to the game.
    /// </summary>
    static void Escape()
    {
        Engine.PressKey(KeyCode.Escape);
        Engine.Frame();
    }

    /// <summary>
    /// Matches on the first argument only and searches every call recorded so far, so a command
    /// sent earlier in the same test also counts.
    /// </summary>
    static bool Asked(string command)
    {
        return AndroidJavaObject.Calls.Any(c => c.Method == "PorukaOdUnity" && (string)c.Args[0] == command);
    }

    /// <summary>
    /// The position is zero-based over the root's child elements, so Xml("_ger", 2) is the third
    /// child of Language_ger.xml; a position past the end throws.
    /// </summary>
    static string Xml(string language, int position)
    {
        string file = Path.Combine(AppContext.BaseDirectory, "Resources", "XML", "Languages", "Language" + language + ".xml");
        return XElement.Load(file).Elements().ElementAt(position).Value;
    }

    [Fact]
    public void OpeningTheMenuShowsTheLogoHolderFirstAndLaterTheLevelMenuOfTheSavedWorld()
    {
        PlayerPrefs.SetInt("world", 1);
        PlayerPrefs.SetInt("coins", 120);
        StartGame();
        // The first opening counts one start and shows only the logo holder, even though a world
        // is saved.
        Assert.Equal(1, PlayerPrefs.GetInt("numberOfStarts"));
        Assert.Equal("logo", Shown());
        Assert.Equal("120", Find<GameControllerMenu>().coins.text);

        // Reopening Menu counts the second start and now goes straight to the saved world: the
        // stored 1 is zero-based, so level menu 2 opens.
        Find<MenuManager>().LoadScene("Menu");
        Engine.Frame();
        Assert.Equal(2, PlayerPrefs.GetInt("numberOfStarts"));
        Assert.Equal("levelMenu_2,settingsSubMenu", Shown());
    }

    [Theory]
    [InlineData("_fra", 0.8f)]
    [InlineData("_srb", 0.8f)]
    [InlineData("_pol", 0.8f)]
    [InlineData("_eng", 1f)]
    public void TheTitleShrinksForFrenchSerbianAndPolish(string language, float scale)
    {
        // The saved language picks both the title's scale, 0.8 for the three named languages and 1
        // for English, and its text, element 993 of that language's file.
        PlayerPrefs.SetString("choosenLanguage", language);
        StartGame();
        Assert.Equal(scale, Find<GameControllerMenu>().logoTexts.gameText.transform.localScale.x);
        Assert.Equal(Xml(language, 993), Find<GameControllerMenu>().logoTexts.gameText.text);
    }

    [Theory]
    [InlineData(0, false)]
    [InlineData(1, true)]
    public void StartButtonOpensTheWorldsAndClosesTheLogoHolder(int earlierStarts, bool interstitial)
    {
        PlayerPrefs.SetInt("numberOfStarts", earlierStarts);
        StartGame();
        GameControllerMenu menu = Find<GameControllerMenu>();
        menu.LogoHolderStartBtn();
        // The interstitial is asked for only when one earlier start was saved; on the very first
        // start it is not.
        Assert.Equal(interstitial, Asked("ShowInterstitialChartboostAdMob"));
        Assert.False(menu.startElements.logoEvent.gameObject.activeSelf);
        Assert.False(menu.startElements.crossEvent.gameObject.activeSelf);
        Assert.Equal("logo,settingsSubMenu,worldMenu", Shown());
        // The logo holder closes late: it is still active 0.4 s after the press and gone by 0.5 s.
        Engine.Run(0.4f);
        Assert.True(menu.menus.logo.activeSelf);
        Engine.Run(0.1f);
        Assert.Equal("settingsSubMenu,worldMenu", Shown());
    }

    [Theory]
    [InlineData(4, false)]
    [InlineData(5, true)]
    public void WorldTwoUnlocksAt35StarsOfWorldOne(int starsOfSeventhLevel, bool unlocked)
    {
        string[] names = { "One", "Two", "TwoTA", "Three", "ThreeTA", "Four", "FourTA", "Five", "FiveTA" };
        // Eight levels get 5 stars except the seventh (names[6], FourTA); the expected total is 30
        // plus its stars, so only seven of the eight count, giving 34 (locked) or 35 (unlocked).
        for (int i = 0; i < 8; i++)
        {
            PlayerPrefs.SetInt("starsWonLevel" + names[i], i == 6 ? starsOfSeventhLevel : 5);
        }
        PlayerPrefs.SetInt("numberOfUnlockedLevelInWorldOne", 7);
        PlayerPrefs.SetInt("starsInWorldTwo", 12);
        StartGame();
        GameControllerWorlds worlds = Find<GameControllerWorlds>();
        Find<GameControllerMenu>().LogoHolderStartBtn();
        Engine.Frame();
        int total = 30 + starsOfSeventhLevel;
        Assert.Equal(total + "/45", worlds.starsInWorlds.worldOneStars.text);
        Assert.Equal("12/50", worlds.starsInWorlds.worldTwoStars.text);
        Assert.Equal(total, PlayerPrefs.GetInt("starsInWorldOne"));
        Assert.Equal(unlocked, PlayerPrefs.HasKey("worldTwoUnlocked"));
        // After 2.5 s the lock info is hidden, the play button shown and the lock animation played
        // once, but only when world two is unlocked.
        Engine.Run(2.5f);
        Assert.Equal(!unlocked, worlds.lockInfo[0].activeSelf);
        Assert.Equal(unlocked, worlds.playButtons[0].activeSelf);
        Assert.Equal(unlocked ? 1 : 0, worlds.lockAnimation[0].playCount);
    }

    [Fact]
    public void ChoosingAWorldSavesItAndOpensItsLevelMenu()
    {
        StartGame();
        GameControllerMenu menu = Find<GameControllerMenu>();
        menu.LogoHolderStartBtn();
        Engine.Run(0.5f);
        menu.LoadWorldTwo(2);
        // The saved world is one less than the world opened: world two stores 1 and world one
        // stores 0.
        Assert.Equal(1, PlayerPrefs.GetInt("world"));
        Assert.Equal("levelMenu_2,settingsSubMenu", Shown());
        menu.LoadWorldOne(1);
        Assert.Equal(0, PlayerPrefs.GetInt("world"));
        Assert.Equal("levelMenu_1,settingsSubMenu", Shown());
    }

    [Fact]
    public void LevelMenusUnlockAtThreeStarsAndShowWhatIsNeeded()
    {
        PlayerPrefs.SetInt("starsWonLevelOne", 3);
        PlayerPrefs.SetInt("starsWonLevelTwo", 1);
        PlayerPrefs.SetInt("pointsInLevelOne", 45000);
        PlayerPrefs.SetFloat("fillAmountForStarsInLevelOne", 0.6f);
        PlayerPrefs.SetInt("starsWonLevelSix", 3);
        PlayerPrefs.SetInt("starsWonLevelSixTA", 2);
        StartGame();
        GameControllerMenu menu = Find<GameControllerMenu>();
        GameControllerMainMenu one = Find<GameControllerMainMenu>();
        GameControllerMainMenu2 two = Find<GameControllerMainMenu2>();
        menu.LogoHolderStartBtn();
        menu.LoadWorldOne(1);
        Engine.Frame();
        Assert.Equal(1, Variables.isLevelUnlocked[1]);
        Assert.Equal(1, PlayerPrefs.GetInt("levelTwoUnlocked"));
        Assert.Equal(2, PlayerPrefs.GetInt("numberOfUnlockedLevelInWorldOne"));
        // The stats call carries {1, 2} here and {2, 2} after world two, each time matching the
        // world's number and its unlocked count.
        Assert.Contains(AndroidJavaObject.Calls, c => c.Method == "SendFlurryStats" && ((int[])c.Args[0]).SequenceEqual(new[] { 1, 2 }));
        Assert.Equal("You need 3 stars to unlock this level", one.unlockNextLevelText[0].text);
        // Level two has 1 star, so its text asks for the 2 still missing to reach 3; in world two
        // the second level has 2 and asks for 1.
        Assert.Equal("You need 2 stars to unlock this level", one.unlockNextLevelText[1].text);
        Assert.All(one.unlockNextLevelText.Skip(2), t => Assert.Equal("Locked", t.text));
        Assert.Equal("Points to next star:" + 155000.ToString("##,#"), one.pointsToNextStarText[0].text);
        Assert.Equal(new[] { true, true, true, false, false }, one.mainMenuLevelOneBigStars.Select(s => s.activeSelf));
        Assert.Equal("3/5", one.numberOfStars[0].text);
        Assert.False(one.playButtons[0].activeSelf);
        Engine.Run(2f);
        Assert.True(one.playButtons[0].activeSelf);
        Assert.False(one.locks[0].activeSelf);
        Assert.Equal(1, one.lockAnimation[0].playCount);

        menu.LoadWorldTwo(2);
        Engine.Frame();
        Assert.Equal(1, PlayerPrefs.GetInt("levelSixTAUnlocked"));
        Assert.Equal(2, PlayerPrefs.GetInt("numberOfUnlockedLevelInWorldTwo"));
        Assert.Contains(AndroidJavaObject.Calls, c => c.Method == "SendFlurryStats" && ((int[])c.Args[0]).SequenceEqual(new[] { 2, 2 }));
        Assert.Equal("You need 1 stars to unlock this level", two.unlockNextLevelText[1].text);
        Assert.Equal("2/5", two.numberOfStars[1].text);
    }

    [Theory]
    [InlineData("LoadLevelOne", 0, 1)]
    [InlineData("LoadLevelTwo", 2, 2)]
    [InlineData("LoadLevelThree", 3, 3)]
    [InlineData("LoadLevelFour", 6, 4)]
    [InlineData("LoadLevelFive", 7, 5)]
    [InlineData("LoadLevelSix", 1, 6)]
    [InlineData("LoadLevelSeven", 2, 7)]
    [InlineData("LoadLevelEight", 5, 8)]
    [InlineData("LoadLevelNine", 6, 9)]
    [InlineData("LoadLevelTen", 9, 10)]
    public void LevelButtonsHideTheBannerAndLoadTheirLevel(string button, int slot, int level)
    {
        StartGame();
        GameControllerMenu menu = Find<GameControllerMenu>();
        menu.LogoHolderStartBtn();
        // Levels one to five are buttons on the first world's controller and six to ten on the
        // second's; the matching world is opened first.
        MonoBehaviour controller = level <= 5 ? Find<GameControllerMainMenu>() : Find<GameControllerMainMenu2>();
        if (level <= 5)
        {
            menu.LoadWorldOne(1);
        }
        else
        {
            menu.LoadWorldTwo(2);
        }
        Engine.Frame();
        // The method is found by name and given the slot; the slots differ from the level numbers,
        // and the test expects the slot stored as the current level but the method's own level
        // loaded a frame later.
        controller.GetType().GetMethod(button).Invoke(controller, new object[] { slot });
        Assert.True(Asked("HideBanner"));
        Assert.Equal(slot, level <= 5 ? GeneralSettings.currentLevel : GeneralSettings.world2CurrentLevel);
        Engine.Frame();
        Assert.Equal("Level " + level, Application.loadedLevelName);
    }

    [Fact]
    public void ChoosingALanguageSavesItAndSetsTheTextsAndFonts()
    {
        StartGame();
        GameControllerMenu menu = Find<GameControllerMenu>();
        menu.SetLanguageInMenu("_ger");
        Assert.Equal("_ger", PlayerPrefs.GetString("choosenLanguage"));
        Assert.Equal(Xml("_ger", 2), menu.logoTexts.startButton.text);
        Assert.Equal(Xml("_ger", 5), menu.worldsTexts.playButtons[1].text);
        Assert.Equal(Xml("_ger", 7), menu.levelsTexts.lockTexts[0].text);
        Assert.Equal(Xml("_ger", 20), menu.menuSettingsTexts.settings.text);
        Assert.Equal(Xml("_ger", 307), menu.videoElements.videoTitle.text);
        Assert.Equal(Xml("_ger", 23), menu.videoElements.videoYes.text);

        menu.SetLanguageInMenu("_rus");
        Assert.Equal(Xml("_rus", 10), menu.menuSettingsTexts.lngGerman.text);
        // Russian puts the Russian font on every loaded Text, and English puts the normal font
        // back on all of them.
        Assert.All(Resources.FindObjectsOfTypeAll<Text>(), t => Assert.Same(menu.russianFont, t.font));
        menu.SetLanguageInMenu("_eng");
        Assert.All(Resources.FindObjectsOfTypeAll<Text>(), t => Assert.Same(menu.normalFont, t.font));
    }

    [Fact]
    public void SettingsQuitAndEscapeStepBackThroughTheMenus()
    {
        StartGame();
        GameControllerMenu menu = Find<GameControllerMenu>();
        menu.LogoHolderStartBtn();
        Engine.Run(0.5f);
        menu.SettingsFromWorldsOrLevels();
        Assert.Equal("settings", Shown());
        Find<MenuManager>().ShowMenu(menu.menus.language);
        // Escape from the language menu returns to settings, and from settings to the world menu
        // it was opened over.
        Escape();
        Assert.Equal("settings", Shown());
        Escape();
        Assert.Equal("settingsSubMenu,worldMenu", Shown());
        menu.LoadWorldOne(1);
        menu.SettingsFromWorldsOrLevels();
        Escape();
        Assert.Equal("levelMenu_1,settingsSubMenu", Shown());
        Escape();
        Assert.Equal("settingsSubMenu,worldMenu", Shown());
        // Escape on the world menu opens the quit question; No returns to the world menu.
        Escape();
        Assert.Equal("quitMenu", Shown());
        menu.QuitGameNoButton();
        Assert.Equal("settingsSubMenu,worldMenu", Shown());
        // A second Escape closes the quit question again, so the pair leaves the world menu shown.
        Escape();
        Escape();
        Assert.Equal("settingsSubMenu,worldMenu", Shown());
        Escape();
        menu.QuitGameYesButton();
        Assert.True(Application.isQuitRequested);
    }

    [Fact]
    public void VideoForCoinsAsksForTheVideoAndReturnsToTheMenuItCameFrom()
    {
        StartGame();
        GameControllerMenu menu = Find<GameControllerMenu>();
        menu.LogoHolderStartBtn();
        Engine.Run(0.5f);
        menu.VideoForCoinsBtn();
        Assert.Equal("videoForCoinsMenu", Shown());
        menu.VideoForCoinsYes();
        Assert.True(Asked("WatcUnityAdsVideoForCoins"));
        Assert.Equal("settingsSubMenu,worldMenu", Shown());
        // The video is reported complete with the string "true"; from no saved coins the shown
        // total is 300 one frame later.
        RewardVideoManager.Instance.UnityAdsVideoCompleted("true");
        Engine.Frame();
        Assert.Equal("300", menu.coins.text);

        menu.LoadWorldOne(1);
        menu.VideoForCoinsBtn();
        menu.VideoForCoinsNo();
        Assert.Equal("levelMenu_1,settingsSubMenu", Shown());
        menu.VideoForCoinsBtn();
        Escape();
        Assert.Equal("levelMenu_1,settingsSubMenu", Shown());
    }

    [Fact]
    public void TheClockInTheMenuRestartsItsClick()
    {
        StartGame();
        AudioSource clock = SoundManager.Instance.soundClickOnClockInMenu;
        Find<GameControllerMenu>().ClickOnClockInMenuSound();
        Find<GameControllerMenu>().ClickOnClockInMenuSound();
        // The stub AudioSource counts each Play and never stops by itself, so two counted plays
        // mean each click started the sound again.
        Assert.True(clock.isPlaying);
        Assert.Equal(2, clock.playCount);
    }
}
