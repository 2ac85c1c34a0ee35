/*
 * Serializable holder of two references to menu script types.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class Scripts
{
	public HighScoreMenu highScoreScript;
	public PenaltyPauseMenu penaltyPauseMenuScript;
}
