/*
 * Coin shop screen that trades kills for coins. Kills and coins live in PlayerPrefs under
 * "totalKill" and "coinAchived", and the two Text labels mirror them. Each Buy method checks the
 * stored kills against one exchangeValue label, then either spends the kills and adds the matching
 * exchanged amount or shows the held and needed counts. Both paths go through the shared PopUp
 * instance. The remaining methods switch panels, return to the shop canvas of the menu or the
 * gameplay scene, or start the GamePlay scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MoreCoin : MonoBehaviour {

	/// <summary>
	/// coin and totalKill display the stored values; coin is also refreshed each frame in Update.
	/// </summary>
	public Text coin, totalKill;
	/// <summary>
	/// exchangeValue and exchanged are matched by index: slot i costs the kills in exchangeValue[i]
	/// and gives the coins in exchanged[i]. Both must hold plain integer text, because int.Parse
	/// reads them.
	/// </summary>
	public Text[] exchangeValue=new Text[3];
	public Text[] exchanged=new Text[3];

	AsyncOperation ao;
	public GameObject Loadingscreen;

	public GameObject shop;
	public GameObject morecoin;
	public GameObject popUp;
	public GameObject current;
	public GameObject need;
	public GameObject added;
	public static MoreCoin moreCoin;
	public GameObject FreeGold;

	/// <summary>
	/// Sets the static moreCoin to this instance so other scripts can reach it.
	/// </summary>
	void Awake()
	{
		moreCoin = this;
	}

	// Use this for initialization
	void Start () {
		coin.text=PlayerPrefs.GetInt ("coinAchived").ToString();
		totalKill.text=PlayerPrefs.GetInt ("totalKill").ToString();
		popUp.SetActive (false);
		added.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
		 // Repainting every frame picks up coin changes made by other scripts.
		 coin.text=PlayerPrefs.GetInt ("coinAchived").ToString();

	}
	public void Buy1()
	{
		// Kills must be at least the cost, so equal counts succeed and this path never drives the
		// stored kills below zero.
		if (PlayerPrefs.GetInt ("totalKill") >= int.Parse(exchangeValue[0].text)) 
		{
			// Success view: the added row is shown and the current and need rows are hidden, so
			// leftovers from an earlier failed attempt don't remain.
			popUp.SetActive (true);
			added.SetActive (true);
			PopUp.thisPopUp.added.text = exchanged [0].text;
			current.SetActive (false);
			need.SetActive (false);
			PopUp.thisPopUp.anim.Play ("PopUp");
			// Example: with 120 kills, a cost of 100 and a reward of 50, kills drop to 20 and
			// coins rise by 50.
			PlayerPrefs.SetInt ("totalKill", PlayerPrefs.GetInt ("totalKill") - int.Parse(exchangeValue[0].text));
			totalKill.text = PlayerPrefs.GetInt ("totalKill").ToString ();
			PlayerPrefs.SetInt ("coinAchived", PlayerPrefs.GetInt ("coinAchived") + int.Parse(exchanged[0].text));
			coin.text = PlayerPrefs.GetInt ("coinAchived").ToString ();
			PopUp.thisPopUp.anim.Play ("PopUp");
		} else 
		{
			// If kills are short, nothing is spent and the pop-up shows the held and needed
			// counts in place of an earlier exchange's added row.
			popUp.SetActive (true);
			current.SetActive (true);
			need.SetActive (true);
			added.SetActive (false);
			PopUp.thisPopUp.curretnHave.text = PlayerPrefs.GetInt ("totalKill").ToString ();
			PopUp.thisPopUp.need.text = exchangeValue[0].text;
			PopUp.thisPopUp.anim.Play ("PopUp");
		}
	}
	/// <summary>
	/// Same flow as Buy1, using the second exchange slot.
	/// </summary>
	public void Buy2()
	{
		if (PlayerPrefs.GetInt ("totalKill") >= int.Parse(exchangeValue[1].text)) 
		{
			popUp.SetActive (true);
			added.SetActive (true);
			PopUp.thisPopUp.added.text = exchanged [1].text;
			current.SetActive (false);
			need.SetActive (false);
			PopUp.thisPopUp.anim.Play ("PopUp");
			PlayerPrefs.SetInt ("totalKill", PlayerPrefs.GetInt ("totalKill") - int.Parse(exchangeValue[1].text));
			totalKill.text = PlayerPrefs.GetInt ("totalKill").ToString ();
			PlayerPrefs.SetInt ("coinAchived", PlayerPrefs.GetInt ("coinAchived") + int.Parse(exchanged[1].text));
			coin.text = PlayerPrefs.GetInt ("coinAchived").ToString ();
			PopUp.thisPopUp.anim.Play ("PopUp");
		} else 
		{
			popUp.SetActive (true);
			current.SetActive (true);
			need.SetActive (true);
			added.SetActive (false);
			PopUp.thisPopUp.curretnHave.text = PlayerPrefs.GetInt ("totalKill").ToString ();
			PopUp.thisPopUp.need.text = exchangeValue[1].text;
			PopUp.thisPopUp.anim.Play ("PopUp");
		}
	}
	/// <summary>
	/// Same flow as Buy1, using the third exchange slot.
	/// </summary>
	public void Buy3()
	{
		if (PlayerPrefs.GetInt ("totalKill") >= int.Parse(exchangeValue[2].text)) 
		{
			popUp.SetActive (true);
			added.SetActive (true);
			PopUp.thisPopUp.added.text = exchanged [2].text;
			current.SetActive (false);
			need.SetActive (false);
			PopUp.thisPopUp.anim.Play ("PopUp");
			PlayerPrefs.SetInt ("totalKill", PlayerPrefs.GetInt ("totalKill") - int.Parse(exchangeValue[2].text));
			totalKill.text = PlayerPrefs.GetInt ("totalKill").ToString ();
			PlayerPrefs.SetInt ("coinAchived", PlayerPrefs.GetInt ("coinAchived") + int.Parse(exchanged[2].text));
			coin.text = PlayerPrefs.GetInt ("coinAchived").ToString ();
			PopUp.thisPopUp.anim.Play ("PopUp");
		} else 
		{
			popUp.SetActive (true);
			current.SetActive (true);
			need.SetActive (true);
			added.SetActive (false);
			PopUp.thisPopUp.curretnHave.text = PlayerPrefs.GetInt ("totalKill").ToString ();
			PopUp.thisPopUp.need.text = exchangeValue[2].text;
			PopUp.thisPopUp.anim.Play ("PopUp");
		}
	}

	/// <summary>
	/// Returns to the shop canvas held by the menu's MenuManager.
	/// </summary>
	public void Back()
	{
		gameObject.SetActive (false);
		MenuManager.menuMan.ShopCanvas.SetActive (true);
	}
	/// <summary>
	/// Returns to the shop canvas held by the gameplay GameManager.
	/// </summary>
	public void BackInGP()
	{
		gameObject.SetActive (false);
		GameManager._GameManager.ShopCanvas.SetActive (true);
	}
	/// <summary>
	/// Closes this panel and passes the play request to ShopManager.
	/// </summary>
	public void Play()
	{
		gameObject.SetActive (false);
		ShopManager.shop.Play ();
	}
	/// <summary>
	/// Clears showqc and starts loading through LoadLevel1's static instance instead of this
	/// class's own loader, so a LoadLevel1 must exist in the scene.
	/// </summary>
	public void PlayFromMenu()
	{
		PlayerPrefs.SetInt ("showqc", 0);
		LoadLevel1.loadllevel.Selectlevel ();
	}
	/// <summary>
	/// Loads GamePlay through this class's own loading screen and coroutine.
	/// </summary>
	public void Selectlevel ()
	{
		LoadGamePlay ();
	}
	public void LoadGamePlay()
	{
		Loadingscreen.SetActive (true);
		StartCoroutine (LoadlevelwithSLiderBar());	
	}
	IEnumerator LoadlevelwithSLiderBar ()
	{
		ao = Application.LoadLevelAsync ("GamePlay");
		ao.allowSceneActivation = false;
		while (!ao.isDone) {
			// As in LoadLevel1, the load waits at 0.9 progress, but the pause here is 0.4 seconds.
			if (ao.progress == 0.9f) {
				yield return new WaitForSeconds (0.4f);
				ao.allowSceneActivation = true;
			}
			yield return null;
		}
	}
	/// <summary>
	/// Shows and hides the free-gold panel; neither method changes any stored values.
	/// </summary>
	public void FreeGoldGP()
	{
		FreeGold.SetActive (true);
	}
	public void BackGP()
	{
		FreeGold.SetActive (false);
	}

}
