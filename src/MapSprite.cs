/*
 * Swaps the sprite to mapBlock[Demo.indexMap1] when that index changes; starting at -1 forces a
 * first assignment.
 */
using UnityEngine;

public class MapSprite : MonoBehaviour
{
    public SpriteRenderer spr;
    public Sprite[] mapBlock;
    int index = -1;
    void Update()
    {
        if (Demo.indexMap1 != index)
        {
            index = Demo.indexMap1;
            spr.sprite = mapBlock[Demo.indexMap1];
        }
    }
}
