/*
 * Fills an image from empty over time, then shows the GunTimeSecond countdown again and undoes the
 * special state for gun 6 or for guns 7 and 8.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Restore : MonoBehaviour
{

    public Image restore;

    void OnEnable()
    {
        restore.fillAmount = 0f;
        StartCoroutine(RestoreTime());
    }

    private IEnumerator RestoreTime()
    {
        while (restore.fillAmount < 1f)
        {
            yield return new WaitForSeconds(0.05f);
            // Each 0.05 s wait adds that frame's deltaTime / 5. At a deltaTime of 0.02 that is
            // 0.004 per step, so about 250 steps, roughly 12.5 seconds.
            restore.fillAmount += Time.deltaTime / 5f;
        }

        if (restore.fillAmount >= 1f)
        {
            GunTimeSecond.thisCounDown.gameObject.SetActive(true);

			if (PlayerPrefs.GetInt("GunIndex") == 6)
			{
				ms07a.thisMs07.col.enabled = true;
			}
			else if (PlayerPrefs.GetInt("GunIndex") == 7 | PlayerPrefs.GetInt("GunIndex") == 8)
			{
				// Clearing the flag and CanFly, and turning off kinematic mode, hands the player
				// back to physics-driven movement.
				GameManager._GameManager.check = false;
				PlayerPrefs.SetInt("CanFly", 0);
				PlayerMover.playerMove.gameObject.GetComponent<Rigidbody2D>().isKinematic = false;
			}






            gameObject.SetActive(false);
        }
    }


}
