using UnityEngine;
using Xunit;

/// <summary>
/// The levels' switches, indicators, exit blockers, collectibles and pipe, each in a scene of the
/// objects its scripts look up.
/// </summary>
public class LevelTests : SceneTest
{
    [Fact]
    public void Level5ClickTogglesSwitchIndicatorAndExit()
    {
        var exit = Prop<ExitOPener23>(8);
        var control = Prop<Control5>(0);
        var indicator = Prop<ControlOn5>(0);

        // Props at x 0 have 1 by 1 boxes spanning -0.5 to 0.5, so a click at x 3 hits nothing and
        // the first state must hold.
        Click(3, 0);
        Assert.Equal(255f, Alpha(control));
        Assert.Equal(0f, Alpha(indicator));
        Assert.True(Data.exitActive);
        Assert.False(Playing(control));

        // This click hits the switch and the indicator, both at z 0; the stable OrderBy keeps
        // scene order, so OnMouseDown goes to the switch alone.
        Click(0, 0);
        Assert.Equal(0f, Alpha(control));
        Assert.Equal(255f, Alpha(indicator));
        Assert.False(Data.exitActive);
        Assert.True(Playing(control));
        // Fifty frames let the one-second clip run out before the blocker is checked.
        Frames(50);
        Assert.False(exit.gameObject.activeSelf);

        Click(0, 0);
        Assert.Equal(255f, Alpha(control));
        Assert.Equal(0f, Alpha(indicator));
        Assert.True(exit.gameObject.activeSelf);
    }

    [Fact]
    public void Level6ThirdClickOpensExitUntilDoorsClose()
    {
        var exit = Prop<ExitOpener6>(0);
        // The doors object has no collider, so every click lands on the blocker at x 0.
        Place("Doors", 5).AddComponent<script6>();

        Click(0, 0);
        Click(0, 0);
        Assert.True(exit.gameObject.activeSelf);
        Assert.False(Playing(exit));

        Click(0, 0);
        Assert.True(Playing(exit));
        Assert.True(exit.gameObject.activeSelf);
        Frames(50);
        Assert.False(exit.gameObject.activeSelf);

        // A positive closeDoor1 must be consumed within one frame, leaving the counter at 0.
        Data.closeDoor1 = 1;
        Engine.Frame();
        Assert.True(exit.gameObject.activeSelf);
        Assert.True(Data.exitActive);
        Assert.Equal(0, Data.closeDoor1);
    }

    [Fact]
    public void Level7TankFlipsSwitchAndVolumeHidesExit()
    {
        var exit = Prop<ExitOPener23>(8);
        var control = Prop<Control7>(2);
        var indicator = Prop<ControlOn7>(2);
        // The crate is a Unit too, at x -2 and so 4 units from the switch; its entry changes
        // nothing, the tank's does.
        var crate = Tank<Unit>(-2, 0, "Crate");
        var tank = Tank<Unit>(-2);

        crate.transform.position = new Vector3(2, 0, 0);
        Engine.Frame();
        Assert.Equal(255f, Alpha(control));
        Assert.Equal(0f, Alpha(indicator));

        tank.transform.position = new Vector3(2, 0, 0);
        Engine.Frame();
        Assert.Equal(0f, Alpha(control));
        Assert.Equal(255f, Alpha(indicator));
        Assert.True(Playing(control));

        // The blocker follows the listener volume each frame, both ways.
        AudioListener.volume = 0;
        Engine.Frame();
        Assert.False(exit.gameObject.activeSelf);
        AudioListener.volume = 1;
        Engine.Frame();
        Assert.True(exit.gameObject.activeSelf);
    }

    [Fact]
    public void Level8OnlyTheWreckFlipsSwitch()
    {
        Prop<ExitOPener23>(8);
        var control = Prop<Control8>(2);
        var indicator = Prop<ControlOn8>(2);
        var tank = Tank<Character25>(-2);
        var wreck = Tank<DeadTank>(-2, 0, "DeadTank");

        tank.transform.position = new Vector3(2, 0, 0);
        Engine.Frame();
        Assert.True(Data.exitActive);
        Assert.Equal(255f, Alpha(control));
        Assert.False(Playing(control));

        wreck.transform.position = new Vector3(2, 0, 0);
        Engine.Frame();
        Assert.False(Data.exitActive);
        Assert.Equal(0f, Alpha(control));
        Assert.Equal(255f, Alpha(indicator));
        Assert.True(Playing(control));
    }

    [Fact]
    public void Level22SwitchFlipsGravity()
    {
        Prop<ExitOPener23>(8);
        var control = Prop<Control22>(2);
        var indicator = Prop<ControlOn22>(2);
        var tank = Tank<Character22>(0);
        // This first frame sends Start to every script before the tank touches the switch.
        Engine.Frame();

        // The tank's box is centred at y -0.09 and overlaps the switch at x 2; afterwards the
        // offset is mirrored to 0.09 along with the flipped gravity.
        tank.transform.position = new Vector3(2, 0, 0);
        Engine.Frame();
        Assert.False(Data.exitActive);
        Assert.Equal(0f, Alpha(control));
        Assert.Equal(255f, Alpha(indicator));
        Assert.Equal(-1f, tank.GetComponent<Rigidbody2D>().gravityScale);
        Assert.True(tank.GetComponent<SpriteRenderer>().flipY);
        Assert.Equal(0.09f, tank.GetComponent<BoxCollider2D>().offset.y);

        // SetAxis stamps the press with the current frame count, so GetButtonDown is true only
        // during the next Frame.
        Input.SetAxis("Jump", 1);
        Engine.Frame();
        Assert.Equal(-15f, tank.GetComponent<Rigidbody2D>().velocity.y);

        // Leaving and re-entering gives a second entry, which blocks the exit again.
        tank.transform.position = new Vector3(0, 0, 0);
        Engine.Frame();
        tank.transform.position = new Vector3(2, 0, 0);
        Engine.Frame();
        Assert.True(Data.exitActive);
    }

