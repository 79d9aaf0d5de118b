/// <summary>
/// A dungeon boss: a creature whose health, damage and defense a dungeon scales by its ratios (ResetByRadio), and
/// that drops the dungeon's rewards. Coming out of the pool again, it has its prefab's strength back.
/// </summary>
public class EntityBoss : EntityLiving
{
    // The prefab's strength, that the dungeon's ratios scale.
    private float baseMaxHealth;
    private float baseDamage;
    private float baseDefense;

    protected override void Awake()
    {
        base.Awake();
        baseMaxHealth = maxHealth;
        baseDamage = damage;
        baseDefense = defense;
    }

    public override void Reset()
    {
        maxHealth = baseMaxHealth;
        damage = baseDamage;
        defense = baseDefense;
        base.Reset();
    }

    public void ResetByRadio(float healthRadio, float damageRadio, float defenseRadio)
    {
        maxHealth = baseMaxHealth * healthRadio;
        damage = baseDamage * damageRadio;
        defense = baseDefense * defenseRadio;
        SetHealth(maxHealth);
    }
}
