/*
 * Plays skipeBroken every frame and hides the object once another component sets check, clearing
 * check so the object can be reused.
 */
using UnityEngine;

public class Destroy : MonoBehaviour
{
    public bool check;
    public Animator anim;



    void Awake()
	{
		check = false;
	}

    void Update()
    {
		anim.Play("skipeBroken");


        if (check)
        {
            check = false;
            gameObject.SetActive(false);
        }
    }

}
