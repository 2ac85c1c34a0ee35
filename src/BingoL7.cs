/*
 * Serializable group of the bingo object, its multiplier label, its animator and an
 * Inspector-hidden state hash.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class BingoL7
{
    public GameObject bingo;
    public Text bingoMultiplierText;
    
    public Animator bingoAnimator;
    [HideInInspector]
    public int bingoStateHash;
}
