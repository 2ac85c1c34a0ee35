/*
 * Computes the result of a finished round on the finish screen. Depending on
 * GeneralSettings.currentWorld, it reads either world one's or world two's arrays at the current
 * slot. It counts the star thresholds met, stores the stars, fill and best score back into
 * GeneralSettings, and then shows and saves them under keys built from the slot's level name.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The finish screen: shows the round's result and stores the stars, star fill and high score of
/// the level slot just played.
/// </summary>
public class HighScoreMenu : MonoBehaviour {

	public Text pointsWonText;
	public Text coinsRewardText;
	public Text highScoreText;

	// Level names as GeneralSettings uses them in its keys, by slot.
	static string[] worldOneLevelNames = { "One", "Two", "TwoTA", "Three", "ThreeTA", "Four", "FourTA", "Five", "FiveTA" };
	/// <summary>
	/// There are ten world-two slots against nine for world one, matching the level menus' card
	/// counts. The slot index also picks the save-key name.
	/// </summary>
	static string[] worldTwoLevelNames = { "Six", "SixTA", "Seven", "SevenTA", "Eight", "EightTA", "Nine", "NineTA", "Ten", "TenTA" };

	public void FinishHolderInHighScoreMenu()
	{
		// A world value of 0 selects world one; any other value selects world two.
		if (GeneralSettings.currentWorld == 0)
		{
			int slot = GeneralSettings.currentLevel;
			// For example, 250 points against thresholds 100, 200, 300, 400 and 500 gives 2 stars
			// and a fill of 0.4. Stars come from the slot's points, whereas the high score uses
			// the round sum.
			int stars = StarsFor(GeneralSettings.points[slot], GeneralSettings.pointsForFirstStarInLevel[slot], GeneralSettings.pointsForSecondStarInLevel[slot],
				GeneralSettings.pointsForThirdStarInLevel[slot], GeneralSettings.pointsForFourthStarInLevel[slot], GeneralSettings.pointsForFifthStarInLevel[slot]);
			GeneralSettings.starsWonInLevel[slot] = stars;
			GeneralSettings.fillAmountForStarsByLevel[slot] = stars * 0.2f;
			// The stored best score never drops: the new value is the larger of the old one and
			// this round's sum.
			GeneralSettings.highScoreInLevel[slot] = Mathf.Max(GeneralSettings.highScoreInLevel[slot], GeneralSettings.pointsSum);
			ShowAndSave(worldOneLevelNames[slot], GeneralSettings.pointsSum, stars, GeneralSettings.highScoreInLevel[slot]);
		}
		else
		{
			int slot = GeneralSettings.world2CurrentLevel;
			int stars = StarsFor(GeneralSettings.world2Points[slot], GeneralSettings.world2PointsForFirstStarInLevel[slot], GeneralSettings.world2PointsForSecondStarInLevel[slot],
				GeneralSettings.world2PointsForThirdStarInLevel[slot], GeneralSettings.world2PointsForFourthStarInLevel[slot], GeneralSettings.world2PointsForFifthStarInLevel[slot]);
			GeneralSettings.world2StarsWonInLevel[slot] = stars;
			GeneralSettings.world2FillAmountForStarsByLevel[slot] = stars * 0.2f;
			GeneralSettings.world2HighScoreInLevel[slot] = Mathf.Max(GeneralSettings.world2HighScoreInLevel[slot], GeneralSettings.world2PointsSum);
			ShowAndSave(worldTwoLevelNames[slot], GeneralSettings.world2PointsSum, stars, GeneralSettings.world2HighScoreInLevel[slot]);
		}
	}

	/// <summary>
	/// Each threshold is tested on its own, so their order does not matter. With no thresholds, the
	/// result is 0.
	/// </summary>
	static int StarsFor(int levelPoints, params int[] thresholds)
	{
		int stars = 0;
		for (int i = 0; i < thresholds.Length; i++)
		{
			if (levelPoints >= thresholds[i])
			{
				stars++;
			}
		}
		return stars;
	}

	/// <summary>
	/// Each save key is a fixed prefix plus the level name, for example "starsWonLevelTwoTA". The
	/// fill is stars × 0.2 again, so five stars save 1.0. Save then writes all three values at
	/// once.
	/// </summary>
	void ShowAndSave(string levelName, int roundPoints, int stars, int highScore)
	{
		pointsWonText.text = LanguageManager.pointsWon + " " + roundPoints;
		coinsRewardText.text = LanguageManager.coinsReward + " " + GeneralSettings.coinsAddedOnEndOfLevel;
		highScoreText.text = LanguageManager.highScore + " " + highScore;
		PlayerPrefs.SetInt("starsWonLevel" + levelName, stars);
		PlayerPrefs.SetFloat("fillAmountForStarsInLevel" + levelName, stars * 0.2f);
		PlayerPrefs.SetInt("highScoreInLevel" + levelName, highScore);
		PlayerPrefs.Save();
	}
}
