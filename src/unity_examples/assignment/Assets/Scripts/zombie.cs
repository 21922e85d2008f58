/*
 * An enemy that dies after three bullet hits, with a one-in-six chance to drop pooled ammo. Each
 * frame it starts a coroutine that, after 1.8 seconds, pushes it left and down when its x position
 * allows.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class zombie : MonoBehaviour
{
    private Rigidbody2D rb;

    private BoxCollider2D bc;

    private int shots;

    private Animator animator;


    [SerializeField]
    private GameObject playerPref;

    [SerializeField]
    private Transform player;

    private void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        bc = GetComponent<BoxCollider2D>();
        animator = GetComponent<Animator>();
        shots = 0;

    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("bullet"))
        {
            shots++;
        }

        if (shots == 3)
        {
            // Integer Range excludes 6, so the values run 0 to 5, giving a 1 in 6 drop chance.
            if (Random.Range(0,6) == 0){
                GameObject ammo = objectPooling.instance.getAmmo();
                // getAmmo returns null when all five pooled copies are active, and then nothing
                // drops.
                if (ammo != null) {
                    ammo.transform.position = transform.position;
                    ammo.SetActive(true);
                }
            }
            animator.SetTrigger("death");
            // As a trigger on a static body, the dying zombie no longer blocks the player or
            // moves.
            bc.isTrigger = true;
            rb.bodyType = RigidbodyType2D.Static;
            StartCoroutine(die());
        }
    }
    IEnumerator die()
    {
        yield return new WaitForSeconds(.8f);
        Destroy(this.gameObject);
    }
    IEnumerator walk()
    {
        yield return new WaitForSeconds(1.8f);
       
        // True whenever the zombie is less than 15 units right of the player, including whenever
        // it is to the left.
        if ( transform.localPosition.x - player.transform.localPosition.x < 15f)
        {
            // With a 0.02 fixed step, the horizontal velocity is -1.7.
            rb.velocity = new Vector3(-85f * Time.fixedDeltaTime, -2f, 0f);
        }
    }
    private void Update()
    {
        StartCoroutine(walk());
       
    }

}
