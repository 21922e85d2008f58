/*
 * When the body collides with an object tagged "trap", it plays the death animation and sound,
 * freezes the body, and reloads the current scene 1.5 seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class life : MonoBehaviour
{
    private Rigidbody2D rb;
    private Animator animator;

    [SerializeField]
    private AudioSource windows;

    private void Start()
    {
        animator = GetComponent<Animator>();
        rb = GetComponent<Rigidbody2D>();
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("trap"))
        {
            animator.SetTrigger("death");
            windows.Play();
            // A static body ignores gravity and forces, so the player stays put while the death
            // animation plays.
            rb.bodyType = RigidbodyType2D.Static;
            StartCoroutine(waiter());


        }
    }
    IEnumerator waiter()
    {
        yield return new WaitForSeconds(1.5f);
        // Reloading by name restarts the same level.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
}
