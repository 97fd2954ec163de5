/*
 * Plays the firing effect animation chosen by the shared static currentIndex, and hides once
 * another component sets check.
 */
using UnityEngine;

public class fireShowEff : MonoBehaviour
{
    public Transform gunPos;
    public bool check;


    public Animator anim;

    [HideInInspector]
    public string gun;
    [HideInInspector]
    public static int currentIndex = 0;
   

    public BoxCollider2D[] col;
    private bool checkBullet;


    // Use this for initialization
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        StartShot();
        StopShot();
    }

    private void StartShot()
    {
        // Runs every frame, so a change to currentIndex from any instance switches the animation
        // at once: 0 plays default, 1 light, 2 laser; other values start nothing new.
        anim.enabled = true;
        if (currentIndex == 0)
        {
            anim.Play("default");
        }
        if (currentIndex == 1)
        {
            anim.Play("light");
        }
        if (currentIndex == 2)
        {
            anim.Play("laser");
        }
    }




    public void StopShot()
    {
        if (check)
        {
            // Cleared before hiding so the object does not hide again on the first frame of its
            // next activation.
            check = false;
            gameObject.SetActive(false);
        }

    }




}
