/*
 * Covers the NewGame menu and the GamePlay scenery: Facebook login and sharing, background music,
 * the objects that outlive scene loads, and scene pieces driven by settings or check flags.
 * FB.NextAnswer sets the answer the next Facebook call gets, so the cancelled and failed paths can
 * be played in turn. Shown goes through Game.Find, which also searches inactive objects, so a
 * hidden button is found and reported as not shown rather than missing.
 */
using Facebook.Unity;
using UnityEngine;
using Xunit;

/// <summary>Facebook, sound and the keepers, scenery.</summary>
public class MenuTests
{
    static bool Shown(string name) { return Game.Find(name).activeSelf; }

    [Fact]
    public void LoginSwapsTheButtonsAndSharingGivesCoins()
    {
        // Logging in stores logedIn 1 and swaps the login button for Share, and the swap still
        // holds after the menu is reloaded.
        Game.Begin("NewGame", ("coinAchived", 5));
        Assert.True(Shown("LogInBtn") && !Shown("ShareBtn"));
        Game.Do("click FacebookManager.LogInFB");
        Assert.Equal(1, PlayerPrefs.GetInt("logedIn"));
        Assert.True(!Shown("LogInBtn") && Shown("ShareBtn"));
        Game.Do("load NewGame");
        Assert.True(!Shown("LogInBtn") && Shown("ShareBtn"));
        // A share adds 2000 coins (5 to 2005), while cancelled or failed shares add nothing.
        Game.Do("click FacebookManager.Share");
        Assert.Equal(2005, PlayerPrefs.GetInt("coinAchived"));
        foreach (Answer answer in new[] { Answer.Cancelled, Answer.Failed })
        {
            FB.NextAnswer = answer;
            Game.Do("click FacebookManager.Share");
            Assert.Equal(2005, PlayerPrefs.GetInt("coinAchived"));
        }
        // ShowDialog(false) stops time and ShowDialog(true) starts it again.
        FB.ShowDialog(false);
        Assert.Equal(0, Time.timeScale);
        FB.ShowDialog(true);
        Assert.Equal(1, Time.timeScale);
        Game.NoErrors();
    }

    [Theory]
    [InlineData(Answer.Failed)]
    [InlineData(Answer.Cancelled)]
    public void AFailedLoginLeavesTheLoginButton(Answer answer)
    {
        Game.Begin("NewGame");
        FB.NextAnswer = answer;
        Game.Do("click FacebookManager.LogInFB");
        Assert.Equal(0, PlayerPrefs.GetInt("logedIn"));
        Assert.True(Shown("LogInBtn") && !Shown("ShareBtn"));
    }

    [Fact]
    public void MusicPlaysAndTheFirstKeepersSurviveLoads()
    {
        Game.Begin("NewGame");
        Host.Frame();
        AudioManager music = AudioManager.audioManager;
        AudioEff effects = AudioEff.audioEff;
        AdsManager ads = AdsManager.adsMan;
        Assert.Contains(music.audioMan.clip, music.bgAudio);
        Assert.True(music.audioMan.isPlaying);
        // After GamePlay loads, each of the three objects taken from the menu is still alive and
        // the only one of its type, and the music keeps playing.
        Game.Do("load GamePlay");
        Game.Do("wait 0.1");
        Assert.True(music && effects && ads);
        Assert.Same(music, Assert.Single(Object.FindObjectsOfType(typeof(AudioManager))));
        Assert.Same(effects, Assert.Single(Object.FindObjectsOfType(typeof(AudioEff))));
        Assert.Same(ads, Assert.Single(Object.FindObjectsOfType(typeof(AdsManager))));
        Assert.True(music.audioMan.isPlaying);
    }

    [Fact]
    public void SceneryFollowsItsSettings()
    {
        Game.Begin("GamePlay");
        Game.Do("wait 0.1");
        SpriteRenderer map = Game.Find("MapSprite").GetComponent<SpriteRenderer>();
        Assert.Equal("map0", map.sprite.name);
        // MapSprite follows Demo.indexMap1 after one frame. The field is static, so it is set back
        // to 0 before it can outlive the test.
        Demo.indexMap1 = 2;
        Host.Frame();
        Assert.Equal("map2", map.sprite.name);
        Demo.indexMap1 = 0;
        Material background = Game.Find("Background").GetComponent<Renderer>().sharedMaterial;
        float before = background.GetTextureOffset("_MainTex").x;
        Game.Do("wait 1");
        // The texture offset grows by 0.1 each second. Mathf.Repeat folds the difference into 0..1
        // so a wrap past 1 does not fail the check, and after 10 s more the offset is still within
        // 0..0.999.
        Assert.Equal(0.1f, Mathf.Repeat(background.GetTextureOffset("_MainTex").x - before, 1), 2);
        Game.Do("wait 10");
        Assert.InRange(background.GetTextureOffset("_MainTex").x, 0f, 0.999f);
        Game.Do("click Flash.StartChange");
        Assert.Equal(-1025, Camera.main.cullingMask);
        Game.Do("click Demo2.CaiGi");
        Assert.False(Game.Find("Demo2").GetComponent<Animator>().enabled);
        Game.Do("click DieEffect.DestroyEffect");
        Assert.Null(Game.Find("DieEffect"));
        Assert.False(Shown("Hint"));
        Game.Do("show Hint");
        // Setting check on ActiveGameObject hides the Hint after one frame, and NewGameBtn's check
        // below swaps the two buttons the same way.
        Game.Find("Hint").GetComponent<ActiveGameObject>().check = true;
        Host.Frame();
        Assert.False(Shown("Hint"));
    }

    [Fact]
    public void NewGameButtonSwapsOnceCheckIsSet()
    {
        Game.Begin("NewGame");
        Host.Frame();
        Assert.True(Shown("NewGame") && !Shown("NewGame1"));
        Game.Find("NewGameBtn").GetComponent<NewGameBtn>().check = true;
        Host.Frame();
        Assert.True(!Shown("NewGame") && Shown("NewGame1"));
    }
}
