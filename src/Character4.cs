/*
 * Moves a character that snaps to the mouse in world space while the left button is held, and
 * returns it to its spawn point whenever Data.tankDead is set. Start records the spawn position
 * that TankNotDead restores. Each Update shifts the last two vertical velocities and heights, then
 * derives isGrounded and the idle animation from them. Run flips the sprite and publishes its
 * facing through Data.tankFlip.
 */
using UnityEngine;

public class Character4 : Unit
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

        // Seeds the history so the first Update compares against the spawn values instead of zero.
        lastVelocity = rigidbody.velocity.y;
        lastY = rigidbody.position.y;
    }

    private void Run()
    {
        animator.SetInteger("State", 1);

        Vector3 dir = transform.right * Input.GetAxis("Horizontal");
        // MoveTowards caps the step at speed * deltaTime, so with speed 3 and a 0.02 s frame the
        // body moves at most 0.06 units.
        transform.position = Vector3.MoveTowards(transform.position, transform.position + dir, speed * Time.deltaTime);
        sprite.flipX = dir.x < 0.0f;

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
        // Update overwrites isGrounded every frame from the height history, so this value holds
        // only until the next Update.
        CheckGround();
    }

    private void Jump()
    {
        rigidbody.AddForce(transform.up * jumpForce, ForceMode2D.Impulse);
        jumpSound.Play();
    }

    private void CheckGround()
    {
        Collider2D[] collider = Physics2D.OverlapCircleAll(transform.position, 0.3f);
        // Needs at least two colliders within radius 0.3, so a single collider at the position is
        // not enough.
        isGrounded = collider.Length > 1;
    }

    private void Start()
    {
        startX = transform.position.x;
        startY = transform.position.y;
        startZ = transform.position.z;
    }

    private void OnMouseEnter()
    {
        
    }


 

    // Update is called once per frame
    private void Update()
    {
        // The old values must be shifted before the new ones are read, or previous and last would
        // always be equal.
        previousVelocity = lastVelocity;
        lastVelocity = rigidbody.velocity.y;

        previousY = lastY;
        lastY = rigidbody.position.y;

        // Data.tankDead is not cleared here, so the reset repeats every frame while it stays true.
        if (Data.tankDead)
        {
            TankNotDead();
            Data.tankNotDead = true;
        }

        // For example, a velocity of 0 after -2 counts as landed, and so does any frame where the
        // height did not change.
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

        if (Input.GetMouseButton(0))
        {
            transform.position = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // ScreenToWorldPoint yields the camera's depth, so z is put back to the spawn depth to
            // keep the body in its layer.
            transform.position = new Vector3(transform.position.x, transform.position.y, startZ);
        }
    }
}
