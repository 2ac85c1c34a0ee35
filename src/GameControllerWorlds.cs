using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class MenusInWorlds
{
    public GameObject logo;
    public GameObject worldMenu;
    public GameObject settings;
    public GameObject language;
    public GameObject levelMenu_1;
    public GameObject levelMenu_2;
    public GameObject settingsSubMenu;
}

[Serializable]
public class StarsInWorlds
{
    public Text worldOneStars;
    public Text worldTwoStars;
}

/// <summary>
/// Get and Set stars gained in every world
/// </summary>
public class GameControllerWorlds : MonoBehaviour
{
    // All menus in worlds
    public MenusInWorlds menus;

    // Text for stars gained in world
    public StarsInWorlds starsInWorlds;

    // Scroll positions 
    public int[] levelsScrollPosX;

    /// <summary>
    /// All worlds that are used in this game
    /// </summary>
    public GameObject[] worlds;

    /// <summary>
    /// Cards that show usere how many stars he gained in every world
    /// </summary>
    public GameObject[] starsCard;

    /// <summary>
    /// Buttons in worlds to start game
    /// </summary>
    public GameObject[] playButtons;

    /// <summary>
    /// Info about unlocking a new world
    /// </summary>
    public GameObject[] lockInfo;

    // Menu manager
    public MenuManager menuManagerScript;

    /// <summary>
    /// Transform of scroll
    /// </summary>
    public RectTransform scrollTransform;

    /// <summary>
    ///Animator component
    /// </summary>
    public Animator[] imageAnimator;

    /// <summary>
    /// Animation component
    /// </summary>
    public Animation[] lockAnimation;

    /// <summary>
    /// Unlock animation state
    /// </summary>
    private int unlockLevelsStateHash;

    /// <summary>
    /// Unlocked animation state
    /// </summary>
    private int unlockedLevelStateHash;

    /// <summary>
    /// Distance between worlds in scroll
    /// </summary>
    private int distanceBetweenElements;

    /// <summary>
    /// Starting position for scroll
    /// </summary>
    private float scrollTransformAnchoredPositionX;

    /// <summary>
    /// Get this componenets and values
    /// </summary>
    private void Awake()
    {
        unlockLevelsStateHash = Animator.StringToHash("Base Layer.UnlockLevels");
        unlockedLevelStateHash = Animator.StringToHash("Base Layer.UnlockedLevelAnimation");

        // The distance between world cards is taken from the first two entries, so worlds needs at
        // least two items and evenly spaced cards. For example, cards at x 0 and 800 give a step
        // of 800.
        distanceBetweenElements = (int)Mathf.Abs(worlds[1].GetComponent<RectTransform>().anchoredPosition.x - worlds[0].GetComponent<RectTransform>().anchoredPosition.x);     
    }

    /// <summary>
    ///Start GameControllerWorlds routine
    /// </summary>
    private void Start()
    {
        StartCoroutine(StartGameControllerWorlds(menus.worldMenu));
    }

    private IEnumerator StartGameControllerWorlds(GameObject worldMenu)
    {
        // Waits until the world menu is active, because it may still be hidden behind the logo
        // holder when Start runs.
        while (!worldMenu.activeSelf)
        {
            yield return null;
        }

        //Turn on worlds
        Variables.worldsOn = true;

        // Only the current world's total is recomputed. The other world keeps its earlier value in
        // starsInWorld.
        SumStarsInWorld(GeneralSettings.currentWorld);

        // The denominators 45 and 50 are fixed maximum star counts for the two worlds, shown as
        // for example "12/45".
        starsInWorlds.worldOneStars.text = GeneralSettings.starsInWorld[0] + "/45";
        starsInWorlds.worldTwoStars.text = GeneralSettings.starsInWorld[1] + "/50";

        for (int i = 0; i < starsCard.Length; i++)
        {
            starsCard[i].SetActive(false);
        }

        for (int i = 0; i < playButtons.Length; i++)
        {
            playButtons[i].SetActive(false);
        }

        // The scroll origin is captured once here, before UnlockNextWorld moves it. Every scroll
        // target below is this origin minus the world index times the card step.
        scrollTransformAnchoredPositionX = scrollTransform.anchoredPosition.x;
        //World 2 lock or unlock anim - first launch
        UnlockNextWorld();
    }

    /// <summary>
    /// Turn on worlds
    /// </summary>
    public void TurnOnWorlds()
    {
        Variables.worldsOn = true;
    }

    /// <summary>
    /// Get and summmarize stars gained in world
    /// </summary>
    /// <param name="currentWorld"></param>
    private void SumStarsInWorld(int currentWorld)
    {
        switch (currentWorld)
        {
            case 0:
                GeneralSettings.starsInWorld[currentWorld] = 0;
                // Only unlocked levels are summed, so stars recorded for locked levels are
                // ignored.
                for (int i = 0; i < GeneralSettings.numberOfUnlockedLevelInWorldOne; i++)
                {
                    GeneralSettings.starsInWorld[0] += GeneralSettings.starsWonInLevel[i];
                }
                PlayerPrefs.SetInt("starsInWorldOne", GeneralSettings.starsInWorld[currentWorld]);
                break;
            case 1:
                GeneralSettings.starsInWorld[currentWorld] = 0;      
                for (int i = 0; i < GeneralSettings.numberOfUnlockedLevelInWorldTwo; i++)
                {
                    GeneralSettings.starsInWorld[1] += GeneralSettings.world2StarsWonInLevel[i];
                }
                PlayerPrefs.SetInt("starsInWorldTwo", GeneralSettings.starsInWorld[currentWorld]);
                break;
        }

        PlayerPrefs.Save();
    }

