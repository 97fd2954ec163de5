/*
 * Destroys the object once it lies more than 40 world units left of the screen's left edge; Awake
 * stores it statically.
 */
using UnityEngine;

public class Obj : MonoBehaviour
{
    //index of mapblock 1 in list;
    public int mapBlockIndex;
    public static Obj mapbloc;
    void Awake()
    {
        mapbloc = this;
    }
    void Update()
    {
        if (transform.position.x < Camera.main.ScreenToWorldPoint(new Vector2(0, 0)).x - 40)
        {
            DestroyImmediate(gameObject, true);
        }
    }
}
