/*
 * Popup that shows the saved "totalKill" count, plays an exit animation on Ok, and on Exit
 * restores MoreCoin's current and need objects, hides added, then hides itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopUp : MonoBehaviour
{
    public Text curretnHave;
    public Text need;
    public Text added;
    /// <summary>
    /// Awake assigns this, so it holds the most recently awoken instance.
    /// </summary>
    public static PopUp thisPopUp;
    public Animator anim;
    public GameObject FreeGold;

    private void Awake()
    {
        thisPopUp = this;
    }

    void Start()
    {
        // Read only once in Start, so later changes to totalKill are not shown here.
        curretnHave.text = PlayerPrefs.GetInt("totalKill").ToString();
    }

    public void Ok()
    {
        anim.Play("PopUpExit");
    }

    public void Exit()
    {
        if (!MoreCoin.moreCoin.current.activeInHierarchy)
        {
            MoreCoin.moreCoin.current.SetActive(true);
        }

        if (!MoreCoin.moreCoin.need.activeInHierarchy)
        {
            MoreCoin.moreCoin.need.SetActive(true);
        }
        
        if (MoreCoin.moreCoin.added.activeInHierarchy)
        {
            MoreCoin.moreCoin.added.SetActive(false);
        }
        
        gameObject.SetActive(false);
    }

    public void FreeGoldBtn()
    {
        FreeGold.SetActive(true);
        gameObject.SetActive(false);
    }
}
