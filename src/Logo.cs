/*
 * Groups four Text references into one serializable field that the inspector can show.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

[Serializable]
public class Logo
{
	public Text hiddenObjectText;
	public Text gameText;
	public Text startButton;
	public Text freeSimilarGames;
}