    [Theory]
    [InlineData(false, 5f)]
    [InlineData(true, 8f)]
    public void Level23ExitOpensAfterFiveIdleSeconds(bool runAtThreeSeconds, float opensAt)
    {
        var exit = Prop<ExitOPener23>(8);
        Tank<Character23>(0);
        // 150 frames are 3 s with no input.
        Frames(150);
        if (runAtThreeSeconds)
        {
            Input.SetAxis("Horizontal", 1);
            Engine.Frame();
            Input.SetAxis("Horizontal", 0);
        }

        // Stops 0.1 s, five frames, short of opensAt: 5 s idle, or 3 + 5 = 8 s when the run
        // restarts the wait.
        while (Time.time < opensAt - 0.1f)
        {
            Engine.Frame();
        }
        Assert.True(Data.exitActive);
        Assert.False(Playing(exit));

        Frames(10);
        Assert.True(Playing(exit));
        Assert.True(exit.gameObject.activeSelf);
        // 55 frames outlast the 50-frame clip.
        Frames(55);
        Assert.False(exit.gameObject.activeSelf);
    }

    [Fact]
    public void Level25ExitOpensWhenEveryHedgehogIsTaken()
    {
        var hedgehogs = new GameObject[] { Place("Hedgehog", 2), Place("Hedgehog", 4) };
        foreach (GameObject hedgehog in hedgehogs)
        {
            hedgehog.AddComponent<BoxCollider2D>();
            hedgehog.AddComponent<Hedgehoge25>();
        }
        var exit = Prop<ExitOpener25>(8);
        var tank = Tank<Unit>(-2);

        tank.transform.position = new Vector3(2, 0, 0);
        // Destroy takes effect at the end of a frame, after which the object's implicit bool is
        // false.
        Frames(2);
        Assert.False(hedgehogs[0]);
        Assert.True(hedgehogs[1]);
        Assert.True(Data.exitActive);

        tank.transform.position = new Vector3(4, 0, 0);
        Frames(2);
        Assert.False(hedgehogs[1]);
        Assert.True(Playing(exit));
        Frames(55);
        Assert.False(exit.gameObject.activeSelf);
    }

    [Fact]
    public void Level27DraggedPipeSetsRespawnX()
    {
        // The pipe is at z 1; the click's z -10 is dropped when the point becomes a Vector2.
        var pipe = Place("Pipe", 0, -2, 1);
        pipe.AddComponent<BoxCollider2D>();
        pipe.AddComponent<OnClickPipe>();
        var tank = Tank<Character27>(1, 4);

        Input.SetMouse(new Vector3(0, -2, 0), true);
        Engine.Frame();
        Input.SetMouse(new Vector3(12, 5, 0), true);
        Engine.Frame();
        // The pipe keeps y -2 and z 1 and stops at x 9.6 instead of following the mouse to 12;
        // later it stops at -9.75 instead of -20.
        Assert.Equal(new Vector3(9.6f, -2, 1), pipe.transform.position);
        Assert.Equal(9.6f, Data.pipeXCoord);

        Input.SetMouse(new Vector3(-20, 5, 0), true);
        Engine.Frame();
        // Letting go sends OnMouseUp to the pipe in the next frame.
        Input.SetMouse(new Vector3(3, 5, 0), false);
        Frames(2);
        Assert.Equal(new Vector3(-9.75f, -2, 1), pipe.transform.position);
        Assert.Equal(-9.75f, Data.pipeXCoord);

        Data.tankDead = true;
        Engine.Frame();
        // The respawn takes the pipe's x with the tank's spawn y of 4.
        Assert.Equal(new Vector3(-9.75f, 4, 0), tank.transform.position);
    }

    [Fact]
    public void SwitchResetRestoresFirstState()
    {
        Prop<ExitOPener23>(8);
        var control = Prop<Control7>(2);
        var indicator = Prop<ControlOn7>(2);
        var tank = Tank<Unit>(2);
        // The tank starts on the switch, so this first frame gives an entry.
        Engine.Frame();

        Data.closeDoor1 = 1;
        Data.closeDoor2 = 1;
        Engine.Frame();
        Assert.Equal(255f, Alpha(control));
        Assert.Equal(0f, Alpha(indicator));
        Assert.Equal(0, Data.closeDoor1);
        Assert.Equal(0, Data.closeDoor2);

        // After the reset, a fresh entry must flip the switch again.
        tank.transform.position = new Vector3(-2, 0, 0);
        Engine.Frame();
        tank.transform.position = new Vector3(2, 0, 0);
        Engine.Frame();
        Assert.Equal(0f, Alpha(control));
        Assert.Equal(255f, Alpha(indicator));
    }
}
