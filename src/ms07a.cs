/*
 * Kills enemies and caulua objects on contact, and animates only while the player is grounded.
 * Start registers this instance as thisMs07, which Restore uses to re-enable its collider, and
 * shows the GameManager countdown.
 */
using UnityEngine;

public class ms07a : MonoBehaviour
{
	public Animator anim;
	public SpriteRenderer spr;
	public Sprite img;
	public GameObject eff;
	public Collider2D col;


	public static ms07a thisMs07;



	void Start()
	{
		thisMs07 = this;
		anim.enabled = true;
		GameManager._GameManager.objCountDown.SetActive(true);

	}

	void Update()
	{

		// In the air the animator stops, the sprite is set to img and the effect is hidden.
		if (PlayerMover.playerMove.isGround == false)
		{
	    anim.enabled = false;
		spr.sprite = img;
		eff.SetActive(false);
		}
		else
		{
			anim.enabled = true;
		    eff.SetActive(true);
		}


	}



	private void OnTriggerEnter2D(Collider2D col)
	{
		if (col.tag == "enemy")
		{
			// Every enemy-tagged collider needs a ZombieIndex. Index 1 leaves blood, 2 bird blood,
			// 4 a broken effect 2 units below, and 3 or 5 nothing extra; other values leave the
			// enemy active.
			if (col.gameObject.GetComponent<ZombieIndex>().zombieIndex == 1)
			{
				col.gameObject.SetActive(false);
				ItemGenerate.item.GenBlood(col.gameObject.transform.position);
			}
			else if (col.gameObject.GetComponent<ZombieIndex>().zombieIndex == 2)
			{
				col.gameObject.SetActive(false);
				ItemGenerate.item.GenBirdBlood(col.gameObject.transform.position);
			}
			else if (col.gameObject.GetComponent<ZombieIndex>().zombieIndex == 3 | col.gameObject.GetComponent<ZombieIndex>().zombieIndex == 5)
			{
				col.gameObject.SetActive(false);
			}
			else if (col.gameObject.GetComponent<ZombieIndex>().zombieIndex == 4)
			{
				col.gameObject.SetActive(false);
				ItemGenerate.item.SkipeBroken(new Vector2(col.gameObject.transform.position.x, col.gameObject.transform.position.y - 2f));
			}

		}
		else if (col.tag == "caulua")
		{
			col.gameObject.SetActive(false);
		}
	}


}
