using UnityEngine;

/// <summary>
/// The creature prefabs of the game scene, one for each AnimalType (prefabs[i] is the prefab of AnimalType i). Each
/// prefab carries the EntityLiving (or subclass) component of its creature.
/// </summary>
public class PrefabListFacade : MonoBehaviour
{
    public GameObject[] prefabs;

    /// <summary>
    /// A new copy of the prefab of animal type i, hung under this object.
    /// </summary>
    public GameObject Instantiate(int i)
    {
        return NGUITools.AddChild(gameObject, prefabs[i]);
    }
}
