/*
 * Plays the game's sound effects, each from its own AudioSource, while the sound setting
 * "isEnableAppleShooterSound" is 1 (the value FirstScene reads for the music).
 */
using UnityEngine;

public class Sound : MonoBehaviour {

	public static Sound Instance;
	public AudioSource ButtonClick;
	public AudioSource ArrowLeftSound;
	public AudioSource ArrowWithTarget;
	public AudioSource ArrowWithoutTarget;
	public AudioSource GirlFall;

	void Awake () {
		Instance = this;
	}

	void PlayIfEnabled (AudioSource source) {
		if (PlayerPrefs.GetInt ("isEnableAppleShooterSound") == 1) {
			source.Play ();
		}
	}

	public void ButtonClickSound () {
		PlayIfEnabled (ButtonClick);
	}

	public void ArrowLeft () {
		PlayIfEnabled (ArrowLeftSound);
	}

	public void ArrowFlyWithTarget () {
		PlayIfEnabled (ArrowWithTarget);
	}

	public void ArrowFlyWithoutTarget () {
		PlayIfEnabled (ArrowWithoutTarget);
	}

	public void GirlFallSound () {
		PlayIfEnabled (GirlFall);
	}

	// The settings panel's sound button: turns the sound setting on or off.
	public void SoundOnOff () {
		if (PlayerPrefs.GetInt ("isEnableAppleShooterSound") == 1) {
			PlayerPrefs.SetInt ("isEnableAppleShooterSound", 0);
		} else {
			PlayerPrefs.SetInt ("isEnableAppleShooterSound", 1);
		}
	}
}
