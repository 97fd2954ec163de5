/*
 * Checks ItemGenerate's pooled items in GamePlay: when and where each kind first appears, how many
 * the pools hold, when spawners run dry, and when items past the left edge are hidden. It also
 * covers what coins and enemies do. Left is the world x of the screen's left edge, so positions
 * are checked against the camera rather than as fixed values. Active<T> filters listObjPools for
 * active items carrying T, which lets each schedule check use Assert.Single. Most tests wait 0.1 s
 * after Begin and then call the generators directly.
 */
using Func = System.Func<UnityEngine.Vector3, UnityEngine.GameObject>;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Items from the pools, coins, enemies.</summary>
public class ItemTests
{
    static ItemGenerate Items { get { return ItemGenerate.item; } }
    static float Left { get { return Camera.main.ScreenToWorldPoint(new Vector2(0, 0)).x; } }

    static GameObject[] Active<T>()
    {
        return Items.listObjPools.Where(o => o.activeSelf && o.GetComponent<T>() != null).ToArray();
    }

    [Fact]
    public void ItemsSpawnOnTheirSchedules()
    {
        Game.Begin("GamePlay");
        // The tree must come between 2.9 and 3.1 s, about 26 units right of the left edge, on the
        // ground at y -5. The later waits add up, so the fireball is due by 4.1 s, the CauLua1 by
        // 7.1 s, the coin block by 10.1 s and the question block by 15.1 s.
        Game.Do("wait 2.9");
        Assert.Empty(Active<CayThong>());
        Game.Do("wait 0.2");
        GameObject tree = Assert.Single(Active<CayThong>());
        Assert.InRange(tree.transform.position.x - Left, 25.5f, 26.7f);
        Assert.Equal(-5f, tree.transform.position.y, 2);
        Game.Do("wait 1");
        Assert.Single(Active<FireBall>());
        Game.Do("wait 3");
        Assert.Equal(2.5f, Assert.Single(Active<CauLua1>()).transform.position.y, 2);
        Game.Do("wait 3");
        GameObject coins = Assert.Single(Active<CoinBlock>());
        Assert.InRange(coins.transform.position.x, Left + 16.9f, Left + 44.5f);
        Game.Do("wait 5");
        GameObject block = Assert.Single(Active<questionBlock>());
        Assert.Contains(block.tag, new[] { "block", "block1" });
        Game.NoErrors();
    }

    [Fact]
    public void PoolsHoldFiftySevenItems()
    {
        Game.Begin("GamePlay");
        Game.Do("wait 0.1");
        // The pools hold 57 items in total, among them 10 coin blocks, 10 Daudan and one question
        // block.
        Assert.Equal(57, Items.listObjPools.Count);
        Assert.Equal(10, Items.listObjPools.Count(o => o.GetComponent<CoinBlock>() != null));
        Assert.Equal(10, Items.listObjPools.Count(o => o.GetComponent<Daudan>() != null));
        Assert.Single(Items.listObjPools, o => o.GetComponent<questionBlock>() != null);
    }

    [Fact]
    public void SpawnersPlaceIdleItemsUntilTheirPoolIsUsed()
    {
        Game.Begin("GamePlay");
        Game.Do("wait 0.1");
        // Each spawner is paired with the size of its pool. It must hand out exactly that many
        // items, each active and placed where asked, and then return null.
        var spawners = new (Func spawn, int pool)[]
        {
            (Items.GenIceBroken, 10), (Items.GenBlood, 1), (Items.GenBirdBlood, 1), (Items.DauDan, 10),
            (Items.Flash, 1), (Items.SkipeBroken, 10), (Items.CoinBonus, 1),
        };
        foreach (var (spawn, pool) in spawners)
        {
            for (int i = 0; i < pool; i++)
            {
                // A different x on each call shows that every item lands at the requested position
                // rather than keeping an earlier one.
                GameObject item = spawn(new Vector3(i, 2));
                Assert.True(item.activeSelf);
                Assert.Equal(new Vector3(i, 2), item.transform.position);
            }
            Assert.Null(spawn(new Vector3(0, 2)));
        }
    }

