using UnityEngine;

/// <summary>
/// Sits on the logo holder's animated line; closing the logo menu stops that animation.
/// </summary>
public class LogoAnimationAnimEvent : MonoBehaviour {

	public void CloseLogoMenu()
	{
		gameObject.SetActive(false);
	}
}
