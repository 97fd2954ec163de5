/*
 * Loads the GamePlay scene in the background behind a loading screen; other scripts reach it
 * through the static loadllevel, which the newest instance overwrites in Awake.
 */
using UnityEngine;
using System.Collections;

public class LoadLevel1 : MonoBehaviour {

	AsyncOperation ao;
	public GameObject Loadingscreen;

	public static LoadLevel1 loadllevel;

	void Awake()
	{
		loadllevel = this;
	}

	public void Selectlevel ()
	{
		LoadGamePlay ();
	}
	public void LoadGamePlay()
	{
		Loadingscreen.SetActive (true);
		StartCoroutine (LoadlevelwithSLiderBar());	
	}
	IEnumerator LoadlevelwithSLiderBar ()
	{
		ao = Application.LoadLevelAsync ("GamePlay");
		// With activation off, an async load stops at 0.9 progress; the loop waits for that point,
		// pauses half a second, then allows the switch.
		ao.allowSceneActivation = false;
		while (!ao.isDone) {
			if (ao.progress == 0.9f) {
				yield return new WaitForSeconds (0.5f);
				ao.allowSceneActivation = true;
			}
			yield return null;
		}
	}
}
