using UnityEngine;

/// <summary>
/// Sits on the cross-promotion panel ("Free similar games") of the logo holder.
/// </summary>
public class CrossPromotionAnimEvent : MonoBehaviour {

	public void CloseCrossMenu()
	{
		gameObject.SetActive(false);
	}
}
