/*
 * Plays clip 8 of AudioEff's exploresion array when an object tagged Player or protect enters.
 * Hides itself once it is 30 units left of the screen's left edge.
 */
using UnityEngine;

public class CoinBlock : MonoBehaviour
{



	void Update()
	{
		if (transform.position.x < Camera.main.ScreenToWorldPoint(new Vector2(0f, 0f)).x - 30f)
		{
			gameObject.SetActive(false);
		}
	}


	void OnTriggerEnter2D(Collider2D col)
	{
		if (col.tag == "Player" | col.tag == "protect")
		{
			AudioEff.audioEff.audioEffSource.PlayOneShot(AudioEff.audioEff.exploresion[8]);
		}
	}



}
