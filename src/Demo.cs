using UnityEngine;

public class Demo : MonoBehaviour
{
	/// <summary>
	/// The map block MapSprite shows.
	/// </summary>
	public static int indexMap1;
}
