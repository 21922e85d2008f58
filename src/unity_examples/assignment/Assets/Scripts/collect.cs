/*
 * Counts pickups tagged "Cherry": each one updates the on-screen text, plays the pickup sound and
 * destroys the picked-up object.
 */
using UnityEngine;
using UnityEngine.UI;

public class collect : MonoBehaviour
{
    private int beers = 0;
    [SerializeField]
    private Text text;

    [SerializeField]
    private AudioSource pickup;
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Cherry"))
        {
            // Pre-increment, so the first pickup shows 1.
            text.text = "Beers drunk: "+ (++beers).ToString(); 
            pickup.Play();
            Destroy(collision.gameObject);
        }

    }
}
