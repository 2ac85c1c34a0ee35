using UnityEngine;

/// <summary>
/// Marks the root object of a menu, so MenuManager can hold the menu shown first.
/// </summary>
public class Menu : MonoBehaviour {
}
