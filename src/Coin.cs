/*
 * Counts and saves a pickup when the player touches the coin. The coin can also be hidden and then
 * shown again 1.5 seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Coin : MonoBehaviour {


	public float speed;


	private SpriteRenderer coinSpr;
	private Animator anim;
	public Sprite originalCoin;

	void Awake()
	{
		anim = GetComponent<Animator>();
		anim.enabled = false;
		coinSpr = GetComponent<SpriteRenderer>();
		coinSpr.sprite = originalCoin;
		coinSpr.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);

	}

	void OnTriggerEnter2D(Collider2D col)
	{
		if (col.tag == "Player" | col.tag == "PlayerProtect")
		{
			anim.enabled = true;
			// The running total goes to the UI and is written to PlayerPrefs under coinAchived on
			// every pickup, so it survives a restart.
			GameManager._GameManager.coinAchived++;
			GameManager._UIManager.SetConAchived(GameManager._GameManager.coinAchived);
			PlayerPrefs.SetInt("coinAchived", GameManager._GameManager.coinAchived);

			PlayerPrefs.Save();

		}
	}

	public void CoiLoss()
	{
		coinSpr.enabled = false;
		anim.enabled = false;
 	    StartCoroutine(HienLai());
	}


	private IEnumerator HienLai()
	{
		// A coroutine stops if the object is deactivated before this wait ends, and the sprite
		// then stays disabled.
		yield return new WaitForSeconds(1.5f);
		if (coinSpr == null)
		{
			coinSpr = gameObject.GetComponent<SpriteRenderer>();
		}
		coinSpr.enabled = true;
		coinSpr.sprite = originalCoin;
		// Restores the same sprite and unit scale that Awake set, undoing whatever the animator
		// changed.
		coinSpr.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
	}




}
