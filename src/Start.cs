/*
 * As soon as this object wakes, shows the loading screen and loads NewGame asynchronously, holding
 * activation until progress reaches 0.9 and switching half a second later.
 */
using UnityEngine;
using System.Collections;

public class Start : MonoBehaviour {

	AsyncOperation ao;
	public GameObject Loadingscreen;

	void Awake ()
	{
		Loadingscreen.SetActive (true);
		StartCoroutine (LoadlevelwithSLiderBar());
	}

	IEnumerator LoadlevelwithSLiderBar ()
	{
		ao = Application.LoadLevelAsync ("NewGame");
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
