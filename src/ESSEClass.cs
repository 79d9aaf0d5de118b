/// <summary>
/// An entity that EsseFactory makes by id: every creature is one. entityID is the id of its kind, the same number as
/// its AnimalType (the id that the biome spawn lists, the dungeons and the chunk saves name it by).
/// </summary>
public class ESSEClass : Entity
{
    public int entityID;
}
