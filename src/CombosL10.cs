/*
 * Holds the combo bar image and multiplier flags the controller steps.
 */
using UnityEngine;
using UnityEngine.UI;

public class CombosL10 : MonoBehaviour {
    
    public Image comboFull;

    public bool combo2x, combo3x = false;
    public bool combo4x, combo5x, combo6x = false;
}
