/*
 * Counts trigger hits against HP and, when HP reaches zero, updates the shared kill and enemy
 * counters and plays the dead animation once.
 */
using UnityEngine;
using System;

[System.Serializable]
public class SmallBugScript : MonoBehaviour {

    private Animator animator;
    public int HP = 1;
    private bool alive = true;

    // Use this for initialization
    void Start () {
        animator = GetComponent<Animator>();
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        HP--;
    }
    // Update is called once per frame
    void Update () {
        // The alive flag stops this branch from repeating the counter changes every frame after
        // death.
        if (HP <= 0 && alive)
        {
            PlayerData.EnemysKilled++;
            PlayerData.EnemysNumber--;
            animator.SetBool("isDead", true);
            isDead();
        }
        
    }

    private void isAlive()
    {
        alive = true;
    }
    private void isDead()
    {
        alive = false;
    }
}
