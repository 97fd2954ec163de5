/*
 * Caches the object's Animator at start; CaiGi disables it, stopping animation.
 */
using UnityEngine;

public class Demo2 : MonoBehaviour
{
    Animator anim;
    // Use this for initialization
    void Start()
    {
        anim = GetComponent<Animator>();
    }
    public void CaiGi()
    {
        anim.enabled = false;
    }

}
