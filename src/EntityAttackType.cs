/// <summary>
/// The attack a creature is in the middle of (none, a melee hit, a rage charge or a projectile).
/// </summary>
public enum EntityAttackType
{
    None,
    Normal,
    Rage,
    Projectile
}
