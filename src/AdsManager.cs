/*
 * Keeps one AdsManager alive across scene loads and reachable through the static adsMan field, and
 * destroys any later duplicate.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class AdsManager : MonoBehaviour {


	public static AdsManager adsMan;


	void Awake()
	{
		if (adsMan == null)
		{
			DontDestroyOnLoad(gameObject);
			adsMan = this;
		}
		else if (adsMan != this)
		{
			Destroy(gameObject);
		}
	}

}
