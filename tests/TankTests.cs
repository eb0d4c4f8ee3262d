/*
 * Drives tanks through simulated frames and checks the outcome: Input sets axes and mouse state,
 * Engine.Frame or Frames advances the scene, and asserts read back components and shared Data
 * fields. Each test builds its own units through the SceneTest helpers. The reset tests set
 * Data.tankDead and step one frame, then expect spawn positions, restored physics and a reopened
 * exit.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The tanks: run and jump on the keyboard, drag with the mouse, bounce on spikes, and the reset
/// that the rest of the game raises through Data.tankDead.
/// </summary>
public class TankTests : SceneTest
{
    [Fact]
    public void KeyboardRunsAndJumps()
    {
        var tank = Tank<Character25>(0);

        Input.SetAxis("Horizontal", 1);
        // Ten frames at full right input must put the tank at x 0.6 (to four decimals), unflipped,
        // with Animator State 1.
        Frames(10);
        Assert.Equal(0.6f, tank.transform.position.x, 4);
        Assert.False(tank.GetComponent<SpriteRenderer>().flipX);
        Assert.Equal(1, tank.GetComponent<Animator>().GetInteger("State"));

        Input.SetAxis("Horizontal", -1);
        Engine.Frame();
        Assert.True(tank.GetComponent<SpriteRenderer>().flipX);
        Assert.True(Data.tankFlip);

        Input.SetAxis("Horizontal", 0);
        Input.SetAxis("Jump", 1);
        Engine.Frame();
        Assert.Equal(15f, tank.GetComponent<Rigidbody2D>().velocity.y);
        Assert.True(Playing(tank));
    }

    [Fact]
    public void MouseDragsTank()
    {
        var tank = Tank<Character4>(0, 0);
        // z is set to 5 so the final check shows that dragging moves only x and y.
        tank.transform.position = new Vector3(0, 0, 5);

        Input.SetMouse(new Vector3(2, 3, 0), true);
        Engine.Frame();
        // The tank stays at the press point (2, 3); the three frames after release at (-4, -4)
        // must not move it.
        Input.SetMouse(new Vector3(-4, -4, 0), false);
        Frames(3);

        Assert.Equal(new Vector3(2, 3, 5), tank.transform.position);
    }

    [Fact]
    public void SpikesBounceOnlyTheTank()
    {
        var spikes = Place("Spikes", 0);
        spikes.AddComponent<BoxCollider2D>();
        spikes.AddComponent<Hedgehog9>();
        var tank = Tank<Character9>(0, 3);
        var other = Tank<Character9>(5, 3, "Crate");
        Engine.Frame();

        foreach (Unit unit in new Unit[] { tank, other })
        {
            unit.GetComponent<Rigidbody2D>().velocity = new Vector2(0, -5);
            unit.transform.position = new Vector3(0, 0.5f, 0);
        }
        Engine.Frame();

        Assert.Equal(new Vector2(0, 17.5f), tank.GetComponent<Rigidbody2D>().velocity);
        Assert.True(Playing(tank));
        // The unit given "Crate" keeps its falling -5 and plays nothing, so the bounce to 17.5
        // applies only to the tank.
        Assert.Equal(new Vector2(0, -5), other.GetComponent<Rigidbody2D>().velocity);
        Assert.False(Playing(other));
    }

    [Fact]
    public void ResetSendsTanksToTheirSpawn()
    {
        var tanks = new Unit[] { Tank<Character4>(1, 2), Tank<Character9>(1, 2), Tank<Character25>(1, 2) };
        var pipeTank = Tank<Character27>(1, 2);
        // Character27 respawns at x from Data.pipeXCoord, so it ends at (-3, 2) while the others
        // return to (1, 2).
        Data.pipeXCoord = -3;
        Engine.Frame();
        foreach (Unit tank in tanks)
        {
            tank.transform.position = new Vector3(7, 7, 0);
        }

        Data.tankDead = true;
        Engine.Frame();

        foreach (Unit tank in tanks)
        {
            Assert.Equal(new Vector3(1, 2, 0), tank.transform.position);
        }
        Assert.Equal(new Vector3(-3, 2, 0), pipeTank.transform.position);
        Assert.True(Data.tankNotDead);
    }

    [Fact]
    public void ResetUndoesFlippedGravity()
    {
        var tank = Tank<Character22>(0);
        Engine.Frame();
        // Die runs before the reset, which must bring back gravity 1.5, no vertical flip and
        // collider offset -0.09.
        tank.Die();

        Data.tankDead = true;
        Engine.Frame();

        Assert.Equal(1.5f, tank.GetComponent<Rigidbody2D>().gravityScale);
        Assert.False(tank.GetComponent<SpriteRenderer>().flipY);
        Assert.Equal(-0.09f, tank.GetComponent<BoxCollider2D>().offset.y);
    }

    [Fact]
    public void ResetClosesTheIdleLevelsExit()
    {
        var exit = Prop<ExitOPener23>(8);
        Tank<Character23>(0);
        // After 310 idle frames the exit is inactive; the reset must reactivate it and set
        // Data.exitActive.
        Frames(310);
        Assert.False(exit.gameObject.activeSelf);

        Data.tankDead = true;
        Engine.Frame();

        Assert.True(Data.exitActive);
        Assert.True(exit.gameObject.activeSelf);
    }
}
