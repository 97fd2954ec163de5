using UnityEngine;

/// <summary>
/// Bullet of pool index 2; fireBoundIndex picks the gun's look.
/// </summary>
public class FireBound : MonoBehaviour
{
	public static int fireBoundIndex;
}