    [Fact]
    public void QuestionBlockGetsATagAndHidesOffScreen()
    {
        Game.Begin("GamePlay");
        Game.Do("wait 0.1");
        GameObject block = Items.GenQuestionBlock();
        Game.Do("wait 0.1");
        Assert.True(block.activeSelf);
        Assert.Contains(block.tag, new[] { "block", "block1" });
        // Two units left of the screen edge, a question block is hidden after one frame.
        block.transform.position = new Vector3(Left - 2, 0);
        Host.Frame();
        Assert.False(block.activeSelf);
    }

    [Fact]
    public void CoinBlockShowsOneCoin()
    {
        Game.Begin("GamePlay");
        Game.Do("wait 0.1");
        GameObject block = Items.GenCoin();
        Host.Frame();
        Assert.Single(block.GetComponent<CoinType>().coin, c => c.activeSelf);
    }

    [Fact]
    public void FireRefusesToAppearNearZombiesOrOtherFire()
    {
        Game.Begin("GamePlay");
        Game.Do("wait 0.1");
        // With a zombie on the fireball's spot, CauXoay hands back an inactive item. Once the
        // zombie is hidden, the same call yields an active one.
        GameObject zombie = EnemyGenerate.genzb.listObjPools[0];
        zombie.SetActive(true);
        zombie.transform.position = Items.listObjPools.First(o => o.GetComponent<FireBall>() != null).transform.position;
        Game.Do("wait 0.1");
        Assert.False(Items.CauXoay().activeSelf);
        zombie.SetActive(false);
        Game.Do("wait 0.1");
        Assert.True(Items.CauXoay().activeSelf);

        // A trigger collider on the caulua layer at the CauLua1 spot is enough to make GenCauLua
        // refuse. Destroying it at once lets the next call succeed.
        var other = new GameObject("fire") { layer = LayerMask.NameToLayer("caulua") };
        other.AddComponent<BoxCollider2D>().isTrigger = true;
        other.transform.position = Items.listObjPools.First(o => o.GetComponent<CauLua1>() != null).transform.position;
        Assert.False(Items.GenCauLua().activeSelf);
        Object.DestroyImmediate(other);
        Assert.True(Items.GenCauLua().activeSelf);
    }

    [Fact]
    public void ItemsGoPastTheirLeftMargins()
    {
        Game.Begin("GamePlay");
        Game.Do("wait 0.1");
        // Each margin is how far past Left an item may go. Half a unit inside it the item stays
        // active, and half a unit beyond it the item is hidden after a frame. For example, the
        // coin block stays at Left - 29.5 and goes at Left - 30.5.
        var cases = new (GameObject item, float margin)[]
        {
            (Items.GenCayThong(), 10), (Items.CoinBonus(Vector3.zero), 15), (Items.GenCoin(), 30),
        };
        foreach (var (item, margin) in cases)
        {
            item.transform.position = new Vector3(Left - margin + 0.5f, -5);
            Host.Frame();
            Assert.True(item.activeSelf);
            item.transform.position = new Vector3(Left - margin - 0.5f, -5);
            Host.Frame();
            Assert.False(item.activeSelf);
        }
        // The map piece named Obj is destroyed rather than hidden at 40.5 units past the edge.
        // Unity's overloaded == reports a destroyed object as null.
        GameObject map = Game.Find("Obj");
        map.transform.position = new Vector3(Left - 40.5f, -1);
        Host.Frame();
        Assert.True(map == null);
    }

