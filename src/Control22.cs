/*
 * A trigger switch that toggles each time a Unit named "Tank" enters. The first contact hides the
 * sprite and clears Data.exitActive, the next restores both, and every contact plays a sound and
 * calls the unit's Die. A positive Data.closeDoor1 resets the switch and sets the exit active
 * again.
 */
using UnityEngine;

public class Control22 : MonoBehaviour
{
    [SerializeField]
    private bool controlActivate;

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
        var tank = collider.GetComponent<Unit>();
        if (tank && tank.name == "Tank")
        {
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
            tank.Die();
        }
        
    }

    private void Update()
    {
        if (Data.closeDoor1 > 0)
        {
            Data.closeDoor1 = 0;
            Data.exitActive = true;
            // Rerunning Awake turns the toggle off and makes the sprite visible again.
            Awake();
        }
    }
}
