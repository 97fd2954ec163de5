using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts a scene of play/ with fresh settings, and runs commands as a user types them.</summary>
static class Game
{
    public static void Begin(string scene, params (string key, int value)[] prefs)
    {
        Scenes.Register();
        PlayerPrefs.DeleteAll();
        foreach (var (key, value) in prefs) PlayerPrefs.SetInt(key, value);
        Time.timeScale = 1;
        Host.errors.Clear();
        Host.LoadScene(scene);
    }

    public static void Do(string command) { Program.Execute(command.Split(' ')); }

    public static GameObject Find(string name)
    {
        foreach (GameObject go in Object.FindObjectsOfType(typeof(GameObject), true))
            if (go.name == name) return go;
        return null;
    }

    /// <summary>Moves the runner to x, and the camera with it.</summary>
    public static void Teleport(float x)
    {
        Find("Player").transform.position = new Vector3(x, -3);
        Camera.main.transform.position = new Vector3(x + 3.6f, 0, -10);
    }

    /// <summary>Brings out a coin block and moves it so its shown coin touches the runner.</summary>
    public static GameObject TouchCoin()
    {
        GameObject block = ItemGenerate.item.GenCoin();
        Host.Frame();
        GameObject coin = System.Array.Find(block.GetComponent<CoinType>().coin, c => c.activeSelf);
        block.transform.position = Find("Player").transform.position - coin.transform.localPosition + new Vector3(0.3f, 0);
        Host.Frame();
        return coin;
    }

    public static void NoErrors() { Assert.Empty(Host.errors); }
}
