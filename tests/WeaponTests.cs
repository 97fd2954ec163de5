/*
 * Runs weapon gameplay inside a live GamePlay scene and checks the results through static
 * singletons and PlayerPrefs. Each test calls Begin, which loads the scene with the given prefs,
 * waits half a second and removes every Obj. Objects are then moved or toggled directly, and time
 * advances through Host.Frame or Game.Do. Pickup reuses one pooled question block within a test.
 * Each call retags that block and drops it onto the player, so the pickup is handled on the next
 * frame.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Crates, the bullet pool, ms07a, spikes and the Restore bar.</summary>
public class WeaponTests
{
    static GameManager Manager { get { return GameManager._GameManager; } }
    static GameObject Player { get { return Game.Find("Player"); } }

    /// <summary>
    /// Holds the block between Pickup calls. Begin clears it, so the first Pickup after a scene
    /// load takes a new block from that scene's ItemGenerate.
    /// </summary>
    static GameObject Crate;

    /// <summary>Puts the pooled question block on the runner with that tag and runs a frame.</summary>
    static void Pickup(string tag)
    {
        // A "block" pickup leaves timeScale at 0, as the first test asserts. Without this reset, a
        // second pickup in the same test would run under stopped time.
        Time.timeScale = 1;
        Crate = Crate ?? ItemGenerate.item.GenQuestionBlock();
        Crate.SetActive(true);
        // The block gets one frame while active before its tag and position are set. Only after
        // that does it reach the player with the chosen tag.
        Host.Frame();
        Crate.tag = tag;
        Crate.transform.position = Player.transform.position;
        Host.Frame();
    }

    static void Begin(params (string, int)[] prefs)
    {
        Game.Begin("GamePlay", prefs);
        Game.Do("wait 0.5");
        Crate = null;
        // Destroys every object that has an Obj component, so later frames run without them.
        foreach (Obj map in Object.FindObjectsOfType(typeof(Obj))) Object.DestroyImmediate(map.gameObject);
    }

    [Fact]
    public void CrateStopsTimeClearsEnemiesAndGivesANewGun()
    {
        Begin(("GunIndex", 0));
        GameObject zombie = EnemyGenerate.genzb.listObjPools[0];
        zombie.SetActive(true);
        Pickup("block");
        Assert.Equal(0, Time.timeScale);
        Assert.False(zombie.activeSelf);
        // A crate roll lands in 1 to 9.
        Assert.InRange(PlayerGetGun.randomGun, 1, 9);
        Assert.True(Manager.transparentPanel.activeSelf);
        Game.Do("click GameManager.Continue");
        Assert.False(Manager.transparentPanel.activeSelf);
        Assert.Equal(1, Time.timeScale);
        // Continue restores the player's speed as well as timeScale.
        Assert.Equal(7.5f, PlayerMover.playerMove.playerSpeed);
        Game.NoErrors();
    }

    [Fact]
    public void CratesRerollAwayFromTheHeldGunAndSetItUp()
    {
        Begin();
        var seen = new HashSet<int>();
        for (int i = 0; i < 80; i++)
        {
            int held = PlayerPrefs.GetInt("GunIndex");
            Pickup("block");
            int gun = PlayerPrefs.GetInt("GunIndex");
            // A roll of 9 need not change the gun, so only the other rolls are checked.
            if (PlayerGetGun.randomGun == 9) continue;
            Assert.NotEqual(held, gun);
            seen.Add(gun);
            // Of gunObj 0 to 8, exactly the newly granted gun is active.
            Assert.Equal(new[] { gun }, Enumerable.Range(0, 9).Where(g => Manager.gunObj[g].activeSelf));
            // Guns 0 to 5 show 35 in the ammo text. After a quarter second, only guns above 5 show
            // the countdown.
            if (gun <= 5) Assert.Equal("35", GunTime.thisGuntime.gunValue.text);
            Time.timeScale = 1;
            Game.Do("wait 0.25");
            Assert.Equal(gun > 5, Manager.objCountDown.activeSelf);
        }
        // Across 80 crates, every gun from 1 to 8 must appear, and gun 0 never does.
        Assert.Equal(Enumerable.Range(1, 8), seen.OrderBy(g => g));
        Game.NoErrors();
    }

    [Fact]
    public void LifeCrateLightsAHeartAndAtThreeLivesGivesAGun()
    {
        Begin();
        Manager.life = 1;
        // Up to 200 crates are opened until one adds a life. That crate must raise life to 2 and
        // make the second heart fully opaque.
        for (int i = 0; i < 200 && Manager.life == 1; i++) Pickup("block");
        Assert.Equal(2, Manager.life);
        Assert.Equal(1f, Manager.liveHeart2.GetComponent<Image>().color.a);
        // At three lives, every crate gives a gun from 1 to 8 and life stays at 3.
        Manager.life = 3;
        for (int i = 0; i < 40; i++)
        {
            Pickup("block");
            Assert.InRange(PlayerPrefs.GetInt("GunIndex"), 1, 8);
            Assert.Equal(3, Manager.life);
        }
    }

    [Fact]
    public void ShieldCrateShowsTheShield()
    {
        Begin();
        Pickup("block1");
        // A "block1" crate turns on the shield object without stopping time.
        Assert.True(PlayerGetGun.getGun.obj.activeSelf);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void BulletPoolReusesIdleBulletsOfTheSelectedType()
    {
        // With BulletIndex 1 the pool builds FireFly bullets. GenBullet returns an inactive bullet
        // placed at the given point and reuses it while it stays inactive.
        Begin(("BulletIndex", 1));
        var pool = ObjectPoolingTest.instance;
        GameObject first = pool.GenBullet(new Vector3(1, 2));
        Assert.False(first.activeSelf);
        Assert.NotNull(first.GetComponent<FireFly>());
        Assert.Equal(new Vector3(1, 2), first.transform.position);
        Assert.Same(first, pool.GenBullet(new Vector3(3, 2)));
        Assert.Equal(new Vector3(3, 2), first.transform.position);
        first.SetActive(true);
        GameObject second = pool.GenBullet(Vector3.zero);
        Assert.NotSame(first, second);
        // Once the first bullet is active and the index switches to 2, the pool holds 3 bullets:
        // the first, the second and a new FireBound.
        pool.index = 2;
        Assert.NotNull(pool.GenBullet(Vector3.zero).GetComponent<FireBound>());
        Assert.Equal(3, pool.listObjPools.Count);
    }

    [Fact]
    public void Ms07aRemovesEnemiesWithTheirEffectAndIdlesInTheAir()
    {
        Begin();
        Manager.gunObj[6].SetActive(true);
        Game.Do("wait 0.1");
        // Each tuple gives a zombieIndex, the item effect it should leave (none for 3) and that
        // effect's height offset from the enemy: 0, or 2 below for "Destroy".
        var kinds = new[] { (1, "Blood", 0f), (2, "BirdBlood", 0f), (3, null, 0f), (4, "Destroy", -2f) };
        GameObject enemy = EnemyGenerate.genzb.listObjPools[0];
        foreach (var (index, effect, below) in kinds)
        {
            // Items already showing are recorded first, so only effects from this hit are counted.
            var before = ItemGenerate.item.listObjPools.Where(o => o.activeSelf).ToList();
            enemy.GetComponent<ZombieIndex>().zombieIndex = index;
            enemy.SetActive(true);
            enemy.transform.position = Manager.gunObj[6].transform.position + new Vector3(0, 0.5f);
            Host.Frame();
            Assert.False(enemy.activeSelf);
            var shown = ItemGenerate.item.listObjPools.Where(o => o.activeSelf).Except(before).ToList();
            if (effect == null) Assert.Empty(shown);
            else Assert.Equal(enemy.transform.position.y + below, Assert.Single(shown, o => o.name == effect).transform.position.y, 3);
        }
        ms07a gun = ms07a.thisMs07;
        // After Space is held for 0.2 s, ms07a stops animating, shows its img sprite and hides
        // eff.
        Game.Do("key Space 0.2");
        Assert.False(gun.anim.enabled);
        Assert.Same(gun.img, gun.spr.sprite);
        Assert.False(gun.eff.activeSelf);
    }

    [Fact]
    public void OnlySomeGunsBreakSpikes()
    {
        Begin();
        GameObject spike = Game.Find("Skipe");
        for (int gun = 0; gun <= 8; gun++)
        {
            PlayerPrefs.SetInt("GunIndex", gun);
            spike.SetActive(true);
            spike.transform.position = new Vector3(Player.transform.position.x + 5, -3);
            GameObject bullet = ObjectPoolingTest.instance.GenBullet(spike.transform.position + new Vector3(0, 0.3f));
            bullet.SetActive(true);
            var before = ItemGenerate.item.listObjPools.Where(o => o.activeSelf && o.name == "Destroy").ToList();
            Host.Frame();
            // Only guns 2, 5, 6, 7 and 8 destroy the spike and use up the bullet. Gun 8 puts its
            // "Destroy" effect 1.7 below the spike; the others put it at the bullet's height.
            bool breaks = new[] { 2, 5, 6, 7, 8 }.Contains(gun);
            Assert.Equal(!breaks, spike.activeSelf);
            Assert.Equal(!breaks, bullet.activeSelf);
            var broken = ItemGenerate.item.listObjPools.Where(o => o.activeSelf && o.name == "Destroy").Except(before).ToList();
            // The bullet that survives is turned off so the pool can reuse it for the next gun.
            if (!breaks) { Assert.Empty(broken); bullet.SetActive(false); continue; }
            float y = gun == 8 ? spike.transform.position.y - 1.7f : bullet.transform.position.y;
            Assert.Equal(y, Assert.Single(broken).transform.position.y, 3);
        }
    }

    [Theory]
    [InlineData(5)]
    [InlineData(6)]
    [InlineData(7)]
    public void RestoreFillsThenBringsBackTheCountdown(int gun)
    {
        Begin(("GunIndex", gun), ("CanFly", 1));
        // The countdown is shown once and then hidden, so it starts hidden and only Restore can
        // bring it back.
        Manager.objCountDown.SetActive(true);
        Manager.objCountDown.SetActive(false);
        Manager.gunObj[6].SetActive(true);
        Game.Do("wait 0.1");
        // The collider and the player's physics are both switched off, so each gun's restore is
        // seen to turn back on only what it owns.
        ms07a.thisMs07.col.enabled = false;
        Player.GetComponent<Rigidbody2D>().isKinematic = true;
        Game.Do("show Restore");
        Image bar = Manager.obj3.GetComponent<Image>();
        Assert.Equal(0f, bar.fillAmount);
        // Half full at 7.5 s means the bar fills in about 15 s. By 15.1 s it is gone and the
        // countdown is back.
        Game.Do("wait 7.5");
        Assert.InRange(bar.fillAmount, 0.45f, 0.55f);
        Game.Do("wait 7.6");
        Assert.False(Manager.obj3.activeSelf);
        Assert.True(Manager.objCountDown.activeSelf);
        // Gun 6 re-enables the ms07a collider. Gun 7 makes the player dynamic and sets CanFly to
        // 0. Gun 5 changes neither.
        Assert.Equal(gun == 6, ms07a.thisMs07.col.enabled);
        Assert.Equal(gun == 7, !Player.GetComponent<Rigidbody2D>().isKinematic);
        Assert.Equal(gun == 7 ? 0 : 1, PlayerPrefs.GetInt("CanFly"));
    }
}
