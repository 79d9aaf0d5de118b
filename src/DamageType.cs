/// <summary>
/// Where a hit comes from.
/// </summary>
public enum DamageType
{
    Entity
}
