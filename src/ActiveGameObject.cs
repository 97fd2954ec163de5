/*
 * Hides its object at start, and hides it again whenever check is set true.
 */
using UnityEngine;

public class ActiveGameObject : MonoBehaviour {
	public bool check;
	// Use this for initialization
	void Start () {
		gameObject.SetActive (false);
	}
	void Update () {
		if (check == true) {
			check = false;
			gameObject.SetActive (false);
		}
		}
}
