/*
 * Gives itself a (-1, 5) velocity once per activation and hides when its sprite stops rendering.
 * Resetting check rearms the launch for the next activation.
 */
using UnityEngine;

public class Daudan : MonoBehaviour
{

	public Rigidbody2D rb;
	public SpriteRenderer daudanSpr;


	private bool check;

	void Update()
	{
		if (check == false)
		{
			if (gameObject.activeInHierarchy)
			{
				check = true;
				rb.velocity = new Vector2(-1f, 5f);
			}
		}

		if (daudanSpr.isVisible == false)
		{
			check = false;
			gameObject.SetActive(false);
		}
	}

}
