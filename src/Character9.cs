/*
 * Drives a character with the Horizontal input and lets other objects launch it through Jumping.
 * The per-frame velocity and height history decides isGrounded and the idle animation.
 * Data.tankDead sends the character back to the position recorded in Start and raises
 * Data.tankNotDead.
 */
using UnityEngine;

public class Character9 : Unit
{
      
    private Rigidbody2D rigidbody;

    private Animator animator;

    private SpriteRenderer sprite;

    private CircleCollider2D circle;

    private bool isGrounded;

    private float move;

    private float startX;
    private float startY;
    private float startZ;

    private AudioSource jumpSound;

    private float lastVelocity;
    private float previousVelocity;

    private float lastY;
    private float previousY;

    [SerializeField] private int lives = 5;
    [SerializeField] private float speed = 3f;
    [SerializeField] private float jumpForce = 15f;
    private float maxSpeed = 10f;

    private void Awake()
    {
        rigidbody = GetComponent<Rigidbody2D>();
        animator = GetComponent<Animator>();
        sprite = GetComponentInChildren<SpriteRenderer>();
        jumpSound = GetComponent<AudioSource>();

        lastVelocity = rigidbody.velocity.y;
        // Seeds the history so the first Update compares against the spawn values.
        lastY = rigidbody.position.y;
    }

    private void Run()
    {
        animator.SetInteger("State", 1);

        Vector3 dir = transform.right * Input.GetAxis("Horizontal");
        // The step is capped at speed * deltaTime; with speed 3 and a 0.02 s frame it is at most
        // 0.06 units.
        transform.position = Vector3.MoveTowards(transform.position, transform.position + dir, speed * Time.deltaTime);
        sprite.flipX = dir.x < 0.0f;

        // Shares the facing with other scripts through Data.
        Data.tankFlip = dir.x < 0.0f;
    }
    public override void Die()
    {
    }

    public void TankNotDead()
    {
        transform.position = new Vector3(startX, startY, startZ);
    }

    public override Vector3 GetPosition()
    {
        return transform.position;
    }


    private void FixedUpdate()
    {
        CheckGround();
    }

    private void Jump()
    {
        rigidbody.AddForce(transform.up * jumpForce, ForceMode2D.Impulse);
        jumpSound.Play();
    }

    public override void Jumping()
    {
        // Zeroing the velocity first makes every launch the same height, whether the body was
        // falling or rising.
        rigidbody.velocity = new Vector3(0, 0, 0);
        rigidbody.AddForce(transform.up * 17.5f, ForceMode2D.Impulse);
        jumpSound.Play();
    }

    private void CheckGround()
    {
        Collider2D[] collider = Physics2D.OverlapCircleAll(transform.position, 0.3f);
        // Requires two or more overlapping colliders within radius 0.3.
        isGrounded = collider.Length > 1;
    }

    private void Start()
    {
        startX = transform.position.x;
        startY = transform.position.y;
        startZ = transform.position.z;
    }




    // Update is called once per frame
    private void Update()
    {
        // The shift must happen before the new read, or both entries would hold the same value.
        previousVelocity = lastVelocity;
        lastVelocity = rigidbody.velocity.y;

        previousY = lastY;
        lastY = rigidbody.position.y;

        if (Data.tankDead)
        {
            TankNotDead();
            Data.tankNotDead = true;
        }

        // A zero velocity after a falling or still frame, or an unchanged height, counts as
        // grounded.
        if ((lastVelocity == 0.0f && previousVelocity <= 0.0f) || lastY == previousY)
        {
            isGrounded = true;
        }
        else
        {
            isGrounded = false;
        }

        if (lastY == previousY)
        {
            animator.SetInteger("State", 0);
        }

        // Run runs only while the button is held, and it sets State 1 before the idle check on the
        // next frame.
        if (Input.GetButton("Horizontal"))
            Run();
    }
}
