/*
 * Keeps one sound-effect holder alive across scene loads: the first instance becomes the static
 * audioEff, and later copies destroy themselves.
 */
using UnityEngine;

public class AudioEff : MonoBehaviour {

	public AudioSource audioEffSource;
	public static AudioEff audioEff;
	public AudioClip[] soundEff;
	public AudioClip[] exploresion;
	// Use this for initialization
	void Awake ()
	{
		if (audioEff == null) 
		{
			DontDestroyOnLoad (gameObject);
			audioEff = this;
		}else if(audioEff!=this)
		{
			Destroy (gameObject);
		}
	}
}
