/// <summary>
/// The wrecked tank: the only Unit that Control8 and ControlOn8 react to.
/// </summary>
public class DeadTank : Unit
{
}
