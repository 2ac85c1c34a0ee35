/*
 * Holds the level's menu objects; the controller registers all but the pause button with
 * MenuManager.
 */
using System;
using UnityEngine;

[Serializable]
public class MenusL10 : MonoBehaviour
{
    public GameObject pauseMenu;
    public GameObject gamePauseButton;

    public GameObject highScoreMenu;

    public GameObject penaltyPauseMenu;

    public GameObject gamePlayMenu;

    public GameObject videoForCoinsMenu;

}
