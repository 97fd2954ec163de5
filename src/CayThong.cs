/*
 * Each activation picks one of two animations with equal odds. The object hides itself once it is
 * more than 10 units left of the world point under the screen's bottom-left corner.
 */
using UnityEngine;

public class CayThong : MonoBehaviour
{
    public Animator anim;


    void OnEnable()
    {
        int tagValue = Random.Range(0, 2);

        if (tagValue == 0)
        {
            anim.Play("cotdien");
        }
        else
        {
            anim.Play("thong");
        }

    }

    void Update()
    {
		if (transform.position.x < Camera.main.ScreenToWorldPoint(new Vector2(0f, 0f)).x - 10f)
		{
			gameObject.SetActive(false);
		}
	}


}
