/*
 * Holds the game's audio as a persistent singleton whose own AudioSource plays background music
 * and one-shot effects, while inGameLoopAudioSource carries activity sounds one at a time. Each
 * play method does nothing if its clip is unassigned. Muting through isSound affects only the own
 * AudioSource.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class SoundManager : Singleton<SoundManager>
{

	/// <summary>
	/// Separate source for activity sounds; each method that uses it stops it first, so at most one
	/// of them plays at a time.
	/// </summary>
	public AudioSource inGameLoopAudioSource;

	/// <summary>
	/// Chooses which background clip Start assigns: menuBGSound when true, gameBGSound otherwise.
	/// </summary>
	public bool isMultipleSounds = false;

	//BackGound Sound
	public AudioClip menuBG;
	public AudioClip gameplayBG;

    //Sfx
    public AudioSource mainSource;
	public AudioClip buttonClickSound;
	public AudioClip button2ClickSound;
	public AudioClip gameOverSound;
	public AudioClip finalSound;
	public AudioClip cameraSound;
	public AudioClip dailyBonusSound;
	public AudioClip cardInsertion;
	public AudioClip atmBeep;
	public AudioClip buzzerSound;
	public AudioClip atmProgress;
	public AudioClip currencyLoop;
	public AudioClip receiptSound;
	public AudioClip trashSound;
	public AudioClip dryerSound;
	public AudioClip cleaningMachineSound;
    public AudioClip cosmeticItemSound;
    public AudioClip engineStartSound;
    public AudioClip engineSound;
    public AudioClip cashRegisterSound;
    public AudioClip walkingSound;
    public AudioClip spraySound;
    public AudioClip sparkleSound;
    public AudioClip buttonSound;
    public AudioClip selectionSound;
    public AudioClip celebrationSound;
    public AudioClip towelSound;
    public AudioClip showerSound;
    public AudioClip soapSound;
    public AudioClip itemPlaceSound;
    public AudioClip menuBGSound;
    public AudioClip gameBGSound;
    public AudioClip endGameBGSound;

	/// <summary>
	/// Mute flag read only in Start; PlayMuteSound and PlayUnMuteSound keep it in step with the
	/// AudioSource.
	/// </summary>
	public bool isSound = true;

	void Awake()
	{
		 // Keeps the manager across scene loads so music continues uninterrupted.
		 DontDestroyOnLoad(this.gameObject);
	}

    void Start()
    {
		// Applies the inspector's isSound value to the source before any music starts.
		if (isSound == false) {
			GetComponent<AudioSource>().mute = true;
		}
		else {
			GetComponent<AudioSource>().mute = false;
		}

		if (isMultipleSounds) {
			// play menu background sound
			PlayMenuBackgroundSound();
		} else {
			// play common background sound
			PlayBackgroundSound();
		}
		// The background methods only assign the clip, so playback starts here; if neither clip is
		// assigned, the source plays whatever clip it already had.
		if (!GetComponent<AudioSource>().isPlaying) {
			GetComponent<AudioSource>().Play();			
		}

    }

    #region LoopSounds

    public void PlaySpraySound()
    {
		// Stopping first replaces any running loop, and still silences it when spraySound is
		// unassigned.
		StopInGameLoop();
		if (spraySound) {
			inGameLoopAudioSource.clip = spraySound;
			inGameLoopAudioSource.Play();		
		}
    }

    #endregion

    #region MenuInGameSounds
    public void PlayItemPlaceSoundSound()
    {
		if (itemPlaceSound)
        {
            // PlayOneShot layers over the current background clip without replacing it.
            GetComponent<AudioSource>().PlayOneShot(itemPlaceSound);
        }
    }

    public void PlaySparkleSound()
    {
		if (sparkleSound)
        {
            GetComponent<AudioSource>().PlayOneShot(sparkleSound);
        }
    }

    public void PlaySelectionSound()
    {
		if (selectionSound)
        {
            GetComponent<AudioSource>().PlayOneShot(selectionSound);
        }
    }

    public void PlayCelebrationSound()
    {
		if (celebrationSound)
        {
            GetComponent<AudioSource>().PlayOneShot(celebrationSound);
        }
    }

	public void PlayCurrencySound() {
		// Same stop-then-play pattern as the spray loop.
		StopInGameLoop();
		if (currencyLoop) {
			inGameLoopAudioSource.clip = currencyLoop;
			inGameLoopAudioSource.Play();
		}
	}

	public void PlayCleanerSound() {
		StopInGameLoop();
		if (cleaningMachineSound) {
			inGameLoopAudioSource.clip = cleaningMachineSound;
			inGameLoopAudioSource.Play();
		}
	}

	public void PlayDryerSound() {
		StopInGameLoop();
		if (dryerSound) {
			inGameLoopAudioSource.clip = dryerSound;
			inGameLoopAudioSource.Play();
		}
	}

	public void PlayWalkingSound() {
		StopInGameLoop();
		if (walkingSound) {
			inGameLoopAudioSource.clip = walkingSound;
			inGameLoopAudioSource.Play();
		}
	}

	public void StopInGameLoop() {
		// Stops only the loop source; background music and one-shots on the main AudioSource
		// continue.
		inGameLoopAudioSource.Stop();
	}
    #endregion

    #region BackgroundMusicPlayer


	public void PlayBackgroundSound()
	{
		// Only sets the clip; it stays silent until Play is called, as Start does.
		if (gameBGSound)
        {
             GetComponent<AudioSource>().clip = gameBGSound;
        }
	}

	public void PlayEndGameSound()
	{
		if (endGameBGSound)
        {
            // Unlike the other background methods this also starts playback, replacing the current
            // track immediately.
            GetComponent<AudioSource>().clip = endGameBGSound;
            GetComponent<AudioSource>().Play();
        }
	}

	public void PlayMenuBackgroundSound()
	{
		if (menuBGSound)
        {
            GetComponent<AudioSource>().clip = menuBGSound;

        }
	}
    #endregion

    #region OtherSoundPlayer

	public void PlayButtonClickSound()
	{
		if (buttonClickSound)
        {
            // Effects go through the same source as the music, so muting silences both.
            GetComponent<AudioSource>().PlayOneShot(buttonClickSound);
        }
    }

	public void PlayButton2ClickSound()
	{
		if (button2ClickSound)
        {
            GetComponent<AudioSource>().PlayOneShot(button2ClickSound);
        }
    }
    public void PlayATMBeep()
    {
        if (atmBeep)
        {
            GetComponent<AudioSource>().PlayOneShot(atmBeep);
        }
    }

    public void PlayBuzzer()
    {
        if (buzzerSound)
        {
            GetComponent<AudioSource>().PlayOneShot(buzzerSound);
        }
    }

	public void PlayCashSound()
	{
		if (cashRegisterSound)
		{
			GetComponent<AudioSource>().PlayOneShot(cashRegisterSound);
		}
	}

    public void PlayCarEngineSound()
    {
        if (engineStartSound)
        {
            GetComponent<AudioSource>().PlayOneShot(engineStartSound);
        }
    }

	public void PlayCosmeticItemSound()
	{
		if (cosmeticItemSound)
        {
            GetComponent<AudioSource>().PlayOneShot(cosmeticItemSound);
        }
	}

	public void PlayTrashSound()
	{
		if (trashSound)
        {
            GetComponent<AudioSource>().PlayOneShot(trashSound);
        }
	}

	public void PlayCameraSound()
    {
		if (cameraSound)
        {
            GetComponent<AudioSource>().PlayOneShot(cameraSound);
        }
    }

	public void PlayDailyBonusSound()
    {
		if (dailyBonusSound)
        {
            GetComponent<AudioSource>().PlayOneShot(dailyBonusSound);
        }
    }

	public void PlayMuteSound()
	{
		isSound = false;
		// The loop source is not muted here, so loop sounds keep playing.
		GetComponent<AudioSource>().mute = true;
	}

	public void PlayUnMuteSound()
	{
		isSound = true;
		GetComponent<AudioSource>().mute = false;
	}


    #endregion
}
