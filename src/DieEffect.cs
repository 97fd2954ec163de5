/*
 * Destroys its GameObject outright when called, rather than deactivating it for reuse.
 */
using UnityEngine;

public class DieEffect : MonoBehaviour
{
	public void DestroyEffect()
	{
		Destroy(gameObject);
	}
}
