/*
 * Starts with newGame shown and newGame1 hidden; setting check true swaps them once, and check
 * then resets itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class NewGameBtn : MonoBehaviour {

	public GameObject newGame;
	public GameObject newGame1;
	public bool check;

	// Use this for initialization
	void Start () {
		newGame.SetActive (true);
		newGame1.SetActive (false);
	}
	void Update () {
		if (check==true) {
			check=false;
			newGame.SetActive (false);
			newGame1.SetActive (true);
		}

	}
}
