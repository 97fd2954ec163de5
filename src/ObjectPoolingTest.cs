/*
 * Supplies bullet objects of the kind chosen by the saved BulletIndex preference, reusing an
 * inactive pooled object when one matches and otherwise instantiating a new one. GetObjPool only
 * repositions what it finds, and RequestObjPool leaves the new object inactive, so objects come
 * back inactive either way.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObjectPoolingTest : MonoBehaviour
{
    public GameObject[] bullet;
    [HideInInspector]
    public GameObject objPool;
    [HideInInspector]
    public Transform gunPos;
    [HideInInspector]
    public int size = 1;
    public int index;
    GameObject objGet;
    [HideInInspector]
    public List<GameObject> listObjPools;
    public static ObjectPoolingTest instance;
    public GameObject obj;
    public GameObject obj1;
    void Awake()
    {
        instance = this;
        // Values 0, 1 and 2 select fireShowEff, FireFly and FireBound objects; a missing key reads
        // as 0.
        index = PlayerPrefs.GetInt("BulletIndex");
    }

    /// <summary>
    /// Creates a bullet from bullet[index1], adds it to the pool so later lookups can reuse it, and
    /// parents it to this object.
    /// </summary>
    public GameObject RequestObjPool(Vector3 posSpawn, int index1)
    {
        size++;
        GameObject newObj = Instantiate(bullet[index1], Vector3.zero, Quaternion.identity);
        listObjPools.Add(newObj);
        newObj.SetActive(false);
        newObj.transform.position = posSpawn;
        newObj.transform.SetParent(transform);
        return newObj;
    }

    public GameObject GetObjPool(Vector3 posSpawn)
    {
        foreach (GameObject obj in listObjPools)
        {

            if (!obj.activeInHierarchy)
            {
                if (index == 0 && obj.GetComponent<fireShowEff>() != null)
                {
                    obj.transform.position = posSpawn;
                    return obj;
                }
                if (index == 1 && obj.GetComponent<FireFly>() != null)
                {
                    obj.transform.position = posSpawn;
                    return obj;
                }
                if(index==2 && obj.GetComponent<FireBound>() != null)
                {
                    obj.transform.position = posSpawn;
                    return obj;
                }
            }

        }
        return null;
    }

    /// <summary>
    /// Searches the pool; if nothing matches it grows the pool, otherwise the search runs again and
    /// returns the same first match.
    /// </summary>
    public GameObject GenBullet(Vector3 posSpawn)
    {
        if (GetObjPool(posSpawn) == null) 
        {
            return RequestObjPool(posSpawn, index);
        }
        else
        {
            return GetObjPool(posSpawn);
        }
    }
}
