/*
 * Tracks the stored high score: each frame, a distance beyond it replaces the score and is saved
 * to PlayerPrefs, and every 34.5 seconds, starting at 34.5 s, it activates the map-change effect
 * object.
 */
using UnityEngine;

public class ScoreManager : MonoBehaviour
{
    [HideInInspector]
    public int score;
    [HideInInspector]
    public int coin;
    public GameObject ChangeMapEff;
    public GameObject newRecode;
    public GameObject obj;
    public static ScoreManager scoreMan;
    bool check;
    // Use this for initialization
    void Start()
    {
        // Set in Start rather than Awake, so other scripts' Awake must not read it.
        scoreMan = this;
        score = PlayerPrefs.GetInt("highScore");
        InvokeRepeating("Change1", 34.5f, 34.5f);
    }

    // Update is called once per frame
    void Update()
    {
        if (GameManager._GameManager.distanceAchived > score)
        {
            score = GameManager._GameManager.distanceAchived;
            saveHighScore(score);
        }
        
    }
    public void saveHighScore(int highScore)
    {
        PlayerPrefs.SetInt("highScore", highScore);
        PlayerPrefs.Save();
    }
    public void Change1()
    {
        ChangeMapEff.SetActive(true);
    }
}
