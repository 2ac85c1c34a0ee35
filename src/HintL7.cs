/*
 * Serializable group of the hint object, hint button, two timing values and two coin animators.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class HintL7
{
    public GameObject hint;
    public Button btnHint;
    [HideInInspector]
    public bool hintOn = false;
    public GameObject buttonHintAnimHolder;
    public float hintInactivityTime;
    public float hintDisableTime;

    /// <summary>
    /// Hidden from the Inspector but still serialized, because it is public; starts at zero.
    /// </summary>
    [HideInInspector]
    public int lostCoinsState=0;
    [HideInInspector]
    public int buyCoinsState=0;
    
    public Animator lostCoinsAnimator;
    public Animator buyCoinsAnimator;
}
