/*
 * Drives the player each frame. Horizontal speed comes from the raw axis, jumping works only when
 * standing on the ground layer, and the sprite and gun face the direction of input. The flipX set
 * here is what shooting reads to choose a bullet's direction.
 */
using UnityEngine;

public class movement : MonoBehaviour
{
    private Rigidbody2D rb;
    private Animator animator;
    private SpriteRenderer sr;
    private BoxCollider2D bc;

    [SerializeField]
    private Transform AK47;

    [SerializeField]
    private LayerMask ground;
    

    private void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        animator = GetComponent<Animator>();
        sr = GetComponent<SpriteRenderer>();
        bc = GetComponent<BoxCollider2D>();

    }
    private void Update()
    {
        float d = Input.GetAxisRaw("Horizontal");
        // GetAxisRaw gives -1, 0 or 1 for keys, so the speed is 11 units per second either way;
        // keeping the y velocity lets gravity and jumps carry on.
        rb.velocity = new Vector3(11f * d, rb.velocity.y, 0f);

        if (Input.GetButtonDown("Jump"))
        {
            // Casts the collider's box 0.1 units down against the ground mask; no hit means
            // airborne, so there is no jump.
            if (Physics2D.BoxCast(bc.bounds.center, bc.bounds.size, 0f, Vector2.down, .1f, ground))
            {
                rb.velocity = new Vector3(rb.velocity.x, 8, 0);
            }
                
        }

        if (d > 0)
        {
            animator.SetBool("run", true);
            sr.flipX = false;
            AK47.localPosition = new Vector3(0.26f, AK47.localPosition.y, 0f);
        }   
        else if (d < 0)
        {
            animator.SetBool("run", true);
            AK47.localPosition = new Vector3(-0.33f, AK47.localPosition.y, 0f);

            sr.flipX = true;
        }
        else{
            animator.SetBool("run", false);
        }

    }
}
