/*
 * Writes game values into UI texts and left-pads the achived number with a separate text of zeros.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIManager : MonoBehaviour
{
    public Text distanceAchivedTxt;
    public Text youKillTxt;
    public Text youRanTxt;
    public Text coinAchive;
    public Text achived;
    public Text zero;
    public int temp;
    public static UIManager _UIManager;
    void Awake()
    {
        _UIManager = this;
    }
    void Update()
    {
        // Rebuilds the padding only when the length changes; a 1-digit value gives "00", and 3 or
        // more digits give none because the loop runs zero times.
        if (temp != achived.text.Length)
        {
            temp = achived.text.Length;
            zero.text = string.Empty;
            for (int i = 0; i < 3 - temp; i++)
            {
                zero.text += "0";
            }
        }
    }
    public void SetDistanceAchived(int value)
    {
        distanceAchivedTxt.text = value.ToString();
    }
    public void SetYouKill(int value)
    {
        youKillTxt.text = value.ToString();
    }
    public void SetYouRan(int value)
    {
        youRanTxt.text = value.ToString();
    }
    public void SetConAchived(int value)
    {
        coinAchive.text = value.ToString();
    }
}
