/*
 * Static registry of crafting recipes. Init empties it and refills it, either with four fixed
 * recipes in tutorial mode or through ItemFileReader. It then copies every non-null recipe into
 * availableCompounds and into one bucket per output item type. AddCompound numbers each recipe by
 * its list position and keeps the counters, so GetCompund(id) indexes that same list.
 */
using System.Collections.Generic;

public class CompundTable
{
    private static List<Compound> compounds = new List<Compound>();

    public static List<Compound> availableCompounds = new List<Compound>();

    /// <summary>
    /// Init replaces every slot with a fresh list, so references taken before a later Init keep the
    /// old contents.
    /// </summary>
    public static List<Compound>[] typedCompoundList = new List<Compound>[Item.ITEM_TYPE_COUNT];

    /// <summary>
    /// 当前的合成表的可用配方个数
    /// </summary>
    private static int availableCount;

    private static int furnanceCompoundCount;

    public static void AddCompound(Compound c)
    {
        compounds.Add(c);
        // The id equals the zero-based position, so GetCompund(c.id) returns c until the next Init
        // clears the list.
        c.id = compounds.Count - 1;
        availableCount++;
        if (c.needFurnance || c.needOven)
        {
            // Recipes that need either a furnace or an oven share this one counter.
            furnanceCompoundCount++;
        }
    }

    public static int GetAvailableCount()
    {
        return availableCount;
    }

    public static Compound GetCompund(int id)
    {
        return compounds[id];
    }

    public static int GetFurnanceCompoundCount()
    {
        return furnanceCompoundCount;
    }

    public static void Init()
    {
        compounds.Clear();
        availableCompounds.Clear();
        availableCount = 0;
        furnanceCompoundCount = 0;
        if (GlobalData.isTutorial)
        {
            // The tutorial recipes all pass drawingID -1, so none of them needs an unlocked
            // drawing.
            AddCompound(new Compound(252, 1, 33, 4, needCraftingTable: false, needFurnance: false, needOven: false, -1));
            AddCompound(new Compound(33, 4, 5, 1, needCraftingTable: false, needFurnance: false, needOven: false, -1));
            AddCompound(new Compound(Item.woodSword.id, 1, new int[2]
            {
                Item.woodStick.id,
                33
            }, new int[2]
            {
                1,
                2
            }, needCraftingTable: true, needFurnance: false, needOven: false, -1));
            AddCompound(new Compound(Item.bread.id, 1, Item.ripeWheat.id, 4, needCraftingTable: false, needFurnance: false, needOven: true, -1));
        }
        else if (!ItemFileReader.SetItemCompound())
        {
            // The failure is only logged; Init still goes on to build the lists from whatever was
            // added.
            UnityEngine.Debug.LogError("Error Occurs when read compound data");
        }
        for (int i = 0; i < typedCompoundList.Length; i++)
        {
            typedCompoundList[i] = new List<Compound>();
        }
        for (int j = 0; j < compounds.Count; j++)
        {
            if (compounds[j] != null)
            {
                availableCompounds.Add(compounds[j]);
                // Output item types above 2 are shifted down one slot, so types 2 and 3 share slot
                // 2, and type 4 goes to slot 3.
                int typeIndex = (int)Item.itemPropertyList[compounds[j].itemTo].itemType;
                if (typeIndex > 2)
                {
                    typeIndex--;
                }
                typedCompoundList[typeIndex].Add(compounds[j]);
            }
        }
    }
}
