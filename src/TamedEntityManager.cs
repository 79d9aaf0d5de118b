using UnityEngine;

/// <summary>
/// The mounts the player can own, one for each row of Animal_Feeding in the order of GlobalData.mountUnlockArray,
/// and the summoning of the chosen one: for favour, it comes to the player and the player gets on.
/// </summary>
public class TamedEntityManager
{
    public TamedEntity[] entitiesCanBeTamed = new TamedEntity[GlobalData.mountUnlockArray.Length];

    /// <summary>
    /// The mount that Summon calls (the one ticked in the mount tab).
    /// </summary>
    public int summonIndex;

    // The creature last summoned; it stays where the player got off until it is summoned again.
    private EntityLiving summonedEntity;

    public void Summon()
    {
        TamedEntity tamedEntity = entitiesCanBeTamed[summonIndex];
        bool isUnlocked = tamedEntity.isUnlocked || GlobalData.mountUnlockArray[summonIndex];
        if (!isUnlocked || tamedEntity.summoningFavorability < tamedEntity.summoningSucceedFavorability)
        {
            MonoInstance<AudioManager>.instance.PlayButtonError();
            return;
        }
        S_EssePlayer player = MonoInstance<World>.instance.obleTro_Man;
        float favorCost = tamedEntity.summoningFavorDec;
        if (summonedEntity != null && summonedEntity.gameObject.activeSelf && summonedEntity.isTamed && summonedEntity.entityID == tamedEntity.id)
        {
            // The farther the mount has to come, the more favour it costs.
            favorCost += tamedEntity.summoningFavorDecPerMeter * Vector3.Distance(summonedEntity.pos, player.pos);
            summonedEntity.pos = player.pos;
        }
        else
        {
            EntityLiving prototype = MonoInstance<EsseFactory>.instance.GetEntityByID(tamedEntity.id) as EntityLiving;
            summonedEntity = MonoInstance<AnimalCreator>.instance.Create(new AnimalCreateRequest(prototype.animalType, player.pos, player.transform.rotation, prototype.maxHealth, prototype.lastTimeTick));
            summonedEntity.isTamed = true;
        }
        tamedEntity.summoningFavorability = Mathf.Max(0f, tamedEntity.summoningFavorability - favorCost);
        player.Mount(summonedEntity, true);
    }
}
