/*
 * Builds one pool of hidden spawnable objects under this transform at start, then reuses them
 * instead of instantiating more. Each spawn method, whether run by the InvokeRepeating timers or
 * called from another script through the static item reference, scans the pool for the first
 * inactive object carrying a given component, activates it and positions it. The timed spawners
 * compute positions through the main camera, mostly to the right of the visible screen, while the
 * posSpawn variants take a world position from the caller. The pool never grows after Start, so
 * when every object of a kind is active the method returns null and nothing appears.
 */
using UnityEngine;
using System.Collections.Generic;

public class ItemGenerate : MonoBehaviour
{
    /// <summary>
    /// Prefabs read by fixed position; Start needs at least 12 entries, one per pooled kind.
    /// </summary>
    public GameObject[] Item;
    /// <summary>
    /// Every pooled instance in creation order; spawn methods take the first inactive match, so
    /// earlier entries are reused first.
    /// </summary>
    public List<GameObject> listObjPools;
    /// <summary>
    /// Copy count for the kinds created size+5 times; for example, size 5 gives 10 copies each of
    /// Item[1], Item[8] and Item[10].
    /// </summary>
    public int size;
    int numOfI = 0;
    /// <summary>
    /// Scratch reference reused while filling the pool; after Start it points at the last instance
    /// created.
    /// </summary>
    public GameObject obj;
    /// <summary>
    /// Static handle set in Awake so other scripts can reach the spawner; a later Awake overwrites
    /// it.
    /// </summary>
    public static ItemGenerate item;
    int questionBlockRandomTime;
    void Awake()
    {
        questionBlockRandomTime = 20;
        item = this;
        
    }
    void Start()
    {
        // The list is recreated here, so any entries assigned in the Inspector are discarded.
        listObjPools = new List<GameObject>();
        
        // Every instance is deactivated, parented to this object and reset to its local origin, so
        // it stays hidden until a spawn method moves it.
        obj = Instantiate(Item[0], Vector3.zero, Quaternion.identity);
        obj.SetActive(false);
        listObjPools.Add(obj);
        obj.transform.SetParent(transform);
        obj.transform.localPosition = Vector3.zero;
        // Counts per kind: size+5 for indices 1, 8 and 10; ten for 2 and 5; one each for 0, 3, 4,
        // 6, 7, 9 and 11.
        for (int i = 0; i < size+5; i++)
        {
            obj = Instantiate(Item[1], Vector3.zero, Quaternion.identity);
            obj.SetActive(false);
            listObjPools.Add(obj);
            obj.transform.SetParent(transform);
            obj.transform.localPosition = Vector3.zero;
        }
        for (int i = 0; i < 10; i++)
        {
            obj = Instantiate(Item[2], Vector3.zero, Quaternion.identity);
            obj.SetActive(false);
            listObjPools.Add(obj);
            obj.transform.SetParent(transform);
            obj.transform.localPosition = Vector3.zero;
        }
        for (int i = 0; i < 1; i++)
        {
            obj = Instantiate(Item[3], Vector3.zero, Quaternion.identity);
            obj.SetActive(false);
            listObjPools.Add(obj);
            obj.transform.SetParent(transform);
            obj.transform.localPosition = Vector3.zero;
        }
        for (int i = 0; i < 1; i++)
        {
            obj = Instantiate(Item[4], Vector3.zero, Quaternion.identity);
            obj.SetActive(false);
            listObjPools.Add(obj);
            obj.transform.SetParent(transform);
            obj.transform.localPosition = Vector3.zero;
        }
        for (int i = 0; i < 10; i++)
        {
            obj = Instantiate(Item[5], Vector3.zero, Quaternion.identity);
            obj.SetActive(false);
            listObjPools.Add(obj);
            obj.transform.SetParent(transform);
            obj.transform.localPosition = Vector3.zero;
        }
        for (int i = 0; i < 1; i++)
        {
            obj = Instantiate(Item[6], Vector3.zero, Quaternion.identity);
            obj.SetActive(false);
            listObjPools.Add(obj);
            obj.transform.SetParent(transform);
            obj.transform.localPosition = Vector3.zero;
        }
        for (int i = 0; i < 1; i++)
        {
            obj = Instantiate(Item[7], Vector3.zero, Quaternion.identity);
            obj.SetActive(false);
            listObjPools.Add(obj);
            obj.transform.SetParent(transform);
            obj.transform.localPosition = Vector3.zero;
        }
        for (int i = 0; i < size+5; i++)
        {
            obj = Instantiate(Item[8], Vector3.zero, Quaternion.identity);
            obj.SetActive(false);
            listObjPools.Add(obj);
            obj.transform.SetParent(transform);
            obj.transform.localPosition = Vector3.zero;
        }
        for (int i = 0; i < 1; i++)
        {
            obj = Instantiate(Item[9], Vector3.zero, Quaternion.identity);
            obj.SetActive(false);
            listObjPools.Add(obj);
            obj.transform.SetParent(transform);
            obj.transform.localPosition = Vector3.zero;
        }
        for (int i = 0; i < size + 5; i++) 
        {
            obj = Instantiate(Item[10], Vector3.zero, Quaternion.identity);
            obj.SetActive(false);
            listObjPools.Add(obj);
            obj.transform.SetParent(transform);
            obj.transform.localPosition = Vector3.zero;
        }
        for (int i = 0; i < 1; i++)
        {
            obj = Instantiate(Item[11], Vector3.zero, Quaternion.identity);
            obj.SetActive(false);
            listObjPools.Add(obj);
            obj.transform.SetParent(transform);
            obj.transform.localPosition = Vector3.zero;
        }
        // Timers start only after the pool is filled; the arguments are first delay and then
        // repeat period in seconds, so GenQuestionBlock first runs at 15 s and then every 25 s.
        InvokeRepeating("GenQuestionBlock", 15f, 25f);
        InvokeRepeating("GenCoin", 10f, 10f);
        // GenCayThong runs every 3 s from 3 s, GenCauLua every 13 s from 7 s, and CauXoay every 5
        // s from 4 s.
        InvokeRepeating("GenCayThong", 3f, 3f);
        InvokeRepeating("GenCauLua", 7f, 13f);
        InvokeRepeating("CauXoay", 4f, 5f);
    }
    /// <summary>
    /// Picks a screen x from one third of the width to the right edge and a y from one third to
    /// half the height, converting each axis to world space separately. These are integer ranges
    /// with the upper bound excluded; on a 1920x1080 screen, x falls in 640 to 1919 and y in 360 to
    /// 539.
    /// </summary>
    public GameObject GenQuestionBlock()
    {
        foreach (GameObject obj in listObjPools)
        {
            if (!obj.activeInHierarchy && obj.GetComponent<questionBlock>() != null)
            {
                obj.SetActive(true);
                obj.transform.position = new Vector3(Camera.main.ScreenToWorldPoint (new Vector2(
                            Random.RandomRange(Screen.width/3, Screen.width),
                            0)).x, Camera.main.ScreenToWorldPoint(new Vector2
                            (0, Random.RandomRange(Screen.height/3,Screen.height/2))).y, 0);
                questionBlockRandomTime = Random.RandomRange(15, 26);
                return obj;
            }
        }
        return null;
    }
    /// <summary>
    /// Effect spawners of this shape take a caller-supplied world position and need no camera math;
    /// they return null when every matching object is active.
    /// </summary>
    public GameObject GenIceBroken(Vector3 posSpawn)
    {
        foreach (GameObject obj in listObjPools)
        {
            if (!obj.activeInHierarchy && obj.GetComponent<IceBroken>() != null)
            {
                obj.SetActive(true);
                obj.transform.position = posSpawn;
                return obj;
            }
        }
        return null;
    }
    public GameObject GenBlood(Vector3 posSpawn)
    {
        foreach (GameObject obj in listObjPools)
        {
            if (!obj.activeInHierarchy && obj.GetComponent<Blood>() != null)
            {
                obj.SetActive(true);
                obj.transform.position = posSpawn;
                return obj;
            }
        }
        return null;
    }
    /// <summary>
    /// The x comes from one to two and a half screen widths, past the right edge, at three quarters
    /// of the screen height; the two-argument Vector3 leaves z at 0.
    /// </summary>
    public GameObject GenCauLua()
    {
        foreach (GameObject obj in listObjPools)
        {
            if (!obj.activeInHierarchy && obj.GetComponent<CauLua1>() != null)
            {
                obj.SetActive(true);
                obj.transform.position = new Vector3(Camera.main.ScreenToWorldPoint(new Vector2(
                    Random.RandomRange(Screen.width , Screen.width* 2.5f), 0)).x,
                    Camera.main.ScreenToWorldPoint(new Vector2(0, Screen.height*0.75f)).y);
                return obj;
            }
        }
        return null;
    }
    /// <summary>
    /// Uses the same off-screen x band as GenCauLua at mid-screen height; Screen.height/2 is
    /// integer division, so an odd height rounds down.
    /// </summary>
    public GameObject GenCoin()
    {
        foreach (GameObject obj in listObjPools)
        {
            if (!obj.activeInHierarchy && obj.GetComponent<CoinBlock>() != null)
            {
                obj.SetActive(true);
                obj.transform.position = new Vector3(Camera.main.ScreenToWorldPoint(new Vector2(
                    Random.RandomRange(Screen.width, Screen.width* 2.5f), 0)).x,
                    Camera.main.ScreenToWorldPoint(new Vector2(0, Screen.height/2)).y, 0);
                return obj;
            }
        }
        return null;
    }
    public GameObject GenBirdBlood(Vector3 posSpawn)
    {
        foreach (GameObject obj in listObjPools)
        {
            if (!obj.activeInHierarchy && obj.GetComponent<BirdBlood>() != null)
            {
                obj.SetActive(true);
                obj.transform.position = posSpawn;
                return obj;
            }
        }
        return null;
    }
    /// <summary>
    /// Uses a fixed spot half a screen width past the right edge, on the bottom edge of the view.
    /// </summary>
    public GameObject GenCayThong()
    {
        foreach (GameObject obj in listObjPools)
        {
            if (!obj.activeInHierarchy && obj.GetComponent<CayThong>() != null)
            {
                obj.SetActive(true);
                obj.transform.position = new Vector3(Camera.main.ScreenToWorldPoint(new Vector2(
                        Screen.width * 1.5f, 0)).x, Camera.main.ScreenToWorldPoint(new Vector2(0, 0)).y, 0);
                return obj;
            }
        }
        return null;
    }
    /// <summary>
    /// The y range is only 2 to 3 pixels above mid-screen before conversion, so the height varies
    /// by about one pixel's worth of world units.
    /// </summary>
    public GameObject CauXoay()
    {
        foreach (GameObject obj in listObjPools)
        {
            if (!obj.activeInHierarchy && obj.GetComponent<FireBall>() != null)
            {
                obj.SetActive(true);
                obj.transform.position = new Vector3(Camera.main.ScreenToWorldPoint(new Vector2(
                                Random.RandomRange(Screen.width, Screen.width * 2.5f), 0)).x,
                                Camera.main.ScreenToWorldPoint(new Vector2(0, Random.RandomRange(Screen.height / 2f + 2f, Screen.height / 2f + 3f))).y);
                return obj;
            }
        }
        return null;
    }
    /// <summary>
    /// DauDan, Flash, SkipeBroken and CoinBonus follow the GenIceBroken pattern, each matching its
    /// own component; SkipeBroken matches objects carrying Destroy.
    /// </summary>
    public GameObject DauDan(Vector3 posSpawn)
    {
        foreach (GameObject obj in listObjPools)
        {
            if (!obj.activeInHierarchy && obj.GetComponent<Daudan>() != null)
            {
                obj.SetActive(true);
                obj.transform.position = posSpawn;
                return obj;
            }
        }
        return null;
    }
    public GameObject Flash(Vector3 posSpawn)
    {
        foreach (GameObject obj in listObjPools)
        {
            if (!obj.activeInHierarchy && obj.GetComponent<Flash>() != null)
            {
                obj.SetActive(true);
                obj.transform.position = posSpawn;
                return obj;
            }
        }
        return null;
    }
    public GameObject SkipeBroken(Vector3 posSpawn)
    {
        foreach (GameObject obj in listObjPools)
        {
            if (!obj.activeInHierarchy && obj.GetComponent<Destroy>() != null)
            {
                obj.SetActive(true);
                obj.transform.position = posSpawn;
                return obj;
            }
        }
        return null;
    }
    public GameObject CoinBonus(Vector3 posSpawn)
    {
        foreach (GameObject obj in listObjPools)
        {
            if (!obj.activeInHierarchy && obj.GetComponent<CoinBN>() != null)
            {
                obj.SetActive(true);
                obj.transform.position = posSpawn;
                return obj;
            }
        }
        return null;
    }
}
