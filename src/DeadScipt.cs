/*
 * Death effect: at start it shows the die sprite for the current player, then slides along x at
 * speed for about one second and stops.
 */
using UnityEngine;

public class DeadScipt : MonoBehaviour {
	public float speed;
	private float timer;
	void Start () 
	{
		timer = 0;
		if (PlayerMover.playerMove.whichPlayer == 0) {
			GetComponent<SpriteRenderer> ().sprite = PlayerDie.die.dieSprite [0];

		} else if (PlayerMover.playerMove.whichPlayer == 1) {
			GetComponent<SpriteRenderer> ().sprite = PlayerDie.die.dieSprite [1];
		}
	}

	void Update () {
		timer += Time.deltaTime;
		transform.position += new Vector3 (speed * Time.deltaTime,0,0);
		// After the first second speed stays zero, so the object holds its place while timer keeps
		// growing.
		if(timer>=1)
		{
			speed = 0;
		}
	}
}
