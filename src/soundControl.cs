/*
 * Plays the game's sounds from AudioSources set in the scene. screenClick and screenNormal swap
 * between the speed-up and wait loops so that only one of them plays.
 */
using UnityEngine;

public class soundControl : MonoBehaviour {
	static soundControl m_soundcontrol;
	public AudioSource _SpeedUpSound;
	public AudioSource _WaitSound;
	public AudioSource _HurtSound;
	public AudioSource _MagnetSound;
	public AudioSource[] _OneTwoThree = new AudioSource[3];
	public bool isDriftMusic;

	void Awake () {
		m_soundcontrol = this;
	}

	public static soundControl getInstance () {
		return m_soundcontrol;
	}

	public void screenClick () {
		// The isPlaying check keeps repeated calls from restarting the sound from its beginning.
		if (!_SpeedUpSound.isPlaying) {
			_SpeedUpSound.Play ();
		}
		_WaitSound.Stop ();
	}

	public void screenNormal () {
		if (!_WaitSound.isPlaying) {
			_WaitSound.Play ();
		}
		_SpeedUpSound.Stop ();
	}

	public void closedCarSpeedUpSound () {
		print ("closedCarSpeedUpSound");
		_SpeedUpSound.Stop ();
	}

	public void closedCarWaitSound () {
		print ("closedCarWaitSound");
		_WaitSound.Stop ();
	}

	public void playCarHurtSound () {
		print ("playCarHurtSound");
		_HurtSound.Play ();
	}

	public void playOneTwoThree (int n) {
		print ("playOneTwoThree");
		// n runs from 1 to 3, so playOneTwoThree(1) plays _OneTwoThree[0].
		_OneTwoThree[n - 1].Play ();
	}

	public void playMagnetProps () {
		print ("playMagnetProps");
		_MagnetSound.Play ();
	}

	/// <summary>
	/// Pause, unlike Stop, keeps each source's play position so that it can resume where it left
	/// off.
	/// </summary>
	public void pauseAllSound () {
		print ("pauseAllSound");
		_SpeedUpSound.Pause ();
		_WaitSound.Pause ();
		_HurtSound.Pause ();
		_MagnetSound.Pause ();
		for (int i = 0; i < _OneTwoThree.Length; i++) {
			_OneTwoThree[i].Pause ();
		}
	}
}
