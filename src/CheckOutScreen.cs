/*
 * Each frame tests whether col's bounds fall inside the main camera's view; when they don't, it
 * freezes time, sets life to zero, adds one to the stored dietime count, fades all three hearts
 * and hands off to PlayerDie's out-of-screen death.
 */
using UnityEngine;

public class CheckOutScreen : MonoBehaviour {
	Plane[] planes;
	public Collider2D col;
	// Update is called once per frame
	void Update () 
	{
		
		if (I_Can_See () == false) 
		{
			Time.timeScale = 0;
			GameManager._GameManager.life = 0;
			PlayerPrefs.SetInt ("dietime", PlayerPrefs.GetInt ("dietime") + 1);
			GameManager._GameManager.liveHeart1.GetComponent<UnityEngine.UI.Image>().color = new Color32 (85, 255, 255, 85);
			GameManager._GameManager.liveHeart2.GetComponent<UnityEngine.UI.Image>().color = new Color32 (85, 255, 255, 85);
			GameManager._GameManager.liveHeart3.GetComponent<UnityEngine.UI.Image>().color = new Color32 (85, 255, 255, 85);
			PlayerDie.die.OutScreenDie ();
		}
	}
	bool I_Can_See()
	{
		// The planes are rebuilt on every call, so camera movement is taken into account.
		planes = GeometryUtility.CalculateFrustumPlanes (Camera.main);
		if (GeometryUtility.TestPlanesAABB(planes, col.bounds)) 
		{
			return true;
		}
		return false;
	}
}
