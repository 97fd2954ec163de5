/*
 * Keeps one background-music player across scenes, with the same first-wins setup as AudioEff, and
 * plays a random clip at start.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour {
	public AudioSource audioMan;
	public AudioClip[] bgAudio;
	public static AudioManager audioManager;
	// Use this for initialization
	void Awake ()
	{
		if (audioManager == null) 
		{
			DontDestroyOnLoad (gameObject);
			audioManager = this;
		}else if(audioManager!=this)
		{
			Destroy (gameObject);
		}
	}
	void Start () 
	{
		// Integer RandomRange excludes its upper bound, so this picks index 0 to 3 and bgAudio
		// needs at least four clips.
		audioMan.clip = bgAudio [Random.RandomRange (0, 4)];
		audioMan.Play ();
	}
}
