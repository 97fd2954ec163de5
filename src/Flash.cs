/*
 * StartChange overwrites the main camera's culling mask with one fixed layer mask value.
 */
using UnityEngine;

public class Flash : MonoBehaviour
{
	

    public void StartChange()
    {
        Camera.main.GetComponent<Camera>().cullingMask = -1025;
    }

}
