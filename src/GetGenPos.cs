/*
 * Creates one hidden Zombie copy up front. On the first collision it moves that copy here, shows
 * it and hides itself; it also hides when it drops below the screen.
 */
using UnityEngine;

public class GetGenPos : MonoBehaviour
{
    public GameObject Zombie;

    private GameObject obj;

    void Awake()
    {
        obj = Instantiate(Zombie, transform.position, transform.rotation);
        obj.SetActive(false);
    }

    void Update()
    {
        if (transform.position.y < Camera.main.ScreenToWorldPoint(new Vector2(0f, 0f))   .y)
        {
            gameObject.SetActive(false);
        }
    }

    public void OnCollisionEnter2D()
    {
        obj.SetActive(true);
        obj.transform.position = gameObject.transform.position;
        gameObject.SetActive(false);
    }


}
