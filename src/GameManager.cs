using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the run's state and the objects other scripts switch on and off; shows the distance run.
/// </summary>
public class GameManager : MonoBehaviour
{
	public static GameManager _GameManager;
	public static UIManager _UIManager;
	public static int fly;
	public int life = 3;
	public int distanceAchived;
	public int killNumber;
	// The saved balance, which the shops and the exchange also change.
	public int coinAchived { get { return PlayerPrefs.GetInt ("coinAchived"); } set { PlayerPrefs.SetInt ("coinAchived", value); } }
	public int equipGun;
	public bool check;
	public bool isBossDie;
	public GameObject obj, obj1, obj3, objCountDown, deadCharacter;
	public GameObject jumpBtn, fireBtn, hideAfterDie, transparentPanel;
	public GameObject liveHeart1, liveHeart2, liveHeart3, ShopCanvas;
	public GameObject[] gunObj;
	public GameObject[] gunType;
	public GameObject[] snowNrain;
	public Button playAtShop, playAtMoreCoin;
	float startX;

	void Awake ()
	{
		_GameManager = this;
		_UIManager = FindObjectOfType<UIManager> ();
	}

	void Start ()
	{
		equipGun = PlayerPrefs.GetInt ("GunIndex");
		_UIManager.SetConAchived (coinAchived);
		startX = obj.transform.position.x;
	}

	void Update ()
	{
		// Whole units run since the start.
		distanceAchived = (int)(obj.transform.position.x - startX);
		_UIManager.SetDistanceAchived (distanceAchived);
	}

	public void NewRecord ()
	{
		ScoreManager.scoreMan.newRecode.SetActive (true);
	}

	/// <summary>
	/// The transparent panel's button: ends the pause a crate pickup started.
	/// </summary>
	public void Continue ()
	{
		transparentPanel.SetActive (false);
		Time.timeScale = 1;
	}
}
