/*
 * Shows or hides this sprite each time a Unit named "Tank" enters its trigger. Every frame,
 * Data.exitOpener is switched off while the global audio volume is zero and on otherwise. A
 * positive Data.closeDoor2 resets the sprite to hidden.
 */
using UnityEngine;

public class ControlOn7 : MonoBehaviour
{

    [SerializeField] private bool controlActivate;

    private SpriteRenderer sprite;


    private void Awake()
    {
        controlActivate = false;
        sprite = GetComponent<SpriteRenderer>();
        sprite.color = new Color(255, 255, 255, 0);
    }

    private void OnTriggerEnter2D(Collider2D collider)
    {
        Unit unit = collider.GetComponent<Unit>();

        // Other Units are ignored because only the name "Tank" matches.
        if (unit && unit.name == "Tank")
        {
            if (controlActivate)
            {
                sprite.color = new Color(1, 1, 1, 0);
            }
            else
            {
                sprite.color = new Color(255, 255, 255, 255);
            }
            controlActivate = !controlActivate;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // This runs every frame, so it overrides any other script that changes the opener's active
        // state.
        if (AudioListener.volume == 0.0f)
        {
            Data.exitOpener.SetActive(false);
        }
        else
        {
            Data.exitOpener.SetActive(true);
        }
        if (Data.closeDoor2 > 0)
        {
            Data.closeDoor2 = 0;
            Awake();
        }
    }
}
