/*
 * Plays the AudioSource's own clip every 10 s, starting 1 s after Start, but only if the Sound
 * preference is 1 when Start runs.
 */
using UnityEngine;

public class CatSounds : MonoBehaviour {

	private AudioSource aud;
	private AudioClip clip;
	// Use this for initialization
	void Start () {
		aud = GetComponent<AudioSource> ();
		clip = aud.clip;
		if (PlayerPrefs.GetInt("Sound")==1)
		InvokeRepeating ("PlayMeow", 1F, 10F);
	}
	
	void PlayMeow()
	{
		aud.PlayOneShot (clip);
	}
}
