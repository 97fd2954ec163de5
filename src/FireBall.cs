/*
 * Removes this object when it appears within 5 units of a Zombie layer collider, or when it
 * touches a trigger tagged Coin, Mep, block or block1.
 */
using UnityEngine;

public class FireBall : MonoBehaviour
{
    void Awake()
	{
		if (Physics2D.OverlapCircle(transform.position, 5f, LayerMask.GetMask("Zombie")))
		{
			gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Awake runs once, so this repeats the same overlap test every time the object is reactivated.
	/// </summary>
	void OnEnable()
    {
        if (Physics2D.OverlapCircle(transform.position, 5f, LayerMask.GetMask("Zombie")))
        {
            gameObject.SetActive(false);
        }
    }


    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Coin")
        {
            gameObject.SetActive(false);
        }
        else if (col.tag == "Mep")
        {
            gameObject.SetActive(false);
        }
        else if (col.tag == "block")
        {
            gameObject.SetActive(false);
        }
        else if (col.tag == "block1")
        {
            gameObject.SetActive(false);
        }
    }
   

}
