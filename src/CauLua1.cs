/*
 * Removes this object when it appears within 5 units of a collider on the Zombie or caulua layer,
 * or when it touches a trigger tagged caulua, Coin, Mep, block or block1.
 */
using UnityEngine;

public class CauLua1 : MonoBehaviour
{
    void Awake()
    {
        if (Physics2D.OverlapCircle(transform.position, 5f, LayerMask.GetMask("Zombie")))
        {
            gameObject.SetActive(false);
        }

        if (Physics2D.OverlapCircle(transform.position, 5f, LayerMask.GetMask("caulua")))
        {
            gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Awake runs only once, but this runs on every activation, so a reused object is tilted to -60
    /// degrees and checked for overlaps again each time it reappears.
    /// </summary>
    void OnEnable()
    {
        transform.rotation = Quaternion.Euler(0, 0, -60f);
        
        if (Physics2D.OverlapCircle(transform.position, 5f, LayerMask.GetMask("Zombie")))
        {
            gameObject.SetActive(false);
        }

        if (Physics2D.OverlapCircle(transform.position, 5f, LayerMask.GetMask("caulua")))
        {
            gameObject.SetActive(false);
        }
    }


    /// <summary>
    /// The block and block1 tags are the ones questionBlock assigns at random in its Start.
    /// </summary>
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "caulua")
        {
            gameObject.SetActive(false);
        }
        else if (col.tag == "Coin")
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
