/// <summary>
/// A mount the player can own (one row of Animal_Feeding): the creature's entity id, its price, whether the player
/// has it, and its favour towards the player, which feeding raises and each summon spends.
/// </summary>
public class TamedEntity
{
    public int id;
    public int price;
    public MoneyType moneyType;
    public bool isUnlocked;
    public float summoningFavorability;
    public int maxSummoningFavorability;
    /// <summary>
    /// The favour the mount needs to come when summoned.
    /// </summary>
    public int summoningSucceedFavorability;
    /// <summary>
    /// The favour a summon costs.
    /// </summary>
    public float summoningFavorDec;
    /// <summary>
    /// The favour a summon costs besides, for each meter the mount has to come.
    /// </summary>
    public float summoningFavorDecPerMeter;
    public FeedController feedController;
}
