namespace Constant
{
    /// <summary>
    /// The small one-shot effects shown on a creature: hearts when it takes to the player, a cross mark when it is
    /// annoyed, a puff of smoke when its body vanishes.
    /// </summary>
    public enum SimpleEffectType
    {
        Favor,
        Annoying,
        Smoke
    }
}
