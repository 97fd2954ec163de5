/*
 * Sets this renderer's sprite to the boy or girl sprite for the SelectedPlayer preference when
 * ChangeSprite is called.
 */
using UnityEngine;

public class PlayerSprite : MonoBehaviour
{
    public Sprite playerBoy;
    public Sprite playerGirl;
    public SpriteRenderer playerSpr;
    public static PlayerSprite playerSprite;
    // Start is called before the first frame update
    void Start()
    {
        // Assigned in Start, so calls to ChangeSprite through this handle need this object's Start
        // to have run.
        playerSprite = this;
        playerSpr = GetComponent<SpriteRenderer>();
    }
    public void ChangeSprite()
    {
        // Values other than 0 and 1 leave the current sprite unchanged.
        if (PlayerPrefs.GetInt("SelectedPlayer")==0)
        {
            playerSpr.sprite = playerBoy;
        }
        else if (PlayerPrefs.GetInt("SelectedPlayer")==1)
        {
            playerSpr.sprite = playerGirl;
        }
    }
}
