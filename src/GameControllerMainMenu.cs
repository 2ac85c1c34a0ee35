/*
 * Builds the world-one level-select menu once its menu object becomes active, driven by shared
 * static progress in GeneralSettings and Variables. The start-up coroutine hides every per-level
 * card and button, measures the spacing between level entries, and then runs its steps in a fixed
 * order. First it unlocks levels whose predecessor has three or more stars, then writes the
 * points-to-next-star texts, resets and relights the big star icons from stored fill amounts, and
 * writes the star counts. UnlockNextLevel raises the unlocked-level count that the later steps
 * loop over, so a level unlocked in this pass gets its text and stars in the same pass. The public
 * LoadLevel methods hide the banner, record the chosen level index and load a scene; from the
 * second scene on, two consecutive indices share each scene.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class GameControllerMainMenu : MonoBehaviour
{
    /// <summary>
    /// Both coroutines poll this object's activeSelf each frame, so start-up work and the unlocked
    /// animation wait until it is active.
    /// </summary>
    public GameObject levelMenu;

    /// <summary>
    /// Used only to load the scene of the level the player picked.
    /// </summary>
    public MenuManager menuManagerScript;

    //text
    public Text[] pointsToNextStarText;
    /// <summary>
    /// Element i - 1 describes unlocking level index i, so element 0 belongs to the second entry in
    /// levels.
    /// </summary>
    public Text[] unlockNextLevelText;
    /// <summary>
    /// One text per level index, written as "n/5" from starsWonInLevel once every other step has
    /// run.
    /// </summary>
    public Text[] numberOfStars;
   
    /// <summary>
    /// One image per level index; its fillAmount is copied from fillAmountForStarsByLevel and
    /// decides how many of that level's five big stars light up.
    /// </summary>
    public Image[] mainMenuStarsInLevel;
    /// <summary>
    /// This array and the eight below each hold five stars. FillStarsInMainMenu maps level indices
    /// 0 to 8 onto the nine arrays in the order they are declared here.
    /// </summary>
    public GameObject[] mainMenuLevelOneBigStars;
    public GameObject[] mainMenuLevelTwoBigStars;
    public GameObject[] mainMenuLevelTwoTimeAttackBigStars;
    public GameObject[] mainMenuLevelThreeBigStars;
    public GameObject[] mainMenuLevelThreeTimeAttackBigStars;
    public GameObject[] mainMenuLevelFourBigStars;
    public GameObject[] mainMenuLevelFourTimeAttackBigStars;
    public GameObject[] mainMenuLevelFiveBigStars;
    public GameObject[] mainMenuLevelFiveTimeAttackBigStars;

    /// <summary>
    /// Entries of the horizontal scroll row. The first two set the spacing, and the length bounds
    /// the unlock loop.
    /// </summary>
    public GameObject[] levels;
    /// <summary>
    /// This array, nextStarInfoCards, playButtons, locks, imageAnimator and lockAnimation are all
    /// indexed by i - 1 for level index i &gt;= 1, so the first level has no entry in them here.
    /// </summary>
    public GameObject[] starsInfoCards;
    public GameObject[] nextStarInfoCards;
    public GameObject[] playButtons;
    public GameObject[] locks;

    /// <summary>
    /// Played with the two cached state hashes: one for a fresh unlock, one for an already unlocked
    /// level.
    /// </summary>
    public Animator[] imageAnimator;
    public Animation[] lockAnimation;
  
    /// <summary>
    /// Its anchored x is shifted so that a chosen level lands where the first entry originally sat.
    /// </summary>
    public RectTransform scrollTransform;

    /// <summary>
    /// Cached in Awake so the coroutines can pass ints to Animator.Play instead of state names.
    /// </summary>
    private int unlockLevelsStateHash;
    private int unlockedLevelStateHash;
    /// <summary>
    /// Absolute x gap between the first two level entries, truncated to an int; entries at 0 and
    /// 420.7 give 420.
    /// </summary>
    private int distanceBetweenElements;

    /// <summary>
    /// Scroll x captured before any shift. Every offset is computed from it, so several shifts in
    /// one pass replace each other instead of adding up.
    /// </summary>
    private float scrollTransformAnchoredPositionX;

    void Awake()
    {
        // Full paths with the "Base Layer." prefix, as Animator.StringToHash needs them to match
        // state hashes when Play is called with layer -1.
        unlockLevelsStateHash = Animator.StringToHash("Base Layer.UnlockLevels");
        unlockedLevelStateHash = Animator.StringToHash("Base Layer.UnlockedLevelAnimation");

    }
    void Start()
    {
        // The work runs in a coroutine so it can wait for the level menu to become active instead
        // of running straight away in Start.
        StartCoroutine(CoroutineStart(levelMenu));
    }
    IEnumerator CoroutineStart(GameObject levelMenu)
    {
        // Checks once per frame; if the menu never becomes active, none of the set-up below runs.
        while(!levelMenu.activeSelf)
        {
            yield return null;
        }

        Variables.mainMenuOn = true;
        Variables.settingsOn = false;

        // Hides every card first, so that UnlockNextLevel only re-shows the ones for unlocked
        // levels.
        for (int i = 0; i < starsInfoCards.Length; i++)
        {
            starsInfoCards[i].SetActive(false);
        }

        for (int i = 0; i < nextStarInfoCards.Length; i++)
        {
            nextStarInfoCards[i].SetActive(false);
        }

        for (int i = 0; i < playButtons.Length; i++)
        {
            playButtons[i].SetActive(false);
        }

        // Needs at least two entries in levels, each with a RectTransform; the gap is taken as the
        // step between any two neighbouring entries.
        distanceBetweenElements = (int)Mathf.Abs(levels[1].GetComponent<RectTransform>().anchoredPosition.x - levels[0].GetComponent<RectTransform>().anchoredPosition.x);
        scrollTransformAnchoredPositionX = scrollTransform.anchoredPosition.x;
        // The order matters. UnlockNextLevel may increase numberOfUnlockedLevelInWorldOne, which
        // the next calls loop over, and SetBigStars must clear all stars before
        // FillStarsInMainMenu, which only switches them on.
        UnlockNextLevel();
        SetPointsToNextStars();
        SetBigStars();
        // Clears the stars of the highest unlocked level again; FillStarsInMainMenu then decides
        // them from that level's fill amount.
        DisableBigStarsInNewUnlockedLevel();
        FillStarsInMainMenu();

        for (int i = 0; i < numberOfStars.Length; i++)
        {
            // Runs after SetPointsToNextStars, so a level it raised to 5 stars already shows "5/5"
            // here.
            numberOfStars[i].text = GeneralSettings.starsWonInLevel[i] + "/5"; 
        }
      

    }
    //codigo para saber quantos pontos faltam 
    //que estrelas restantes faltam ao player ganhar na fase
    public void SetPointsToNextStars()
    {
        // For each unlocked level, finds the first star threshold the points have not reached and
        // shows the gap. The thresholds are checked in order one to five. With 1200 points, a
        // first threshold of 1000 and a second of 2500, the second branch shows 1300, grouped by
        // the culture's separator.
        for (int i = 0; i < GeneralSettings.numberOfUnlockedLevelInWorldOne; i++)
        {
            if (GeneralSettings.points[i] < GeneralSettings.pointsForFirstStarInLevel[i])
            {
                pointsToNextStarText[i].text = LanguageManager.pointsToNextStar + (GeneralSettings.pointsForFirstStarInLevel[i] - GeneralSettings.points[i]).ToString("##,#");
            }
            else if (GeneralSettings.points[i] < GeneralSettings.pointsForSecondStarInLevel[i])
            {
                pointsToNextStarText[i].text = LanguageManager.pointsToNextStar + (GeneralSettings.pointsForSecondStarInLevel[i] - GeneralSettings.points[i]).ToString("##,#");
            }
            else if (GeneralSettings.points[i] < GeneralSettings.pointsForThirdStarInLevel[i])
            {
                pointsToNextStarText[i].text = LanguageManager.pointsToNextStar + (GeneralSettings.pointsForThirdStarInLevel[i] - GeneralSettings.points[i]).ToString("##,#");
            }
            else if (GeneralSettings.points[i] < GeneralSettings.pointsForFourthStarInLevel[i])
            {
                pointsToNextStarText[i].text = LanguageManager.pointsToNextStar + (GeneralSettings.pointsForFourthStarInLevel[i] - GeneralSettings.points[i]).ToString("##,#");
            }
            else if (GeneralSettings.points[i] < GeneralSettings.pointsForFifthStarInLevel[i])
            {
                pointsToNextStarText[i].text = LanguageManager.pointsToNextStar + (GeneralSettings.pointsForFifthStarInLevel[i] - GeneralSettings.points[i]).ToString("##,#");
            }
            else
            {
                // Reached only when points meet the fifth threshold. Here the star count is forced
                // to 5; lower counts are left to whatever set them.
                pointsToNextStarText[i].text = LanguageManager.youWonAllStars;
                GeneralSettings.starsWonInLevel[i] = 5;
            }
        }
    }
    /// <summary>
    /// Switches off all five stars of all nine level arrays, so that stars from a previous visit
    /// never stay lit for levels that lost or lack the fill.
    /// </summary>
    private void SetBigStars()
    {
        mainMenuLevelOneBigStars[0].SetActive(false);
        mainMenuLevelOneBigStars[1].SetActive(false);
        mainMenuLevelOneBigStars[2].SetActive(false);
        mainMenuLevelOneBigStars[3].SetActive(false);
        mainMenuLevelOneBigStars[4].SetActive(false);
        mainMenuLevelTwoBigStars[0].SetActive(false);
        mainMenuLevelTwoBigStars[1].SetActive(false);
        mainMenuLevelTwoBigStars[2].SetActive(false);
        mainMenuLevelTwoBigStars[3].SetActive(false);
        mainMenuLevelTwoBigStars[4].SetActive(false);
        mainMenuLevelTwoTimeAttackBigStars[0].SetActive(false);
        mainMenuLevelTwoTimeAttackBigStars[1].SetActive(false);
        mainMenuLevelTwoTimeAttackBigStars[2].SetActive(false);
        mainMenuLevelTwoTimeAttackBigStars[3].SetActive(false);
        mainMenuLevelTwoTimeAttackBigStars[4].SetActive(false);
        mainMenuLevelThreeBigStars[0].SetActive(false);
        mainMenuLevelThreeBigStars[1].SetActive(false);
        mainMenuLevelThreeBigStars[2].SetActive(false);
        mainMenuLevelThreeBigStars[3].SetActive(false);
        mainMenuLevelThreeBigStars[4].SetActive(false);
        mainMenuLevelThreeTimeAttackBigStars[0].SetActive(false);
        mainMenuLevelThreeTimeAttackBigStars[1].SetActive(false);
        mainMenuLevelThreeTimeAttackBigStars[2].SetActive(false);
        mainMenuLevelThreeTimeAttackBigStars[3].SetActive(false);
        mainMenuLevelThreeTimeAttackBigStars[4].SetActive(false);
        mainMenuLevelFourBigStars[0].SetActive(false);
        mainMenuLevelFourBigStars[1].SetActive(false);
        mainMenuLevelFourBigStars[2].SetActive(false);
        mainMenuLevelFourBigStars[3].SetActive(false);
        mainMenuLevelFourBigStars[4].SetActive(false);
        mainMenuLevelFourTimeAttackBigStars[0].SetActive(false);
        mainMenuLevelFourTimeAttackBigStars[1].SetActive(false);
        mainMenuLevelFourTimeAttackBigStars[2].SetActive(false);
        mainMenuLevelFourTimeAttackBigStars[3].SetActive(false);
        mainMenuLevelFourTimeAttackBigStars[4].SetActive(false);
        mainMenuLevelFiveBigStars[0].SetActive(false);
        mainMenuLevelFiveBigStars[1].SetActive(false);
        mainMenuLevelFiveBigStars[2].SetActive(false);
        mainMenuLevelFiveBigStars[3].SetActive(false);
        mainMenuLevelFiveBigStars[4].SetActive(false);
        mainMenuLevelFiveTimeAttackBigStars[0].SetActive(false);
        mainMenuLevelFiveTimeAttackBigStars[1].SetActive(false);
        mainMenuLevelFiveTimeAttackBigStars[2].SetActive(false);
        mainMenuLevelFiveTimeAttackBigStars[3].SetActive(false);
        mainMenuLevelFiveTimeAttackBigStars[4].SetActive(false);
    }
    /// <summary>
    /// Copies each unlocked level's stored fill to its image and then lights star k (0 to 4) of
    /// that level's array when the fill is at least 0.2 times (k + 1). A fill of 0.6 lights stars
    /// 0, 1 and 2, and a fill of 1 lights all five. Locked levels are skipped and stay off from
    /// SetBigStars, and indices above 8 match no branch.
    /// </summary>
    private void FillStarsInMainMenu()
    {
        for (int i = 0; i < GeneralSettings.numberOfUnlockedLevelInWorldOne; i++)
        {
            mainMenuStarsInLevel[i].fillAmount = GeneralSettings.fillAmountForStarsByLevel[i];
          
            // Index 0 uses mainMenuLevelOneBigStars; each later index uses the next array in
            // declaration order, ending with mainMenuLevelFiveTimeAttackBigStars at index 8.
            if (i == 0)
            {
                if (mainMenuStarsInLevel[i].fillAmount >= 0.2f)
                {
                    mainMenuLevelOneBigStars[0].SetActive(true);
                }
                if (mainMenuStarsInLevel[i].fillAmount >= 0.4f)
                {
                    mainMenuLevelOneBigStars[1].SetActive(true);
                }
                if (mainMenuStarsInLevel[i].fillAmount >= 0.6f)
                {
                    mainMenuLevelOneBigStars[2].SetActive(true);
                }
                if (mainMenuStarsInLevel[i].fillAmount >= 0.8f)
                {
                    mainMenuLevelOneBigStars[3].SetActive(true);
                }
                if (mainMenuStarsInLevel[i].fillAmount >= 1f)
                {
                    mainMenuLevelOneBigStars[4].SetActive(true);
                }
            }

            else if (i == 1)
            {
                 // Same five thresholds as index 0, applied to mainMenuLevelTwoBigStars.
                 if (mainMenuStarsInLevel[i].fillAmount >= 0.2f)
                 {
                     mainMenuLevelTwoBigStars[0].SetActive(true);
                 }
                if (mainMenuStarsInLevel[i].fillAmount >= 0.4f)
                {
                     mainMenuLevelTwoBigStars[1].SetActive(true);
                }
                    if (mainMenuStarsInLevel[i].fillAmount >= 0.6f)
                    {
                        mainMenuLevelTwoBigStars[2].SetActive(true);
                    }
                        if (mainMenuStarsInLevel[i].fillAmount >= 0.8f)
                        {
                            mainMenuLevelTwoBigStars[3].SetActive(true);
                        }
                        if (mainMenuStarsInLevel[i].fillAmount >= 1f)
                        {
                            mainMenuLevelTwoBigStars[4].SetActive(true);
                        }
            }

            else if (i == 2)
            {
                // Index 2 uses mainMenuLevelTwoTimeAttackBigStars with the same thresholds.
                if (mainMenuStarsInLevel[i].fillAmount >= 0.2f)
                {
                    mainMenuLevelTwoTimeAttackBigStars[0].SetActive(true);
                }
                     if (mainMenuStarsInLevel[i].fillAmount >= 0.4f)
                     {
                         mainMenuLevelTwoTimeAttackBigStars[1].SetActive(true);
                     }
                         if (mainMenuStarsInLevel[i].fillAmount >= 0.6f)
                         {
                             mainMenuLevelTwoTimeAttackBigStars[2].SetActive(true);
                         }
                             if (mainMenuStarsInLevel[i].fillAmount >= 0.8f)
                             {
                                 mainMenuLevelTwoTimeAttackBigStars[3].SetActive(true);
                             }
                             if (mainMenuStarsInLevel[i].fillAmount >= 1f)
                             {
                                 mainMenuLevelTwoTimeAttackBigStars[4].SetActive(true);
                             }
            }

            else if (i == 3)
            {
                // Index 3 uses mainMenuLevelThreeBigStars.
                if (mainMenuStarsInLevel[i].fillAmount >= 0.2f)
                {
                    mainMenuLevelThreeBigStars[0].SetActive(true);
                }
                    if (mainMenuStarsInLevel[i].fillAmount >= 0.4f)
                    {
                        mainMenuLevelThreeBigStars[1].SetActive(true);
                    }
                        if (mainMenuStarsInLevel[i].fillAmount >= 0.6f)
                        {
                            mainMenuLevelThreeBigStars[2].SetActive(true);
                        }
                            if (mainMenuStarsInLevel[i].fillAmount >= 0.8f)
                            {
                                mainMenuLevelThreeBigStars[3].SetActive(true);
                            }
                            if (mainMenuStarsInLevel[i].fillAmount >= 1f)
                            {
                                mainMenuLevelThreeBigStars[4].SetActive(true);
                            }
            }

            else if (i == 4)
            {
                // Index 4 uses mainMenuLevelThreeTimeAttackBigStars.
                if (mainMenuStarsInLevel[i].fillAmount >= 0.2f)
                {
                    mainMenuLevelThreeTimeAttackBigStars[0].SetActive(true);
                }
                    if (mainMenuStarsInLevel[i].fillAmount >= 0.4f)
                    {
                        mainMenuLevelThreeTimeAttackBigStars[1].SetActive(true);
                    }
                        if (mainMenuStarsInLevel[i].fillAmount >= 0.6f)
                        {
                            mainMenuLevelThreeTimeAttackBigStars[2].SetActive(true);
                        }
                            if (mainMenuStarsInLevel[i].fillAmount >= 0.8f)
                            {
                                mainMenuLevelThreeTimeAttackBigStars[3].SetActive(true);
                            }
                            if (mainMenuStarsInLevel[i].fillAmount >= 1f)
                            {
                                mainMenuLevelThreeTimeAttackBigStars[4].SetActive(true);
                            }
            }

            else if (i == 5)
            {
                // Index 5 uses mainMenuLevelFourBigStars.
                if (mainMenuStarsInLevel[i].fillAmount >= 0.2f)
                {
                    mainMenuLevelFourBigStars[0].SetActive(true);
                }
                if (mainMenuStarsInLevel[i].fillAmount >= 0.4f)
                {
                    mainMenuLevelFourBigStars[1].SetActive(true);
                }
                if (mainMenuStarsInLevel[i].fillAmount >= 0.6f)
                {
                    mainMenuLevelFourBigStars[2].SetActive(true);
                }
                if (mainMenuStarsInLevel[i].fillAmount >= 0.8f)
                {
                    mainMenuLevelFourBigStars[3].SetActive(true);
                }
                if (mainMenuStarsInLevel[i].fillAmount >= 1f)
                {
                    mainMenuLevelFourBigStars[4].SetActive(true);
                }
            }

            else if (i == 6)
            {
                // Index 6 uses mainMenuLevelFourTimeAttackBigStars.
                if (mainMenuStarsInLevel[i].fillAmount >= 0.2f)
                {
                    mainMenuLevelFourTimeAttackBigStars[0].SetActive(true);
                }
                if (mainMenuStarsInLevel[i].fillAmount >= 0.4f)
                {
                    mainMenuLevelFourTimeAttackBigStars[1].SetActive(true);
                }
                if (mainMenuStarsInLevel[i].fillAmount >= 0.6f)
                {
                    mainMenuLevelFourTimeAttackBigStars[2].SetActive(true);
                }
                if (mainMenuStarsInLevel[i].fillAmount >= 0.8f)
                {
                    mainMenuLevelFourTimeAttackBigStars[3].SetActive(true);
                }
                if (mainMenuStarsInLevel[i].fillAmount >= 1f)
                {
                    mainMenuLevelFourTimeAttackBigStars[4].SetActive(true);
                }
            }

            else if (i == 7)
            {
                // Index 7 uses mainMenuLevelFiveBigStars.
                if (mainMenuStarsInLevel[i].fillAmount >= 0.2f)
                {
                    mainMenuLevelFiveBigStars[0].SetActive(true);
                }
                if (mainMenuStarsInLevel[i].fillAmount >= 0.4f)
                {
                    mainMenuLevelFiveBigStars[1].SetActive(true);
                }
                if (mainMenuStarsInLevel[i].fillAmount >= 0.6f)
                {
                    mainMenuLevelFiveBigStars[2].SetActive(true);
                }
                if (mainMenuStarsInLevel[i].fillAmount >= 0.8f)
                {
                    mainMenuLevelFiveBigStars[3].SetActive(true);
                }
                if (mainMenuStarsInLevel[i].fillAmount >= 1f)
                {
                    mainMenuLevelFiveBigStars[4].SetActive(true);
                }
            }

            else if (i == 8)
            {
                // Index 8 uses mainMenuLevelFiveTimeAttackBigStars.
                if (mainMenuStarsInLevel[i].fillAmount >= 0.2f)
                {
                    mainMenuLevelFiveTimeAttackBigStars[0].SetActive(true);
                }
                if (mainMenuStarsInLevel[i].fillAmount >= 0.4f)
                {
                    mainMenuLevelFiveTimeAttackBigStars[1].SetActive(true);
                }
                if (mainMenuStarsInLevel[i].fillAmount >= 0.6f)
                {
                    mainMenuLevelFiveTimeAttackBigStars[2].SetActive(true);
                }
                if (mainMenuStarsInLevel[i].fillAmount >= 0.8f)
                {
                    mainMenuLevelFiveTimeAttackBigStars[3].SetActive(true);
                }           
                if (mainMenuStarsInLevel[i].fillAmount >= 1f)
                {
                    mainMenuLevelFiveTimeAttackBigStars[4].SetActive(true);
                }
            }
        }
       
    }

    //destrava os niveis de acordo com o player
    private void UnlockNextLevel()
    {
        //porque o primeiro nivel tem que estar destravado, eu começo em 1
        for (int i = 1; i < levels.Length; i++)
        {
            //nenhuma estrela
            if (GeneralSettings.starsWonInLevel[i - 1] == 0 && Variables.isLevelUnlocked[i] == 0)
            {
                // Level i is still locked and the previous level has no stars, so the full
                // requirement text is shown.
                unlockNextLevelText[i - 1].text = LanguageManager.unlockNextLevel;
            }
            //1 estrela
            else if (GeneralSettings.starsWonInLevel[i - 1] == 1 && Variables.isLevelUnlocked[i] == 0)
            {
                // Every '3' character in the localized text becomes '2', so this relies on the
                // digit appearing in the string only where the star count is.
                unlockNextLevelText[i - 1].text = LanguageManager.unlockNextLevel.Replace('3', '2');
            }
            //2 estrelas
            else if (GeneralSettings.starsWonInLevel[i - 1] == 2 && Variables.isLevelUnlocked[i] == 0)
            {
                // Same replacement, with '1', for a previous level that has two stars.
                unlockNextLevelText[i - 1].text = LanguageManager.unlockNextLevel.Replace('3', '1');
            }
            //ganhou tres estrelas ou mais
            else if (GeneralSettings.starsWonInLevel[i - 1] >= 3 && Variables.isLevelUnlocked[i] == 0)
            {
                // The previous level has three or more stars and level i is still locked, so it is
                // unlocked now. The count is increased before SetPlayerPrefs because that call
                // stores the new count.
                Variables.isLevelUnlocked[i] = 1;
                GeneralSettings.numberOfUnlockedLevelInWorldOne++;

                SetPlayerPrefs(i);
               
                unlockNextLevelText[i - 1].text = LanguageManager.unlockNextLevel;
                // Brings level i into view: with an original x of 0, a spacing of 420 and i = 3,
                // the x becomes -1260. A later loop iteration that also sets the scroll overwrites
                // this.
                scrollTransform.anchoredPosition = new Vector2(scrollTransformAnchoredPositionX - i * distanceBetweenElements, scrollTransform.anchoredPosition.y);
             
                // The cards for a newly unlocked level are not shown here. UnlockAnim reveals them
                // later through ShowCardsAfterUnlock, so the lock animation plays first.
                StartCoroutine(UnlockAnim(i, 0.55f));

                // Passes 1-based world and level numbers, hence the + 1 on both indices.
                BannerAndInterstital.Instance.SendFlurryStats(GeneralSettings.currentWorld + 1, i + 1);
            }
            //está desbloqueado e é o ultimo nivel que o player jogou
            //então rolo até ele e coloco uma animação nele
            else if (Variables.isLevelUnlocked[i] == 1 && GeneralSettings.currentLevel == i)
            {
                // Level i was unlocked before and is the one last played, so its cards are
                // revealed, its lock is hidden and it is scrolled into view.
                starsInfoCards[i - 1].SetActive(true);
                nextStarInfoCards[i - 1].SetActive(true);
                playButtons[i - 1].SetActive(true);
                locks[i - 1].SetActive(false);
                scrollTransform.anchoredPosition = new Vector2(scrollTransformAnchoredPositionX - i * distanceBetweenElements, scrollTransform.anchoredPosition.y);
                // Waits for the menu to be active and then restarts the unlocked-level animation
                // on this entry.
                StartCoroutine(UnlockedLevelsAnim(i, levelMenu));


            }
            //está desbloqueado e não é o nivel atual
            //então rolo até o nivel atual e coloco uma animação nele
            else if (Variables.isLevelUnlocked[i] == 1 && GeneralSettings.currentLevel != i)
            {
                // Level i is unlocked but is not the current level: the same reveal is done, but
                // the scroll targets the current level instead. A current level of 0 restores the
                // original x.
                starsInfoCards[i - 1].SetActive(true);
                nextStarInfoCards[i - 1].SetActive(true);
                playButtons[i - 1].SetActive(true);
                locks[i - 1].SetActive(false);
                
                // Since every unlocked level after the current one repeats this, the highest
                // unlocked index decides the final scroll whenever it is not the current level.
                scrollTransform.anchoredPosition = new Vector2(scrollTransformAnchoredPositionX - GeneralSettings.currentLevel * distanceBetweenElements, scrollTransform.anchoredPosition.y);

                StartCoroutine(UnlockedLevelsAnim(i, levelMenu));
                
            }
        }
        // Overwrites the requirement text with the locked text for every level beyond the next one
        // to unlock. With 9 levels and 3 unlocked, i runs 8 down to 4, so texts 7 to 3 change and
        // text 2 keeps its requirement.
        for (int i = levels.Length - 1; i > GeneralSettings.numberOfUnlockedLevelInWorldOne; i--)
        {
            unlockNextLevelText[i - 1].text = LanguageManager.locked;
        }
    }
    /// <summary>
    /// Waits for the delay, plays the unlock sound and lock animation, and restarts the unlock
    /// state from time 0. It then chains ShowCardsAfterUnlock, so the cards appear about 1.85
    /// seconds after it was started.
    /// </summary>
    IEnumerator UnlockAnim(int i, float delay)
    {
        yield return new WaitForSeconds(delay);
        SoundManager.Instance.SoundLevelUnlock();
        lockAnimation[i - 1].Play();
        imageAnimator[i - 1].Play(unlockLevelsStateHash, -1, 0f);
        StartCoroutine(ShowCardsAfterUnlock(i, 1.3f));
    }
    /// <summary>
    /// Reveals the same four objects that UnlockNextLevel reveals at once for levels that were
    /// already unlocked, but only after the delay.
    /// </summary>
    IEnumerator ShowCardsAfterUnlock(int i, float delay)
    {
        yield return new WaitForSeconds(delay);
        starsInfoCards[i - 1].SetActive(true);
        nextStarInfoCards[i - 1].SetActive(true);
        playButtons[i - 1].SetActive(true);
        locks[i - 1].SetActive(false);
    }
    /// <summary>
    /// Polls once per frame until the level menu is active, then plays the unlocked-level state
    /// from its start on the layer that holds it.
    /// </summary>
    IEnumerator UnlockedLevelsAnim(int i, GameObject levelMenu)
    {
        while (!levelMenu.activeSelf)
        {
            yield return null;
        }

        imageAnimator[i - 1].Play(unlockedLevelStateHash, -1, 0f);
    }
   
    //se desbloqueou salvo isso na memoria do celular
    void SetPlayerPrefs(int level)
    {

        // Level indices 1 to 8 each have their own key for the unlocked flag, and every case also
        // stores the current unlocked count. Any other index writes nothing.
        switch (level)
        {
            case 1:
                PlayerPrefs.SetInt("levelTwoUnlocked", Variables.isLevelUnlocked[level]);
                PlayerPrefs.SetInt("numberOfUnlockedLevelInWorldOne", GeneralSettings.numberOfUnlockedLevelInWorldOne);
                break;
            case 2:
                PlayerPrefs.SetInt("levelTwoTAUnlocked", Variables.isLevelUnlocked[level]);
                PlayerPrefs.SetInt("numberOfUnlockedLevelInWorldOne", GeneralSettings.numberOfUnlockedLevelInWorldOne);
                break;
            case 3:
                PlayerPrefs.SetInt("levelThreeUnlocked", Variables.isLevelUnlocked[level]);
                PlayerPrefs.SetInt("numberOfUnlockedLevelInWorldOne", GeneralSettings.numberOfUnlockedLevelInWorldOne);
                break;
            case 4:
                PlayerPrefs.SetInt("levelThreeTAUnlocked", Variables.isLevelUnlocked[level]);
                PlayerPrefs.SetInt("numberOfUnlockedLevelInWorldOne", GeneralSettings.numberOfUnlockedLevelInWorldOne);
                break;
            case 5:
                PlayerPrefs.SetInt("levelFourUnlocked", Variables.isLevelUnlocked[level]);
                PlayerPrefs.SetInt("numberOfUnlockedLevelInWorldOne", GeneralSettings.numberOfUnlockedLevelInWorldOne);
                break;
            case 6:
                PlayerPrefs.SetInt("levelFourTAUnlocked", Variables.isLevelUnlocked[level]);
                PlayerPrefs.SetInt("numberOfUnlockedLevelInWorldOne", GeneralSettings.numberOfUnlockedLevelInWorldOne);
                break;
            case 7:
                PlayerPrefs.SetInt("levelFiveUnlocked", Variables.isLevelUnlocked[level]);
                PlayerPrefs.SetInt("numberOfUnlockedLevelInWorldOne", GeneralSettings.numberOfUnlockedLevelInWorldOne);
                break;
            case 8:
                PlayerPrefs.SetInt("levelFiveTAUnlocked", Variables.isLevelUnlocked[level]);
                PlayerPrefs.SetInt("numberOfUnlockedLevelInWorldOne", GeneralSettings.numberOfUnlockedLevelInWorldOne);
                break;
        }
    }
    /// <summary>
    /// Handles an unlocked count of 2 to 9 by clearing the stars of level index count - 1, the
    /// highest unlocked one. A count of 3 clears mainMenuLevelTwoTimeAttackBigStars; counts outside
    /// 2 to 9 change nothing.
    /// </summary>
    private void DisableBigStarsInNewUnlockedLevel()
    {
        //desativo as estrelas grandes do proximo level
        switch (GeneralSettings.numberOfUnlockedLevelInWorldOne)
        {
            case 2:
                mainMenuLevelTwoBigStars[0].SetActive(false);
                mainMenuLevelTwoBigStars[1].SetActive(false);
                mainMenuLevelTwoBigStars[2].SetActive(false);
                mainMenuLevelTwoBigStars[3].SetActive(false);
                mainMenuLevelTwoBigStars[4].SetActive(false);
                break;
            case 3:
                mainMenuLevelTwoTimeAttackBigStars[0].SetActive(false);
                mainMenuLevelTwoTimeAttackBigStars[1].SetActive(false);
                mainMenuLevelTwoTimeAttackBigStars[2].SetActive(false);
                mainMenuLevelTwoTimeAttackBigStars[3].SetActive(false);
                mainMenuLevelTwoTimeAttackBigStars[4].SetActive(false);
                break;
            case 4:
                mainMenuLevelThreeBigStars[0].SetActive(false);
                mainMenuLevelThreeBigStars[1].SetActive(false);
                mainMenuLevelThreeBigStars[2].SetActive(false);
                mainMenuLevelThreeBigStars[3].SetActive(false);
                mainMenuLevelThreeBigStars[4].SetActive(false);
                break;
            case 5:
                mainMenuLevelThreeTimeAttackBigStars[0].SetActive(false);
                mainMenuLevelThreeTimeAttackBigStars[1].SetActive(false);
                mainMenuLevelThreeTimeAttackBigStars[2].SetActive(false);
                mainMenuLevelThreeTimeAttackBigStars[3].SetActive(false);
                mainMenuLevelThreeTimeAttackBigStars[4].SetActive(false);
                break;
            case 6:
                mainMenuLevelFourBigStars[0].SetActive(false);
                mainMenuLevelFourBigStars[1].SetActive(false);
                mainMenuLevelFourBigStars[2].SetActive(false);
                mainMenuLevelFourBigStars[3].SetActive(false);
                mainMenuLevelFourBigStars[4].SetActive(false);
                break;
            case 7:
                mainMenuLevelFourTimeAttackBigStars[0].SetActive(false);
                mainMenuLevelFourTimeAttackBigStars[1].SetActive(false);
                mainMenuLevelFourTimeAttackBigStars[2].SetActive(false);
                mainMenuLevelFourTimeAttackBigStars[3].SetActive(false);
                mainMenuLevelFourTimeAttackBigStars[4].SetActive(false);
                break;
            case 8:
                mainMenuLevelFiveBigStars[0].SetActive(false);
                mainMenuLevelFiveBigStars[1].SetActive(false);
                mainMenuLevelFiveBigStars[2].SetActive(false);
                mainMenuLevelFiveBigStars[3].SetActive(false);
                mainMenuLevelFiveBigStars[4].SetActive(false);
                break;
            case 9:
                mainMenuLevelFiveTimeAttackBigStars[0].SetActive(false);
                mainMenuLevelFiveTimeAttackBigStars[1].SetActive(false);
                mainMenuLevelFiveTimeAttackBigStars[2].SetActive(false);
                mainMenuLevelFiveTimeAttackBigStars[3].SetActive(false);
                mainMenuLevelFiveTimeAttackBigStars[4].SetActive(false);
                break;
        }
    }



    /// <summary>
    /// The banner is hidden whatever the argument. Only index 0 records the level, plays the click
    /// sound and loads the scene; any other value does nothing more.
    /// </summary>
    public void LoadLevelOne(int currentLevel)
    {
        BannerAndInterstital.Instance.HideBanner();

        if (currentLevel == 0)
        {
            //atribuo o valor do nivel escolhido pelo player
            GeneralSettings.currentLevel = 0;
            SoundManager.Instance.SoundClickPlay();

            //desativo o mainMenu e ativo o nivel
            menuManagerScript.LoadScene("Level 1");
        }
    }
    /// <summary>
    /// Indices 1 and 2 both load "Level 2". Only GeneralSettings.currentLevel tells them apart, and
    /// any other value leaves the banner hidden and loads nothing.
    /// </summary>
    public void LoadLevelTwo(int currentLevel)
    {
        BannerAndInterstital.Instance.HideBanner();

        if (currentLevel == 1)
        {

            GeneralSettings.currentLevel = 1;
            SoundManager.Instance.SoundClickPlay();
            //desativo o mainMenu e ativo o nivel
            menuManagerScript.LoadScene("Level 2");
        }
        else if (currentLevel == 2)
        {
            GeneralSettings.currentLevel = 2;
            SoundManager.Instance.SoundClickPlay();
            //desativo o mainMenu e ativo o nivel
            menuManagerScript.LoadScene("Level 2");
        }
    }
    /// <summary>
    /// Indices 3 and 4 share "Level 3", told apart by the stored currentLevel.
    /// </summary>
    public void LoadLevelThree(int currentLevel)
    {
        BannerAndInterstital.Instance.HideBanner();

        if (currentLevel == 3)
        {

            GeneralSettings.currentLevel = 3;
            SoundManager.Instance.SoundClickPlay();
            //desativo o mainMenu e ativo o nivel
            menuManagerScript.LoadScene("Level 3");
        }
        else if (currentLevel == 4)
        {
            GeneralSettings.currentLevel = 4;
            SoundManager.Instance.SoundClickPlay();
            //desativo o mainMenu e ativo o nivel
            menuManagerScript.LoadScene("Level 3");
        }
    }
    /// <summary>
    /// Indices 5 and 6 share "Level 4".
    /// </summary>
    public void LoadLevelFour(int currentLevel)
    {
        BannerAndInterstital.Instance.HideBanner();

        if (currentLevel == 5)
        { 
            GeneralSettings.currentLevel = 5;
            SoundManager.Instance.SoundClickPlay();
            //desativo o mainMenu e ativo o nivel
            menuManagerScript.LoadScene("Level 4");
        }
        else if (currentLevel == 6)
        {
            GeneralSettings.currentLevel = 6;
            SoundManager.Instance.SoundClickPlay();
            //desativo o mainMenu e ativo o nivel
            menuManagerScript.LoadScene("Level 4");
        }
    }
    /// <summary>
    /// Indices 7 and 8 share "Level 5", the last pair that UnlockNextLevel can unlock and persist.
    /// </summary>
    public void LoadLevelFive(int currentLevel)
    {
        BannerAndInterstital.Instance.HideBanner();

        if (currentLevel == 7)
        {

            GeneralSettings.currentLevel = 7;
            SoundManager.Instance.SoundClickPlay();
            //desativo o mainMenu e ativo o nivel
            menuManagerScript.LoadScene("Level 5");
        }
        else if (currentLevel == 8)
        {
            GeneralSettings.currentLevel = 8;
            SoundManager.Instance.SoundClickPlay();
            //desativo o mainMenu e ativo o nivel
            menuManagerScript.LoadScene("Level 5");
        }
    }
}
