/*
 * Serializable holder of one combo image and five flags hidden from the Inspector.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class Combos
{
	public Image comboFull;
	[HideInInspector]
	public bool combo2x;
	[HideInInspector]
	public bool combo3x;
	[HideInInspector]
	public bool combo4x;
	[HideInInspector]
	public bool combo5x;
	[HideInInspector]
	public bool combo6x;
}
