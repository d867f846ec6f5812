/*
 * Plays the game's sound effects and music through one shared AudioSource, picked by a string key.
 * A single instance is kept across scenes and reached through the static instance field. PlayAudio
 * reads GameManager.instance's sound and music flags on every call, so toggling them takes effect
 * right away.
 */
using System.Collections.Generic;
using UnityEngine;

public class AudioManager : MonoBehaviour {

	public static AudioManager instance;

	public AudioSource audioSource;
	public AudioClip btnClick;
	public AudioClip btnSwitch;
	public AudioClip coins;
	public AudioClip jump1;
	public AudioClip jump2;
	public AudioClip jump3;
	public AudioClip jump4;
	public AudioClip stomp1;
	public AudioClip stomp2;
	public AudioClip fallDown;
	public AudioClip coin1;
	public AudioClip coin2;
	public AudioClip coin3;
	//Bumped enemies
	public AudioClip hitArrow;
	public AudioClip hitStar;
	public AudioClip hitBird;
	//Musics
	public AudioClip music1;
	public AudioClip music2;

	static Dictionary<string, int> soundIds;

	/// <summary>
	/// Keeps the first AudioManager as instance and destroys the GameObject of any later copy.
	/// </summary>
	void Start () {
		// Make an "Instance" accessor for other scripts
		if (instance == null) {
			instance = this;
		} else if (instance != this) {
			Destroy (gameObject);
		}
		DontDestroyOnLoad (gameObject);
	}
	



	/// <summary>
	/// A key that matches no case plays nothing; sound keys and music keys are gated by separate
	/// flags.
	/// </summary>
	public void PlayAudio(string a) {

		//Play the audio (only if sound option confirmed)
		if (GameManager.instance.optionsSound) {

			switch (a) {

			case "btnClick":
				audioSource.PlayOneShot (btnClick);
				break;

			case "btnSwitch":
				audioSource.PlayOneShot (btnSwitch);
				break;

			case "coins":
				audioSource.PlayOneShot (coins);
				break;

			case "jump":
				// Random.Range with int arguments excludes the maximum, so (1, 5) returns 1 to 4
				// and each jump clip has a one-in-four chance.
				int r = Random.Range (1, 5);
				if (r == 1) {
					audioSource.PlayOneShot (jump1);
				} else if (r == 2) {
					audioSource.PlayOneShot (jump2);
				} else if (r == 3) {
					audioSource.PlayOneShot (jump3);
				} else if (r == 4) {
					audioSource.PlayOneShot (jump4);
				}
				break;

			case "stomp":
				r = Random.Range (1, 3);
				if (r == 1) {
					audioSource.PlayOneShot (stomp1);
				} else if (r == 2) {
					audioSource.PlayOneShot (stomp2);
				}
				break;

			case "fallDown":
				// Stop silences whatever this source is playing, music included, before the fall
				// sound starts.
				audioSource.Stop ();
				audioSource.PlayOneShot (fallDown);
				break;

			case "coin":
				r = Random.Range (1, 4);
				if (r == 1) {
					audioSource.PlayOneShot (coin1);
				} else if (r == 2) {
					audioSource.PlayOneShot (coin2);
				} else if (r == 3) {
					audioSource.PlayOneShot (coin3);
				}
				break;

			case "hitArrow":
				audioSource.PlayOneShot (hitArrow);
				break;

			case "hitStar":
				audioSource.PlayOneShot (hitStar);
				break;

			case "hitBird":
				audioSource.PlayOneShot (hitBird);
				break;
			}
		}

		// Sound music
		if (GameManager.instance.optionsMusic) {

			switch (a) {

			case "music1":
				audioSource.Stop ();
				// Music plays as a one-shot at a 0.2 volume scale, so it does not loop.
				audioSource.PlayOneShot (music1, 0.2f);
				break;

			case "music2":
				audioSource.Stop ();
				audioSource.PlayOneShot (music2, 0.2f);
				break;

			}
		}


	}

}
