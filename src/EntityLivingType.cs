/// <summary>
/// Which spawn list of a biome a creature belongs to: peaceful animals or monsters.
/// </summary>
public enum EntityLivingType
{
    Animal,
    Monster
}
