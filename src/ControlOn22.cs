/*
 * A second trigger switch, hidden at start, that flips its sprite between shown and transparent
 * each time a Unit named "Tank" enters. Its Update re-enables the shared exit object whenever
 * Data.exitActive is set. The exit's own Update cannot do this, because Unity does not call Update
 * on an inactive object.
 */
using UnityEngine;

public class ControlOn22 : MonoBehaviour
{
    [SerializeField]
    private bool controlActivate;

    private SpriteRenderer sprite;

    private void Awake()
    {
        controlActivate = false;
        sprite = GetComponent<SpriteRenderer>();
        sprite.color = new Color(255, 255, 255, 0);
    }


    private void OnTriggerEnter2D(Collider2D collider)
    {
        var tank = collider.GetComponent<Unit>();
        if (tank && tank.name == "Tank")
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

    private void Update()
    {
        if (Data.closeDoor2 > 0)
        {
            Data.closeDoor2 = 0;
            Awake();
        }
        if (!Data.exitOpener.activeSelf && Data.exitActive)
        {
            Data.exitOpener.SetActive(true);
        }
    }
}
