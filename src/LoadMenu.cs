/*
 * Shows a loading screen and loads build scene 0 asynchronously, holding activation until progress
 * reaches 0.9, then waiting half a second before letting the scene switch.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class LoadMenu : MonoBehaviour
{
    AsyncOperation ao;
    public GameObject Loadingscreen;

    public void Selectlevel()
    {
        LoadNewGameMenu();
    }

    void LoadNewGameMenu()
    {
        Loadingscreen.SetActive(true);
        StartCoroutine(LoadlevelwithSLiderBar());
    }

    IEnumerator LoadlevelwithSLiderBar()
    {
        print("StartLoad");
        ao = SceneManager.LoadSceneAsync(0);
        // With activation held, Unity stops progress at 0.9.
        ao.allowSceneActivation = false;

        while (!ao.isDone)
        {
            if(ao.progress == 0.9f)
            {
                yield return new WaitForSeconds(0.5f);
                ao.allowSceneActivation = true;
            }
            yield return null;
        }

    }
}
