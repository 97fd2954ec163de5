using UnityEngine;

/// <summary>
/// Bullet of pool index 1; fireFlyIndex picks the gun's look.
/// </summary>
public class FireFly : MonoBehaviour
{
	public static int fireFlyIndex;
}
