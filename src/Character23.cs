/*
 * Moves a player character on horizontal input and jumps when an Update-time grounded test passes,
 * while timing how long the player has been idle. Running, jumping and respawning reset lastTime.
 * Five idle seconds while the exit is active clear Data.exitActive, which ExitOPener23 reacts to.
 * When Data.tankDead is set, Update returns the character to the spawn point recorded in Start and
 * reactivates the shared exit object.
 */
using UnityEngine;

public class Character23 : Unit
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

    /// <summary>
    /// Time of the last run, jump or respawn, compared with Time.time to measure idle seconds.
    /// </summary>
    private double lastTime;



    private void Awake()
    {
        rigidbody = GetComponent<Rigidbody2D>();
        animator = GetComponent<Animator>();
        sprite = GetComponentInChildren<SpriteRenderer>();
        jumpSound = GetComponent<AudioSource>();
        lastVelocity = rigidbody.velocity.y;
        lastY = rigidbody.position.y;
        lastTime = Time.time;
    }


    private void Run()
    {
        animator.SetInteger("State", 1);
        Vector3 direction = transform.right * Input.GetAxis("Horizontal");
        transform.position = Vector3.MoveTowards(transform.position, transform.position + direction, speed * Time.deltaTime);
        sprite.flipX = direction.x < 0.0F;
        Data.tankFlip = direction.x < 0.0F;
    }


    public override void Die()
    {
    
    }

    public void TankNotDead()
    {
        transform.position = new Vector3(startX, startY, startZ);
        // Restarting the timer here keeps idle time from before the death from counting after the
        // respawn.
        lastTime = Time.time;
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
            Data.exitActive = true;
            // Data.exitOpener must already be set; ExitOPener23 sets it in its Awake.
            Data.exitOpener.SetActive(true);
        }
        // This reads as (velocity 0 and previous velocity <= 0) or height unchanged. It overwrites
        // CheckGround's result before the jump test.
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
            lastTime = Time.time;
        }
        if (isGrounded && Input.GetButtonDown("Jump"))
        {
            this.Jump();
            lastTime = Time.time;
        }
        // For example, with the last input at 10 s, the difference reaches 5 at 15 s and the exit
        // flag is cleared.
        if (Time.time - lastTime >= 5 && Data.exitActive)
        {
            Data.exitActive = false;
        }
    }
}
