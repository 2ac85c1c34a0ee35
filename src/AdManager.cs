/*
 * When the Android side reports a banner through a string message, shrinks the logo and menus to
 * 80%, moves the level panels and exit buttons, and enlarges and moves the cross-promo element. It
 * records the result in GeneralSettings.bannerShown; any other message only clears that flag.
 */
using UnityEngine;

using System;


public class AdManager : MonoBehaviour {

	public GameObject 			logo;

	public GameObject 			worldMenu;
	public GameObject 			levelMenu_1;
	public GameObject 			levelMenu_2;

	public RectTransform 		rectLevel_1;
	public RectTransform 		rectLevel_2;

	public RectTransform 		exitBtnSubMenu;
	public RectTransform 		exitBtnLngMenu;
	public RectTransform 		exitBtnSettingsMenu;

	public RectTransform 		crossPromo;

	public void BannerLoadedMessageFromAndroid(string bannerLoaded)
	{
		// The comparison is exact and case-sensitive, so "True" takes the else branch; a null
		// argument throws, because Equals is called on it.
		if(bannerLoaded.Equals("true"))
		{
			Debug.LogError("baner true");
			logo.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);

			worldMenu.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
			levelMenu_1.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
			levelMenu_2.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);

			rectLevel_1.anchoredPosition = new Vector2(0f, -65f);
			rectLevel_2.anchoredPosition = new Vector2(0f, -65f);

			// The chained assignment gives all three exit buttons the same (50, -155) position.
			exitBtnSubMenu.anchoredPosition = exitBtnSettingsMenu.anchoredPosition = exitBtnLngMenu.anchoredPosition = new Vector2(50f, -155f);

			crossPromo.transform.localScale = new Vector3(1.4f, 1.4f, 1.4f);
			crossPromo.anchoredPosition = new Vector2(640f, -120f);
			
			GeneralSettings.bannerShown = true;
		}
		else
		{
			Debug.LogError("baner false");
			GeneralSettings.bannerShown = false;
		}
	}
}
