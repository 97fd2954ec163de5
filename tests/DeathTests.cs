/*
 * Drives the GamePlay scene through both ways of dying, OutScreenDie when the runner leaves the
 * view and DieNm. It then checks the saved counters, the dead panel, the corpse and the pooled
 * bullet each death sets. Every test starts with Game.Begin, which wipes PlayerPrefs, stores the
 * given ints and loads the scene, so the prefs seeded there are the only saved state a test starts
 * with. Game.Do runs typed commands such as wait, click and show, and Host.Frame is used where a
 * check must follow a single frame. Printed captures what the ad and shop code writes to the
 * console.
 */
using Action = System.Action;
using Console = System.Console;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Dying off screen or by DieNm, the corpse, the ad, and continuing.</summary>
public class DeathTests
{
    static GameManager Manager { get { return GameManager._GameManager; } }
    static GameObject Player { get { return Game.Find("Player"); } }

    /// <summary>
    /// Swaps Console.Out for a StringWriter and puts the old writer back in finally, so a throwing
    /// action does not leave later tests writing into the capture. Console.Out is shared by the
    /// whole process, which works here because Game.cs turns off parallel test runs.
    /// </summary>
    static string Printed(Action action)
    {
        var output = new StringWriter();
        TextWriter before = Console.Out;
        Console.SetOut(output);
        try { action(); } finally { Console.SetOut(before); }
        return output.ToString();
    }

    [Fact]
    public void LeavingTheViewEndsTheRunAtOnce()
    {
        // dietime 1 must become 2 on this death, and GunIndex 4 must survive it. Gun 4 maps to
        // pool 0, index 1 in the table of DeathSetsTheBulletOfTheEquippedGun, which is what
        // fireShowEff.currentIndex is checked against below.
        Game.Begin("GamePlay", ("dietime", 1), ("GunIndex", 4));
        Game.Do("wait 1");
        // Raising the runner 20 units takes it out of view, and a single frame is enough for the
        // run to end.
        Player.transform.position += new Vector3(0, 20);
        Host.Frame();
        Assert.Equal(0, Manager.life);
        Assert.Equal(2, PlayerPrefs.GetInt("dietime"));
        Assert.All(new[] { Manager.liveHeart1, Manager.liveHeart2, Manager.liveHeart3 }, h => Assert.Equal(85, ((Color32)h.GetComponent<Image>().color).a));
        Assert.True(PlayerDie.die.deadPanel.activeSelf);
        // The shown distance may be one below distanceAchived, so the check accepts either value.
        Assert.InRange(int.Parse(Game.Find("YouRan").GetComponent<Text>().text), Manager.distanceAchived - 1, Manager.distanceAchived);
        Assert.Equal(0, Time.timeScale);
        Assert.False(Manager.jumpBtn.activeSelf || Manager.fireBtn.activeSelf || Player.activeSelf);
        Assert.Equal(4, PlayerPrefs.GetInt("GunIndex"));
        Assert.Equal(1, fireShowEff.currentIndex);
        Game.NoErrors();
    }

