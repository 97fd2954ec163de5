/*
 * In half the cases this object hides itself at Start. Otherwise it moves by a random x offset and
 * shows one of two sprites on all its renderers. It is cleared by nearby caulua objects, or by
 * bullets when certain guns are selected.
 */
using UnityEngine;

public class Skipe : MonoBehaviour
{
	[HideInInspector]
	public int index;
	[HideInInspector]
	public int indexRandom;
	public SpriteRenderer[] spr;
	public Sprite[] skipeSpr;
	public Rigidbody2D rig;

	public static Skipe thisSkipe;

	private float randomPos;


	private void Awake()
	{
		// The float overload includes both ends, so the shift lies between -4 and 1 units.
		randomPos = Random.RandomRange(-4f, 1f);
	}

	void Start()
	{
		indexRandom = Random.RandomRange(0, 2);

		if (indexRandom == 0)
		{
			gameObject.SetActive(false);
		}
		if (indexRandom == 1)
		{
			gameObject.SetActive(true);
		}

		index = Random.Range(0, 2);
		// Kinematic mode keeps gravity and collisions from moving the object after the shift.
		rig.isKinematic = true;
		gameObject.transform.position = new Vector2(gameObject.transform.position.x + randomPos, gameObject.transform.position.y);

		// The check starts at once, then repeats every 2 s, testing a 3 unit circle on the
		// cauluaok and caulua layers.
		InvokeRepeating("CheckFireBall", 0f, 2f);
	}

	void Update()
	{
		// Only the pass where i equals index writes anything, copying that sprite to the first
		// skipeSpr.Length renderers, so spr needs at least that many.
		for (int i = 0; i < skipeSpr.Length; i++)
		{
			if (i == index)
			{
				for (int j = 0; j < skipeSpr.Length; j++)
				{
					spr[j].sprite = skipeSpr[i];
				}
			}
		}
	}


	private void OnTriggerEnter2D(Collider2D col)
	{


		if (col.tag == "Bullet")
		{
			
			
            // For guns 2, 5, 6 and 7 the broken effect appears at the bullet; gun 8 places it 1.7
            // units below this object; any other gun leaves both the bullet and this object
            // untouched.
            if (PlayerPrefs.GetInt("GunIndex") == 2 | PlayerPrefs.GetInt("GunIndex") == 5 | PlayerPrefs.GetInt("GunIndex") == 6 | PlayerPrefs.GetInt("GunIndex") == 7)
            {
                AudioEff.audioEff.audioEffSource.PlayOneShot(AudioEff.audioEff.exploresion[0]);
                ItemGenerate.item.SkipeBroken(col.gameObject.transform.position);

                gameObject.SetActive(false);
                col.gameObject.SetActive(false);
            }
			else if (PlayerPrefs.GetInt("GunIndex") == 8)
			{
				AudioEff.audioEff.audioEffSource.PlayOneShot(AudioEff.audioEff.exploresion[0]);
				ItemGenerate.item.SkipeBroken(new Vector2(gameObject.transform.position.x, gameObject.transform.position.y - 1.7f));

				gameObject.SetActive(false);
				col.gameObject.SetActive(false);
			}
			

		}


    }

    private void CheckFireBall()
    {
        if (Physics2D.OverlapCircle(transform.position, 3f, LayerMask.GetMask("cauluaok")))
        {
            gameObject.SetActive(false);
        }

        if (Physics2D.OverlapCircle(transform.position, 3f, LayerMask.GetMask("caulua")))
        {
            gameObject.SetActive(false);
        }
    }
}
