/*
 * Launches a Unit named "Tank" by calling its Jumping override when it enters this trigger.
 */
using UnityEngine;

public class Hedgehog9 : MonoBehaviour
{

    private Vector3 diePosition;

    private void OnTriggerEnter2D(Collider2D collider)
    {
        Unit unit = collider.GetComponent<Unit>();

        if (unit && unit.name == "Tank")
        {
            unit.Jumping();
        }
    }

    private void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
