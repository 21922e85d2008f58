/*
 * Destroys a projectile two seconds after it appears, or sooner if its trigger touches any object
 * whose name is not "Player", whichever comes first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class bullet : MonoBehaviour
{
    private void Start()
    {
        StartCoroutine(fly());
    }
    IEnumerator fly()
    {
        yield return new WaitForSeconds(2f);
        Destroy(this.gameObject);
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.name != "Player")
        {
            Destroy(this.gameObject);
        }
    }
}
