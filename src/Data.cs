using UnityEngine;

/// <summary>
/// State that the level scripts share. The scripts hold the logic; the rest of the game raises the
/// resets (closeDoor1, closeDoor2, tankDead).
/// </summary>
public static class Data
{
    /// <summary>
    /// A positive value asks the switches (Control*, script6) to go back to their first state.
    /// </summary>
    public static int closeDoor1;

    /// <summary>
    /// A positive value asks the indicators (ControlOn*) to go back to their first state.
    /// </summary>
    public static int closeDoor2;

    /// <summary>
    /// The exit blocker; it registers itself in Awake.
    /// </summary>
    public static GameObject exitOpener;

    /// <summary>
    /// True while the exit is blocked.
    /// </summary>
    public static bool exitActive;

    /// <summary>
    /// Raised by a click on Control5, cleared by ControlOn5 once it has flipped.
    /// </summary>
    public static bool palecBoga;

    /// <summary>
    /// X of the dragged pipe, where Character27 respawns.
    /// </summary>
    public static float pipeXCoord;

    /// <summary>
    /// True while the tank faces left.
    /// </summary>
    public static bool tankFlip;

    /// <summary>
    /// While true, the tank goes back to its spawn point every frame.
    /// </summary>
    public static bool tankDead;

    /// <summary>
    /// Set by the tank once it has gone back to its spawn point.
    /// </summary>
    public static bool tankNotDead;
}
