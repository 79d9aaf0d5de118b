/// <summary>
/// A timed status that a creature can be under.
/// </summary>
public enum BuffType
{
    None,
    Sleep
}
