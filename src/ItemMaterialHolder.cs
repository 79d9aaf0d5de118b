using System;
using UnityEngine;

/// <summary>
/// Where each item's picture lies in the item atlas, for the meshes of held and dropped items (the item-side sibling
/// of BlockMaterialHolder): obleTro_ItemUV_Array is set in the scene, itemUVIndex maps an item id to
/// its entry (items without an entry use the first).
/// </summary>
public class ItemMaterialHolder : MonoInstance<ItemMaterialHolder>
{
    [Serializable]
    public class ItemUV
    {
        public int id;
        public Rect uv;
    }

    public ItemUV[] obleTro_ItemUV_Array;

    public int[] itemUVIndex;

    private void Awake()
    {
        base.Awake();
        // The table is sized for every item id, and ids with no entry stay 0, the first entry. A
        // later entry with the same id wins, and an id at or above MAX_ITEM_COUNT throws.
        itemUVIndex = new int[ItemPackage.MAX_ITEM_COUNT];
        for (int i = 0; i < obleTro_ItemUV_Array.Length; i++)
        {
            itemUVIndex[obleTro_ItemUV_Array[i].id] = i;
        }
    }
}
