/*
 * Drives ShopManager and MoreCoin through clicks in the menu and in the game: buying and equipping
 * guns, buying lives, and trading kills for coins. Ownership and purchases live in PlayerPrefs as
 * gunN flags, coinAchived and GunIndex, so each test seeds them through Open or Game.Begin and
 * reads them back. Gun 0 is owned from the start, and gun i costs gunprice[i - 1]. Open loads a
 * scene, shows ShopCanvas and runs one frame before any click.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The shop in the menu and in the game, and kills for coins.</summary>
public class ShopTests
{
    static ShopManager Shop { get { return ShopManager.shop; } }
    static string Text(string name) { return Game.Find(name).GetComponent<Text>().text; }

    static void Open(string scene, params (string, int)[] prefs)
    {
        Game.Begin(scene, prefs);
        Game.Do("show ShopCanvas");
        Host.Frame();
    }

    [Fact]
    public void BuyingThenEquippingAGunInTheMenu()
    {
        // gun3 is seeded as owned. GiaTien[i] is the price tag of gun i + 1, so gun3's tag at
        // index 2 is hidden while gun2's tag at index 1 shows. Gun 0's hinhCoin carries the
        // tickDaMua sprite.
        Open("NewGame", ("coinAchived", 500), ("gun3", 1));
        Assert.Equal(1, PlayerPrefs.GetInt("gun0"));
        Assert.True(Shop.hinhCoin[0].enabled);
        Assert.Same(Shop.tickDaMua, Shop.hinhCoin[0].sprite);
        Assert.False(Shop.GiaTien[2].activeSelf);
        Assert.True(Shop.GiaTien[1].activeSelf);
        Assert.Equal("500", Shop.coinText.text);
        Game.Do("click ShopManager.Bazoka 2");
        Assert.True(Shop.buy.interactable);
        Assert.False(Shop.equip.interactable);
        // Bazoka costs 300 here, taking 500 coins down to 200. Once it is owned, Buy is disabled
        // and Equip enabled, and a second buy charges nothing. Equipping then moves the enabled
        // hinhCoin from slot 0 to slot 2.
        Game.Do("click ShopManager.BuyMainMenu");
        Assert.Equal(200, PlayerPrefs.GetInt("coinAchived"));
        Assert.Equal(1, PlayerPrefs.GetInt("gun2"));
        Assert.False(Shop.buy.interactable);
        Assert.True(Shop.equip.interactable);
        Game.Do("click ShopManager.BuyMainMenu");
        Assert.Equal("200", Shop.coinText.text);
        Game.Do("click ShopManager.Equip");
        Assert.Equal(2, PlayerPrefs.GetInt("GunIndex"));
        Assert.True(Shop.hinhCoin[2].enabled);
        Assert.False(Shop.hinhCoin[0].enabled);
        Game.NoErrors();
    }

    [Theory]
    [InlineData("NewGame", "BuyMainMenu", "MoreCoinCanVas")]
    [InlineData("GamePlay", "Buy", "MoreCoinGP")]
    public void TooFewCoinsOpensMoreCoin(string scene, string buy, string moreCoin)
    {
        // 100 coins do not cover Bazoka, so the MoreCoin panel for that scene opens and neither
        // coins nor ownership change.
        Open(scene, ("coinAchived", 100));
        Game.Do("click ShopManager.Bazoka 2");
        Game.Do("click ShopManager." + buy);
        Assert.True(Game.Find(moreCoin).activeSelf);
        Assert.Equal(100, PlayerPrefs.GetInt("coinAchived"));
        Assert.Equal(0, PlayerPrefs.GetInt("gun2"));
    }

    [Fact]
    public void EquipOnlyAnOwnedGun()
    {
        Open("GamePlay", ("gun4", 1));
        // Laser is not owned, so Equip keeps GunIndex at 0. Light was seeded as owned and equips
        // at once, updating equipGun as well.
        Game.Do("click ShopManager.Laser 8");
        Game.Do("click ShopManager.Equip");
        Assert.Equal(0, PlayerPrefs.GetInt("GunIndex"));
        Game.Do("click ShopManager.Light 4");
        Game.Do("click ShopManager.Equip");
        Assert.Equal(4, PlayerPrefs.GetInt("GunIndex"));
        Assert.Equal(4, GameManager._GameManager.equipGun);
        // Leaving and reopening the shop selects gun 0 again, so Equip then puts GunIndex back to
        // 0.
        Game.Do("click ShopManager.Back");
        Game.Do("show ShopCanvas");
        Game.Do("click ShopManager.Equip");
        Assert.True(Shop.highlight[0].gameObject.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("GunIndex"));
    }

    [Fact]
    public void LivesAreBoughtUpToThree()
    {
        Open("GamePlay", ("coinAchived", 1000));
        GameManager manager = GameManager._GameManager;
        manager.life = 1;
        manager.playAtShop.interactable = false;
        // Each heart costs 200 coins, so life goes from 1 to 2 to 3 while coins go from 1000 to
        // 600. A third buy at three lives changes nothing. Heart 3 stays faded at alpha 55 until
        // the third life, then turns fully opaque.
        Game.Do("click ShopManager.Heart 9");
        Game.Do("click ShopManager.Buy");
        Assert.Equal(2, manager.life);
        Assert.Equal("2", Shop.curretnLife.text);
        // Buying a life turns back on both play buttons, including playAtShop, which was switched
        // off before the buy.
        Assert.True(manager.playAtShop.interactable && manager.playAtMoreCoin.interactable);
        Assert.Equal(55, ((Color32)manager.liveHeart3.GetComponent<Image>().color).a);
        Game.Do("click ShopManager.Buy");
        Assert.Equal(255, ((Color32)manager.liveHeart3.GetComponent<Image>().color).a);
        Assert.Equal(600, PlayerPrefs.GetInt("coinAchived"));
        Game.Do("click ShopManager.Buy");
        Assert.Equal((3, 600), (manager.life, PlayerPrefs.GetInt("coinAchived")));
        // Selecting a heart in the menu disables the menu's buy and equip buttons.
        Game.Do("click ShopManager.HeartAtMenu 9");
        Assert.False(Shop.buyAtMenu.interactable || Shop.equipAtMenu.interactable);
    }

    [Fact]
    public void ACoinAfterAPurchaseAddsToWhatIsLeft()
    {
        Open("GamePlay", ("coinAchived", 1000));
        Game.Do("click ShopManager.M16A1 1");
        Game.Do("click ShopManager.Buy");
        Game.TouchCoin();
        // 1000 minus M16A1's price of 100, plus one touched coin, gives 901, both saved and shown.
        Assert.Equal((901, "901"), (PlayerPrefs.GetInt("coinAchived"), Text("Coin")));
    }

    [Fact]
    public void EachSelectorShowsItsGunAndPrice()
    {
        Open("GamePlay", ("coinAchived", 10000));
        string[] selectors = { "ShortGun", "M16A1", "Bazoka", "Freezer", "Light", "Flame", "Ms07a", "Jetpack", "Laser" };
        int coins = 10000;
        for (int i = 0; i < selectors.Length; i++)
        {
            Game.Do("click ShopManager." + selectors[i] + " " + i);
            Assert.Equal("gun" + i, Shop.currtenGunImg.sprite.name);
            Assert.True(Shop.highlight[i].gameObject.activeSelf);
            Game.Do("click ShopManager.Buy");
            // Gun 0 is already owned, so its buy charges nothing. From gun 1 on, each buy removes
            // gunprice[i - 1] from the 10000 coins.
            if (i > 0) coins -= Shop.gunprice[i - 1];
            Assert.Equal(coins, PlayerPrefs.GetInt("coinAchived"));
        }
    }

    [Fact]
    public void KillsBuyCoinsThroughThePopUp()
    {
        Game.Begin("NewGame", ("totalKill", 500), ("coinAchived", 10));
        Game.Do("click ShopManager.MoreCoin");
        // Buy1 trades 100 kills for 50 coins, so 500 kills and 10 coins become 400 and 60, with 50
        // shown as Added.
        Game.Do("click MoreCoin.Buy1");
        Assert.Equal((400, 60), (PlayerPrefs.GetInt("totalKill"), PlayerPrefs.GetInt("coinAchived")));
        Assert.Equal(("400", "60", "50"), (Text("TotalKill"), Text("MoreCoinCoin"), Text("Added")));
        Assert.False(Game.Find("Current").activeSelf || Game.Find("Need").activeSelf);
        // Ok starts the PopUpExit animation. Exit hides the popup and Added and brings back
        // Current and Need.
        Game.Do("click PopUp.Ok");
        Assert.True(PopUp.thisPopUp.anim.GetCurrentAnimatorStateInfo(0).IsName("PopUpExit"));
        Game.Do("click PopUp.Exit");
        Assert.True(Game.Find("Current").activeSelf && Game.Find("Need").activeSelf);
        Assert.False(Game.Find("Added").activeSelf || Game.Find("PopUp").activeSelf);
        Game.Do("show PopUp");
        Game.Do("click PopUp.FreeGoldBtn");
        Assert.True(Game.Find("FreeGold").activeSelf);
        Assert.False(Game.Find("PopUp").activeSelf);
        Game.Do("click MoreCoin.Back");
        Assert.False(Game.Find("MoreCoinCanVas").activeSelf);
        Assert.True(Game.Find("ShopCanvas").activeSelf);
        Game.NoErrors();
    }

    [Fact]
    public void TooFewKillsShowWhatIsHeldAndNeeded()
    {
        Game.Begin("NewGame", ("totalKill", 150), ("coinAchived", 10));
        Game.Do("click ShopManager.MoreCoin");
        // With 150 kills, Buy1 still works and leaves 50. Buy3 then asks for 500, so it only shows
        // the 50 held and the 500 needed and changes nothing.
        Game.Do("click MoreCoin.Buy1");
        Game.Do("click PopUp.FreeGoldBtn");
        Game.Do("click MoreCoin.Buy3");
        Assert.Equal(("50", "500"), (Text("Current"), Text("Need")));
        Assert.True(Game.Find("Current").activeSelf && Game.Find("Need").activeSelf);
        Assert.False(Game.Find("Added").activeSelf);
        Assert.Equal((50, 60), (PlayerPrefs.GetInt("totalKill"), PlayerPrefs.GetInt("coinAchived")));
    }

    [Fact]
    public void GameMoreCoinButtons()
    {
        Open("GamePlay");
        // In the game, the MoreCoin panel's Back buttons return to the shop, while its Play button
        // closes both panels.
        Game.Do("click ShopManager.MoreCoinGamePlay");
        Game.Do("click MoreCoin.FreeGoldGP");
        Assert.True(Game.Find("FreeGold").activeSelf);
        Game.Do("click MoreCoin.BackGP");
        Assert.False(Game.Find("FreeGold").activeSelf);
        Game.Do("click MoreCoin.BackInGP");
        Assert.False(Game.Find("MoreCoinGP").activeSelf);
        Assert.True(GameManager._GameManager.ShopCanvas.activeSelf);
        Game.Do("click ShopManager.MoreCoinGamePlay");
        Game.Do("click MoreCoin.Play");
        Assert.False(Game.Find("MoreCoinGP").activeSelf || GameManager._GameManager.ShopCanvas.activeSelf);
        Game.NoErrors();
    }
}
