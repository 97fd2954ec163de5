/*
 * Handles pickups touched by the player. A "block" trigger pauses time, deactivates every active
 * object carrying zombieMove, CauLua1, Skipe or Bird, and draws a number from 1 to 9. Draws 1 to 8
 * equip that gun index: only its gunObj entry is shown and the pool and effect indices are set. A
 * draw of 9 adds a heart when life is 1 or 2, or draws a gun from 1 to 8 again when life is 3. A
 * "block1" trigger shows the protecCircle instance built in Start. Leaving a "block" trigger sets
 * the mover's speed to 7.5.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlayerGetGun : MonoBehaviour
{
    public GameObject protecCircle;
    /// <summary>
    /// Runtime instance of protecCircle, parented to the player. PlayerDie hides it on death.
    /// </summary>
    public GameObject obj;
    /// <summary>
    /// Last draw from a "block" pickup; 1 to 8 are guns and 9 is the heart branch.
    /// </summary>
    public static int randomGun;
    public static int random2;
    /// <summary>
    /// Reset to false in Start and set to true on each "block" pickup; never reset here after that.
    /// </summary>
    public static bool isGet;
    public static PlayerGetGun getGun;
    private void Awake()
    {
        getGun = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        // Instantiated once per player, so repeated "block1" pickups only re-show this same
        // object.
        obj = Instantiate(protecCircle,transform.position,transform.rotation);
        obj.transform.SetParent(transform);
        obj.transform.localPosition = Vector3.zero;
        // Scale is set in local space, so it multiplies with the player's own scale. A z of 0
        // flattens the object, which a 2D sprite does not need.
        obj.transform.localScale = new Vector3(6, 6, 0);
        obj.SetActive(false);
        isGet = false;
    }
    private void OnTriggerEnter2D(Collider2D col)
    {
        // Tag comparison is exact and case-sensitive, so "block1" does not enter this branch; it
        // has its own check below.
        if (col.tag=="block")
        {
            // Gameplay is paused for the pickup. Nothing in this class sets Time.timeScale back,
            // so that is left to whatever uses transparentPanel.
            Time.timeScale = 0;
            // FindObjectsOfType returns only active objects, so hazards already disabled are not
            // touched.
            Transform[] tran = FindObjectsOfType(typeof(Transform)) as Transform[];
            foreach (Transform thisTran in tran)
            {
                // Any object with one of these four components is turned off, even if it also
                // carries other components.
                if (thisTran.GetComponent<zombieMove>() != null|| thisTran.GetComponent<CauLua1>()!=null|| thisTran.GetComponent<Skipe>() != null|| thisTran.GetComponent<Bird>() != null)
                {
                    thisTran.gameObject.SetActive(false);
                }
            }
            col.gameObject.SetActive(false);
            isGet = true;
            // The integer overload excludes the upper bound, so the result is 1 to 9 inclusive.
            randomGun = Random.RandomRange(1, 10);
            // Rerolls until the draw differs from the stored gun. With GunIndex 0 (the default),
            // no roll can match and the loop never repeats.
            while (randomGun==PlayerPrefs.GetInt("GunIndex"))
            {
                randomGun = Random.RandomRange(1, 10);
            }
           
            // 1 to 8 map straight to gun indices; 9 falls to the heart branch below.
            if (randomGun<=8)
            {
                PlayerPrefs.SetInt("GunIndex", randomGun);
                // Exactly one entry is shown: the one whose index equals the new GunIndex.
                // Example: a draw of 3 shows gunObj[3] and hides the rest, including gunObj[0].
                for (int i = 0; i < GameManager._GameManager.gunObj.Length; i++)
                {
                    if (i == PlayerPrefs.GetInt("GunIndex"))
                    {
                        GameManager._GameManager.gunObj[i].SetActive(true);
                    }
                    else
                    {
                        GameManager._GameManager.gunObj[i].SetActive(false);
                    }
                }
                // Guns 1 to 5 share one pattern. Each shows obj1, starts a 35-unit shot timer via
                // GunTime, sets the pool and effect indices, and hides objCountDown and obj3. Only
                // the indices differ.
                if (randomGun == 1)
                {
                    GameManager._GameManager.obj1.SetActive(true);
                    GunTime.thisGuntime.ShotTime = 35;
                    GunTime.thisGuntime.SetGunValue(GunTime.thisGuntime.ShotTime);
                    // Pool index 1 pairs with FireFly, matching the mapping used in PlayerDie.
                    ObjectPoolingTest.instance.index = 1;
                    FireFly.fireFlyIndex = 0;
                    if (GameManager._GameManager.objCountDown.activeInHierarchy)
                    {
                        GameManager._GameManager.objCountDown.SetActive(false);
                    }
                    if (GameManager._GameManager.obj3.activeInHierarchy)
                    {
                        GameManager._GameManager.obj3.SetActive(false);
                    }
                }
                else if (randomGun == 2)
                {
                    GameManager._GameManager.obj1.SetActive(true);
                    GunTime.thisGuntime.ShotTime = 35;
                    GunTime.thisGuntime.SetGunValue(GunTime.thisGuntime.ShotTime);
                    ObjectPoolingTest.instance.index = 1;
                    FireFly.fireFlyIndex = 1;
                    if (GameManager._GameManager.objCountDown.activeInHierarchy)
                    {
                        GameManager._GameManager.objCountDown.SetActive(false);
                    }
                    if (GameManager._GameManager.obj3.activeInHierarchy)
                    {
                        GameManager._GameManager.obj3.SetActive(false);
                    }
                }
                else if (randomGun == 3)
                {
                    // Gun 3 uses FireFly index 2.
                    GameManager._GameManager.obj1.SetActive(true);
                    GunTime.thisGuntime.ShotTime = 35;
                    GunTime.thisGuntime.SetGunValue(GunTime.thisGuntime.ShotTime);
                    ObjectPoolingTest.instance.index = 1;
                    FireFly.fireFlyIndex = 2;
                    if (GameManager._GameManager.objCountDown.activeInHierarchy)
                    {
                        GameManager._GameManager.objCountDown.SetActive(false);
                    }
                    if (GameManager._GameManager.obj3.activeInHierarchy)
                    {
                        GameManager._GameManager.obj3.SetActive(false);
                    }
                }
                else if (randomGun == 4)
                {
                    GameManager._GameManager.obj1.SetActive(true);
                    GunTime.thisGuntime.ShotTime = 35;
                    GunTime.thisGuntime.SetGunValue(GunTime.thisGuntime.ShotTime);
                    // Pool index 0 pairs with fireShowEff; gun 4 selects effect 1.
                    ObjectPoolingTest.instance.index = 0;
                    fireShowEff.currentIndex = 1;
                    if (GameManager._GameManager.objCountDown.activeInHierarchy)
                    {
                        GameManager._GameManager.objCountDown.SetActive(false);
                    }
                    if (GameManager._GameManager.obj3.activeInHierarchy)
                    {
                        GameManager._GameManager.obj3.SetActive(false);
                    }
                }
                else if (randomGun == 5)
                {
                    GameManager._GameManager.obj1.SetActive(true);
                    GunTime.thisGuntime.ShotTime = 35;
                    GunTime.thisGuntime.SetGunValue(GunTime.thisGuntime.ShotTime);
                    // Pool index 2 pairs with FireBound; gun 5 selects FireBound index 1.
                    ObjectPoolingTest.instance.index = 2;
                    FireBound.fireBoundIndex = 1;
                    if (GameManager._GameManager.objCountDown.activeInHierarchy)
                    {
                        GameManager._GameManager.objCountDown.SetActive(false);
                    }
                    if (GameManager._GameManager.obj3.activeInHierarchy)
                    {
                        GameManager._GameManager.obj3.SetActive(false);
                    }
                }
                else if (randomGun == 6)
                {
                    // Guns 6 to 8 use objCountDown instead of the obj1 shot timer. If it is
                    // already showing, SetCountDown switches it off and back on so it starts over;
                    // otherwise it is simply shown.
                    if (GameManager._GameManager.objCountDown.activeInHierarchy)
                    {
                        StartCoroutine(SetCountDown());
                    }
                    else
                    {
                        GameManager._GameManager.objCountDown.SetActive(true);
                    }
                    ObjectPoolingTest.instance.index = 1;
                    FireFly.fireFlyIndex = 3;
                    // When obj3 was showing, it is hidden and objCountDown is shown again, so the
                    // countdown ends up active on this path.
                    if (GameManager._GameManager.obj3.activeInHierarchy)
                    {
                        GameManager._GameManager.obj3.SetActive(false);
                        GameManager._GameManager.objCountDown.SetActive(true);
                    }
                }
                else if (randomGun == 7)
                {
                    // Gun 7 follows the gun 6 pattern with FireBound index 0.
                    if (GameManager._GameManager.objCountDown.activeInHierarchy)
                    {
                        StartCoroutine(SetCountDown());
                    }
                    else
                    {
                        GameManager._GameManager.objCountDown.SetActive(true);
                    }
                    ObjectPoolingTest.instance.index = 2;
                    FireBound.fireBoundIndex = 0;
                    // Guns 7 and 8 also write CanFly as 0 to PlayerPrefs; the other guns leave it
                    // as it is.
                    PlayerPrefs.SetInt("CanFly", 0);
                    if (GameManager._GameManager.obj3.activeInHierarchy)
                    {
                        GameManager._GameManager.obj3.SetActive(false);
                        GameManager._GameManager.objCountDown.SetActive(true);
                    }
                }
                else if (randomGun == 8)
                {
                    // Gun 8 follows the same countdown pattern with fireShowEff index 2.
                    if (GameManager._GameManager.objCountDown.activeInHierarchy)
                    {
                        StartCoroutine(SetCountDown());
                    }
                    else
                    {
                        GameManager._GameManager.objCountDown.SetActive(true);
                    }
                    ObjectPoolingTest.instance.index = 0;
                    fireShowEff.currentIndex = 2;
                    PlayerPrefs.SetInt("CanFly", 0);
                    if (GameManager._GameManager.obj3.activeInHierarchy)
                    {
                        GameManager._GameManager.obj3.SetActive(false);
                        GameManager._GameManager.objCountDown.SetActive(true);
                    }
                }



            }
            else if (randomGun==9)
            {
                // Life 1 becomes 2 by restoring the second heart's colour, and life 2 becomes 3
                // via the third heart. Life 0 is below 3 but matches neither case, so nothing
                // changes.
                if (GameManager._GameManager.life<3)
                {
                    if (GameManager._GameManager.life == 1)
                    {
                        // Setting the image colour to opaque white marks the heart as filled.
                        GameManager._GameManager.liveHeart2.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                        GameManager._GameManager.life += 1;
                    }
                    else if (GameManager._GameManager.life == 2)
                    {
                        GameManager._GameManager.liveHeart3.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                        GameManager._GameManager.life += 1;
                    }
                }
                else if (GameManager._GameManager.life==3)
                {
                    // At full life the 9 is swapped for a gun. The bound of 9 limits this draw to
                    // 1 to 8, so the heart branch cannot come up again.
                    randomGun = Random.RandomRange(1, 9);
                    while (randomGun == PlayerPrefs.GetInt("GunIndex"))
                    {
                        randomGun = Random.RandomRange(1, 9);
                    }
                    // From here this branch repeats the gun 1 to 8 handling of the first draw step
                    // by step, with the new value.
                    PlayerPrefs.SetInt("GunIndex", randomGun);
                    for (int i = 0; i < GameManager._GameManager.gunObj.Length; i++)
                    {
                        if (i == PlayerPrefs.GetInt("GunIndex"))
                        {
                            GameManager._GameManager.gunObj[i].SetActive(true);
                        }
                        else
                        {
                            GameManager._GameManager.gunObj[i].SetActive(false);
                        }
                    }
                    // Same gun 1 to 5 pattern as above: obj1, a 35-unit shot timer, pool and
                    // effect indices, then hide objCountDown and obj3.
                    if (randomGun == 1)
                    {
                        GameManager._GameManager.obj1.SetActive(true);
                        GunTime.thisGuntime.ShotTime = 35;
                        GunTime.thisGuntime.SetGunValue(GunTime.thisGuntime.ShotTime);
                        ObjectPoolingTest.instance.index = 1;
                        FireFly.fireFlyIndex = 0;
                        if (GameManager._GameManager.objCountDown.activeInHierarchy)
                        {
                            GameManager._GameManager.objCountDown.SetActive(false);
                        }
                        if (GameManager._GameManager.obj3.activeInHierarchy)
                        {
                            GameManager._GameManager.obj3.SetActive(false);
                        }
                    }
                    else if (randomGun == 2)
                    {
                        GameManager._GameManager.obj1.SetActive(true);
                        GunTime.thisGuntime.ShotTime = 35;
                        GunTime.thisGuntime.SetGunValue(GunTime.thisGuntime.ShotTime);
                        ObjectPoolingTest.instance.index = 1;
                        FireFly.fireFlyIndex = 1;
                        if (GameManager._GameManager.objCountDown.activeInHierarchy)
                        {
                            GameManager._GameManager.objCountDown.SetActive(false);
                        }
                        if (GameManager._GameManager.obj3.activeInHierarchy)
                        {
                            GameManager._GameManager.obj3.SetActive(false);
                        }
                    }
                    else if (randomGun == 3)
                    {
                        GameManager._GameManager.obj1.SetActive(true);
                        GunTime.thisGuntime.ShotTime = 35;
                        GunTime.thisGuntime.SetGunValue(GunTime.thisGuntime.ShotTime);
                        ObjectPoolingTest.instance.index = 1;
                        FireFly.fireFlyIndex = 2;
                        if (GameManager._GameManager.objCountDown.activeInHierarchy)
                        {
                            GameManager._GameManager.objCountDown.SetActive(false);
                        }
                        if (GameManager._GameManager.obj3.activeInHierarchy)
                        {
                            GameManager._GameManager.obj3.SetActive(false);
                        }
                    }
                    else if (randomGun == 4)
                    {
                        GameManager._GameManager.obj1.SetActive(true);
                        GunTime.thisGuntime.ShotTime = 35;
                        GunTime.thisGuntime.SetGunValue(GunTime.thisGuntime.ShotTime);
                        ObjectPoolingTest.instance.index = 0;
                        fireShowEff.currentIndex = 1;
                        if (GameManager._GameManager.objCountDown.activeInHierarchy)
                        {
                            GameManager._GameManager.objCountDown.SetActive(false);
                        }
                        if (GameManager._GameManager.obj3.activeInHierarchy)
                        {
                            GameManager._GameManager.obj3.SetActive(false);
                        }
                    }
                    else if (randomGun == 5)
                    {
                        GameManager._GameManager.obj1.SetActive(true);
                        GunTime.thisGuntime.ShotTime = 35;
                        GunTime.thisGuntime.SetGunValue(GunTime.thisGuntime.ShotTime);
                        ObjectPoolingTest.instance.index = 2;
                        FireBound.fireBoundIndex = 1;
                        if (GameManager._GameManager.objCountDown.activeInHierarchy)
                        {
                            GameManager._GameManager.objCountDown.SetActive(false);
                        }
                        if (GameManager._GameManager.obj3.activeInHierarchy)
                        {
                            GameManager._GameManager.obj3.SetActive(false);
                        }
                    }
                    else if (randomGun == 6)
                    {
                        // Same gun 6 to 8 countdown pattern as above, including the CanFly write
                        // for 7 and 8.
                        if (GameManager._GameManager.objCountDown.activeInHierarchy)
                        {
                            StartCoroutine(SetCountDown());
                        }
                        else
                        {
                            GameManager._GameManager.objCountDown.SetActive(true);
                        }
                        ObjectPoolingTest.instance.index = 1;
                        FireFly.fireFlyIndex = 3;
                        if (GameManager._GameManager.obj3.activeInHierarchy)
                        {
                            GameManager._GameManager.obj3.SetActive(false);
                            GameManager._GameManager.objCountDown.SetActive(true);
                        }
                    }
                    else if (randomGun == 7)
                    {
                        if (GameManager._GameManager.objCountDown.activeInHierarchy)
                        {
                            StartCoroutine(SetCountDown());
                        }
                        else
                        {
                            GameManager._GameManager.objCountDown.SetActive(true);
                        }
                        ObjectPoolingTest.instance.index = 2;
                        FireBound.fireBoundIndex = 0;
                        PlayerPrefs.SetInt("CanFly", 0);
                        if (GameManager._GameManager.obj3.activeInHierarchy)
                        {
                            GameManager._GameManager.obj3.SetActive(false);
                            GameManager._GameManager.objCountDown.SetActive(true);
                        }
                    }
                    else if (randomGun == 8)
                    {
                        if (GameManager._GameManager.objCountDown.activeInHierarchy)
                        {
                            StartCoroutine(SetCountDown());
                        }
                        else
                        {
                            GameManager._GameManager.objCountDown.SetActive(true);
                        }
                        ObjectPoolingTest.instance.index = 0;
                        fireShowEff.currentIndex = 2;
                        PlayerPrefs.SetInt("CanFly", 0);
                        if (GameManager._GameManager.obj3.activeInHierarchy)
                        {
                            GameManager._GameManager.obj3.SetActive(false);
                            GameManager._GameManager.objCountDown.SetActive(true);
                        }
                    }
                }

            }
            // Shown after every "block" outcome, including a heart draw when life is 0, where
            // nothing else changes.
            GameManager._GameManager.transparentPanel.SetActive(true);

        }
        // A plain if rather than else-if, so a collider is tested against both tags in one call.
        if (col.tag == "block1")
        {
            // Re-shows the single child instance made in Start rather than creating a new one.
            obj.SetActive(true);
            col.gameObject.SetActive(false);
        }
    }
    private void OnTriggerExit2D(Collider2D col)
    {
        if (col.tag=="block")
        {
            // Restores forward speed after PlayerMover's wall check may have set it to 0. This
            // happens only when the "block" collider is left; hiding the collider in
            // OnTriggerEnter2D may also raise this exit.
            PlayerMover.playerMove.playerSpeed = 7.5f;
        }
    }
    /// <summary>
    /// Started on this object, so it stops if the player is deactivated during the wait.
    /// </summary>
    public IEnumerator SetCountDown()
    {
        // The off step lets OnDisable/OnEnable on objCountDown run again, so its countdown can
        // restart.
        GameManager._GameManager.objCountDown.SetActive(false);
        // WaitForSeconds uses scaled time. After a "block" pickup sets Time.timeScale to 0, this
        // wait only ends once time runs again.
        yield return new WaitForSeconds(0.2f);
        // The check avoids reactivating if something else already turned it back on during the
        // wait.
        if (GameManager._GameManager.objCountDown.activeInHierarchy == false)
        {
            GameManager._GameManager.objCountDown.SetActive(true);
        }
    }
}
