/*
 * Drives a player character that walks on horizontal input, jumps when an Update-time grounded
 * test passes, and in its dead state turns gravity upside down. Start records the spawn point that
 * TankNotDead restores. Each frame Update checks Data.tankDead to trigger that restore, and
 * reports it through Data.tankNotDead. Run mirrors the facing into Data.tankFlip for other scripts
 * to read.
 */
using UnityEngine;

public class Character22 : Unit
{
    [SerializeField]
    private int lives = 5;

    [SerializeField]
    float speed = 3.0F;

    [SerializeField]
    private float jumpForce = 15.0F;

    private float maxSpeed = 10.0F;

    private Rigidbody2D rigidbody;

    private Animator animator;

    private SpriteRenderer sprite;

    private CircleCollider2D circle;

    private BoxCollider2D box;

    private bool isGrounded = false;

    private float move;

    private float startX;

    private float startY;

    private float startZ;

    private AudioSource jumpSound;

    private float lastVelocity;

    private float previousVelocity;

    private float lastY;

    private float previousY;

    /// <summary>
    /// Sign applied to the jump impulse. Die sets it to -1, so a jump pushes the body against
    /// inverted gravity.
    /// </summary>
    private int jumpGravity = 1;



    private void Awake()
    {
        rigidbody = GetComponent<Rigidbody2D>();
        animator = GetComponent<Animator>();
        sprite = GetComponentInChildren<SpriteRenderer>();
        jumpSound = GetComponent<AudioSource>();
        box = GetComponent<BoxCollider2D>();
        // Seeding both samples here makes the first Update compare against spawn values instead of
        // zero.
        lastVelocity = rigidbody.velocity.y;
        lastY = rigidbody.position.y;
    }


    private void Run()
    {
        animator.SetInteger("State", 1);
        Vector3 direction = transform.right * Input.GetAxis("Horizontal");
        // The target lies |axis| units away, so each step is capped at speed * Time.deltaTime.
        // With speed 3 and a 0.02 s frame, that is 0.06 units.
        transform.position = Vector3.MoveTowards(transform.position, transform.position + direction, speed * Time.deltaTime);
        sprite.flipX = direction.x < 0.0F;
        Data.tankFlip = direction.x < 0.0F;
    }


    public override void Die()
    {
        // Negative gravity makes the body fall upward, and the collider offset moves to match the
        // flipped sprite.
        rigidbody.gravityScale = -1f;
        sprite.flipY = true;
        jumpGravity = -1;
        box.offset = new Vector2(box.offset.x, 0.09f);
    }

    public void TankNotDead()
    {
        transform.position = new Vector3(startX, startY, startZ);
        // Gravity returns at scale 1.5 and the collider offset goes back to -0.09, undoing what
        // Die changed.
        rigidbody.gravityScale = 1.5f;
        sprite.flipY = false;
        jumpGravity = 1;
        box.offset = new Vector2(box.offset.x, -0.09f);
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
        rigidbody.AddForce(transform.up * jumpForce * jumpGravity, ForceMode2D.Impulse);
        jumpSound.Play();
    }

    private void CheckGround()
    {
        Collider2D[] collider = Physics2D.OverlapCircleAll(transform.position, 0.3F);
        // Only more than one overlapping collider counts as ground.
        isGrounded = collider.Length > 1;
    }

    private void Start()
    {
        startX = transform.position.x;
        startY = transform.position.y;
        startZ = transform.position.z;
    }

    private void Update()
    {
        previousVelocity = lastVelocity;
        lastVelocity = rigidbody.velocity.y;
        previousY = lastY;
        lastY = rigidbody.position.y;
        if (Data.tankDead)
        {
            TankNotDead();
            Data.tankNotDead = true;
        }
        // This parses as (velocity 0 and previous velocity <= 0) or unchanged height. For example,
        // velocity 0 after -0.4 counts as grounded. The result overwrites CheckGround's value
        // before the jump test.
        if (lastVelocity == 0 && previousVelocity <= 0 || lastY == previousY)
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
        if (Input.GetButton("Horizontal"))
        {
            this.Run();
        }
        if (isGrounded && Input.GetButtonDown("Jump"))
        {
            this.Jump();
        }
    }
}
