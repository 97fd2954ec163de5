using UnityEngine;

/// <summary>
/// The countdown of guns 6 to 8.
/// </summary>
public class GunTimeSecond : MonoBehaviour
{
	public static GunTimeSecond thisCounDown;

	void Awake ()
	{
		thisCounDown = this;
	}
}
