/*
 * Walks the scene flow through Start, Loading, NewGame and GamePlay, checking the scene
 * Application.loadedLevelName reports after each wait. Each check brackets a switch between two
 * times, such as NewGame loading from Start between 0.5 and 0.6 s.
 */
using UnityEngine;
using Xunit;

/// <summary>The start, the loading flag, menu to game and back.</summary>
public class SceneTests
{
    [Fact]
    public void StartShowsLoadingThenOpensTheMenu()
    {
        Game.Begin("Start");
        Host.Frame();
        Assert.True(Game.Find("Loadingscreen").activeSelf);
        Game.Do("wait 0.5");
        Assert.Equal("Start", Application.loadedLevelName);
        Game.Do("wait 0.1");
        Assert.Equal("NewGame", Application.loadedLevelName);
        Game.NoErrors();
    }

    [Theory]
    [InlineData(0, "GamePlay")]
    [InlineData(1, "NewGame")]
    [InlineData(5, "Loading")]
    public void LoadingFollowsTheFlag(int flag, string scene)
    {
        // enterexit 0 leads to GamePlay, 1 to NewGame, and 5 reloads Loading, each switch coming
        // between 0.4 and 0.6 s.
        Game.Begin("Loading", ("enterexit", flag));
        Game.Do("wait 0.4");
        Assert.Equal("Loading", Application.loadedLevelName);
        Game.Do("wait 0.2");
        Assert.Equal(scene, Application.loadedLevelName);
    }

    [Theory]
    [InlineData("LoadLevel1.Selectlevel")]
    [InlineData("MoreCoin.PlayFromMenu")]
    [InlineData("MoreCoin.Selectlevel")]
    [InlineData("ShopManager.Play1")]
    public void MenuButtonsLoadTheGame(string button)
    {
        Game.Begin("NewGame", ("showqc", 1));
        Game.Do("click " + button);
        Assert.True(Game.Find("Loadingscreen").activeSelf);
        Game.Do("wait 1");
        Assert.Equal("GamePlay", Application.loadedLevelName);
        // Only the two play buttons clear the showqc flag that was seeded as 1.
        if (button.EndsWith("Play1") || button.EndsWith("PlayFromMenu")) Assert.Equal(0, PlayerPrefs.GetInt("showqc"));
        Game.NoErrors();
    }

    [Theory]
    [InlineData("ShopManager.Back2", "NewGame")]
    [InlineData("ShopManager.Back1", "NewGame")]
    [InlineData("LoadMenu.Selectlevel", "Start")]
    public void GameButtonsGoBackToTheMenu(string button, string first)
    {
        Game.Begin("GamePlay");
        // Back2 is pressed while time is stopped and the others at normal speed. All of them leave
        // time running, pass through the named scene by 0.8 s and reach NewGame by 2 s.
        Time.timeScale = 0;
        if (button != "ShopManager.Back2") Time.timeScale = 1;
        Game.Do("click " + button);
        Game.Do("wait 0.8");
        Assert.Equal(first, Application.loadedLevelName);
        Assert.Equal(1, Time.timeScale);
        Game.Do("wait 1.2");
        Assert.Equal("NewGame", Application.loadedLevelName);
        Game.NoErrors();
    }
}
