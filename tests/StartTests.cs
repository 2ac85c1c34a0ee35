/*
 * Drives the start scene through the test engine's frame stepping and checks what outlives scene
 * loads: saved progress, the language choice, sound switches, a single instance of each manager,
 * and the messages sent to the Android activity. Tests call StartGame or load scene 0 themselves,
 * step frames with Engine.Frame or Engine.Run, then read PlayerPrefs and the recorded
 * AndroidJavaObject calls. Asked and ReloadsStart are shared helpers: the first lists the string
 * argument of each recorded "PorukaOdUnity" call in order, the second steps frames until scene 0
 * shows up or the time runs out.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The start scene and the managers that live through the whole run.
/// </summary>
public class StartTests : GameTest
{
    static string[] Asked()
    {
        // Keeps only calls to "PorukaOdUnity", in recorded order, and casts each first argument to
        // string, so a call with a non-string first argument would throw here.
        return AndroidJavaObject.Calls.Where(c => c.Method == "PorukaOdUnity").Select(c => (string)c.Args[0]).ToArray();
    }

    /// <summary>Runs frames for that long; true if scene 0 was loaded on the way.</summary>
    static bool ReloadsStart(float seconds)
    {
        // Steps at 1/60 s, so 1f is about 60 frames; the check follows each frame, so a reload on
        // the last step still counts.
        for (float t = 0f; t < seconds; t += 1f / 60f)
        {
            Engine.Frame();
            if (Application.loadedLevel == 0)
            {
                // Returns at the first frame where scene 0 is loaded, so no later frames are run.
                return true;
            }
        }
        return false;
    }

    [Fact]
    public void StartLoadsProgressKeepsOneOfEachManagerAndGoesOnToTheMenu()
    {
        Application.LoadLevel(0);
        // After one frame with no saved progress, the start scene has filled in the defaults: 250
        // coins, the first level of each world unlocked, and the star point tables.
        Engine.Frame();
        Assert.Equal(250, GeneralSettings.coins);
        Assert.Equal(1, GeneralSettings.numberOfUnlockedLevelInWorldOne);
        Assert.Equal(1, GeneralSettings.numberOfUnlockedLevelInWorldTwo);
        Assert.Equal(new[] { 1, 0 }, Variables.isLevelUnlocked.Take(2));
        Assert.Equal(1, Variables.isWorld2LevelUnlocked[0]);
        Assert.Equal(40000, GeneralSettings.pointsForFirstStarInLevel[0]);
        Assert.Equal(5100000, GeneralSettings.world2PointsForFifthStarInLevel[8]);
        // Held to compare after the reload below; the start scene moves on to scene 1, "Menu",
        // within two more frames.
        GeneralSettings settings = GeneralSettings.Instance;
        Engine.Frame();
        Engine.Frame();
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal("Menu", Application.loadedLevelName);
        // Unity objects convert to false once destroyed, so this checks that the settings object
        // survived the switch to the menu.
        Assert.True(settings);

        // Changed coins must survive a second load of the start scene, and afterwards only one of
        // each manager exists, with the same GeneralSettings instance as before.
        GeneralSettings.coins = 90;
        Application.LoadLevel(0);
        Engine.Frame();
        Assert.Equal(90, GeneralSettings.coins);
        Assert.Single(Resources.FindObjectsOfTypeAll<GeneralSettings>());
        Assert.Single(Resources.FindObjectsOfTypeAll<SoundManager>());
        Assert.Single(Resources.FindObjectsOfTypeAll<LanguageManager>());
        Assert.Single(Resources.FindObjectsOfTypeAll<BannerAndInterstital>());
        Assert.Single(Resources.FindObjectsOfTypeAll<RewardVideoManager>());
        Assert.Same(settings, GeneralSettings.Instance);
    }

    [Theory]
    [InlineData(null, SystemLanguage.French, "_fra")]
    [InlineData(null, SystemLanguage.Russian, "_rus")]
    [InlineData(null, SystemLanguage.Unknown, "_eng")]
    [InlineData("_ger", SystemLanguage.French, "_ger")]
    public void LanguageComesFromTheSavedChoiceOrTheSystem(string saved, SystemLanguage system, string suffix)
    {
        // Null means no saved choice, so the suffix has to come from the system language, with
        // Unknown falling back to "_eng"; a saved "_ger" wins over a French system.
        if (saved != null)
        {
            PlayerPrefs.SetString("choosenLanguage", saved);
        }
        Application.systemLanguage = system;
        StartGame();
        Assert.Equal(suffix, PlayerPrefs.GetString("choosenLanguage"));
        // The expected texts come from the language XML beside the test binaries, read by element
        // position: the third element for the start button and the 994th for livingRoom.
        string file = Path.Combine(AppContext.BaseDirectory, "Resources", "XML", "Languages", "Language" + suffix + ".xml");
        XElement[] texts = XElement.Load(file).Elements().ToArray();
        Assert.Equal(texts[2].Value, LanguageManager.startButton);
        Assert.Equal(texts[993].Value, LanguageManager.livingRoom);
    }

    [Fact]
    public void SoundSwitchesAreReadSavedAndKept()
    {
        // A saved 0 for soundOnOff silences the click but not the menu music, which still plays
        // after the start.
        PlayerPrefs.SetInt("soundOnOff", 0);
        StartGame();
        SoundManager sound = SoundManager.Instance;
        Assert.True(sound.soundBackgroundMenu.isPlaying);
        sound.SoundClickPlay();
        Assert.Equal(0, sound.soundClick.playCount);

        Image button = new GameObject("Button").AddComponent<Image>();
        SpriteRenderer on = new GameObject("On").AddComponent<SpriteRenderer>(), off = new GameObject("Off").AddComponent<SpriteRenderer>();
        on.sprite = new Sprite();
        off.sprite = new Sprite();
        // ToggleSound flips the saved switch to 1 and puts the "on" sprite on the button; after
        // that a click plays.
        sound.ToggleSound(button, on, off);
        Assert.Equal(1, PlayerPrefs.GetInt("soundOnOff"));
        Assert.Same(on.sprite, button.sprite);
        sound.SoundClickPlay();
        Assert.Equal(1, sound.soundClick.playCount);

        // ToggleMusic stores 0 for musicOnOff and shows the "off" sprite, so asking for menu music
        // then leaves it stopped.
        sound.ToggleMusic(button, on, off);
        Assert.Equal(0, PlayerPrefs.GetInt("musicOnOff"));
        Assert.Same(off.sprite, button.sprite);
        sound.BackgroundMenuMusicPlay();
        Assert.False(sound.soundBackgroundMenu.isPlaying);
    }

    [Fact]
    public void AdsAndStatisticsGoToTheAndroidActivity()
    {
        Application.LoadLevel(0);
        Engine.Frame();
        // Nothing goes to the activity on the first frame; the banner requests arrive within 0.1
        // s, ShowBanner before LoadBanner.
        Assert.Empty(Asked());
        Engine.Run(0.1f);
        Assert.Equal(new[] { "ShowBanner", "LoadBanner" }, Asked());

        BannerAndInterstital ads = BannerAndInterstital.Instance;
        ads.HideBanner();
        // Each ad call sends its own name through the same channel; interstitialShown is reset
        // between the two interstitials so each one is checked alone.
        ads.ShowInterstitialChartboostAdMob();
        Assert.True(GeneralSettings.interstitialShown);
        GeneralSettings.interstitialShown = false;
        ads.ShowInterstitialFacebookAdMob();
        Assert.True(GeneralSettings.interstitialShown);
        ads.WatcUnityAdsVideoForCoins();
        Assert.True(GeneralSettings.isRewardVideoClicked);
        Assert.Equal(new[] { "ShowBanner", "LoadBanner", "HideBanner", "ShowInterstitialChartboostAdMob", "ShowInterstitialFacebookAdMob", "WatcUnityAdsVideoForCoins" }, Asked());

        ads.SendFlurryStats(2, 3);
        ads.SendNotificationToUser(4);
        // ^2 and ^1 index from the end: SendFlurryStats passes its two numbers as one int array,
        // and SendNotificationToUser is the last call, with 4 as its argument.
        Assert.Equal(new[] { 2, 3 }, (int[])AndroidJavaObject.Calls[^2].Args[0]);
        Assert.Equal("SendNotificationToUser", AndroidJavaObject.Calls[^1].Method);
        Assert.Equal(4, AndroidJavaObject.Calls[^1].Args[0]);
    }

    [Fact]
    public void RewardVideoCreditsCoinsOnlyWhenCompleted()
    {
        StartGame();
        // Only the string "true" credits the reward: "false" leaves 250 coins and the flag unset,
        // while "true" adds 50 coins, saves 300 and sets rewardVideoShown.
        RewardVideoManager.Instance.UnityAdsVideoCompleted("false");
        Assert.Equal(250, GeneralSettings.coins);
        Assert.False(GeneralSettings.rewardVideoShown);
        RewardVideoManager.Instance.UnityAdsVideoCompleted("true");
        Assert.Equal(300, GeneralSettings.coins);
        Assert.Equal(300, PlayerPrefs.GetInt("coins"));
        Assert.True(GeneralSettings.rewardVideoShown);
    }

    [Fact]
    public void BackFromTheBackgroundReloadsTheStartUnlessAnAdWasShown()
    {
        StartGame();
        // Going to the background and quitting each send a notification with argument 1, so two
        // such calls are recorded.
        Engine.SendApplicationPause(true);
        Engine.SendApplicationQuit();
        Assert.Equal(2, AndroidJavaObject.Calls.Count(c => c.Method == "SendNotificationToUser" && (int)c.Args[0] == 1));

        // A resume right after an interstitial does not reload the start scene and clears
        // interstitialShown; the same holds for rewardVideoShown after a completed reward video.
        BannerAndInterstital.Instance.ShowInterstitialChartboostAdMob();
        Engine.SendApplicationPause(false);
        Assert.False(ReloadsStart(1f));
        Assert.False(GeneralSettings.interstitialShown);

        BannerAndInterstital.Instance.WatcUnityAdsVideoForCoins();
        RewardVideoManager.Instance.UnityAdsVideoCompleted("true");
        Engine.SendApplicationPause(false);
        Assert.False(ReloadsStart(1f));
        Assert.False(GeneralSettings.rewardVideoShown);

        // A plain resume reloads the start scene after a delay: not within 0.55 s, but within the
        // next 0.1 s.
        Engine.SendApplicationPause(false);
        Assert.False(ReloadsStart(0.55f));
        Assert.True(ReloadsStart(0.1f));
    }

    [Fact]
    public void BannerLoadedMakesRoomForTheBanner()
    {
        StartGame();
        AdManager ad = GameObject.Find("AdManager").GetComponent<AdManager>();
        // "true" marks the banner as shown and shrinks and shifts menu parts to leave room: logo
        // and level menu at scale 0.8, the level rect moved to y -65, and the cross promo moved to
        // (640, -120) at scale 1.4.
        ad.BannerLoadedMessageFromAndroid("true");
        Assert.True(GeneralSettings.bannerShown);
        Assert.Equal(0.8f, ad.logo.transform.localScale.x);
        Assert.Equal(0.8f, ad.levelMenu_2.transform.localScale.x);
        Assert.Equal(new Vector2(0f, -65f), ad.rectLevel_1.anchoredPosition);
        Assert.Equal(new Vector2(50f, -155f), ad.exitBtnLngMenu.anchoredPosition);
        Assert.Equal(new Vector2(640f, -120f), ad.crossPromo.anchoredPosition);
        Assert.Equal(1.4f, ad.crossPromo.localScale.x);

        // After "false" the flag clears, while worldMenu still reads scale 0.8.
        ad.BannerLoadedMessageFromAndroid("false");
        Assert.False(GeneralSettings.bannerShown);
        Assert.Equal(0.8f, ad.worldMenu.transform.localScale.x);
    }

    [Fact]
    public void MenuManagerShowsOneMenuAtATimeAndLoadsScenes()
    {
        StartGame();
        MenuManager manager = Find<MenuManager>();
        GameControllerMenu menu = Find<GameControllerMenu>();
        // ShowMenu hides whatever it showed before, so after two calls only settings is active
        // among the tracked disabledObjects.
        manager.ShowMenu(menu.menus.worldMenu);
        manager.ShowMenu(menu.menus.settings);
        Assert.Equal(new[] { menu.menus.settings }, manager.disabledObjects.Where(o => o.activeSelf));
        manager.DisableObject(menu.menus.logo);
        manager.EnableObject(menu.menus.settingsSubMenu);
        // EnableObject and DisableObject accept null without error.
        manager.EnableObject(null);
        manager.DisableObject(null);
        Assert.Equal("settings,settingsSubMenu", string.Join(",", Scenes.ShownMenus().OrderBy(n => n)));

        // Loading "Menu" counts as a second start and destroys this MenuManager, which Unity's
        // bool conversion reports as false.
        manager.LoadScene("Menu");
        Engine.Frame();
        Assert.Equal(2, GeneralSettings.numberOfStarts);
        Assert.False(manager);
    }
}
