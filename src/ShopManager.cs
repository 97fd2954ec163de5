/*
 * Runs a gun shop screen that works both in the "NewGame" menu scene and as an overlay in
 * "GamePlay", and keeps what it sells in PlayerPrefs: the "gun"+n keys hold 1 for owned slots,
 * "GunIndex" holds the equipped slot and "coinAchived" holds the coin balance. Each slot button
 * calls its own selection handler, which stores that slot's price and key number in currentPrice
 * and currentIndex and sets up the Buy and Equip buttons. Buy, BuyMainMenu and Equip then act on
 * those two fields, so a selection must come first. Slot 9 sells an extra life instead of a gun.
 * In GamePlay, Play closes the panel and rebuilds the player and weapon setup for the equipped
 * slot, while Back2 and Play1 load the other scene through coroutines that hold activation
 * briefly.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class ShopManager : MonoBehaviour {
	/// <summary>
	/// Selection frames, one per slot, with slot 9 being the life item; the selection handlers
	/// leave exactly the tapped slot's frame active.
	/// </summary>
	public Image[] highlight = new Image[10];
	public Text coinText;
	public RectTransform content;
	/// <summary>
	/// Preview sprites indexed by slot; each selection handler and Equip copy one into
	/// currtenGunImg.
	/// </summary>
	public Sprite[] currentGun = new Sprite[9];
	public Image currtenGunImg;
	/// <summary>
	/// Set by the selection handlers and read by Buy and BuyMainMenu; it stays 0 until a handler
	/// runs, which also keeps the free first slot at no cost.
	/// </summary>
	private int currentPrice;
	/// <summary>
	/// Slot key number used to build the "gun"+n key, copied from gunIndex by the selection
	/// handlers; 0 means the free first gun and 9 means the life item, and both skip the gun
	/// purchase branch in Buy.
	/// </summary>
	private int currentIndex;
	/// <summary>
	/// Prices run one position behind the slots because slot 0 costs nothing: M16A1 reads
	/// gunprice[0], Laser reads gunprice[7] and Heart reads gunprice[8].
	/// </summary>
	public int[] gunprice = new int[9];
	/// <summary>
	/// Maps each slot to the number appended to "gun" in PlayerPrefs and to the value compared with
	/// 0 and 9 in Buy.
	/// </summary>
	public int[] gunIndex = new int[9];
	public Button buy,equip,buyAtMenu,equipAtMenu;
	public Text curretnLife;
	/// <summary>
	/// Index 0 is shown when buying is unavailable and index 1 when it is available; equipSpr uses
	/// the same two states in reverse order from buy.
	/// </summary>
	public Sprite[] buySpr = new Sprite[2];
	public Sprite[] equipSpr = new Sprite[2];
	public Image shotGunEquip;
	/// <summary>
	/// Price labels for slots 1 to 8, stored one position behind the slot, so slot j uses GiaTien[j
	/// - 1].
	/// </summary>
	public GameObject[] GiaTien = new GameObject[9];
	/// <summary>
	/// Per-slot images; the equipped slot's image is switched on and given tickDaMua, and the
	/// others are turned off.
	/// </summary>
	public Image[] hinhCoin = new Image[9];
	public Sprite tickDaMua;
	public GameObject Loadingscreen;
	/// <summary>
	/// Shared by both scene-loading coroutines, which overwrite it on each load.
	/// </summary>
	AsyncOperation ao;
	/// <summary>
	/// Static handle to the last instance that ran Awake, so other scripts can reach this shop
	/// without a reference.
	/// </summary>
	public static ShopManager shop;
	public GameObject moreCoinInGP;
	public GameObject moreCoinInMN;

	void Awake()
	{
		// Assigned in Awake so the handle exists before any Start method that reads it.
		shop = this;
		// Slot 0 is marked owned on every Awake, so the first gun can always be equipped and is
		// never offered for sale.
		PlayerPrefs.SetInt("gun" + 0, 1);
	}
	// Use this for initialization
	void Start () {
		// Scrolls the slot list back to its fixed starting offset; OnEnable repeats this in
		// GamePlay.
		content.anchoredPosition = new Vector2(content.anchoredPosition.x, -508.0f);
		// Leaves only the first slot highlighted; with one or no entries the loop does not run and
		// the highlights are left as they are.
		for (int i = 1; i < highlight.Length; i++)
		{
			highlight[0].gameObject.SetActive(true);
			highlight[i].gameObject.SetActive(false);
		}
		buy.image.sprite = buySpr[0];
		buy.interactable = false;
		equip.image.sprite = equipSpr[1];

		// Starts at 1 because slot 0 has no price label. For each owned gun it hides the price
		// label, which sits at j - 1, and that slot's image.
		for (int j = 1; j < gunIndex.Length; j++)
		{
			if (PlayerPrefs.GetInt("gun" + j.ToString()) == 1)
			{
				// Example: when "gun3" is 1, GiaTien[2] and hinhCoin[3] are hidden.
				GiaTien[j - 1].SetActive(false);
				hinhCoin[j].GetComponent<Image>().enabled = false;
			}
			
		}
		// Runs after the ownership pass so that the equipped slot's image is switched back on with
		// the tick sprite, while every other slot's image stays off.
		for (int k = 0; k < gunIndex.Length; k++)
		{
			if (k == PlayerPrefs.GetInt("GunIndex"))
			{
				hinhCoin[k].GetComponent<Image>().enabled = true;
				hinhCoin[k].sprite = tickDaMua;
				currtenGunImg.sprite = currentGun[k];
			}
			else
			{
				hinhCoin[k].GetComponent<Image>().enabled = false;
			}
		}
		// The previews are reset to the equipped gun. In GamePlay the life count is also filled in
		// but kept hidden until Heart shows it.
		if (Application.loadedLevelName == "GamePlay")
		{
			currtenGunImg.sprite = currentGun[PlayerPrefs.GetInt("GunIndex")];
			curretnLife.text = GameManager._GameManager.life.ToString();
			curretnLife.gameObject.SetActive(false);
		}
		else if (Application.loadedLevelName == "NewGame")
		{
			currtenGunImg.sprite = currentGun[PlayerPrefs.GetInt("GunIndex")];
		}

	}
	/// <summary>
	/// Unity calls OnEnable before Start on first activation and again each time the panel is
	/// reopened. In GamePlay this resets the selection to slot 0, so a stale currentIndex or
	/// currentPrice from the last visit cannot be bought or equipped.
	/// </summary>
	void OnEnable()
	{
		if (Application.loadedLevelName == "GamePlay")
		{
			for (int i = 1; i < highlight.Length; i++)
			{
				highlight[0].gameObject.SetActive(true);
				highlight[i].gameObject.SetActive(false);
			}
			// Matches what ShortGun sets for slot 0, which costs nothing.
			currentPrice = 0;
			currentIndex = gunIndex[0];
			buy.interactable = false;
			buy.image.sprite = buySpr[0];
			equip.interactable = true;
			equip.image.sprite = equipSpr[1];
			content.anchoredPosition = new Vector2(content.anchoredPosition.x, -508.0f);

			// The life count is refreshed here because Buy can change GameManager life between
			// visits.
			curretnLife.text = GameManager._GameManager.life.ToString();
			curretnLife.gameObject.SetActive(false);
			for (int k = 0; k < gunIndex.Length; k++)
			{
				if (k == PlayerPrefs.GetInt("GunIndex"))
				{
					hinhCoin[k].GetComponent<Image>().enabled = true;//lam cho hinh sang
					hinhCoin[k].sprite = tickDaMua;
					currtenGunImg.sprite = currentGun[k];
				}
				else
				{
					hinhCoin[k].GetComponent<Image>().enabled = false;
				}
			}

		}
	}
	// Update is called once per frame
	void Update () {
		// Re-read every frame, so coin changes made by other scripts show while the panel is open.
		coinText.text = PlayerPrefs.GetInt("coinAchived").ToString();
		if (Application.loadedLevelName == "GamePlay")
		{
			// Update only runs while this panel is active, so any snowNrain object turned on
			// during that time is switched off again on the next frame.
			for (int i = 0; i < GameManager._GameManager.snowNrain.Length; i++)
			{
				if (GameManager._GameManager.snowNrain[i].activeInHierarchy)
				{
					GameManager._GameManager.snowNrain[i].SetActive(false);
				}
			}
		}
	}
	public void Back()
	{
		// Only hides the panel; the scene and any time scale set elsewhere stay as they are.
		gameObject.SetActive(false);
	}
	public void Back1()
	{

		
		// Loads the menu scene synchronously through the legacy API, with no loading screen.
		Application.LoadLevel("NewGame");
	}
	public void Back2()
	{
		// Time.timeScale is global and persists across scene loads, so it is restored before
		// leaving for the menu.
		Time.timeScale = 1;
		LoadMenu();
	} 
	public void LoadMenu()
	{
		// The loading screen is shown first so that it covers the frames while the coroutine loads
		// in the background.
		Loadingscreen.SetActive(true);
		StartCoroutine(LoadMenuwithSLiderBar());
	}


	IEnumerator LoadMenuwithSLiderBar()
	{
		// With allowSceneActivation false, Unity stops reported progress at 0.9 until activation
		// is allowed. The loop waits for that value, holds 0.5 seconds, then lets the scene
		// switch, and keeps yielding until isDone.
		ao = SceneManager.LoadSceneAsync("NewGame");
		ao.allowSceneActivation = false;
		while (!ao.isDone)
		{
			// Before 0.9 is reached, each pass only yields one frame.
			if (ao.progress == 0.9f)
			{
				yield return new WaitForSeconds(0.5f);
				ao.allowSceneActivation = true;
			}
			yield return null;

		}
	}
	public void Play()
	{
		// Needs at least one life; with 0 lives nothing is reset, the panel stays open and only a
		// console message is printed.
		if(GameManager._GameManager.life>=1)
		{
			GameManager._GameManager.obj.SetActive(true);
			GameManager._GameManager.obj.GetComponent<Rigidbody2D>().simulated = true;
			GameManager._GameManager.obj.GetComponent<Rigidbody2D>().gravityScale = 5.5f;
			// Restores the player's physics, speed, animation and camera follow, and shows
			// hideAfterDie if it was hidden, before time resumes.
			PlayerMover.playerMove.playerSpeed = 7;
			GameManager._GameManager.obj.GetComponent<Animator>().enabled = true;
			Camera.main.GetComponent<CameraFollow>().enabled = true;
			if (!GameManager._GameManager.hideAfterDie.activeInHierarchy)
			{
				GameManager._GameManager.hideAfterDie.SetActive(true);
			}
			Time.timeScale = 1;
			PlayerDie.die.deadPanel.SetActive(false);
			GameManager._GameManager.jumpBtn.SetActive(true);
			GameManager._GameManager.fireBtn.SetActive(true);
			GameManager._GameManager.check = false;
			GameManager._GameManager.obj.GetComponent<Rigidbody2D>().isKinematic = false;
			// "CanFly" is cleared on every restart, whichever gun is equipped.
			PlayerPrefs.SetInt("CanFly", 0);
			// Activates only the gun object whose index equals "GunIndex"; this relies on gunObj
			// being ordered by slot.
			for (int i = 0; i < GameManager._GameManager.gunObj.Length; i++)
			{
				if (i==PlayerPrefs.GetInt("GunIndex"))
				{
					GameManager._GameManager.gunObj[i].SetActive(true);
				}
				else
				{
					GameManager._GameManager.gunObj[i].SetActive(false);
				}
			}

			// Each slot picks an ObjectPoolingTest index and a sub-index on one weapon script:
			// slots 0, 4 and 8 use pool 0 with fireShowEff 0, 1 and 2; slots 1, 2, 3 and 6 use
			// pool 1 with FireFly 0, 1, 2 and 3; slots 5 and 7 use pool 2 with FireBound 1 and 0.
			// Slots 0 to 5 also hide objCountDown and obj3.
			if (PlayerPrefs.GetInt("GunIndex") == 0)
			{
				if (GameManager._GameManager.objCountDown.activeInHierarchy)
				{
					GameManager._GameManager.objCountDown.SetActive(false);
				}
				if (GameManager._GameManager.obj3.activeInHierarchy)
				{
					GameManager._GameManager.obj3.SetActive(false);
				}
				ObjectPoolingTest.instance.index = 0;
				fireShowEff.currentIndex = 0;
			}
			else if (PlayerPrefs.GetInt("GunIndex") == 1)
			{
				if (GameManager._GameManager.objCountDown.activeInHierarchy)
				{
					GameManager._GameManager.objCountDown.SetActive(false);
				}
				if (GameManager._GameManager.obj3.activeInHierarchy)
				{
					GameManager._GameManager.obj3.SetActive(false);
				}
				ObjectPoolingTest.instance.index = 1;
				FireFly.fireFlyIndex = 0;
			}
			else if (PlayerPrefs.GetInt("GunIndex") == 2)
			{
				if (GameManager._GameManager.objCountDown.activeInHierarchy)
				{
					GameManager._GameManager.objCountDown.SetActive(false);
				}
				if (GameManager._GameManager.obj3.activeInHierarchy)
				{
					GameManager._GameManager.obj3.SetActive(false);
				}
				ObjectPoolingTest.instance.index = 1;
				FireFly.fireFlyIndex = 1;
			}
			else if (PlayerPrefs.GetInt("GunIndex") == 3)
			{
				if (GameManager._GameManager.objCountDown.activeInHierarchy)
				{
					GameManager._GameManager.objCountDown.SetActive(false);
				}
				if (GameManager._GameManager.obj3.activeInHierarchy)
				{
					GameManager._GameManager.obj3.SetActive(false);
				}
				ObjectPoolingTest.instance.index = 1;
				FireFly.fireFlyIndex = 2;
			}
			else if (PlayerPrefs.GetInt("GunIndex") == 4)
			{
				if (GameManager._GameManager.objCountDown.activeInHierarchy)
				{
					GameManager._GameManager.objCountDown.SetActive(false);
				}
				if (GameManager._GameManager.obj3.activeInHierarchy)
				{
					GameManager._GameManager.obj3.SetActive(false);
				}
				ObjectPoolingTest.instance.index = 0;
				fireShowEff.currentIndex = 1;
			}
			else if (PlayerPrefs.GetInt("GunIndex") == 5)
			{
				if (GameManager._GameManager.objCountDown.activeInHierarchy)
				{
					GameManager._GameManager.objCountDown.SetActive(false);
				}
				if (GameManager._GameManager.obj3.activeInHierarchy)
				{
					GameManager._GameManager.obj3.SetActive(false);
				}
				ObjectPoolingTest.instance.index = 2;
				FireBound.fireBoundIndex = 1;
			}
			else if (PlayerPrefs.GetInt("GunIndex") == 6)
			{
				// Slots 6, 7 and 8 show objCountDown instead of hiding it, and still hide obj3 if
				// it is active.
				GameManager._GameManager.objCountDown.SetActive(true);
				ObjectPoolingTest.instance.index = 1;
				FireFly.fireFlyIndex = 3;
				if (GameManager._GameManager.obj3.activeInHierarchy)
				{
					GameManager._GameManager.obj3.SetActive(false);
					GameManager._GameManager.objCountDown.SetActive(true);
				}
			}
			else if (PlayerPrefs.GetInt("GunIndex") == 7)
			{
				GameManager._GameManager.objCountDown.SetActive(true);
				ObjectPoolingTest.instance.index = 2;
				FireBound.fireBoundIndex = 0;
				if (GameManager._GameManager.obj3.activeInHierarchy)
				{
					GameManager._GameManager.obj3.SetActive(false);
					GameManager._GameManager.objCountDown.SetActive(true);
				}
			}
			else if(PlayerPrefs.GetInt ("GunIndex") == 8)
			{
				GameManager._GameManager.objCountDown.SetActive (true);
				ObjectPoolingTest.instance.index = 0;
				fireShowEff.currentIndex = 2;

				if (GameManager._GameManager.obj3.activeInHierarchy) {
					GameManager._GameManager.obj3.SetActive (false);
					GameManager._GameManager.objCountDown.SetActive (true);
				}
			}
			// The shop closes only on this path; a "GunIndex" outside 0 to 8 skips the weapon
			// setup but still closes it.
			gameObject.SetActive(false);
		}
		else{
			print("buy more");
		}
	}
	public void Play1()
	{
		PlayerPrefs.SetInt("showqc",0);
		LoadGamePlay();
	}
	public void LoadGamePlay()
	{
		Loadingscreen.SetActive(true);
		StartCoroutine(LoadlevelwithSLiderBar());
	}


	IEnumerator LoadlevelwithSLiderBar()
	{
		ao = SceneManager.LoadSceneAsync("GamePlay");
		ao.allowSceneActivation = false;
		while (!ao.isDone)
		{
			if (ao.progress == 0.9f)
			{
				yield return new WaitForSeconds(0.5f);
				ao.allowSceneActivation = true;
			}
			yield return null;

		}
	}
	public void Buy()
	{
		// The price check comes first, so too few coins opens the more-coins panel even though no
		// purchase branch would run. With coins 500 and price 300, the balance becomes 200.
		if (currentPrice <= PlayerPrefs.GetInt("coinAchived"))
		{
			// Slots 1 to 8 are guns, bought only while their key is still 0; selecting nothing
			// leaves currentIndex at 0, which matches neither branch.
			if ((currentIndex != 9) && (currentIndex != 0))
			{
				if (PlayerPrefs.GetInt("gun" + currentIndex.ToString()) == 0)
				{
					
					PlayerPrefs.SetInt("gun" + currentIndex.ToString(), 1);
					buy.image.sprite = buySpr[0];
					buy.interactable = false;
					equip.image.sprite = equipSpr[1];
					equip.interactable = true;
					// Hides the price label, which sits one position behind the slot, and the slot
					// image, mirroring Start's ownership pass.
					GiaTien[currentIndex - 1].SetActive(false);
					hinhCoin[currentIndex].GetComponent<Image>().enabled = false;
					// The balance is read again here rather than cached, then written back and
					// saved so the purchase survives a restart.
					PlayerPrefs.SetInt("coinAchived", PlayerPrefs.GetInt("coinAchived") - currentPrice);
					coinText.text = PlayerPrefs.GetInt("coinAchived").ToString();
					PlayerPrefs.Save();
				}
			}
			else if ((currentIndex == 9))
			{
				// Life is capped at 3: a purchase runs only while life is 2 or less. For example,
				// life 2 becomes 3 and all three hearts go fully opaque, while 1 turns on the
				// first heart and dims the others to alpha 55.
				if (GameManager._GameManager.life <= 2)
				{
					GameManager._GameManager.life++;
					curretnLife.text = GameManager._GameManager.life.ToString();
					PlayerPrefs.SetInt("coinAchived", PlayerPrefs.GetInt("coinAchived") - currentPrice);
					coinText.text = PlayerPrefs.GetInt("coinAchived").ToString();

					GameManager._GameManager.playAtShop.interactable = true;
					GameManager._GameManager.playAtMoreCoin.interactable = true;
					// The play buttons are re-enabled because a purchase always leaves at least
					// one life.
					if (GameManager._GameManager.life == 1)
					{
						GameManager._GameManager.liveHeart1.GetComponent<Image>().color = new Color32(255,255,255,255);
						GameManager._GameManager.liveHeart2.GetComponent<Image>().color = new Color32(255, 255, 255, 55);
						GameManager._GameManager.liveHeart3.GetComponent<Image>().color = new Color32(255, 255, 255, 55);
					}
					if (GameManager._GameManager.life == 2)
					{
						GameManager._GameManager.liveHeart1.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
						GameManager._GameManager.liveHeart2.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
						GameManager._GameManager.liveHeart3.GetComponent<Image>().color = new Color32(255, 255, 255, 55);
					}
					if (GameManager._GameManager.life == 3)
					{
						GameManager._GameManager.liveHeart1.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
						GameManager._GameManager.liveHeart2.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
						GameManager._GameManager.liveHeart3.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
					}
					PlayerPrefs.Save();
				}
				else
				{
					print("enough");
				}
			}
		}
		else
		{
			moreCoinInGP.SetActive(true);
		}
	}
	/// <summary>
	/// The menu version of Buy has no life branch, so with slot 9 selected and enough coins nothing
	/// happens, and a shortfall opens moreCoinInMN instead.
	/// </summary>
	public void BuyMainMenu()
	{
		if (currentPrice <= PlayerPrefs.GetInt("coinAchived"))
		{
			// Same gun purchase as Buy: an owned slot or slot 0 does nothing, and the coins and
			// ownership flag are saved together.
			if ((currentIndex != 9) && (currentIndex != 0))
			{
				if (PlayerPrefs.GetInt("gun" + currentIndex.ToString()) == 0)
				{
					PlayerPrefs.SetInt("gun" + currentIndex.ToString(), 1);
					buy.image.sprite = buySpr[0];
					buy.interactable = false;
					equip.image.sprite = equipSpr[1];
					equip.interactable = true;
					GiaTien[currentIndex - 1].SetActive(false);
					hinhCoin[currentIndex].GetComponent<Image>().enabled = false;
					PlayerPrefs.SetInt("coinAchived", PlayerPrefs.GetInt("coinAchived") - currentPrice);
					coinText.text = PlayerPrefs.GetInt("coinAchived").ToString();
					PlayerPrefs.Save();

				}
			}
		}
		else
		{
			moreCoinInMN.SetActive(true);
		}
	}
	public void Equip()
	{
		// Equips only if the selected slot is owned: it sets the preview, puts the tick on that
		// slot and saves "GunIndex". Other owned slots lose their image, and unowned slots are
		// left as they are.
		for (int i = 0; i < currentGun.Length; i++)
		{
			if (i == currentIndex && PlayerPrefs.GetInt("gun" + i.ToString()) == 1)
			{
				currtenGunImg.sprite = currentGun[i];
				hinhCoin[i].GetComponent<Image>().enabled = true;
				hinhCoin[i].sprite = tickDaMua;
				// In GamePlay, GameManager's equipGun is updated at once; Play also reads
				// "GunIndex" again on restart.
				PlayerPrefs.SetInt("GunIndex", currentIndex);
				if (Application.loadedLevelName == "GamePlay")
				{
					GameManager._GameManager.equipGun = PlayerPrefs.GetInt("GunIndex");
				}
			}
			else if (i != currentIndex && PlayerPrefs.GetInt("gun" + i.ToString()) == 1)
			{
				hinhCoin[i].GetComponent<Image>().enabled = false;
			}
			// Set on every pass, so the Equip button ends up disabled after any call, even if the
			// selected slot was not owned.
			equip.interactable = false;
		}
	}
	public void MoreCoin()
	{
		MenuManager.menuMan.MoreCoinCanVas.SetActive(true);
	}
	public void MoreCoinGamePlay()
	{
		moreCoinInGP.SetActive(true);
	}
	/// <summary>
	/// Selection handler for slot 0. Each gun handler follows the same steps: highlight the tapped
	/// index, load price and key number, show Buy or Equip according to ownership, then disable
	/// Equip if that slot is already equipped or not owned.
	/// </summary>
	public void ShortGun(int index)
	{
		for (int i = 0; i < highlight.Length; i++)
		{
			if (i == index)
			{
				highlight[i].gameObject.SetActive(true);
				currtenGunImg.sprite = currentGun[i];
			}
			else
			{
				highlight[i].gameObject.SetActive(false);
			}
		}
		// Slot 0 is free and always owned by Awake, so in practice Buy stays disabled here.
		currentPrice = 0;
		currentIndex = gunIndex[0];
		// The two ownership checks cover only the values 0 and 1; any other stored value leaves
		// the button sprites unchanged.
		if (PlayerPrefs.GetInt("gun" + currentIndex.ToString()) == 0)
		{
			buy.interactable = true;
			buy.image.sprite = buySpr[1];
			equip.image.sprite = equipSpr[0];
			equip.interactable = false;
		}
		if (PlayerPrefs.GetInt("gun" + currentIndex.ToString()) == 1)
		{
			buy.interactable = false;
			buy.image.sprite = buySpr[0];
			equip.image.sprite = equipSpr[1];
		}

		currtenGunImg.sprite = currentGun[0];
		if (currentIndex != 9 && Application.loadedLevelName == "GamePlay")
		{
			curretnLife.gameObject.SetActive(false);
		}
		// The already-equipped check compares the button's index argument with "GunIndex", not
		// currentIndex, so each button must pass its own slot number.
		if (index == PlayerPrefs.GetInt("GunIndex") && PlayerPrefs.GetInt("gun" + currentIndex.ToString()) == 1)
		{
			equip.interactable = false;
		}
		else
		{
			equip.interactable = true;
		}
		// Applied last, so an unowned slot always ends with Equip disabled, whatever the previous
		// check set.
		if (PlayerPrefs.GetInt("gun" + currentIndex.ToString()) == 0)
		{
			equip.interactable = false;
		}
    }
	/// <summary>
	/// Selection handler for slot 1: price gunprice[0] and key gunIndex[1].
	/// </summary>
	public void M16A1(int index)
	{
		for (int i = 0; i < highlight.Length; i++)
		{
			if (i == index)
			{
				highlight[i].gameObject.SetActive(true);
				currtenGunImg.sprite = currentGun[i];
			}
			else
			{
				highlight[i].gameObject.SetActive(false);
			}
		}
		// Prices lag the slot by one, as set out at gunprice.
		currentPrice = gunprice[0];
		currentIndex = gunIndex[1];
		if (PlayerPrefs.GetInt("gun" + currentIndex.ToString()) == 0)
		{
			buy.interactable = true;
			buy.image.sprite = buySpr[1];
			equip.image.sprite = equipSpr[0];
			equip.interactable = false;
		}
		if (PlayerPrefs.GetInt("gun" + currentIndex.ToString()) == 1)
		{
			buy.interactable = false;
			buy.image.sprite = buySpr[0];
			equip.image.sprite = equipSpr[1];
		}
		// The preview ends on this slot's fixed sprite whatever index was passed, overriding the
		// sprite set in the highlight loop.
		currtenGunImg.sprite = currentGun[1];
		if (currentIndex != 9 && Application.loadedLevelName == "GamePlay")
		{
			curretnLife.gameObject.SetActive(false);
		}
		if (index == PlayerPrefs.GetInt("GunIndex") && PlayerPrefs.GetInt("gun" + currentIndex.ToString()) == 1)
		{
			equip.interactable = false;
		}
		else
		{
			equip.interactable = true;
		}
		if (PlayerPrefs.GetInt("gun" + currentIndex.ToString()) == 0)
		{
			equip.interactable = false;
		}
	}
	/// <summary>
	/// Selection handler for slot 2, priced from gunprice[1]; here the highlight loop sets only the
	/// frames, and the preview comes from the fixed sprite below.
	/// </summary>
	public void Bazoka(int index)
	{
		for (int i = 0; i < highlight.Length; i++)
		{
			if (i == index)
			{
				highlight[i].gameObject.SetActive(true);
			}
			else
			{
				highlight[i].gameObject.SetActive(false);
			}
		}
		// From this handler on, the preview sprite is set only after the ownership checks.
		currentPrice = gunprice[1];
		currentIndex = gunIndex[2];
		if (PlayerPrefs.GetInt("gun" + currentIndex.ToString()) == 0)
		{
			buy.interactable = true;
			buy.image.sprite = buySpr[1];
			equip.image.sprite = equipSpr[0];
			equip.interactable = false;
		}
		if (PlayerPrefs.GetInt("gun" + currentIndex.ToString()) == 1)
		{
			buy.interactable = false;
			buy.image.sprite = buySpr[0];
			equip.image.sprite = equipSpr[1];
		}
		currtenGunImg.sprite = currentGun[2];
		if (currentIndex != 9 && Application.loadedLevelName == "GamePlay")
		{
			curretnLife.gameObject.SetActive(false);
		}
		if (index == PlayerPrefs.GetInt("GunIndex") && PlayerPrefs.GetInt("gun" + currentIndex.ToString()) == 1)
		{
			equip.interactable = false;
		}
		else
		{
			equip.interactable = true;
		}
		if (PlayerPrefs.GetInt("gun" + currentIndex.ToString()) == 0)
		{
			equip.interactable = false;
		}

    }
	/// <summary>
	/// Selection handler for slot 3: price gunprice[2] and key gunIndex[3].
	/// </summary>
	public void Freezer(int index)
	{
		for (int i = 0; i < highlight.Length; i++)
		{
			if (i == index)
			{
				highlight[i].gameObject.SetActive(true);
			}
			else
			{
				highlight[i].gameObject.SetActive(false);
			}
		}
		currentPrice = gunprice[2];
		currentIndex = gunIndex[3];
		if (PlayerPrefs.GetInt("gun" + currentIndex.ToString()) == 0)
		{
			buy.interactable = true;
			buy.image.sprite = buySpr[1];
			equip.image.sprite = equipSpr[0];
			equip.interactable = false;
		}
		if (PlayerPrefs.GetInt("gun" + currentIndex.ToString()) == 1)
		{
			buy.interactable = false;
			buy.image.sprite = buySpr[0];
			equip.image.sprite = equipSpr[1];
		}
		currtenGunImg.sprite = currentGun[3];
		if (currentIndex != 9 && Application.loadedLevelName == "GamePlay")
		{
			curretnLife.gameObject.SetActive(false);
		}
		if (index == PlayerPrefs.GetInt("GunIndex") && PlayerPrefs.GetInt("gun" + currentIndex.ToString()) == 1)
		{
			equip.interactable = false;
		}
		else
		{
			equip.interactable = true;
		}
		if (PlayerPrefs.GetInt("gun" + currentIndex.ToString()) == 0)
		{
			equip.interactable = false;
		}
    }

	/// <summary>
	/// Selection handler for slot 4: price gunprice[3] and key gunIndex[4].
	/// </summary>
	public void Light(int index)
	{
		for (int i = 0; i < highlight.Length; i++)
		{
			if (i == index)
			{
				highlight[i].gameObject.SetActive(true);
			}
			else
			{
				highlight[i].gameObject.SetActive(false);
			}
		}
		currentPrice = gunprice[3];
		currentIndex = gunIndex[4];
		if (PlayerPrefs.GetInt("gun" + currentIndex.ToString()) == 0)
		{
			buy.interactable = true;
			buy.image.sprite = buySpr[1];
			equip.image.sprite = equipSpr[0];
			equip.interactable = false;
		}
		if (PlayerPrefs.GetInt("gun" + currentIndex.ToString()) == 1)
		{
			buy.interactable = false;
			buy.image.sprite = buySpr[0];
			equip.image.sprite = equipSpr[1];
		}
		currtenGunImg.sprite = currentGun[4];
		if (currentIndex != 9 && Application.loadedLevelName == "GamePlay")
		{
			curretnLife.gameObject.SetActive(false);
		}
		if (index == PlayerPrefs.GetInt("GunIndex") && PlayerPrefs.GetInt("gun" + currentIndex.ToString()) == 1)
		{
			equip.interactable = false;
		}
		else
		{
			equip.interactable = true;
		}
		if (PlayerPrefs.GetInt("gun" + currentIndex.ToString()) == 0)
		{
			equip.interactable = false;
		}
	}
	/// <summary>
	/// Selection handler for slot 5: price gunprice[4] and key gunIndex[5].
	/// </summary>
	public void Flame(int index)
	{
		for (int i = 0; i < highlight.Length; i++)
		{
			if (i == index)
			{
				highlight[i].gameObject.SetActive(true);
			}
			else
			{
				highlight[i].gameObject.SetActive(false);
			}
		}
		currentPrice = gunprice[4];
		currentIndex = gunIndex[5];
		if (PlayerPrefs.GetInt("gun" + currentIndex.ToString()) == 0)
		{
			buy.interactable = true;
			buy.image.sprite = buySpr[1];
			equip.image.sprite = equipSpr[0];
			equip.interactable = false;
		}
		if (PlayerPrefs.GetInt("gun" + currentIndex.ToString()) == 1)
		{
			buy.interactable = false;
			buy.image.sprite = buySpr[0];
			equip.image.sprite = equipSpr[1];
		}
		currtenGunImg.sprite = currentGun[5];
		if (currentIndex != 9 && Application.loadedLevelName == "GamePlay")
		{
			curretnLife.gameObject.SetActive(false);
		}
		if (index == PlayerPrefs.GetInt("GunIndex") && PlayerPrefs.GetInt("gun" + currentIndex.ToString()) == 1)
		{
			equip.interactable = false;
		}
		else
		{
			equip.interactable = true;
		}
		if (PlayerPrefs.GetInt("gun" + currentIndex.ToString()) == 0)
		{
			equip.interactable = false;
		}
	}

	/// <summary>
	/// Selection handler for slot 6: price gunprice[5] and key gunIndex[6].
	/// </summary>
	public void Ms07a(int index)
	{
		for (int i = 0; i < highlight.Length; i++)
		{
			if (i == index)
			{
				highlight[i].gameObject.SetActive(true);
			}
			else
			{
				highlight[i].gameObject.SetActive(false);
			}
		}
		currentPrice = gunprice[5];
		currentIndex = gunIndex[6];
		if (PlayerPrefs.GetInt("gun" + currentIndex.ToString()) == 0)
		{
			buy.interactable = true;
			buy.image.sprite = buySpr[1];
			equip.image.sprite = equipSpr[0];
			equip.interactable = false;
		}
		if (PlayerPrefs.GetInt("gun" + currentIndex.ToString()) == 1)
		{
			buy.interactable = false;
			buy.image.sprite = buySpr[0];
			equip.image.sprite = equipSpr[1];
		}
		currtenGunImg.sprite = currentGun[6];
		if (currentIndex != 9 && Application.loadedLevelName == "GamePlay")
		{
			curretnLife.gameObject.SetActive(false);
		}
		if (index == PlayerPrefs.GetInt("GunIndex") && PlayerPrefs.GetInt("gun" + currentIndex.ToString()) == 1)
		{
			equip.interactable = false;
		}
		else
		{
			equip.interactable = true;
		}
		if (PlayerPrefs.GetInt("gun" + currentIndex.ToString()) == 0)
		{
			equip.interactable = false;
		}

    }

	/// <summary>
	/// Selection handler for slot 7: price gunprice[6] and key gunIndex[7].
	/// </summary>
	public void Jetpack(int index)
	{
		for (int i = 0; i < highlight.Length; i++)
		{
			if (i == index)
			{
				highlight[i].gameObject.SetActive(true);
			}
			else
			{
				highlight[i].gameObject.SetActive(false);
			}
		}
		currentPrice = gunprice[6];
		currentIndex = gunIndex[7];
		if (PlayerPrefs.GetInt("gun" + currentIndex.ToString()) == 0)
		{
			buy.interactable = true;
			buy.image.sprite = buySpr[1];
			equip.image.sprite = equipSpr[0];
			equip.interactable = false;
		}
		if (PlayerPrefs.GetInt("gun" + currentIndex.ToString()) == 1)
		{
			buy.interactable = false;
			buy.image.sprite = buySpr[0];
			equip.image.sprite = equipSpr[1];
		}
		currtenGunImg.sprite = currentGun[7];
		if (currentIndex != 9 && Application.loadedLevelName == "GamePlay")
		{
			curretnLife.gameObject.SetActive(false);
		}
		if (index == PlayerPrefs.GetInt("GunIndex") && PlayerPrefs.GetInt("gun" + currentIndex.ToString()) == 1)
		{
			equip.interactable = false;
		}
		else
		{
			equip.interactable = true;
		}
		if (PlayerPrefs.GetInt("gun" + currentIndex.ToString()) == 0)
		{
			equip.interactable = false;
		}
	}
	/// <summary>
	/// Selection handler for slot 8: price gunprice[7] and key gunIndex[8].
	/// </summary>
	public void Laser(int index)
	{
		for (int i = 0; i < highlight.Length; i++)
		{
			if (i == index)
			{
				highlight[i].gameObject.SetActive(true);
			}
			else
			{
				highlight[i].gameObject.SetActive(false);
			}
		}
		currentPrice = gunprice[7];
		currentIndex = gunIndex[8];
		if (PlayerPrefs.GetInt("gun" + currentIndex.ToString()) == 0)
		{
			buy.interactable = true;
			buy.image.sprite = buySpr[1];
			equip.image.sprite = equipSpr[0];
			equip.interactable = false;
		}
		if (PlayerPrefs.GetInt("gun" + currentIndex.ToString()) == 1)
		{
			buy.interactable = false;
			buy.image.sprite = buySpr[0];
			equip.image.sprite = equipSpr[1];
		}
		currtenGunImg.sprite = currentGun[8];
		if (currentIndex != 9 && Application.loadedLevelName == "GamePlay")
		{
			curretnLife.gameObject.SetActive(false);
		}
		if (index == PlayerPrefs.GetInt("GunIndex") && PlayerPrefs.GetInt("gun" + currentIndex.ToString()) == 1)
		{
			equip.interactable = false;
		}
		else
		{
			equip.interactable = true;
		}
		if (PlayerPrefs.GetInt("gun" + currentIndex.ToString()) == 0)
		{
			equip.interactable = false;
		}
	}

	/// <summary>
	/// Selection handler for the life item. currentIndex takes gunIndex[9], which Buy treats as the
	/// life branch when it equals 9.
	/// </summary>
	public void Heart(int index)
	{
		for (int i = 0; i < highlight.Length; i++)
		{
			if (i == index)
			{
				highlight[i].gameObject.SetActive(true);
			}
			else
			{
				highlight[i].gameObject.SetActive(false);
			}
		}
		currentPrice = gunprice[8];
		currentIndex = gunIndex[9];
		// Buy is always enabled here because the cap of 3 is checked in Buy, which only prints a
		// message once it is reached.
		buy.interactable = true;
		buy.image.sprite = buySpr[1];
		equip.interactable = false;
		equip.image.sprite = equipSpr[0];
		currtenGunImg.sprite = currentGun[9];
		curretnLife.text = GameManager._GameManager.life.ToString(); 
		// Shows the life count, which the gun handlers hide again in GamePlay.
		curretnLife.gameObject.SetActive(true);
	}
	/// <summary>
	/// Menu version of the life slot: it only highlights and previews it. Both menu buttons are
	/// disabled, so life cannot be bought from the menu.
	/// </summary>
	public void HeartAtMenu(int index)
	{
		for (int i = 0; i < highlight.Length; i++)
		{
			if (i == index)
			{
				highlight[i].gameObject.SetActive(true);
			}
			else
			{
				highlight[i].gameObject.SetActive(false);
			}
		}
		// currentIndex and currentPrice are not changed here, so they keep whatever the last gun
		// selection set.
		buyAtMenu.interactable = false;
		equipAtMenu.interactable = false;
		currtenGunImg.sprite = currentGun[9];
	}
}
