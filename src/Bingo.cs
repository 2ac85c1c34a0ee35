/*
 * Serializable holder of bingo UI references and an Inspector-hidden integer.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class Bingo
{
	public GameObject bingo;
	public Text bingoMultiplierText;
	public Animator bingoAnimator;
	[HideInInspector]
	public int bingoStateHash;
}
