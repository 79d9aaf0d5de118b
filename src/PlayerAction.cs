/// <summary>
/// An action the player has just carried out.
/// </summary>
public enum PlayerAction
{
    Attack,
    Jump
}
