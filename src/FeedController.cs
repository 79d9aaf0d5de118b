using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// What a mount eats: the foods it accepts. Eating one raises its favour by the food's favour increase
/// (Item_Basic column 5), up to its maximum.
/// </summary>
public class FeedController
{
    public List<int> foodIDList;

    private TamedEntity tamedEntity;

    public FeedController(TamedEntity tamedEntity, List<int> foodIDList)
    {
        this.tamedEntity = tamedEntity;
        this.foodIDList = foodIDList;
    }

    /// <summary>
    /// Gives the mount one food; false if it does not eat that or its favour is already full.
    /// </summary>
    public bool Feed(int foodID)
    {
        if (!foodIDList.Contains(foodID) || tamedEntity.summoningFavorability >= tamedEntity.maxSummoningFavorability)
        {
            return false;
        }
        tamedEntity.summoningFavorability = Mathf.Min(tamedEntity.maxSummoningFavorability, tamedEntity.summoningFavorability + Item.GetItemProperty(foodID).summoningFavorInc);
        return true;
    }
}
