/*
 * Toggles this sprite when a DeadTank enters its trigger. A positive Data.closeDoor2 resets it to
 * transparent, and Data.exitOpener is reactivated while Data.exitActive holds.
 */
using UnityEngine;

public class ControlOn8 : MonoBehaviour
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

        // The as-cast yields null for any Unit that is not a DeadTank, so only those pass the
        // check.
        DeadTank deadTank = unit as DeadTank;

        if (unit && deadTank)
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
        if (Data.closeDoor2 > 0)
        {
            Data.closeDoor2 = 0;
            Awake();
        }

        // Reactivates the opener only while it is off and the exit is flagged active.
        if (!Data.exitOpener.activeSelf && Data.exitActive)
        {
            Data.exitOpener.SetActive(true);
        }
    }
}
