/*
 * Awake stops the animator and publishes this instance as gun; the last instance to wake wins.
 */
using UnityEngine;

public class freezer : MonoBehaviour
{
    public Animator anim;
    public SpriteRenderer spr;
    public Sprite img;
    public static freezer gun;

   

	void Awake()
	{
		anim.enabled = false;
		gun = this;
	}

}
