using UnityEngine;

/// <summary>
/// Switch toggled only by a DeadTank entering its trigger. It flips its sprite and the exit state
/// and plays a sound.
/// </summary>
public class Control8 : MonoBehaviour
{
    [SerializeField] private bool controlActivate;

    private SpriteRenderer sprite;
    private AudioSource pum;


    private void Awake()
    {
        controlActivate = false;
        sprite = GetComponent<SpriteRenderer>();
        sprite.color = new Color(255, 255, 255, 255);
        pum = GetComponent<AudioSource>();
    }

    private void OnTriggerEnter2D(Collider2D collider)
    {
        Unit unit = collider.GetComponent<Unit>();

        // The `as` cast yields null for any other Unit type, so only a DeadTank passes the check
        // below.
        DeadTank deadTank = unit as DeadTank;

        if (unit && deadTank)
        {    
            // First hit hides the sprite and opens the exit. The second shows it and closes the
            // exit again.
            if (!controlActivate)
            {
                sprite.color = new Color(1, 1, 1, 0);
                Data.exitActive = false;
            }
            else
            {
                sprite.color = new Color(255, 255, 255, 255);
                Data.exitActive = true;
            }
            controlActivate = !controlActivate;
            pum.Play();
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Reset closes the exit and restores the visible, inactive state.
        if (Data.closeDoor1 > 0)
        {
            Data.closeDoor1 = 0;
            Data.exitActive = true;
            Awake();
        }
    }
}
