/*
 * Runs the menu scene. Awake counts menu starts, requests the banner, picks which panel opens
 * first and shows the coin total. Start then writes localized strings into every menu label
 * through SetLanguageInMenu. All navigation goes through MenuManager's ShowMenu, EnableObject and
 * DisableObject. Static fields in Variables (firstRun, settingsWorlds, settingsLevels) and
 * GeneralSettings (currentWorld, coins, numberOfStarts) carry state between scenes and between
 * handlers. Update polls Escape every frame and maps it to a back step that depends on which panel
 * is active. Language and world choices are saved to PlayerPrefs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Inspector-assigned labels of the settings and language panels; SetLanguageInMenu overwrites
/// their text each time the language changes.
/// </summary>
[Serializable]
public class MenuSettingsTexts
{
    public Text lngEnglish;
    public Text lngFrench;
    public Text lngGerman;
    public Text lngRussian;
    public Text lngItalian;
    public Text lngSpanish;
    public Text lngPortuguese;
    public Text lngArabic;
    public Text lngTurkish;
    public Text lngPolish;
    public Text lngSerbian;
    public Text selectYourLanguage;
    public Text settings;
    public Text languageBtn;
    public Text quitGame;
    public Text quitYes;
    public Text quitNo;
}

/// <summary>
/// Root objects of the scene's panels. QuitGame tests their activeSelf in a fixed order to decide
/// what Escape does.
/// </summary>
[Serializable]
public class MenusInMenuScene
{
    public GameObject logo;
    public GameObject worldMenu;
    public GameObject settings;
    public GameObject language;
    public GameObject levelMenu_1;
    public GameObject levelMenu_2;
    public GameObject settingsSubMenu;
    public GameObject quitMenu;
    public GameObject videoForCoinsMenu;
}

/// <summary>
/// Animation-event components on the logo holder; LogoHolderStartBtn closes both before the logo
/// object is disabled.
/// </summary>
[Serializable]
public class StartBtnElements
{
    public LogoAnimationAnimEvent logoEvent;
    public CrossPromotionAnimEvent crossEvent;
}

/// <summary>
/// Labels of the video-for-coins prompt; the yes and no labels reuse the quit dialog's localized
/// strings.
/// </summary>
[Serializable]
public class VideoForCoinsElements
{
    public Text videoTitle;
    public Text videoYes;
    public Text videoNo;
}

/// <summary>
/// Connects button handlers and the Escape key to panel switches, ad calls and sounds for the menu
/// scene.
/// </summary>
public class GameControllerMenu : MonoBehaviour
{
    // Logo Holder
    public Logo logoTexts;
  
    // Worlds menu
    public WorldsTexts worldsTexts;
    // Main menu
    public LevelsTexts levelsTexts;
    // Settings menu
    public MenuSettingsTexts menuSettingsTexts;
    // All menus
    public MenusInMenuScene menus;
    // Buttons for Start Holder
    public StartBtnElements startElements;
    // Buttons for Video for Coins
    public VideoForCoinsElements videoElements;

    public RectTransform rectLevel_1;
    public RectTransform rectLevel_2;
    public RectTransform exitBtnSubMenu;
    public RectTransform exitBtnLngMenu;
    public RectTransform exitBtnSettingsMenu;

    // Scripts
    public GameControllerWorlds gameControllerWorlds;
    public GameControllerMainMenu gameControllerMainMenu;
    public GameControllerMainMenu2 gameControllerMainMenu2;
    public MenuManager menuManagerScript;

    // Coins
    public Text coins;

    // Change font for Russian
    public Font normalFont;
    public Font russianFont;
    /// <summary>
    /// Records which of the two fonts was last applied, so changeFontForRussian rescans texts only
    /// when the saved language crosses into or out of "_rus".
    /// </summary>
    public Font currentUsedFont;

    private void Awake()
    {
        // Incremented on every Awake of this scene, not only on app launch, and saved at once;
        // LogoHolderStartBtn reads it to skip the interstitial on the first pass.
        GeneralSettings.numberOfStarts++;
        PlayerPrefs.SetInt("numberOfStarts", GeneralSettings.numberOfStarts);

        // The banner is requested on every load of the menu scene.
        BannerAndInterstital.Instance.ShowBanner();

        // When a banner was already shown, the AdManager object, found by name, is given the same
        // loaded message it would receive from Android.
        if (GeneralSettings.bannerShown)
        {
            GameObject.Find("AdManager").GetComponent<AdManager>().BannerLoadedMessageFromAndroid("true");
        }

        //Logo Holder logo size fix
        switch (LanguageManager.choosenLanguage)
        {
            // The game title is scaled to 0.8 only for these three language codes; every other
            // code keeps the scale set in the scene.
            case "_fra":
                logoTexts.gameText.gameObject.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                break;
            case "_srb":
                logoTexts.gameText.gameObject.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                break;
            case "_pol":
                logoTexts.gameText.gameObject.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                break;
        }

        //Run Logo Holder first time

        if (Variables.firstRun)
        {
            // Cleared so that later loads of the menu in the same session skip the logo holder and
            // open a level menu directly.
            Variables.firstRun = false;

            if (!menus.logo.activeSelf)
            {
                menus.logo.SetActive(true);
            }
            // MenuManager is told which panel is current, because ShowMenu later switches away
            // from it.
            menuManagerScript.CurrentMenu = menus.logo.GetComponent<Menu>();
        }
        else
        {
            if (menus.logo.activeSelf)
            {
                menus.logo.SetActive(false);
            }

            // World index 0 opens levelMenu_1 and index 1 opens levelMenu_2. Any other value
            // deactivates the logo and activates no level menu here.
            if (GeneralSettings.currentWorld == 0)
            {
                //Show Main menu in first world
                if (!menus.levelMenu_1.activeSelf)
                {
                    menus.levelMenu_1.SetActive(true);
                }
                menuManagerScript.CurrentMenu = menus.levelMenu_1.GetComponent<Menu>();

                //If main menu is in Hierarchy show settings button
                menuManagerScript.EnableObject(menus.settingsSubMenu);
            }
            else if (GeneralSettings.currentWorld == 1)
            {
                //Show Main menu in second world
                if (!menus.levelMenu_2.activeSelf)
                {
                    menus.levelMenu_2.SetActive(true);
                }
                menuManagerScript.CurrentMenu = menus.levelMenu_2.GetComponent<Menu>();

                //If main menu is in Hierarchy show settings button
                menuManagerScript.EnableObject(menus.settingsSubMenu);
            }
        }

        //Coins
        coins.text = GeneralSettings.coins.ToString();
    }

    private void Start()
    {
        // Menu music starts and the in-game background music stops, so returning from a level does
        // not leave both playing.
        SoundManager.Instance.BackgroundMenuMusicPlay();
        SoundManager.Instance.BackgroundMusicStop();

        //Choose languages
        SetLanguageInMenu(LanguageManager.choosenLanguage);

    }

    /// <summary>
    /// Set Languages for Menu
    /// </summary>
    /// <param name="choosenLanguage"></param>
    public void SetLanguageInMenu(string choosenLanguage)
    {

        // The code is stored and saved right away, and changeFontForRussian later reads it back
        // from PlayerPrefs rather than from the parameter.
        LanguageManager.choosenLanguage = choosenLanguage;
        PlayerPrefs.SetString("choosenLanguage", LanguageManager.choosenLanguage);
        PlayerPrefs.Save();

        // Must run before the assignments below, because every label copies a LanguageManager
        // field.
        LanguageManager.RefreshTexts();

        // Logo Holder
        logoTexts.hiddenObjectText.text = LanguageManager.hiddenObject;
        logoTexts.gameText.text = LanguageManager.livingRoom;
        logoTexts.startButton.text = LanguageManager.startButton;
        logoTexts.freeSimilarGames.text = LanguageManager.freeSimilarGames;
       
        // Worlds menu
        for (int i = 0; i < worldsTexts.lockTexts.Length; i++)
        {
            // Every world lock label gets the same string; the array length sets how many are
            // filled, and an empty array is skipped.
            worldsTexts.lockTexts[i].text = LanguageManager.unlockNextWorld;
        }

        for (int i = 0; i < worldsTexts.playButtons.Length; i++)
        {
            worldsTexts.playButtons[i].text = LanguageManager.playBtn;
        }

        // Main menu
        for (int i = 0; i < levelsTexts.lockTexts.Length; i++)
        {
            levelsTexts.lockTexts[i].text = LanguageManager.unlockNextLevel;
        }

        for (int i = 0; i < levelsTexts.pointsToNextStars.Length; i++)
        {
            levelsTexts.pointsToNextStars[i].text = LanguageManager.pointsToNextStar;
        }

        for (int i = 0; i < levelsTexts.playButtons.Length; i++)
        {
            levelsTexts.playButtons[i].text = LanguageManager.playBtn;
        }

        // Settings menu
        menuSettingsTexts.lngEnglish.text = LanguageManager.lngEnglish;
        menuSettingsTexts.lngFrench.text = LanguageManager.lngFrench;
        menuSettingsTexts.lngGerman.text = LanguageManager.lngGerman;
        menuSettingsTexts.lngRussian.text = LanguageManager.lngRussian;
        menuSettingsTexts.lngItalian.text = LanguageManager.lngItalian;
        menuSettingsTexts.lngSpanish.text = LanguageManager.lngSpanish;
        menuSettingsTexts.lngPortuguese.text = LanguageManager.lngPortuguese;
        menuSettingsTexts.lngTurkish.text = LanguageManager.lngTurkish;
        menuSettingsTexts.lngPolish.text = LanguageManager.lngPolish;
        menuSettingsTexts.lngSerbian.text = LanguageManager.lngSerbian;

        menuSettingsTexts.selectYourLanguage.text = LanguageManager.selectYourLanguage;
        menuSettingsTexts.settings.text = LanguageManager.settings;
        menuSettingsTexts.languageBtn.text = LanguageManager.languageBtn;
        menuSettingsTexts.quitGame.text = LanguageManager.quitGame;
        menuSettingsTexts.quitYes.text = LanguageManager.quitYes;
        menuSettingsTexts.quitNo.text = LanguageManager.quitNo;

        //Video for coins
        videoElements.videoTitle.text = LanguageManager.videoTitle;
        // The video prompt reuses the quit dialog's yes and no strings.
        videoElements.videoYes.text = LanguageManager.quitYes;
        videoElements.videoNo.text = LanguageManager.quitNo;

        // Both level-menu controllers are asked to refresh their points display after the
        // localized strings above are in place.
        gameControllerMainMenu.SetPointsToNextStars();
        gameControllerMainMenu2.SetPointsToNextStars();

        //Change font for russian
        changeFontForRussian();
    }

    // Update is called once per frame
    void Update()
    {
        //Coins
        coins.text = GeneralSettings.coins.ToString();

        // Escape is checked once per frame, so one key press triggers at most one back step.
        QuitGame();
    }

    /// <summary>
    /// Check if Quit Game menu is showed
    /// </summary>
    private void QuitGame()
    {
        // Only the first active panel in this order is handled: world menu opens quit; level menu
        // returns to worlds; language returns to settings; settings returns to its origin; quit
        // returns to worlds; video prompt acts as No.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (menus.worldMenu.activeSelf)
            {
                menuManagerScript.ShowMenu(menus.quitMenu);
                //To can't click a language menu when quit game menu is showed    
                menuManagerScript.DisableObject(menus.settingsSubMenu);
            }
            else if (menus.levelMenu_1.activeSelf || menus.levelMenu_2.activeSelf)
            {
                menuManagerScript.ShowMenu(menus.worldMenu);
            }
            else if (menus.language.activeSelf)
            {
                menuManagerScript.ShowMenu(menus.settings);
            }
            //Close settings from worlds or levels
            else if (menus.settings.activeSelf)
            {
                // The flags are set by SettingsFromWorldsOrLevels. If neither flag is true, Escape
                // on the settings panel does nothing.
                if (Variables.settingsWorlds)
                {
                    menuManagerScript.ShowMenu(menus.worldMenu);
                    menuManagerScript.EnableObject(menus.settingsSubMenu);
                }
                else if (Variables.settingsLevels)
                {
                    ShowMainMenu();
                }
            }
            // Close Quit for all worlds
            else if (menus.quitMenu.activeSelf)
            {
                menuManagerScript.ShowMenu(menus.worldMenu);
                menuManagerScript.EnableObject(menus.settingsSubMenu);
            }
            else if (menus.videoForCoinsMenu.activeSelf)
            {
                VideoForCoinsNo();
            }        
        }
    }

    /// <summary>
    /// Quit game button
    /// </summary>
    public void QuitGameYesButton()
    {
        // The click sound is called after Application.Quit in the same call.
        Application.Quit();

        SoundManager.Instance.SoundClickPlay();
    }

    /// <summary>
    /// No button
    /// </summary>
    public void QuitGameNoButton()
    {
        SoundManager.Instance.SoundClickPlay();

        menuManagerScript.ShowMenu(menus.worldMenu);
        // The settings button is re-enabled because QuitGame disabled it when the quit dialog
        // opened.
        menuManagerScript.EnableObject(menus.settingsSubMenu);
    }

    /// <summary>
    /// Play button on Logo Holder
    /// </summary>
    public void LogoHolderStartBtn()
    {
        // The interstitial is skipped on the first counted start. For example, on a fresh install
        // numberOfStarts is 1 after Awake, so no ad is shown; from 2 on, each press requests one.
        if (GeneralSettings.numberOfStarts >= 2)
        {
            BannerAndInterstital.Instance.ShowInterstitialChartboostAdMob();
        }

        menuManagerScript.ShowMenu(menus.worldMenu);
        //Settings sub menu button show
        menuManagerScript.EnableObject(menus.settingsSubMenu);

        //Disable line animation on Logo Holder
        startElements.logoEvent.CloseLogoMenu();
        //Disable cross promote animation on Logo Holder
        startElements.crossEvent.CloseCrossMenu();

        //Disable game objects for better performance - after click on play button
        StartCoroutine(DisableLogoHolder(menus.logo, 0.45f));

        SoundManager.Instance.SoundClickPlay();
    }

    /// <summary>
    /// Waits the given delay, 0.45 s from LogoHolderStartBtn, so the closing animations started
    /// just before have time to run before the logo holder is deactivated.
    /// </summary>
    private IEnumerator DisableLogoHolder(GameObject logo, float delay)
    {
        yield return new WaitForSeconds(delay);

        menuManagerScript.DisableObject(logo);      
    }

    /// <summary>
    /// Show main menu of the current world
    /// </summary>
    public void ShowMainMenu()
    {
        // The other world's level menu is disabled so only one stays active. This matters because
        // QuitGame and SettingsFromWorldsOrLevels test both. The settings button is enabled even
        // when currentWorld is neither 0 nor 1.
        if (GeneralSettings.currentWorld == 0)
        {
            menuManagerScript.ShowMenu(menus.levelMenu_1);
            menuManagerScript.DisableObject(menus.levelMenu_2);
        }
        else if (GeneralSettings.currentWorld == 1)
        {
            menuManagerScript.ShowMenu(menus.levelMenu_2);
            menuManagerScript.DisableObject(menus.levelMenu_1);
        }
        menuManagerScript.EnableObject(menus.settingsSubMenu);
    }
   
    /// <summary>
    /// Go into settings menu
    /// </summary>
    public void SettingsFromWorldsOrLevels()
    {
        // Records which screen settings was opened from, so that Escape in QuitGame returns there.
        // If neither screen is active, both flags keep their previous values.
        if (menus.worldMenu.activeInHierarchy)
        {
            Variables.settingsWorlds = true;
            Variables.settingsLevels = false;
        }
        else if (menus.levelMenu_1.activeInHierarchy || menus.levelMenu_2.activeInHierarchy)
        {
            Variables.settingsWorlds = false;
            Variables.settingsLevels = true;
        }

        menuManagerScript.ShowMenu(menus.settings);
        menuManagerScript.DisableObject(menus.settingsSubMenu);

        SoundManager.Instance.SoundClickPlay();
    }

    /// <summary>
    /// Load World No1
    /// </summary>
    /// <param name="currentWorld"></param>
    public void LoadWorldOne(int currentWorld)
    {
        // The button passes a 1-based number and a 0-based index is saved: 1 becomes world 0. Any
        // other argument is ignored without sound or navigation.
        if (currentWorld == 1)
        {
            SoundManager.Instance.SoundClickPlay();

            GeneralSettings.currentWorld = 0;
            PlayerPrefs.SetInt("world", GeneralSettings.currentWorld);
            PlayerPrefs.Save();

            ShowMainMenu();
        }
    }

    /// <summary>
    /// Load World No2
    /// </summary>
    /// <param name="currentWorld"></param>
    public void LoadWorldTwo(int currentWorld)
    {
        // Button number 2 maps to saved world index 1; any other argument does nothing.
        if (currentWorld == 2)
        {
            SoundManager.Instance.SoundClickPlay();

            GeneralSettings.currentWorld = 1;
            PlayerPrefs.SetInt("world", GeneralSettings.currentWorld);
            PlayerPrefs.Save();

            ShowMainMenu();
        }
    }

    /// <summary>
    /// For Coins
    /// </summary>
    public void VideoForCoinsBtn()
    {
        // Uses the same origin flags as the settings panel, so VideoForCoinsYes and
        // VideoForCoinsNo know whether to return to worlds or to the level menu.
        if (menus.worldMenu.activeInHierarchy)
        {
            Variables.settingsWorlds = true;
            Variables.settingsLevels = false;
        }
        else if (menus.levelMenu_1.activeInHierarchy || menus.levelMenu_2.activeInHierarchy)
        {
            Variables.settingsWorlds = false;
            Variables.settingsLevels = true;
        }

        menuManagerScript.ShowMenu(menus.videoForCoinsMenu);
        menuManagerScript.DisableObject(menus.settingsSubMenu);

        SoundManager.Instance.SoundClickPlay();
    }

    /// <summary>
    /// Yes - Watch Video
    /// </summary>
    public void VideoForCoinsYes()
    {
        // The video is requested and navigation happens immediately; this method does not wait for
        // the video to finish.
        BannerAndInterstital.Instance.WatcUnityAdsVideoForCoins();

        if (Variables.settingsWorlds)
        {
            menuManagerScript.ShowMenu(menus.worldMenu);
            menuManagerScript.EnableObject(menus.settingsSubMenu);
        }
        else if (Variables.settingsLevels)
        {
            ShowMainMenu();
        }

        SoundManager.Instance.SoundClickPlay();
    }

    /// <summary>
    /// No - Don't watch
    /// </summary>
    public void VideoForCoinsNo()
    {
        if (Variables.settingsWorlds)
        {
            menuManagerScript.ShowMenu(menus.worldMenu);
            menuManagerScript.EnableObject(menus.settingsSubMenu);
        }
        else if (Variables.settingsLevels)
        {
            ShowMainMenu();
        }

        SoundManager.Instance.SoundClickPlay();
    }

    /*
     *  Sound when click on clock in main menu to info about next world stars
     **/
    public void ClickOnClockInMenuSound()
    {
        // A click while the clock sound is playing stops it and starts it again from the beginning
        // instead of layering a second copy.
        if (SoundManager.Instance.soundClickOnClockInMenu.isPlaying)
        {
            SoundManager.Instance.soundClickOnClockInMenu.Stop();
            SoundManager.Instance.SoundClickOnClockInMenu();
        }
        else
        {
            SoundManager.Instance.SoundClickOnClockInMenu();
        }

    }

    /// <summary>
    /// Change font for Russian
    /// </summary>
    public void changeFontForRussian()
    {

        //Change font to Russian
        if (PlayerPrefs.GetString("choosenLanguage") == "_rus" && currentUsedFont != russianFont)
        {
            // Resources.FindObjectsOfTypeAll also returns inactive objects, so labels on hidden
            // panels switch font too. Only texts using normalFont are changed, so labels with any
            // other font keep it.
            currentUsedFont = russianFont;
            Text[] texts = Resources.FindObjectsOfTypeAll<Text>();
            foreach (Text tx in texts)
            {
                if (tx.font == normalFont)
                {
                    Debug.Log("font: " + tx.font.name + " changed into: " + russianFont.name);
                    tx.font = russianFont;
                }
            }
        }
        //Change font to standard
        if (PlayerPrefs.GetString("choosenLanguage") != "_rus" && currentUsedFont == russianFont)
        {
            // The reverse swap changes only texts using russianFont back to normalFont.
            currentUsedFont = normalFont;
            Text[] texts = Resources.FindObjectsOfTypeAll<Text>();
            foreach (Text tx in texts)
            {
                if (tx.font == russianFont)
                {
                    Debug.Log("font: " + tx.font.name + " changed into: " + normalFont.name);
                    tx.font = normalFont;
                }
            }
        }     
    }
}
