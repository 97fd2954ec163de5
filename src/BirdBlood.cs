/*
 * Hides the object on the first Update after another component sets check, and clears check first
 * so the next activation starts fresh.
 */
using UnityEngine;

public class BirdBlood : MonoBehaviour
{
    public bool check;


	void Update()
	{
		if (check)
		{
			check = false;
			gameObject.SetActive(false);
		}
	}


}
