/*
 * Reads the axes every physics step and drives a Rigidbody on the X–Z plane. It turns the model
 * toward the direction of travel and toggles the walking animation.
 */
using UnityEngine;

public class Player_2D : MonoBehaviour
{
    private Rigidbody rb;
    private Animator animator;
    public float horizontal;
    public float vertical;
    private bool isJumping;
    private bool isFacingRight;

    [SerializeField]
    private float walkSpeed;
    [SerializeField]
    private float jumpHeight;


    void Start()
    {
        rb = GetComponent<Rigidbody>();
        isFacingRight = true;
        animator = GetComponent<Animator>();
    }

    void FixedUpdate()
    {
        GetInput();
        Move();
        Anim();
        Flip();
    }

    void GetInput()
    {
        horizontal = Input.GetAxis("Horizontal");
        vertical = Input.GetAxis("Vertical");
        isJumping = Input.GetKeyDown(KeyCode.Space);
    }

    void Move()
    {
        if (horizontal!=0 || vertical!=0)
        {
            // The y velocity is kept so gravity still acts; with walkSpeed 4 and a horizontal axis
            // of 0.5, the x velocity is 2. When both axes are zero, the velocity is left
            // unchanged.
            rb.velocity = new Vector3(horizontal * walkSpeed, rb.velocity.y, vertical * walkSpeed);
        }
    }

    void Flip()
    {
        // Negating the x scale mirrors the model, and the facing flag stops it from flipping back
        // on every step.
        if (horizontal > 0 && !isFacingRight || horizontal < 0 && isFacingRight)
        {
            isFacingRight = !isFacingRight;
            Vector3 localscale = transform.localScale;
            localscale.x *= -1;
            transform.localScale = localscale;

        }
    }

    private void Anim()
    {
        if (horizontal!=0 || vertical!=0)
        {
            animator.SetBool("isWalking", true);
        }
        else
        {
            animator.SetBool("isWalking", false);
        }
    }
}
