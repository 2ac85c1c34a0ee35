using UnityEngine;

/// <summary>
/// Marks level two's pause menu.
/// </summary>
public class PauseMenuL2 : MonoBehaviour {
}