    /// <summary>
    /// Unlock new world on world map
    /// </summary>
    public void UnlockNextWorld()
    {
        // Each world from index 1 up depends on the stars of the world before it: reaching 35 or
        // more stars unlocks it. The i - 1 index lines up lockInfo, starsCard and playButtons with
        // that world.
        for (int i = 1; i < worlds.Length; i++)
        {
            //Show lock card
            if (GeneralSettings.starsInWorld[i - 1] < 35 && Variables.isWorldUnlocked[i] == 0)
            {
                lockInfo[i - 1].SetActive(true);
                starsCard[i - 1].SetActive(false);
                playButtons[i - 1].SetActive(false);
            }
            //Play clock animation - when game is first time open
            else if (GeneralSettings.starsInWorld[i - 1] >= 35 && Variables.isWorldUnlocked[i] == 0)
            {
                // The unlock is saved before its animation starts, so the clock animation plays
                // only once, on the first check after reaching 35 stars.
                Variables.isWorldUnlocked[i] = 1;
                SetPlayerPrefs(i);

                scrollTransform.anchoredPosition = new Vector2(scrollTransformAnchoredPositionX - (i * distanceBetweenElements), scrollTransform.anchoredPosition.y);
                StartCoroutine(UnlockAnim(i, menus.worldMenu, 1.0f));
            }
            //Show unlocked level animation - when was opened before
            else if (Variables.isWorldUnlocked[i] == 1 && GeneralSettings.currentWorld == i)
            {
                lockInfo[i - 1].SetActive(false);
                starsCard[i - 1].SetActive(true);
                playButtons[i - 1].SetActive(true);

                scrollTransform.anchoredPosition = new Vector2(scrollTransformAnchoredPositionX - (i * distanceBetweenElements), scrollTransform.anchoredPosition.y);
                StartCoroutine(UnlockedLevelsAnim(i, menus.worldMenu));
            }
            //Scroll to stored value in worlds
            else if (Variables.isWorldUnlocked[i] == 1 && GeneralSettings.currentWorld != i)
            {
                starsCard[i - 1].SetActive(true);
                playButtons[i - 1].SetActive(true);
                lockInfo[i - 1].SetActive(false);

                // This scrolls to the current world rather than to world i, so the last saved
                // choice stays in view.
                scrollTransform.anchoredPosition = new Vector2(scrollTransformAnchoredPositionX - (GeneralSettings.currentWorld * distanceBetweenElements), scrollTransform.anchoredPosition.y);
                StartCoroutine(UnlockedLevelsAnim(i, menus.worldMenu));
            }
        }
    }

    /// <summary>
    /// Animation for unlocking second world
    /// </summary>
    /// <param name="i"></param>
    /// <param name="worldMenu"></param>
    /// <returns></returns>
    private IEnumerator UnlockAnim(int i, GameObject worldMenu, float delay)
    {
        // A delay of 1.0 is applied after the menu is active, and the cards appear 1.3 seconds
        // later, which leaves time for the clock animation to play first.
        while (!worldMenu.activeSelf)
        {
            yield return null;
        }

        yield return new WaitForSeconds(delay);

        SoundManager.Instance.SoundLevelUnlock();
        //Clock animation
        lockAnimation[i - 1].Play();
        //World 2 animation
        imageAnimator[i - 1].Play(unlockLevelsStateHash, -1, 0f);

        StartCoroutine(ShowCardsAfterUnlock(i, 1.3f));
    }

    private IEnumerator ShowCardsAfterUnlock(int i, float delay)
    {
        yield return new WaitForSeconds(delay);

        lockInfo[i - 1].SetActive(false);
        starsCard[i - 1].SetActive(true);
        playButtons[i - 1].SetActive(true);
    }

    /// <summary>
    /// Animation for unlocked level
    /// </summary>
    /// <param name="i"></param>
    /// <param name="worldMenu"></param>
    /// <returns></returns>
    private IEnumerator UnlockedLevelsAnim(int i, GameObject worldMenu)
    {
        while (!worldMenu.activeSelf)
        {
            yield return null;
        }

        imageAnimator[i - 1].Play(unlockedLevelStateHash, -1, 0f);
    }

    /// <summary>
    /// Store unlocked world
    /// </summary>
    /// <param name="world"></param>
    private void SetPlayerPrefs(int world)
    {
        // Only world index 1 is saved. Any other unlocked index stays in memory only.
        switch (world)
        {
            case 1:
                PlayerPrefs.SetInt("worldTwoUnlocked", Variables.isWorldUnlocked[world]);
                break;
        }
    }

    /// <summary>
    /// Sound that is played when click on play button in worlds
    /// </summary>
    public void ClickSoundPlay()
    {
        SoundManager.Instance.SoundClickPlay();
    }
}
