/*
 * Turns the animator off at Awake and stores this instance in the static gun field, which the last
 * instance to wake overwrites.
 */
using UnityEngine;

public class m16Gun : MonoBehaviour
{
    public Animator anim;
    public SpriteRenderer spr;
    public Sprite img;
    public static m16Gun gun;



	void Awake()
	{
		anim.enabled = false;
		gun = this;
	}

}
