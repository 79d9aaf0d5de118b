/// <summary>
/// Whether the player is walking (gravity on) or flying.
/// </summary>
public enum PlayerFlyState
{
    nofly,
    fly
}