    [Fact]
    public void TouchingACoinCountsItAndCoinLossHidesItAWhile()
    {
        Game.Begin("GamePlay", ("coinAchived", 4));
        Game.Do("wait 0.1");
        // TouchCoin puts a coin block so that its shown coin overlaps the runner, which turns the
        // 4 seeded coins into 5, both in prefs and in the Coin text.
        GameObject coin = Game.TouchCoin();
        Assert.Equal(5, PlayerPrefs.GetInt("coinAchived"));
        Assert.Equal("5", Game.Find("Coin").GetComponent<Text>().text);
        // CoiLoss hides the coin's sprite for between 1.4 and 1.6 s.
        coin.GetComponent<Coin>().CoiLoss();
        Assert.False(coin.GetComponent<SpriteRenderer>().enabled);
        Game.Do("wait 1.4");
        Assert.False(coin.GetComponent<SpriteRenderer>().enabled);
        Game.Do("wait 0.2");
        Assert.True(coin.GetComponent<SpriteRenderer>().enabled);
        Game.NoErrors();
    }

    [Fact]
    public void EnemiesComeOnTheirSchedules()
    {
        Game.Begin("GamePlay");
        // At 3.1 s the spawn marker is up at y 5. By 4.9 s the marker and the first pooled zombie
        // are hidden and one zombie stands without a parent. A second later that zombie sits at
        // the marker's x on the ground at y -3, and the pool's first slot is active again.
        Game.Do("wait 3.1");
        var pool = EnemyGenerate.genzb;
        GameObject marker = ((GetGenPos)Object.FindObjectsOfType(typeof(GetGenPos), true)[0]).gameObject;
        Assert.True(marker.activeSelf);
        Assert.Equal(5f, marker.transform.position.y, 1);
        Game.Do("wait 1.8");
        Assert.False(pool.listObjPools[0].activeSelf);
        Assert.False(marker.activeSelf);
        Transform landed = Object.FindObjectsOfType(typeof(zombieMove)).Cast<zombieMove>().Single(z => z.transform.parent == null).transform;
        Game.Do("wait 1");
        Assert.Equal(marker.transform.position.x, landed.position.x, 1);
        Assert.Equal(-3f, landed.position.y, 1);
        Assert.True(pool.listObjPools[0].activeSelf);
        // By 10.1 s every pooled Bird is active.
        Game.Do("wait 4.2");
        GameObject[] birds = pool.listObjPools.Where(o => o.GetComponent<Bird>() != null).ToArray();
        Assert.All(birds, b => Assert.True(b.activeSelf));
        Game.NoErrors();
    }

    [Fact]
    public void BossComesInModeOneWithBirdsAndReturnsAfterItDies()
    {
        Game.Begin("GamePlay", ("ModeSelected", 1));
        Game.Do("wait 0.1");
        // With ModeSelected 1, the last item in the enemy pool is the BossBird.
        GameObject bossBird = EnemyGenerate.genzb.listObjPools.Last();
        Assert.NotNull(bossBird.GetComponent<BossBird>());
        Game.Do("wait 2");
        Assert.True(bossBird.activeSelf);
        Transform birdPos = Camera.main.transform.FindChild("Boss").FindChild("birdPos");
        Assert.Equal(birdPos.position.y, bossBird.transform.position.y, 1);
        GameObject bossObject = birdPos.parent.gameObject;
        Assert.True(bossObject.activeSelf);
        // Precision 0 rounds both sides, so the Boss object sits about 8.89 units right of the
        // camera.
        Assert.Equal(Camera.main.transform.position.x + 8.89f, bossObject.transform.position.x, 0);
        // Hiding the boss and flagging it dead brings it back between 19.9 and 20.1 s later, with
        // the flag cleared.
        bossObject.SetActive(false);
        GameManager._GameManager.isBossDie = true;
        Game.Do("wait 19.9");
        Assert.False(bossObject.activeSelf);
        Game.Do("wait 0.2");
        Assert.True(bossObject.activeSelf);
        Assert.False(GameManager._GameManager.isBossDie);
    }
}
