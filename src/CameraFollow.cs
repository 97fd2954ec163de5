/*
 * Follows the Player-tagged object sideways, keeping the starting x offset while holding y at 0
 * and z at -10. A Player-tagged object must exist when Start runs.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
	 
	GameObject target;
	Vector3 offset;

	public float smoothing = 5f;



	void Start()
	{
		target = GameObject.FindGameObjectWithTag("Player");
		offset = transform.position - target.transform.position;
	}

	void FixedUpdate()
	{
		if (target != null)
		{
			Vector3 targetCamPos = target.transform.position + offset;
			targetCamPos = new Vector3(targetCamPos.x, 0f, -10f);
			// Each step covers smoothing × deltaTime of the remaining distance: with 5 and a 0.02
			// step, that is a tenth of the gap.
			transform.position = Vector3.Lerp(transform.position, targetCamPos, smoothing * Time.deltaTime);
		}
		else
		{
			// Once the target is destroyed, the follower switches itself off.
			GetComponent<CameraFollow>().enabled = false;

		}

	}
}
