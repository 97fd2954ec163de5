/*
 * Shows only the coin child picked at random from indexes 0 to 2. With fewer than three entries, a
 * pick past the end shows none.
 */
using UnityEngine;

public class CoinType : MonoBehaviour
{

	public GameObject[] coin;
	private int cointype;


	private void Awake()
	{
		cointype = Random.Range(0, 3);
	}

	void Start()
	{
		for (int i = 0; i < coin.Length; i++)
		{
			if (i == cointype)
			{
				coin[i].SetActive(true);
			}
			else
			{
				coin[i].SetActive(false);
			}
		}
	}



}