    [Theory]
    [InlineData(0)]
    [InlineData(1)]
    public void DieNmLeavesACorpseThenShowsThePanel(int character)
    {
        Game.Begin("GamePlay", ("SelectedPlayer", character), ("GunIndex", 2));
        Game.Do("wait 1");
        Game.Do("click PlayerDie.DieNm");
        Assert.Equal(Manager.distanceAchived.ToString(), Game.Find("YouRan").GetComponent<Text>().text);
        Assert.Equal("0", Game.Find("YouKill").GetComponent<Text>().text);
        // Single fails unless exactly one playerDead exists, the corpse that DieNm leaves.
        GameObject corpse = Object.FindObjectsOfType(typeof(playerDead)).Cast<playerDead>().Single().gameObject;
        Assert.Equal("dead" + character, corpse.GetComponent<SpriteRenderer>().sprite.name);
        float x = corpse.transform.position.x;
        Assert.False(Player.GetComponent<SpriteRenderer>().enabled);
        Assert.DoesNotContain(Manager.gunObj, g => g.activeSelf);
        Assert.True(ScoreManager.scoreMan.newRecode.activeSelf);
        Assert.Equal(2, PlayerPrefs.GetInt("GunIndex"));
        // Within 1.4 s the corpse must have moved more than 7 units, and the panel must appear
        // only between 1.4 and 1.5 s after the death.
        Game.Do("wait 1.4");
        Assert.True(corpse.transform.position.x > x + 7);
        Assert.False(PlayerDie.die.deadPanel.activeSelf);
        Game.Do("wait 0.1");
        Assert.True(PlayerDie.die.deadPanel.activeSelf);
        Assert.False(Player.activeSelf || Manager.hideAfterDie.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Host.Frame();
        Assert.Equal("die" + character, Game.Find("DeadBody").GetComponent<SpriteRenderer>().sprite.name);
        Game.NoErrors();
    }

    [Fact]
    public void NewRecordOnlyWhenTheBestIsReached()
    {
        // highScore 1000 is out of reach after one second, so no mark shows. Setting it equal to
        // the current distance does show the mark, so equalling the best counts as reaching it.
        Game.Begin("GamePlay", ("highScore", 1000));
        Game.Do("wait 1");
        PlayerDie.die.DieNm();
        Assert.False(ScoreManager.scoreMan.newRecode.activeSelf);
        PlayerPrefs.SetInt("highScore", Manager.distanceAchived);
        PlayerDie.die.DieNm();
        Assert.True(ScoreManager.scoreMan.newRecode.activeSelf);
    }

    [Fact]
    public void DeathSetsTheBulletOfTheEquippedGun()
    {
        Game.Begin("GamePlay");
        Game.Do("wait 0.5");
        // Row g is (pool, bullet index) for equipGun g. Pool 0 reads fireShowEff.currentIndex,
        // pool 1 FireFly.fireFlyIndex, and any other pool FireBound.fireBoundIndex. For example,
        // gun 3 expects pool 1 with fireFlyIndex 2.
        var expected = new[] { (0, 0), (1, 0), (1, 1), (1, 2), (0, 1), (2, 1), (1, 3), (2, 0), (0, 2) };
        for (int gun = 0; gun < 9; gun++)
        {
            Manager.equipGun = gun;
            foreach (Action die in new Action[] { PlayerDie.die.DieNm, PlayerDie.die.OutScreenDie })
            {
                // Resetting to -1 before each death makes a death that picks no pool fail. Both
                // death paths must give the same row.
                ObjectPoolingTest.instance.index = -1;
                die();
                int pool = ObjectPoolingTest.instance.index;
                Assert.Equal(expected[gun], (pool, pool == 0 ? fireShowEff.currentIndex : pool == 1 ? FireFly.fireFlyIndex : FireBound.fireBoundIndex));
            }
        }
    }

    [Fact]
    public void AnAdEverySecondDeath()
    {
        Game.Begin("GamePlay", ("dietime", 1));
        // With dietime 1 the click prints nothing and leaves the count alone. At 2 it shows the ad
        // and resets the count to 0.
        Assert.Equal("", Printed(() => Game.Do("click DieShowAds.ShowAds")));
        Assert.Equal(1, PlayerPrefs.GetInt("dietime"));
        PlayerPrefs.SetInt("dietime", 2);
        Assert.Contains("ad was shown", Printed(() => Game.Do("click DieShowAds.ShowAds")));
        Assert.Equal(0, PlayerPrefs.GetInt("dietime"));
    }

    [Fact]
    public void PlayContinuesTheRunWithALife()
    {
        Game.Begin("GamePlay", ("GunIndex", 7), ("coinAchived", 200));
        // After 44 s the run has ended on its own, with no lives left and time stopped.
        Game.Do("wait 44");
        Assert.Equal((0, 0f), (Manager.life, Time.timeScale));
        Game.Do("show ShopCanvas");
        Game.Do("click ShopManager.Heart 9");
        Game.Do("click ShopManager.Buy");
        Game.Do("click ShopManager.Play");
        Assert.True(Player.activeSelf && Player.GetComponent<Rigidbody2D>().simulated && Player.GetComponent<Animator>().enabled);
        Assert.True(Camera.main.GetComponent<CameraFollow>().enabled);
        Assert.True(Manager.jumpBtn.activeSelf && Manager.fireBtn.activeSelf && Manager.hideAfterDie.activeSelf);
        Assert.False(PlayerDie.die.deadPanel.activeSelf || Manager.ShopCanvas.activeSelf);
        Assert.Equal(new[] { 7 }, Enumerable.Range(0, 9).Where(g => Manager.gunObj[g].activeSelf));
        Assert.True(Manager.objCountDown.activeSelf);
        // This is gun 7's row from the death table, pool 2 and index 0, now set on revival.
        Assert.Equal((2, 0), (ObjectPoolingTest.instance.index, FireBound.fireBoundIndex));
        Assert.Equal(1, Time.timeScale);
        float x = Player.transform.position.x;
        Game.Do("wait 1");
        // The revived runner covers about 7 units a second on the ground at y -3, with the camera
        // 3.6 ahead, matching where Game.Teleport puts them.
        Assert.InRange(Player.transform.position.x - x, 6.5f, 7.5f);
        Assert.Equal(-3f, Player.transform.position.y, 1);
        Assert.Equal(Player.transform.position.x + 3.6f, Camera.main.transform.position.x, 1);
        Game.NoErrors();
    }

    [Fact]
    public void PlayIsRefusedWithoutLives()
    {
        Game.Begin("GamePlay");
        Game.Do("wait 1");
        Game.Do("click PlayerDie.DieNm");
        Game.Do("wait 1.6");
        // Forcing life 0 once the panel is up makes Play print the buy-more message and leaves the
        // runner hidden and time stopped.
        Manager.life = 0;
        Assert.Contains("buy more", Printed(() => Game.Do("click ShopManager.Play")));
        Assert.False(Player.activeSelf);
        Assert.Equal(0, Time.timeScale);
    }
}
