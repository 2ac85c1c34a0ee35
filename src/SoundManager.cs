/*
 * Keeps one persistent audio controller that plays or stops the game's AudioSources, following two
 * on/off settings stored in PlayerPrefs. Awake makes the first instance the static Instance, keeps
 * it across scene loads and loads both flags, so callers go through Instance. The toggle methods
 * flip a flag, save it and swap a UI sprite. Each play method checks the matching flag and that a
 * clip is assigned before calling Play.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundManager : MonoBehaviour
{
    #region properties

    /// <summary>
    /// Set only by the first instance to awake and null until then, so it must not be used before
    /// that Awake has run.
    /// </summary>
    public static SoundManager Instance { get; private set; }

    #endregion properties

    #region fields
    

    /// <summary>
    /// Assigned in the inspector. The gameplay, menu and finish-screen tracks follow musicOnOff,
    /// and every other source this class plays follows soundOnOff.
    /// </summary>
    public AudioSource soundFinishScreen, soundBackgroundGameplay, soundBackgroundMenu, soundClick, soundCorrect, soundWrong, soundClockEnd, soundWinStar, soundClock, soundLogo, soundEyeBlink, soundShowMenuAnim, soundShowStartButton, soundMenusScroll, soundReadyGoCountdown, soundHintInactivity, soundHint, soundLevelFinished, soundFinishMenuPointsWon, soundFinishMenuCoinsReward, soundFinishMenuNextStar, soundFinishMenuStarsWon, soundLevelUnlock, soundClickOnClockInMenu, soundPeopleInFinishMenu;

    /// <summary>
    /// 1 means on and 0 means off; the toggles save the new value under the same PlayerPrefs key
    /// Awake reads, and 1 is the default when no key exists yet.
    /// </summary>
    public int soundOnOff = 1;
	public int musicOnOff = 1;

    #endregion fields

    #region unity_methods

    void Awake()
    {
        if (Instance != null)
        {
            // Any later copy, such as one in a scene loaded again, is removed at once, so only the
            // original survives with the settings it loaded.
            DestroyImmediate(gameObject);
        }
        else
        {
            // Kept alive across scene loads, so the same sources and flags serve every scene.
            DontDestroyOnLoad(gameObject);
            Instance = this;

            soundOnOff = PlayerPrefs.GetInt("soundOnOff", 1);
            musicOnOff = PlayerPrefs.GetInt("musicOnOff", 1);
        }
    }

    #endregion unity_methods

    #region class_methods

    /// <summary>
    /// Sets the off sprite and stores 0 when music was on; any other value becomes 1 with the on
    /// sprite. No AudioSource is touched, so a playing track stops only when a Play method next
    /// runs and takes its musicOnOff == 0 branch.
    /// </summary>
    public void ToggleMusic(Image musicOnOffArgument, SpriteRenderer on, SpriteRenderer off)
    {
        if (musicOnOff == 1)
        {
            musicOnOffArgument.sprite = off.sprite;
            musicOnOff = 0;
            PlayerPrefs.SetInt("musicOnOff", 0);
        }
        else
        {
            musicOnOffArgument.sprite = on.sprite;
            musicOnOff = 1;
            PlayerPrefs.SetInt("musicOnOff", 1);
        }
    }

    /// <summary>
    /// Same pattern for effects; a sound already playing finishes on its own, and the clock sound
    /// stops only through ClockPlayStop.
    /// </summary>
    public void ToggleSound(Image soundOnOffArgument, SpriteRenderer on, SpriteRenderer off)
    {
        if (soundOnOff == 1)
        {
            soundOnOffArgument.sprite = off.sprite;
            soundOnOff = 0;
            PlayerPrefs.SetInt("soundOnOff", 0);
        }
        else
        {
            soundOnOffArgument.sprite = on.sprite;
            soundOnOff = 1;
            PlayerPrefs.SetInt("soundOnOff", 1);
        }
    }

    /// <summary>
    /// Starts the gameplay track only when music is on, the track is idle and a clip is set, since
    /// a clip reference tests true only when assigned. With music off it stops the track instead,
    /// so calling this after ToggleMusic brings playback in line with the setting.
    /// </summary>
    public void BackgroundMusicPlay()
    {
        if (musicOnOff == 1 && (!soundBackgroundGameplay.isPlaying) && soundBackgroundGameplay.clip)
        {
            soundBackgroundGameplay.Play();
        }
        else
            if (musicOnOff == 0 && soundBackgroundGameplay.isPlaying)
            {
                soundBackgroundGameplay.Stop();
            }
    }

    /// <summary>
    /// Acts only while music is on; with musicOnOff at 0 the source is left as it is, and a track
    /// still playing after a toggle is stopped by BackgroundMusicPlay instead.
    /// </summary>
    public void BackgroundMusicStop()
    {
        if (musicOnOff == 1 && soundBackgroundGameplay.isPlaying && soundBackgroundGameplay.clip)
        {
            soundBackgroundGameplay.Stop();
        }
    }

    /// <summary>
    /// Same rules as BackgroundMusicPlay, applied to the menu track.
    /// </summary>
    public void BackgroundMenuMusicPlay()
    {
        if (musicOnOff == 1 && (!soundBackgroundMenu.isPlaying) && soundBackgroundMenu.clip)
        {
            soundBackgroundMenu.Play();
        }
        else
            if (musicOnOff == 0 && soundBackgroundMenu.isPlaying)
            {
                soundBackgroundMenu.Stop();
            }
    }

    public void BackgroundMenuMusicStop()
    {
        if (musicOnOff == 1 && soundBackgroundMenu.isPlaying && soundBackgroundMenu.clip)
        {
            soundBackgroundMenu.Stop();
        }
    }

    /// <summary>
    /// Same rules, applied to the finish-screen track.
    /// </summary>
    public void FinishMenuMusicPlay()
    {
        if (musicOnOff == 1 && !soundFinishScreen.isPlaying && soundFinishScreen.clip)
        {
            soundFinishScreen.Play();
        }
        else
            if (musicOnOff == 0 && soundFinishScreen.isPlaying)
            {
                soundFinishScreen.Stop();
            }
    }

    /// <summary>
    /// Same guard as BackgroundMusicStop.
    /// </summary>
    public void FinishMenuMusicStop()
    {
        if (musicOnOff == 1 && soundFinishScreen.isPlaying && soundFinishScreen.clip)
        {
            soundFinishScreen.Stop();
        }
    }


    /// <summary>
    /// These one-shot effects have no isPlaying check, and AudioSource.Play restarts a playing clip
    /// from the start, so rapid clicks cut each other off instead of being skipped.
    /// </summary>
    public void SoundClickPlay()
    {
        if (soundOnOff == 1 && soundClick.clip)
        {
            soundClick.Play();
        }
    }
    public void SoundCorrectPlay()
    {
        if (soundOnOff == 1 && soundCorrect.clip)
        {
            soundCorrect.Play();
        }
    }

    public void SoundWrongPlay()
    {
        if (soundOnOff == 1 && soundWrong.clip)
        {
            soundWrong.Play();
        }
    }
    public void SoundWinStarPlay()
    {
        if (soundOnOff == 1 && soundWinStar.clip)
        {
            soundWinStar.Play();
        }
    }
    /// <summary>
    /// The isPlaying check stops repeated calls from restarting the clock sound each time.
    /// </summary>
    public void ClockPlay()
    {
        if (soundOnOff == 1 && (!soundClock.isPlaying) && soundClock.clip)
        {
            soundClock.Play();
        }
    }

    /// <summary>
    /// Ignores soundOnOff, so the clock is silenced even if sound was switched off while it played.
    /// </summary>
    public void ClockPlayStop()
    {
        if (soundClock.isPlaying)
        {
            soundClock.Stop();
        }
    }


    public void ClockEndPlay()
    {
        if (soundOnOff == 1 && (!soundClockEnd.isPlaying) && soundClockEnd.clip)
        {
            soundClockEnd.Play();
        }
    }

    /// <summary>
    /// From here on, each method also checks the source itself for null, so an unassigned field is
    /// skipped, and a call made while the clip still plays is ignored.
    /// </summary>
    public void SoundLogoPlay()
    {
        if (soundLogo != null && soundOnOff == 1 && (!soundLogo.isPlaying) && soundLogo.clip)
        {
            soundLogo.Play();
        }
    }

    public void SoundEyeBlink()
    {
        if (soundEyeBlink != null && soundOnOff == 1 && (!soundEyeBlink.isPlaying) && soundEyeBlink.clip)
        {
            soundEyeBlink.Play();
        }
    }

    public void SoundShowMenuAnimation()
    {
        if (soundShowMenuAnim != null && soundOnOff == 1 && (!soundShowMenuAnim.isPlaying) && soundShowMenuAnim.clip)
        {
            soundShowMenuAnim.Play();
        }
    }

    public void SoundShowStartButton()
    {
        if (soundShowStartButton != null && soundOnOff == 1 && (!soundShowStartButton.isPlaying) && soundShowStartButton.clip)
        {
            soundShowStartButton.Play();
        }
    }

    public void SoundMenusScroll()
    {
        if (soundMenusScroll != null && soundOnOff == 1 && (!soundMenusScroll.isPlaying) && soundMenusScroll.clip)
        {
            soundMenusScroll.Play();
        }
    }

    public void SoundReadyGoCountdown()
    {
        if (soundReadyGoCountdown != null && soundOnOff == 1 && (!soundReadyGoCountdown.isPlaying) && soundReadyGoCountdown.clip)
        {
            soundReadyGoCountdown.Play();
        }
    }

    public void SoundHintInactivity()
    {
        if (soundHintInactivity != null && soundOnOff == 1 && (!soundHintInactivity.isPlaying) && soundHintInactivity.clip)
        {
            soundHintInactivity.Play();
        }
    }

    public void SoundHint()
    {
        if (soundHint != null && soundOnOff == 1 && (!soundHint.isPlaying) && soundHint.clip)
        {
            soundHint.Play();
        }
    }

    public void SoundFinishMenuPointsWon()
    {
        if (soundFinishMenuPointsWon != null && soundOnOff == 1 && (!soundFinishMenuPointsWon.isPlaying) && soundFinishMenuPointsWon.clip)
        {
            soundFinishMenuPointsWon.Play();
        }
    }

     public void SoundFinishMenuCoinsReward()
    {
        if (soundFinishMenuCoinsReward != null && soundOnOff == 1 && (!soundFinishMenuCoinsReward.isPlaying) && soundFinishMenuCoinsReward.clip)
        {
            soundFinishMenuCoinsReward.Play();
        }
    }

     public void SoundFinishMenuNextStar()
    {
        if (soundFinishMenuNextStar != null && soundOnOff == 1 && (!soundFinishMenuNextStar.isPlaying) && soundFinishMenuNextStar.clip)
        {
            soundFinishMenuNextStar.Play();
        }
    }

     public void SoundFinishMenuStarsWon()
    {
        if (soundFinishMenuStarsWon != null && soundOnOff == 1 && (!soundFinishMenuStarsWon.isPlaying) && soundFinishMenuStarsWon.clip)
        {
            soundFinishMenuStarsWon.Play();
        }
    }

     public void SoundLevelUnlock()
    {
        if (soundLevelUnlock != null && soundOnOff == 1 && (!soundLevelUnlock.isPlaying) && soundLevelUnlock.clip)
        {
            soundLevelUnlock.Play();
        }
    }

     public void SoundClickOnClockInMenu()
    {
        if (soundClickOnClockInMenu != null && soundOnOff == 1 && (!soundClickOnClockInMenu.isPlaying) && soundClickOnClockInMenu.clip)
        {
            soundClickOnClockInMenu.Play();
        }
    }

     /// <summary>
     /// A new guarded effect needs its own AudioSource field plus a method with the same four
     /// checks.
     /// </summary>
     public void SoundPeopleInFinishMenu()
    {
        if (soundPeopleInFinishMenu != null && soundOnOff == 1 && (!soundPeopleInFinishMenu.isPlaying) && soundPeopleInFinishMenu.clip)
        {
            soundPeopleInFinishMenu.Play();
        }
    }



    #endregion class_methods
}
