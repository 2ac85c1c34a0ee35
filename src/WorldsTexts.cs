/*
 * Groups lock and play button Text arrays into one serializable inspector field.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

[Serializable]
public class WorldsTexts
{
	public Text[] lockTexts;
	public Text[] playButtons;
}
