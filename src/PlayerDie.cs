/*
 * Ends a run for the player. Both death paths copy distance and kill counts to the UI, hide the
 * jump and fire buttons, and call NewRecord when the distance reaches the stored high score. Both
 * also write the equipped gun back to the GunIndex preference and set the matching pool and effect
 * indices. DieNm is the in-world death: it spawns the dead-character prefab, hides and freezes
 * this body, stops the camera follow and clears gun visuals. Its Wait coroutine then shows the
 * dead panel and pauses time after 1.5 real seconds. OutScreenDie shows the dead panel at once and
 * does not itself change Time.timeScale.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerDie : MonoBehaviour
{
    /// <summary>
    /// Fetched in Start and not read again in this class.
    /// </summary>
    Animator animaor;
    [HideInInspector]
    public GameObject deadPanel;
    /// <summary>
    /// Static handle set in Awake so other scripts can call DieNm or OutScreenDie without a scene
    /// lookup; the last instance to wake wins.
    /// </summary>
    public static PlayerDie die;
    [HideInInspector]
    public GameObject dieObj;
    public Sprite[] dieSprite = new Sprite[2];

    private void Awake()
    {
        die = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        animaor = GetComponent<Animator>();
        // The panel must be assigned before Start runs; it stays hidden until one of the death
        // paths activates it.
        deadPanel.SetActive(false);
    }
    public void DieNm()
    {
        UIManager._UIManager.SetYouRan(GameManager._GameManager.distanceAchived);
        UIManager._UIManager.SetYouKill(GameManager._GameManager.killNumber);
        // The corpse is a separate object placed at the player's current position; this object is
        // hidden a few lines later.
        Instantiate(GameManager._GameManager.deadCharacter, transform.position, Quaternion.identity);
        // This velocity is set before simulated is turned off below, so it has no effect after
        // this call returns.
        GetComponent<Rigidbody2D>().velocity = new Vector2(15f, 0);
        // Disabling the follow script leaves the camera where it is, so the corpse can leave the
        // view instead of being tracked.
        Camera.main.GetComponent<CameraFollow>().enabled = false;
        // The bound comes from gunType while the elements come from gunObj, so the two arrays are
        // expected to be the same length.
        for (int i = 0; i < GameManager._GameManager.gunType.Length; i++)
        {
            if (GameManager._GameManager.gunObj[i].activeInHierarchy)
            {
                GameManager._GameManager.gunObj[i].SetActive(false);
            }
        }
        if (GameManager._GameManager.obj3.activeInHierarchy)
        {
            GameManager._GameManager.obj3.SetActive(false);
        }
        // Hides the protecCircle instance that PlayerGetGun made a child of the player.
        if (PlayerGetGun.getGun.obj.activeInHierarchy)
        {
            PlayerGetGun.getGun.obj.SetActive(false);
        }
        GameManager._GameManager.jumpBtn.SetActive(false);
        GameManager._GameManager.fireBtn.SetActive(false);
        // PlayerPrefs.GetInt returns 0 for a missing key, so the first run with any distance of 0
        // or more counts as a record; a tie also counts.
        if (GameManager._GameManager.distanceAchived>=PlayerPrefs.GetInt("highScore"))
        {
            GameManager._GameManager.NewRecord();
        }

        // Any gun picked up during the run (written to GunIndex by PlayerGetGun) is replaced by
        // the equipped gun here. Example: equipGun 4 gives pool index 0 and
        // fireShowEff.currentIndex 1.
        PlayerPrefs.SetInt("GunIndex", GameManager._GameManager.equipGun);
        // Pool index 0 always pairs with fireShowEff, 1 with FireFly and 2 with FireBound. Values
        // outside 0 to 8 leave the current indices unchanged.
        if (PlayerPrefs.GetInt("GunIndex")==0)
        {
            ObjectPoolingTest.instance.index = 0;
            fireShowEff.currentIndex = 0;
        }
        else if (PlayerPrefs.GetInt("GunIndex") == 1)
        {
            ObjectPoolingTest.instance.index = 1;
            FireFly.fireFlyIndex = 0;
        }
        else if (PlayerPrefs.GetInt("GunIndex") == 2)
        {
            ObjectPoolingTest.instance.index = 1;
            FireFly.fireFlyIndex = 1;
        }
        else if (PlayerPrefs.GetInt("GunIndex") == 3)
        {
            ObjectPoolingTest.instance.index = 1;
            FireFly.fireFlyIndex = 2;
        }
        else if (PlayerPrefs.GetInt("GunIndex") == 4)
        {
            ObjectPoolingTest.instance.index = 0;
            fireShowEff.currentIndex = 1;
        }
        else if (PlayerPrefs.GetInt("GunIndex") == 5)
        {
            ObjectPoolingTest.instance.index = 2;
            FireBound.fireBoundIndex = 1;
        }
        else if (PlayerPrefs.GetInt("GunIndex") == 6)
        {
            ObjectPoolingTest.instance.index = 1;
            FireFly.fireFlyIndex = 3;
        }
        else if (PlayerPrefs.GetInt("GunIndex") == 7)
        {
            ObjectPoolingTest.instance.index = 2;
            FireBound.fireBoundIndex = 0;
        }
        else if (PlayerPrefs.GetInt("GunIndex") == 8)
        {
            ObjectPoolingTest.instance.index = 0;
            fireShowEff.currentIndex = 2;
        }

        // The sprite is hidden and the body frozen so that only the spawned corpse is seen moving
        // during the 1.5 second wait.
        gameObject.GetComponent<SpriteRenderer>().enabled=false;
        gameObject.GetComponent<Rigidbody2D>().simulated = false;
        // Screen fractions are converted to world space. On a 1920x1080 screen this takes x from
        // screen point 576 and y from screen point 756, so placement scales with resolution.
        GameManager._GameManager.obj.transform.position = new Vector3(Camera.main.ScreenToWorldPoint(new Vector2(Screen.width * 0.3f, 0)).x, Camera.main.ScreenToWorldPoint(new Vector2(0, Screen.height * 0.7f)).y);
        StartCoroutine(Wait());
    }
    /// <summary>
    /// Runs on this object, so it would stop if the player were deactivated before the wait ends.
    /// </summary>
    IEnumerator Wait()
    {
        // Uses real time, so the wait still ends if Time.timeScale is already 0.
        yield return new WaitForSecondsRealtime(1.5f);
        GameManager._GameManager.hideAfterDie.SetActive(false);
        deadPanel.SetActive(true);
        // The renderer is turned back on before deactivation so the player is visible again
        // whenever this object is reactivated.
        GetComponent<SpriteRenderer>().enabled = true;
        // The statements after this line still run, because deactivation only halts the coroutine
        // at its next yield.
        gameObject.SetActive(false);
        Time.timeScale = 0;
    }
    /// <summary>
    /// Unlike DieNm, this path spawns no corpse, leaves this object active and shows the panel
    /// without delay.
    /// </summary>
    public void OutScreenDie()
    {
        UIManager._UIManager.SetYouRan(GameManager._GameManager.distanceAchived);
        UIManager._UIManager.SetYouKill(GameManager._GameManager.killNumber);
        // Hides GameManager's obj before moving it, whereas DieNm only moves it.
        GameManager._GameManager.obj.SetActive(false);
        GameManager._GameManager.obj.transform.position = new Vector3(Camera.main.ScreenToWorldPoint(new Vector2(Screen.width * 0.3f, 0)).x, Camera.main.ScreenToWorldPoint(new Vector2(0, Screen.height * 0.7f)).y);
        deadPanel.SetActive(true);
        GameManager._GameManager.jumpBtn.SetActive(false);
        GameManager._GameManager.fireBtn.SetActive(false);
        if (GameManager._GameManager.distanceAchived >= PlayerPrefs.GetInt("highScore"))
        {
            GameManager._GameManager.NewRecord();
        }

        // Same equipped-gun sync as in DieNm, so both death paths leave GunIndex and the indices
        // in the same state.
        PlayerPrefs.SetInt("GunIndex", GameManager._GameManager.equipGun);
        if (PlayerPrefs.GetInt("GunIndex") == 0)
        {
            ObjectPoolingTest.instance.index = 0;
            fireShowEff.currentIndex = 0;
        }
        else if (PlayerPrefs.GetInt("GunIndex") == 1)
        {
            ObjectPoolingTest.instance.index = 1;
            FireFly.fireFlyIndex = 0;
        }
        else if (PlayerPrefs.GetInt("GunIndex") == 2)
        {
            ObjectPoolingTest.instance.index = 1;
            FireFly.fireFlyIndex = 1;
        }
        else if (PlayerPrefs.GetInt("GunIndex") == 3)
        {
            ObjectPoolingTest.instance.index = 1;
            FireFly.fireFlyIndex = 2;
        }
        else if (PlayerPrefs.GetInt("GunIndex") == 4)
        {
            ObjectPoolingTest.instance.index = 0;
            fireShowEff.currentIndex = 1;
        }
        else if (PlayerPrefs.GetInt("GunIndex") == 5)
        {
            ObjectPoolingTest.instance.index = 2;
            FireBound.fireBoundIndex = 1;
        }
        else if (PlayerPrefs.GetInt("GunIndex") == 6)
        {
            ObjectPoolingTest.instance.index = 1;
            FireFly.fireFlyIndex = 3;
        }
        else if (PlayerPrefs.GetInt("GunIndex") == 7)
        {
            ObjectPoolingTest.instance.index = 2;
            FireBound.fireBoundIndex = 0;
        }
        else if (PlayerPrefs.GetInt("GunIndex") == 8)
        {
            ObjectPoolingTest.instance.index = 0;
            fireShowEff.currentIndex = 2;
        }
    }
}
