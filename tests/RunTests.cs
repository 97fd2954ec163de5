/*
 * Plays the GamePlay runner and checks its motion, jump, collisions and animation states, along
 * with the distance and best score shown on screen. A run starts at x -5 and moves about 7 units a
 * second, which is where bounds such as -5 + 7 * 2.9 come from. Game.Teleport jumps the runner and
 * camera to a given x, so distance cases are reached without waiting.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The run, the jump, the camera, distance and best score.</summary>
public class RunTests
{
    static GameObject Player { get { return Game.Find("Player"); } }

    [Fact]
    public void RunnerRunsJumpsAndTheCameraFollows()
    {
        Game.Begin("GamePlay");
        Game.Do("wait 3");
        Vector3 p = Player.transform.position;
        // After 3 s, x lies between 15.3 and 16, which allows up to 0.1 s before the run starts.
        Assert.InRange(p.x, -5 + 7 * 2.9f, -5 + 7 * 3f);
        Assert.Equal(-3f, p.y, 2);
        Vector3 cam = Camera.main.transform.position;
        Assert.InRange(cam.x - p.x, 3f, 5f);
        Assert.Equal(0f, cam.y);
        // Holding Space for 0.1 s lifts the runner above -2.5, and it is back on the ground at y
        // -3 within 2 s.
        Game.Do("key Space 0.1");
        Assert.True(Player.transform.position.y > -2.5f);
        Game.Do("wait 2");
        Assert.Equal(-3f, Player.transform.position.y, 2);
        Game.NoErrors();
    }

    [Fact]
    public void DistanceGrowsAndTheBestIsSaved()
    {
        Game.Begin("GamePlay");
        Game.Do("wait 2");
        Text distance = Game.Find("Distance").GetComponent<Text>();
        int first = int.Parse(distance.text);
        Game.Do("wait 1");
        Assert.True(int.Parse(distance.text) > first);
        // With no highScore set, the best follows the distance as it grows.
        Assert.Equal(GameManager._GameManager.distanceAchived, PlayerPrefs.GetInt("highScore"));
        Assert.False(Game.Find("ChangeMapEff").activeSelf);
        // ChangeMapEff shows up somewhere between 3 and 34.6 s into the run.
        Game.Do("wait 31.6");
        Assert.True(Game.Find("ChangeMapEff").activeSelf);
        Game.NoErrors();
    }

    [Fact]
    public void JumpsOnlyFromTheGround()
    {
        Game.Begin("GamePlay");
        Game.Do("wait 1");
        float top = -10;
        Host.Hold(KeyCode.Space);
        // Holding Space for 30 frames must peak between 0 and 0.8, so a held key gives a single
        // jump and no extra height.
        for (int i = 0; i < 30; i++) { Host.Frame(); top = System.Math.Max(top, Player.transform.position.y); }
        Host.Release(KeyCode.Space);
        Assert.InRange(top, 0f, 0.8f);
    }

    [Fact]
    public void GroundAheadStopsTheRunner()
    {
        Game.Begin("GamePlay");
        Game.Do("wait 0.5");
        // An object on the Ground layer 3 units ahead brings playerSpeed to 0, with the runner
        // stopping more than 0.9 short of its centre.
        var wall = new GameObject("Block") { layer = LayerMask.NameToLayer("Ground") };
        wall.AddComponent<BoxCollider2D>();
        wall.transform.position = Player.transform.position + new Vector3(3, 0.5f);
        Game.Do("wait 1");
        Assert.Equal(0, PlayerMover.playerMove.playerSpeed);
        Assert.True(Player.transform.position.x < wall.transform.position.x - 0.9f);
    }

    [Theory]
    [InlineData(0, "boyHurt", "playerRun")]
    [InlineData(1, "girlHurt", "playerRunG")]
    public void RunStateFollowsTheCharacterAndKeepsTheHurtState(int character, string hurt, string run)
    {
        Game.Begin("GamePlay", ("SelectedPlayer", character));
        Game.Do("wait 0.1");
        Animator animator = Player.GetComponent<Animator>();
        Assert.True(animator.GetCurrentAnimatorStateInfo(0).IsName(run));
        animator.Play(hurt);
        Game.Do("wait 0.1");
        Assert.True(animator.GetCurrentAnimatorStateInfo(0).IsName(hurt));
        Game.Do("click PlayerSprite.ChangeSprite");
        Assert.Equal(character == 0 ? "boy" : "girl", Player.GetComponent<SpriteRenderer>().sprite.name);
    }

    [Theory]
    [InlineData(1, 1, true)]
    [InlineData(0, 1, false)]
    [InlineData(1, 0, false)]
    public void IdleSpriteAfterReviveNeedsLivesAndFly(int life, int fly, bool idle)
    {
        Game.Begin("GamePlay");
        Game.Do("wait 0.1");
        GameManager._GameManager.life = life;
        // fly is a static field on GameManager, so it is reset to 0 at the end of the test. Only
        // life 1 together with fly 1 shows the idle0 sprite, and check is set back to true in
        // every case.
        GameManager.fly = fly;
        PlayerMover.playerMove.check = false;
        PlayerMover.playerMove.animator.enabled = false;
        Game.Do("wait 0.1");
        Assert.Equal(idle, Player.GetComponent<SpriteRenderer>().sprite?.name == "idle0");
        Assert.True(PlayerMover.playerMove.check);
        GameManager.fly = 0;
    }

    [Fact]
    public void DistanceIsZeroPaddedToThreeDigits()
    {
        Game.Begin("GamePlay");
        Text zero = Game.Find("Zero").GetComponent<Text>();
        // Teleporting to -5 + ahead + 0.5 gives a distance of ahead. For example, 42 needs one
        // leading zero to make 042, and 123 needs none. Two frames run before the text is read.
        foreach (var (ahead, padding) in new[] { (7, "00"), (42, "0"), (123, "") })
        {
            Game.Teleport(-5 + ahead + 0.5f);
            Host.Frame();
            Host.Frame();
            Assert.Equal(padding, zero.text);
        }
    }

    [Fact]
    public void BestIsSavedOnlyWhenBeaten()
    {
        Game.Begin("GamePlay", ("highScore", 50));
        Game.Do("wait 2");
        Assert.Equal(50, PlayerPrefs.GetInt("highScore"));
        // At x 55.5 the runner is 60.5 units from the start, so the best rises to 60 or 61. The
        // earlier distance, still under 50, left it at 50.
        Game.Teleport(55.5f);
        Game.Do("wait 0.1");
        Assert.InRange(PlayerPrefs.GetInt("highScore"), 60, 61);
    }
}
