using UnityEngine;
using UnityEngine.UI;
using System;

[Serializable]
public class BingoL10 : MonoBehaviour {

    public GameObject bingo;
    public Animator bingoAnimator;

    //--- bingo ---
    //objects used for animation and set text in bingo panel
    public Text bingoMultiplierText;
    //to get animation for Animator.StringToHash
    public int bingoStateHash;

}
