using UnityEngine;

/// <summary>
/// Which enemy this is; ms07a picks the effect of a kill from it.
/// </summary>
public class ZombieIndex : MonoBehaviour
{
	public int zombieIndex;
}
