/*
 * Keeps disabled enemies in a pool under this object and a boss under the main camera, then
 * switches them on at screen-relative world positions on timers. Start fills the shared
 * listObjPools in a fixed order and schedules the spawners. GenOnAir and GenBird draw from that
 * pool, and in mode 1 the boss appears and Bird4Boss launches its birds. Update brings the boss
 * back after GameManager reports it dead.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EnemyGenerate : MonoBehaviour {
	public int size;
	public GameObject[] enemy;
	public List<GameObject> listObjPools;
	public static EnemyGenerate genzb;
	public GameObject bossCharacte;
	int numOfEiA;
	int numOfEoG;
	GameObject obj;
	GameObject boss;
	bool check2GenOnAir;
	public GameObject getGenPos;
	private GameObject groundMarker;
	public static bool checkDam = false;
	private float _timer;

	void Start () {
		_timer = 0;
		checkDam = false;
		// Bird4Boss reads the boss through this static instance.
		genzb = this;
		boss = Instantiate(bossCharacte,transform.position,transform.rotation);
		boss.transform.SetParent(Camera.main.gameObject.transform);
		boss.SetActive(false);
		boss.transform.position = Vector3.zero;
		// Pool order matters: the first size entries are enemy[0] clones, then two enemy[1], one
		// enemy[2], and in mode 1 one enemy[3].
		for (int i = 0; i < size; i++) {
			obj = Instantiate (enemy [0], Vector3.zero, Quaternion.identity);
			obj.SetActive (false);
			listObjPools.Add (obj);
			obj.transform.SetParent (this.transform);
			obj.transform.localPosition = Vector3.zero;
		}
		for (int i = 0; i < 2; i++) {
			obj = Instantiate (enemy [1], Vector3.zero, Quaternion.identity);
			obj.SetActive (false);
			listObjPools.Add (obj);
			obj.transform.SetParent (this.transform);
			obj.transform.localPosition = Vector3.zero;
		}
		for (int i = 0; i < 1; i++) {
			obj = Instantiate(enemy[2],Vector3.zero,Quaternion.identity);
			obj.SetActive (false);
			listObjPools.Add(obj);
			obj.transform.SetParent(this.transform);
			obj.transform.localPosition = Vector3.zero;
		}

		groundMarker = Instantiate(getGenPos,transform.position,transform.rotation);
		groundMarker.SetActive (false);
		groundMarker.transform.SetParent (this.transform);

		//gen up enemy
		StartCoroutine (GenEnemy ());
		InvokeRepeating ("GenOnGround",3f, 3f);

		if (PlayerPrefs.GetInt ("ModeSelected") == 1) {
			for (int i = 0; i < 1; i++) {
				obj = Instantiate(enemy[3],Vector3.zero,Quaternion.identity);
				obj.SetActive (false);
				listObjPools.Add(obj);
				obj.transform.SetParent(this.transform);
				obj.transform.localPosition = Vector3.zero;
			}
			GenBoss ();
			InvokeRepeating ("Bird4Boss", 2f, 3f);
		}
	}

	void Update() {
		// Tạo lại Boss
		if (GameManager._GameManager.isBossDie) {
			_timer += Time.deltaTime;
			// The timer only runs while the death flag is set and goes back to zero after the
			// respawn, so each death waits a fresh 20 seconds.
			if (_timer >= 20) {
				GameManager._GameManager.isBossDie = false;
				GenBoss ();
				_timer = 0;
			}
		}
	}

	IEnumerator GenEnemy()
	{
		
		// After 30 seconds a faster second schedule starts; nothing cancels the first, so both
		// fire, e.g. GenBird then runs every 5 and every 1 second.
		InvokeRepeating ("GenOnAir", 5f, 5f);
		InvokeRepeating ("GenBird", 10f, 5f);
		yield return new WaitForSeconds(30);
		InvokeRepeating ("GenOnAir", 0, 3f);
		InvokeRepeating ("GenBird", 0, 1f);
	}

	//ban ra 1 loat bang dan xuat hien tu ben phai
	void GenOnAir ()
	{
		StartCoroutine(TimeBetweenEnemy1());
	}

	void GenOnGround()
	{
		groundMarker.SetActive (true);
		groundMarker.transform.position = new Vector3 (Camera.main.ScreenToWorldPoint (new Vector2 (Screen.width*9/10,0)).x, Camera.main.ScreenToWorldPoint (new Vector2 (0, Screen.height)).y, 0);
	}

	IEnumerator TimeBetweenEnemy1()
	{
		// The int overload excludes the upper bound, giving 1 or 2: with 2 it tries index 0, waits
		// 2 or 3 seconds, then tries index 1. An entry that is already active is skipped but still
		// counts.
		numOfEiA = Random.Range (1, 3);
		int i=0;
		while (i < numOfEiA) {
			if (!listObjPools [i].activeInHierarchy) {
				listObjPools [i].SetActive (true);
				// x falls in the right third of the screen and y in the top fifth.
				listObjPools [i].transform.position = new Vector3 (Camera.main.ScreenToWorldPoint (new Vector2 (Random.RandomRange (2 * Screen.width / 3, Screen.width), 0)).x, Camera.main.ScreenToWorldPoint (new Vector2 (0, Random.RandomRange (Screen.height * 8 / 10, Screen.height))).y, 0);
			}
			yield return new WaitForSeconds (Random.RandomRange (2, 4));
			i += 1;
		}
	}


	//ban bird
	void GenBird()
	{
		foreach (GameObject bird in listObjPools) {
			// Every inactive pooled object with a Bird component starts at once from the right
			// edge at half height, each playing its own sound.
			if (!bird.activeInHierarchy && bird.GetComponent<Bird>() != null ) {
				bird.SetActive (true);
				bird.transform.position = new Vector3 (Camera.main.ScreenToWorldPoint (new Vector2 (Screen.width, 0)).x, Camera.main.ScreenToWorldPoint (new Vector2 (0, Screen.height / 2)).y);
				AudioEff.audioEff.audioEffSource.PlayOneShot (AudioEff.audioEff.exploresion [1]);
			}
		}
	}

	// gen boss
	void GenBoss()
	{
		boss.SetActive (true);
		boss.transform.position = new Vector2(Camera.main.ScreenToWorldPoint (new Vector2 (Screen.width, 0)).x, Camera.main.ScreenToWorldPoint (new Vector2 (0, Screen.height / 2)).y);
	}

	// bird tao ra tu boss
	public void Bird4Boss()
	{
		foreach (GameObject bird in listObjPools)
		{
			if (!bird.activeInHierarchy && bird.GetComponent<BossBird>() != null)
			{
				bird.SetActive (true);
				// Birds start at the boss's "birdPos" child, wherever the boss is now.
				bird.transform.position = genzb.boss.transform.FindChild("birdPos").transform.position;
			}
		}
	}
}
