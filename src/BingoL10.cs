using UnityEngine;
using UnityEngine.UI;
using System;

[Serializable]
public class BingoL10 : MonoBehaviour {

    public GameObject bingoTextObject;
    public Animator bingoTextAnimationObject;

    //--- bingo ---
    //objects used for animation and set text in bingo panel
    public Text bingoText;
    //to get animation for hashTools.animatorhash
    public int bingoStateHash;

}
