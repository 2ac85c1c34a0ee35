/*
 * Groups a level's scene references, such as images, texts, menus, animators and game objects,
 * into small serializable classes, so that a component holding them shows each group as a foldout
 * in the Unity Inspector and keeps the references assigned there. Fields marked HideInInspector
 * hold runtime state instead.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class ScriptsL5
{
    public HighScoreMenu highScoreScript;
    public PenaltyPauseMenu penaltyPauseMenuScript;

}

[System.Serializable]
public class ItemsL5
{
    public Image item1, item2, item3, item4;
    public Text item1text, item2text, item3text, item4text;
    public GameObject item1AnimHolder, item2AnimHolder, item3AnimHolder, item4AnimHolder;
}

[System.Serializable]
public class CombosL5
{
    public Image comboFull;
    /// <summary>
    /// HideInInspector only hides these flags in the Inspector; being public, they are still
    /// serialized and stay writable by other scripts.
    /// </summary>
    [HideInInspector] public bool combo2x, combo3x, combo4x, combo5x, combo6x;
}

[System.Serializable]
public class GamesL5
{
    public GameObject game1, game2, game3, game4, game5, game6, gameTA;
}

[System.Serializable]
public class MenusL5
{
    public GameObject gamePlayMenu, highScoreMenu, pauseMenu, penaltyPauseMenu, startMenu, videoForCoinsMenu;
}

[System.Serializable]
public class HintL5
{
    public GameObject hint;
    public Button btnHint;
    /// <summary>
    /// Hidden like the state integers below, so it is runtime state that is not set in the
    /// Inspector.
    /// </summary>
    [HideInInspector] public bool hintOn;
    public GameObject buttonHintAnimHolder;
    public float hintInactivityTime, hintDisableTime;
    [HideInInspector] public int lostCoinsState, buyCoinsState;
    public Animator lostCoinsAnimator;
    public Animator buyCoinsAnimator;
}

[System.Serializable]
public class BingoL5
{
    public GameObject bingo;
    public Text bingoMultiplierText;
    public Animator bingoAnimator;
    [HideInInspector] public int bingoStateHash;
}
