using UnityEngine;
using Xunit;

// The game's state is static (Data, the stand-in engine), so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of the tests: each starts on an empty scene with the game's state as at launch, and builds
/// its objects as a scene would, engine components first, then the scripts.
/// </summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        Engine.Unload();
        AudioListener.volume = 1f;
        Data.closeDoor1 = 0;
        Data.closeDoor2 = 0;
        Data.exitOpener = null;
        Data.exitActive = false;
        Data.palecBoga = false;
        Data.pipeXCoord = 0;
        Data.tankFlip = false;
        Data.tankDead = false;
        Data.tankNotDead = false;
    }

    /// <summary>
    /// A tank as the levels build it, with its collider's offset as in the scenes.
    /// </summary>
    protected static T Tank<T>(float x, float y = 0, string name = "Tank") where T : Unit, new()
    {
        var tank = Place(name, x, y);
        tank.AddComponent<Rigidbody2D>();
        tank.AddComponent<Animator>();
        tank.AddComponent<SpriteRenderer>();
        tank.AddComponent<AudioSource>();
        tank.AddComponent<BoxCollider2D>().offset = new Vector2(0, -0.09f);
        return tank.AddComponent<T>();
    }

    /// <summary>
    /// A switch, indicator or exit blocker: sprite, sound and box, then the script.
    /// </summary>
    protected static T Prop<T>(float x, float y = 0) where T : MonoBehaviour, new()
    {
        var prop = Place(typeof(T).Name, x, y);
        prop.AddComponent<SpriteRenderer>();
        prop.AddComponent<AudioSource>();
        prop.AddComponent<BoxCollider2D>();
        return prop.AddComponent<T>();
    }

    protected static GameObject Place(string name, float x, float y = 0, float z = 0)
    {
        var gameObject = new GameObject(name);
        gameObject.transform.position = new Vector3(x, y, z);
        return gameObject;
    }

    protected static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Engine.Frame();
        }
    }

    /// <summary>
    /// The player presses and releases mouse button 0 at a point.
    /// </summary>
    protected static void Click(float x, float y)
    {
        Input.SetMouse(new Vector3(x, y, 0), true);
        Engine.Frame();
        Input.SetMouse(new Vector3(x, y, 0), false);
        Engine.Frame();
    }

    protected static float Alpha(Component component)
    {
        return component.GetComponent<SpriteRenderer>().color.a;
    }

    protected static bool Playing(Component component)
    {
        return component.GetComponent<AudioSource>().isPlaying;
    }
}
