/*
 * Picks the dead sprite for the selected character as soon as the object wakes, pushes it right at
 * 6 units per second, and destroys it after 2 seconds.
 */
using UnityEngine;

public class playerDead : MonoBehaviour
{

    Rigidbody2D deadBdy;
    public Sprite[] dead = new Sprite[2];

    private void Awake()
    {
        // Set in Awake so the right sprite shows on the first rendered frame; other SelectedPlayer
        // values keep the prefab's sprite.
        if (PlayerPrefs.GetInt("SelectedPlayer")==0)
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = dead[0];
        }
        else if (PlayerPrefs.GetInt("SelectedPlayer") == 1)
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = dead[1];
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        deadBdy = GetComponent<Rigidbody2D>();
        deadBdy.velocity = new Vector2(6, 0);
        Destroy(gameObject, 2f);
    }

    
}
