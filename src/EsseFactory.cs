using System;
using LibNbt.Tags;
using UnityEngine;

/// <summary>
/// Makes the creatures by id. An entity id is the number of an AnimalType, and of its prefab in the PrefabListFacade:
/// GetEntityByID gives that prefab's creature as the pattern of its kind (its type, health, ...). The creatures of a
/// chunk save are asked of AnimalCreator (made at its next update), and those of a chunk that is unloaded go back to
/// its pools.
/// </summary>
public class EsseFactory : MonoInstance<EsseFactory>
{
    // A creature that was saved tamed comes back tamed for sure.
    private const int TAMED_PROBABILITY = 100;

    public PrefabListFacade prefabListFacade;

    private void Awake()
    {
        base.Awake();
        for (int i = 0; i < prefabListFacade.prefabs.Length; i++)
        {
            EntityLiving entity = prefabListFacade.prefabs[i].GetComponent<EntityLiving>();
            entity.entityID = i;
            entity.animalType = (AnimalType)i;
        }
    }

    /// <summary>
    /// The pattern creature of the kind entityID: the creature of its prefab, which is never in the world itself.
    /// </summary>
    public ESSEClass GetEntityByID(int entityID)
    {
        return prefabListFacade.prefabs[entityID].GetComponent<EntityLiving>();
    }

    /// <summary>
    /// Asks AnimalCreator for the creature that a chunk save holds (see EntityLiving.GetNbtData).
    /// </summary>
    public void CreateEntityFromNbtCompound(NbtCompound entityNbt)
    {
        EntityLiving pattern = GetEntityByID(entityNbt.Get<NbtInt>("id").Value) as EntityLiving;
        Vector3 position = new Vector3(GetFloat(entityNbt, "x"), GetFloat(entityNbt, "y"), GetFloat(entityNbt, "z"));
        Quaternion rotation = Quaternion.Euler(0f, GetFloat(entityNbt, "yaw"), 0f);
        float health = GetFloat(entityNbt, "health");
        int lastTimeTick = entityNbt.Get<NbtInt>("lastTimeTick").Value;
        BuffType buffType = (BuffType)entityNbt.Get<NbtInt>("buff").Value;
        int buffLevel = entityNbt.Get<NbtInt>("buffLevel").Value;
        float buffPassedTime = GetFloat(entityNbt, "buffTime");
        Vector3i centerAxis = new Vector3i(entityNbt.Get<NbtInt>("axisX").Value, entityNbt.Get<NbtInt>("axisY").Value, entityNbt.Get<NbtInt>("axisZ").Value);
        AnimalCreateRequest request;
        if (entityNbt.Get<NbtInt>("tamed").Value != 0)
        {
            request = new AnimalCreateRequest(pattern.animalType, position, rotation, health, lastTimeTick, GetFloat(entityNbt, "favorability"), TAMED_PROBABILITY, buffType, buffLevel, buffPassedTime, centerAxis);
        }
        else
        {
            request = new AnimalCreateRequest(pattern.animalType, position, rotation, health, lastTimeTick, buffType, buffLevel, buffPassedTime, centerAxis);
        }
        MonoInstance<AnimalCreator>.instance.AddCreateRequest(request);
    }

    /// <summary>
    /// Takes a creature out of its chunk's save and sends it back to its pool.
    /// </summary>
    public void Recycle(Entity entity)
    {
        entity.SetUnsaved();
        MonoInstance<AnimalCreator>.instance.Recycle(entity as EntityLiving);
    }

    // The saves have no float tag: a float is kept as the int with the same bits.
    private static float GetFloat(NbtCompound compound, string name)
    {
        return BitConverter.Int32BitsToSingle(compound.Get<NbtInt>(name).Value);
    }
}
