/*
 * Base for the game's characters, with virtual hooks that do nothing unless overridden.
 */
using UnityEngine;

public class Unit : MonoBehaviour
{
    public virtual void Die()
    {
    }

    public virtual void Jumping()
    {
    }

    public virtual void SetPosition(Vector3 newPosition)
    {
    }

    public virtual Vector3 GetPosition()
    {
        // Callers get the origin unless a subclass overrides this.
        return new Vector3(0, 0, 0);
    }
}
