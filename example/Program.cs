using System;
using UnityEngine;

/// <summary>
/// Does the engine's part for level 22: builds its scene, then plays the player's part through
/// Input and runs frames, printing what happens as it is read from the objects.
/// </summary>
internal static class Program
{
    private static void Main()
    {
        var tank = new GameObject("Tank");
        var body = tank.AddComponent<Rigidbody2D>();
        tank.AddComponent<Animator>();
        var tankSprite = tank.AddComponent<SpriteRenderer>();
        tank.AddComponent<AudioSource>();
        tank.AddComponent<BoxCollider2D>().offset = new Vector2(0, -0.09f);
        tank.AddComponent<Character22>();

        var control = new GameObject("Switch");
        control.transform.position = new Vector3(2, 0, 0);
        control.AddComponent<SpriteRenderer>();
        control.AddComponent<AudioSource>();
        control.AddComponent<BoxCollider2D>();
        control.AddComponent<Control22>();

        var indicator = new GameObject("Indicator");
        indicator.transform.position = control.transform.position;
        indicator.AddComponent<SpriteRenderer>();
        indicator.AddComponent<BoxCollider2D>();
        indicator.AddComponent<ControlOn22>();

        var exit = new GameObject("Exit");
        exit.transform.position = new Vector3(8, 0, 0);
        exit.AddComponent<SpriteRenderer>();
        exit.AddComponent<AudioSource>();
        exit.AddComponent<BoxCollider2D>();
        exit.AddComponent<ExitOPener23>();

        // The switch reacts in the frame's physics step, before the tank's Update moves it on.
        int frame = 0;
        float x = 0;
        Input.SetAxis("Horizontal", 1);
        while (body.gravityScale > 0)
        {
            x = tank.transform.position.x;
            Engine.Frame();
            frame++;
        }
        Input.SetAxis("Horizontal", 0);
        Console.WriteLine($"frame {frame}: the tank enters the switch at x {x:0.00}");
        Console.WriteLine($"gravity scale {body.gravityScale}, flipY {tankSprite.flipY}");

        while (exit.activeSelf)
        {
            Engine.Frame();
            frame++;
        }
        Console.WriteLine($"frame {frame}: the exit blocker is inactive, the exit is open");

        Input.SetAxis("Jump", 1);
        Engine.Frame();
        Console.WriteLine($"jump: velocity ({body.velocity.x}, {body.velocity.y})");
    }
}
