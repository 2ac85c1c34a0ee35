/*
 * Serializable grouping of hint UI objects and button, two float timings, two animators and three
 * Inspector-hidden state fields.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class Hint
{
	public GameObject hint;
	public Button btnHint;
	[HideInInspector]
	public bool hintOn;
	public GameObject buttonHintAnimHolder;
	public float hintInactivityTime;
	public float hintDisableTime;
	[HideInInspector]
	public int lostCoinsState;
	[HideInInspector]
	public int buyCoinsState;
	public Animator lostCoinsAnimator;
	public Animator buyCoinsAnimator;
}
