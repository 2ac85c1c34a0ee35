/*
 * Builds the first scene. It adds each manager as its own named object and attaches a child
 * AudioSource, each with a blank clip, for every sound slot of the SoundManager.
 */
using UnityEngine;
using static SceneBuilder;

/// <summary>
/// Scene 0: the managers that live through the whole run, and the object that loads "Menu".
/// </summary>
public static class StartScene
{
    /// <summary>
    /// The sound slots are filled right after the SoundManager is added, through the returned
    /// component. Each source becomes a child of the manager's own object.
    /// </summary>
    public static void Build()
    {
        Add<GeneralSettings>("GeneralSettings");
        Add<Variables>("Variables");
        Add<LanguageManager>("LanguageManager");
        SoundManager sound = Add<SoundManager>("SoundManager");
        GameObject holder = sound.gameObject;
        sound.soundBackgroundGameplay = Sound("BackgroundGameplay", holder);
        sound.soundBackgroundMenu = Sound("BackgroundMenu", holder);
        sound.soundFinishScreen = Sound("FinishScreen", holder);
        sound.soundClick = Sound("Click", holder);
        sound.soundCorrect = Sound("Correct", holder);
        sound.soundWrong = Sound("Wrong", holder);
        sound.soundClock = Sound("Clock", holder);
        sound.soundClockEnd = Sound("ClockEnd", holder);
        sound.soundWinStar = Sound("WinStar", holder);
        sound.soundClickOnClockInMenu = Sound("ClickOnClockInMenu", holder);
        Add<BannerAndInterstital>("BannerAndInterstital");
        Add<RewardVideoManager>("RewardVideoManager");
        Add<DontDestroyOnLoad>("DontDestroyOnLoad");
    }
}
