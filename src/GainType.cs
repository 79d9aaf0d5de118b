/// <summary>
/// The magic that works on the player or on a creature instead of being shot: healing, armour and hypnosis.
/// </summary>
public enum GainType
{
    /// <summary>
    /// The order sets the values: Heal is 0, Defence is 1 and Hypnosis is 2.
    /// </summary>
    Heal,
    Defence,
    Hypnosis
}
