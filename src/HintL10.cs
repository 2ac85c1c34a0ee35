/*
 * Holds the hint button, coin animators and the hint timers that GameControllerLevelTen counts
 * down each frame.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class HintL10 : MonoBehaviour {

    public GameObject buttonHintAnimHolder;
    public Button btnHint;

    public Animator lostCoinsAnimator;
    public int lostCoinsState;

    public Animator buyCoinsAnimator;
    public int buyCoinsState;

    public bool hintOn = false;
    /// <summary>
    /// Awake overwrites both timers with 1.5 and 10.
    /// </summary>
    public float hintDisableTime = 2f;
    public float hintInactivityTime = 10f;
}
