/*
 * Picks the break animation from the saved GunIndex every frame, and hides once another component
 * sets check.
 */
using UnityEngine;

public class IceBroken : MonoBehaviour
{

    public bool check;
    public Animator anim;

    void Update()
    {
        // Indexes 2 and 7 both play bazoka, 3 plays IceBroken, 4 lifeGhost and 5 flame; any other
        // index leaves the current animation playing.
        if (PlayerPrefs.GetInt("GunIndex") == 2)
        {
            anim.Play("bazoka");
        }
        else if (PlayerPrefs.GetInt("GunIndex") == 3)
        {
            anim.Play("IceBroken");
        }
		else if (PlayerPrefs.GetInt("GunIndex") == 4)
		{
			anim.Play("lifeGhost");
		}
		else if (PlayerPrefs.GetInt("GunIndex") == 5)
		{
			anim.Play("flame");
		}
		else if (PlayerPrefs.GetInt("GunIndex") == 7)
		{
			anim.Play("bazoka");
		}


        if (check)
        {
            check = false;
            gameObject.SetActive(false);
        }
    }


}
