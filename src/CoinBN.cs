/*
 * Hides itself once it is more than 15 units left of the screen's bottom-left world point.
 */
using UnityEngine;

public class CoinBN : MonoBehaviour
{

	void Update()
	{
		if (transform.position.x < Camera.main.ScreenToWorldPoint(new Vector2(0f, 0f)).x - 15f)
		{
			gameObject.SetActive(false);
		}
	}
}
