/*
 * Lets the player drag this object horizontally with the mouse while it keeps its starting height
 * and depth. The clamped x goes to Data.pipeXCoord, where Character27 reads it for its respawn.
 */
using UnityEngine;

public class OnClickPipe : MonoBehaviour
{
    private float startZ;

    private float startY;

    private bool mouseDown;

    void Start()
    {
        startZ = transform.position.z;
        startY = transform.position.y;
        mouseDown = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (mouseDown)
        {
            // The main camera converts the cursor to world space, and only the x is kept.
            transform.position = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            transform.position = new Vector3(transform.position.x, startY, startZ);
            // Clamps x to -9.75..9.6. For example, a cursor at world x 12 ends at 9.6.
            if (transform.position.x < -9.75)
            {
                transform.position = new Vector3(-9.75f, startY, startZ);
            }
            if (transform.position.x > 9.6)
            {
                transform.position = new Vector3(9.6f, startY, startZ);
            }
            Data.pipeXCoord = transform.position.x;
        }
    }

    private void OnMouseDown()
    {
        mouseDown = true;
    }

    private void OnMouseUp()
    {
        mouseDown = false;
    }
}
