/*
 * Toggles this sprite between opaque and transparent each time a Unit named "Tank" enters its
 * trigger, and plays a sound. A positive Data.closeDoor1 restores the opaque, inactive state.
 */
using UnityEngine;

public class Control7 : MonoBehaviour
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

        // Matches on the object name, so other Units pass through without effect.
        if (unit && unit.name == "Tank")
        {
            if (!controlActivate)
            {
                sprite.color = new Color(1, 1, 1, 0);
            }
            else
            {
                sprite.color = new Color(255, 255, 255, 255);
            }
            controlActivate = !controlActivate;
            pum.Play();
        }
    }

    // Update is called once per frame
    void Update()
    {
        // The counter is zeroed here, so other scripts that read Data.closeDoor1 later in the same
        // frame no longer see it.
        if (Data.closeDoor1 > 0)
        {
            Data.closeDoor1 = 0;
            Awake();
        }
    }

}
