/*
 * Plays the gameplay music or the button click when asked.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

	public AudioSource gamePlaySound, buttonSound;

	public void PlayGamePlaySound()
	{
		gamePlaySound.Play();
	}

	public void playButtonSound()
	{
		buttonSound.Play();
	}
}
