/*
 * Mirrors clicks on another control through the Data.palecBoga flag, switching this sprite between
 * hidden and shown. It also reactivates Data.exitOpener whenever Data.exitActive is set.
 */
using UnityEngine;

public class ControlOn5 : MonoBehaviour
{

    [SerializeField] private bool controlActivate;

    private SpriteRenderer sprite;


    private void Awake()
    {
        controlActivate = false;
        sprite = GetComponent<SpriteRenderer>();
        // Starts transparent, the opposite of the control it mirrors.
        sprite.color = new Color(255, 255, 255, 0);
    }

    // Update is called once per frame
    void Update()
    {
        if (Data.palecBoga)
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
            // Clearing the flag makes each raised flag toggle the sprite once.
            Data.palecBoga = false;
        }

        if (Data.closeDoor2 > 0)
        {
            Data.closeDoor2 = 0;
            Awake();
        }

        // Reactivates the opener only while it is inactive and the exit is flagged active.
        if (!Data.exitOpener.activeSelf && Data.exitActive)
        {
            Data.exitOpener.SetActive(true);
        }
    }
}
