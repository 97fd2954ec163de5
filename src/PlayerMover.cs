/*
 * Drives the running player each frame. It keeps horizontal velocity at playerSpeed, tests for
 * ground under the feet, and jumps while Space is held on ground. When the front check touches
 * ground geometry, it stops the player and sets gravity very high. The run animation plays unless
 * the hurt state for the chosen character is active. When the animator is off and check is false,
 * a single pass sets the idle sprite.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlayerMover : MonoBehaviour
{
    Rigidbody2D playerBody;
    public float playerSpeed;
    public float playerJumpForce;
    public Transform checkGroundPos;
    public Transform checkwall;
    [HideInInspector]
    public bool isGround;
    /// <summary>
    /// Layer bitmask for "Ground", shared by the foot check, the wall check and
    /// GenOnGroundCondition.
    /// </summary>
    int groundMask;
    [HideInInspector]
    public Animator animator;
    string FistTag = "Player";
    SpriteRenderer sprr;
    public static PlayerMover playerMove;
    public Collider2D col;
    [HideInInspector]
    public bool checkGround;
    public Button jumpbtn;
    /// <summary>
    /// Recomputed on each I_Can_See call; only cached to reuse the field.
    /// </summary>
    Plane[] planes;
    [HideInInspector]
    public int whichPlayer;
    public Sprite[] idle = new Sprite[2];
    public Sprite[] hurt = new Sprite[2];

    /// <summary>
    /// Cleared elsewhere; Update sets it back to true, so the idle sprite is applied only once per
    /// clear.
    /// </summary>
    public bool check = true;//for set player change from dead to idle 

    private void Awake()
    {
        gameObject.tag = FistTag;
        // 0 and 1 select the two characters in Update; any other value plays no run animation here
        // but still moves.
        whichPlayer = PlayerPrefs.GetInt("SelectedPlayer");//for choosen player character
    }
    // Start is called before the first frame update
    void Start()
    {
        playerBody = GetComponent<Rigidbody2D>();
        animator = GetComponent<Animator>();
        sprr = GetComponent<SpriteRenderer>();
        
        groundMask = LayerMask.GetMask("Ground");
        isGround = false;
        // The static handle is set in Start, not Awake, so it stays null for code that runs in
        // other objects' Awake.
        playerMove = this;

    }

    private void OnEnable()
    {
        // Re-enables the animator each time the player is reactivated after a death; the first
        // OnEnable comes before Start sets the animator field, so the component is looked up here.
        GetComponent<Animator>().enabled = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (whichPlayer==0)
        {
            // Calling Play every frame would restart the hurt clip, so the run clip is forced only
            // while the hurt state is not active.
            if (!animator.GetCurrentAnimatorStateInfo(0).IsName("boyHurt"))
            {
                animator.Play("playerRun");
            }

        }
        else if (whichPlayer==1)
        {
            if (!animator.GetCurrentAnimatorStateInfo(0).IsName("girlHurt"))
            {
                animator.Play("playerRunG");
            }

        }

        // Only x is overwritten, so gravity and jumps still control y.
        playerBody.velocity = new Vector2(playerSpeed, playerBody.velocity.y);
        // A 0.1-unit circle at the foot marker; any collider on the Ground layer counts.
        isGround = Physics2D.OverlapCircle(checkGroundPos.position, 0.1f, groundMask);
        // GetKey is true while held, so the jump and its sound repeat on each grounded frame until
        // the body leaves the ground.
        if (Input.GetKey(KeyCode.Space) && isGround)
        {
            Jump(playerJumpForce);
            AudioEff.audioEff.audioEffSource.PlayOneShot(AudioEff.audioEff.soundEff[0]);
        }

        // The same layer mask as the ground check, so ground geometry ahead acts as a wall. Speed
        // stays 0 until PlayerGetGun's trigger exit sets it to 7.5.
        if (Physics2D.OverlapCircle(checkwall.transform.position, 0.1f, groundMask))
        {
            {
                playerSpeed = 0;
                // A gravity scale of 500 pulls the body down almost at once after it is stopped.
                playerBody.gravityScale = 500;
            }
        }
        if (!animator.enabled && !check)//for set player change from dead to idle 
        {
            check = true;
            if (GameManager._GameManager.life >= 1)
            {
                // The loop only selects idle[whichPlayer]; for whichPlayer 1 with fly 1 it sets
                // idle[1]. Other player values set nothing.
                for (int i = 0; i < 2; i++)
                {
                    if (whichPlayer ==i&&GameManager.fly==1)
                    {
                        GetComponent<SpriteRenderer>().sprite = idle[i];
                    }
                }
            }
        }
    }

    

    public void Run()
    {
        playerBody.velocity = new Vector2(playerSpeed, playerBody.velocity.y);
    }
    public void Jump(float _force)
    {
        // Replaces vertical velocity rather than adding force, so each jump starts at the same
        // upward speed whatever the body was doing before.
        playerBody.velocity = new Vector2(playerBody.velocity.x, _force);
    }

    /// <summary>
    /// True when any part of col's bounding box is inside the main camera's view frustum.
    /// </summary>
    bool I_Can_See()
    {
        planes = GeometryUtility.CalculateFrustumPlanes(Camera.main);
        if (GeometryUtility.TestPlanesAABB(planes, col.bounds))
        {
            return true;
        }
        return false;
    }
    public bool GenOnGroundCondition()
    {
        // Casts from 0.3 units above the pivot to 20 units to the right at that height, and
        // returns whether any Ground-layer collider lies on the line.
        if (Physics2D.Linecast(new Vector3(transform.position.x, transform.position.y + 0.3f), new Vector3(transform.position.x + 20, transform.position.y + 0.3f), groundMask))
        {
            print("hit");
            return true;
        }
        else
        {
            print("nohit");
            return false;

        }
    }
    IEnumerator Back2Run()
    {
        yield return new WaitForSeconds(0.08f);
        // Re-enables the animator after 0.08 scaled seconds, so it does not resume while time is
        // paused.
        animator.enabled = true;
    }
}
