/*
 * Plays clips one-shot through the AudioSource required on the singleton's object.
 */
using UnityEngine;

[RequireComponent (typeof(AudioSource))]
public class AudioManager : Singleton<AudioManager>
{
	public void Play (AudioClip clip)
	{
		GetComponent<AudioSource> ().PlayOneShot (clip);
	}
}
