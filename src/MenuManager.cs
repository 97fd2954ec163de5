using UnityEngine;

public class MenuManager : MonoBehaviour
{
	public static MenuManager menuMan;
	public GameObject ShopCanvas;
	public GameObject MoreCoinCanVas;

	void Awake ()
	{
		menuMan = this;
	}
}
