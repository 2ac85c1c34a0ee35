/*
 * Loads level and world unlock states from PlayerPrefs into static int arrays and clears the
 * static menu and pause flags. Being static, these values can be read by any code without a
 * reference to this component. The arrays stay null until this Awake runs, and every Awake
 * replaces them and clears the flags again.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public partial class Variables: MonoBehaviour
{
	public static int[] isLevelUnlocked;
	public static int[] isWorld2LevelUnlocked;
	public static int[] isWorldUnlocked;

	public static bool worldsOn, mainMenuOn, settingsOn, startGame, starsInfoInHighScoreOn, pauseOn, penaltyPauseOn, settingsWorlds, settingsLevels;

	public static bool firstRun;

	void Awake()
    {
		// Nine slots, one PlayerPrefs key each. Only slot 0 defaults to 1, so on a fresh install
		// only the first entry reads as unlocked; slot 3, for example, gives 0 until its key is
		// set.
		isLevelUnlocked = new int[9];
		isLevelUnlocked[0] = PlayerPrefs.GetInt("levelOneUnlocked",1);
		isLevelUnlocked[1] = PlayerPrefs.GetInt("levelTwoUnlocked",0);
		isLevelUnlocked[2] = PlayerPrefs.GetInt("levelTwoTAUnlocked",0);
		isLevelUnlocked[3] = PlayerPrefs.GetInt("levelThreeUnlocked",0);
		isLevelUnlocked[4] = PlayerPrefs.GetInt("levelThreeTAUnlocked",0);
		isLevelUnlocked[5] = PlayerPrefs.GetInt("levelFourUnlocked",0);
		isLevelUnlocked[6] = PlayerPrefs.GetInt("levelFourTAUnlocked",0);
		isLevelUnlocked[7] = PlayerPrefs.GetInt("levelFiveUnlocked",0);
		isLevelUnlocked[8] = PlayerPrefs.GetInt("levelFiveTAUnlocked",0);

		// Ten slots, read the same way, with slot 0 again open by default.
		isWorld2LevelUnlocked = new int[10];
		isWorld2LevelUnlocked[0] = PlayerPrefs.GetInt("levelSixUnlocked",1);
		isWorld2LevelUnlocked[1] = PlayerPrefs.GetInt("levelSixTAUnlocked",0);
		isWorld2LevelUnlocked[2] = PlayerPrefs.GetInt("levelSevenUnlocked",0);
		isWorld2LevelUnlocked[3] = PlayerPrefs.GetInt("levelSevenTAUnlocked",0);
		isWorld2LevelUnlocked[4] = PlayerPrefs.GetInt("levelEightUnlocked",0);
		isWorld2LevelUnlocked[5] = PlayerPrefs.GetInt("levelEightTAUnlocked",0);
		isWorld2LevelUnlocked[6] = PlayerPrefs.GetInt("levelNineUnlocked",0);
		isWorld2LevelUnlocked[7] = PlayerPrefs.GetInt("levelNineTAUnlocked",0);
		isWorld2LevelUnlocked[8] = PlayerPrefs.GetInt("levelTenUnlocked",0);
		isWorld2LevelUnlocked[9] = PlayerPrefs.GetInt("levelTenTAUnlocked",0);

		// Two entries; only the first defaults to unlocked.
		isWorldUnlocked = new int[2];
		isWorldUnlocked[0] = PlayerPrefs.GetInt("worldOneUnlocked",1);
		isWorldUnlocked[1] = PlayerPrefs.GetInt("worldTwoUnlocked",0);

		PlayerPrefs.Save();

        penaltyPauseOn = pauseOn = starsInfoInHighScoreOn = startGame = settingsOn = mainMenuOn = worldsOn = false;
        settingsWorlds = settingsLevels = false;
		firstRun = true;
    }

}
