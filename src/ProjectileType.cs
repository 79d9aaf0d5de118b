/// <summary>
/// What can be shot: the player's magic (fireball, ice lance, arcana) and the monsters' projectiles.
/// </summary>
public enum ProjectileType
{
    Fireball,
    IceLance,
    Arcana,
    HagMagic,
    Poison,
    Vampire,
    DragonFireBall
}
