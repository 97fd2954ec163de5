/*
 * Drops out when a Mep-layer object lies within 3 units on enable, and takes the tag block or
 * block1 at random. It removes Mep-tagged objects that enter it, and hides once its collider
 * leaves the main camera's view.
 */
using UnityEngine;

public class questionBlock : MonoBehaviour
{
	public Collider2D col;

	private Plane[] planes;
	private GameManager gameManager;


	private int tagValue;

	void OnEnable()
	{
		if (Physics2D.OverlapCircle(transform.position, 3f, LayerMask.GetMask("Mep")))
		{
			gameObject.SetActive(false);



		}
	}

	void Start()
	{
		tagValue = Random.RandomRange(0, 4);

		// Values 0 to 2 give block and 3 gives block1, so each block has a 3 in 4 chance of being
		// tagged block.
		if (tagValue == 0 | tagValue == 1 || tagValue == 2)
		{
			gameObject.tag = "block";
		}
		else if (tagValue == 3)
		{
			gameObject.tag = "block1";
		}
	}

	void Update()
	{
		// The view test runs every frame, so a block that starts off screen is hidden on its first
		// Update.
		if (ObjInScreen() == false)
		{
			gameObject.SetActive(false);
		}
	}

	private bool ObjInScreen()
	{
		planes = GeometryUtility.CalculateFrustumPlanes(Camera.main);

		if (GeometryUtility.TestPlanesAABB(planes, col.bounds))
		{
			return true;
		}
		else
		{
			return false;
		}
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		if (col.tag == "Mep")
		{
			col.gameObject.SetActive(false);
		}
	}

}
