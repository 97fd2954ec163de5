using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The shot counter of guns 1 to 5.
/// </summary>
public class GunTime : MonoBehaviour
{
	public static GunTime thisGuntime;
	public int ShotTime;
	public Text gunValue;

	void Awake ()
	{
		thisGuntime = this;
	}

	public void SetGunValue (int value)
	{
		gunValue.text = value.ToString ();
	}
}
