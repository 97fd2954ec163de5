/*
 * Half a second after start, loads GamePlay if the stored enterexit is 0 or NewGame if it is 1;
 * any other value loads nothing.
 */
using UnityEngine;
using System.Collections;

public class LoadingScene : MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartCoroutine (load ());
	}
	IEnumerator load()
	{
		yield return new WaitForSeconds (0.5f);
		if (PlayerPrefs.GetInt ("enterexit") == 0) {
			Application.LoadLevel ("GamePlay");
		} else if (PlayerPrefs.GetInt ("enterexit") == 1) {
			Application.LoadLevel ("NewGame");
		}
	}
}
