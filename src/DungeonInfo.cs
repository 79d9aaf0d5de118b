/*
 * Holds one dungeon's settings: biome and monster ids, a level limit, a description and colour,
 * guaranteed items as id-count pairs, chance-based drops with a separate list of unique drop ids,
 * a coin reward, and the floats healthRadio, damageRadio and defenseRadio.
 */
using System.Collections.Generic;
using UnityEngine;

public class DungeonInfo
{
    public struct ItemUnion
    {
        public int id;

        public int count;

        public ItemUnion(int id, int count)
        {
            this.id = id;
            this.count = count;
        }
    }

    public int biomeID;

    public int monsterID;

    public int levelLimit;

    /// <summary>
    /// 副本的描述
    /// </summary>
    public string description;

    public Color color;

    /// <summary>
    /// 必定获得的物品
    /// </summary>
    public List<ItemUnion> consumableItems;

    /// <summary>
    /// 有一定几率掉落的物品
    /// </summary>
    public List<DropoutUnion> dropoutItems;

    public List<int> uniqueDropoutItemIDs;

    public int coinRewards;

    public float healthRadio;

    public float damageRadio;

    public float defenseRadio;
}
