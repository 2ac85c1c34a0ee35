/*
 * Serializable holder of six menu GameObjects, set through the Inspector.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class Menus
{
	public GameObject gamePlayMenu;
	public GameObject highScoreMenu;
	public GameObject pauseMenu;
	public GameObject penaltyPauseMenu;
	public GameObject startMenu;		
	public GameObject videoForCoinsMenu;
}
