/*
 * Moves a player character left and right from the horizontal axis and applies a jump impulse when
 * grounded. Update decides grounding from the last two vertical velocity and height samples,
 * overwriting the overlap test that FixedUpdate runs. Death handling amounts to Update seeing
 * Data.tankDead, teleporting the character to the spawn point recorded in Start, and setting
 * Data.tankNotDead.
 */
using UnityEngine;

public class Character25 : Unit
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


    private void Awake()
    {
        rigidbody = GetComponent<Rigidbody2D>();
        animator = GetComponent<Animator>();
        sprite = GetComponentInChildren<SpriteRenderer>();
        jumpSound = GetComponent<AudioSource>();
        lastVelocity = rigidbody.velocity.y;
        // Seeds the samples so that the first Update does not compare against zero.
        lastY = rigidbody.position.y;
    }


    private void Run()
    {
        animator.SetInteger("State", 1);
        Vector3 direction = transform.right * Input.GetAxis("Horizontal");
        // The step per frame is at most speed * Time.deltaTime, because the target is only |axis|
        // units away.
        transform.position = Vector3.MoveTowards(transform.position, transform.position + direction, speed * Time.deltaTime);
        // A zero x leaves the sprite unflipped. Data.tankFlip carries the same facing to other
        // scripts.
        sprite.flipX = direction.x < 0.0F;
        Data.tankFlip = direction.x < 0.0F;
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

    private void CheckGround()
    {
        Collider2D[] collider = Physics2D.OverlapCircleAll(transform.position, 0.3F);
        // Two or more overlaps within radius 0.3 are needed to count as grounded.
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
        // && binds tighter than ||, so an unchanged height is enough on its own. For example, y at
        // 1.2 on two frames counts as grounded.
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
