/*
 * Fires one bullet at a time on "Fire1" while the magazine holds rounds. Each shot follows the
 * player sprite's facing, plays a sound and the gun animation, and lowers the count after a short
 * delay. Touching an object tagged "ammo" adds 32 rounds and deactivates that object, which
 * returns it to the pool.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class shooting : MonoBehaviour
{
    public float speed;

    public Transform pos;
    public GameObject bullet;

    private bool isShooting;

    private SpriteRenderer sr;

    [SerializeField]
    private AudioSource shootSound;

    [SerializeField]
    private Text text;

    [SerializeField]
    private Animator animator;

    [SerializeField]
    private SpriteRenderer AK47;
    public int mag;


    private void Start()
    {
        mag = 32;
        isShooting = false;
        sr = GetComponent<SpriteRenderer>();
    }

    private void Update()
    {
        if (Input.GetButtonDown("Fire1"))
        {
            // isShooting stays true until the coroutine ends, so with mag at 1 a second click
            // during the 0.05 s wait is refused and mag never drops below 0.
            if (!isShooting && mag>0)
            {
               
                StartCoroutine(shoot());

            }     
        }
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if(collision.gameObject.CompareTag("ammo"))
        {
            mag += 32;
            text.text = "Ammo: " + mag.ToString();
            collision.gameObject.SetActive(false);
        }
    }
    private IEnumerator shoot()
    {

        // Movement sets flipX when walking left, so -1 fires left.
        int direction = sr.flipX ? -1 : 1;
        animator.SetBool("shot", true);
        if (direction == -1){
            AK47.flipX = true;
        }
        else{
            AK47.flipX = false;
        }
        isShooting = true;
  
        shootSound.Play();
        
        GameObject shot = Instantiate(bullet, pos.position, Quaternion.identity);
        // Speed is scaled by the fixed timestep: speed 500 with a 0.02 step gives 10 units per
        // second.
        shot.GetComponent<Rigidbody2D>().velocity = new Vector2(speed * direction * Time.fixedDeltaTime, 0);
        shot.transform.localScale = new Vector2(shot.transform.localScale.x * direction, shot.transform.localScale.y);
        yield return new WaitForSeconds(0.05f);
        text.text = "Ammo: " + (--mag).ToString();

        isShooting = false;
        animator.SetBool("shot",false);
    }  
}
