/*
 * Singleton table of item icon names and shop prices, built once in Awake from the serialized
 * textureIDEntrys. Each entry's sprite name goes into an array indexed directly by item id. Each
 * entry's Prices and count are overwritten according to category, and the categories are fixed id
 * lists checked by the is...Pack methods. forIndexById does a linear search by id, and both price
 * getters read from the same entries.
 */
using UnityEngine;

public class UIItemIconFactory : MonoInstance<UIItemIconFactory>
{
    public TextureIDEntry[] textureIDEntrys;
    public string[] spriteNames;
    private void Awake()
    {
        base.Awake();
        // Ids are used as direct array indexes, so every entry id must lie in 0..1023 or Awake
        // throws.
        this.spriteNames = new string[1024];
        for (int i = 0; i < this.textureIDEntrys.Length; i++)
        {
            this.spriteNames[this.textureIDEntrys[i].id] = this.textureIDEntrys[i].spriteName;
           
            
            if (this.textureIDEntrys[i].id == 194)
            {
                 this.spriteNames[this.textureIDEntrys[i].id] = this.textureIDEntrys[i].spriteName;
            }
            
            // Prices by category are item 1, flower 2, food 2, furniture 3 and tool 3; count
            // becomes 1, and ids in no category keep their serialized values. Example: id 194 lies
            // outside isItemPack's range and its short list, and it is neither flower nor food,
            // but it is listed as furniture, so it gets price 3.
            if (isItemPack(this.textureIDEntrys[i].id))
            {
                this.textureIDEntrys[i].Prices = 1;
                this.textureIDEntrys[i].count = 1;
            }
            else if (isFlowerPack(this.textureIDEntrys[i].id))
            {
                this.textureIDEntrys[i].Prices = 2;
                this.textureIDEntrys[i].count = 1;
            }
            else if (isFoodPack(this.textureIDEntrys[i].id))
            {
                this.textureIDEntrys[i].Prices = 2;
                this.textureIDEntrys[i].count = 1;
            }
            else if (isFurnaturePack(this.textureIDEntrys[i].id))
            {
                this.textureIDEntrys[i].Prices = 3;
                this.textureIDEntrys[i].count = 1;
            }
            else if (isToolPack(this.textureIDEntrys[i].id))
            {
                this.textureIDEntrys[i].Prices = 3;
                this.textureIDEntrys[i].count = 1;
            }
        }
    }

    /// <summary>
    /// Returns the first position holding this id, or -1 when none does.
    /// </summary>
    public int forIndexById(int id)
    {
        for (int i = 0; i < this.textureIDEntrys.Length; i++)
        {
            if (this.textureIDEntrys[i].id == id)
            {
                return i;
            }
        }
        return -1;
    }

    public int forPriceByid(int id)
    {
        // An id not in the table gives index -1, which throws IndexOutOfRangeException.
        return this.textureIDEntrys[this.forIndexById(id)].Prices;
    }

    public int forPriceByIndex(int index)
    {
        return this.textureIDEntrys[index].Prices;
    }

    public bool isFlowerPack(int itemID)
    {
        if ((itemID != 42) && (itemID != 8) && (itemID != 41) && (itemID != 26) && (itemID != 25)
            && (itemID != 206) && (itemID != 207) && (itemID != 208) && (itemID != 23) && (itemID != 38)
            && (itemID != 209) && (itemID != 210) && (itemID != 24) && (itemID != 39) && (itemID != 211)
            && (itemID != 212) && (itemID != 213) && (itemID != 214) && (itemID != 215) && (itemID != 216)
            && (itemID != 49) && (itemID != 34) && (itemID != 40) && (itemID != 43) && (itemID != 217)
            && (itemID != 218) && (itemID != 219))
        {
            return false;
        }
        return true;
        
    }

    public bool isFoodPack(int itemID)
    {
        if ((itemID != 282) && (itemID != 284) && (itemID != 12) && (itemID != 322)
            && (itemID != 319) && (itemID != 320) && (itemID != 321) && (itemID != 346)
            && (itemID != 306) && (itemID != 345) && (itemID != 290) && (itemID != 316))
        {
            return false;
        }
        return true;
    }

    public bool isFurnaturePack(int itemID)
    {
        if ((itemID != 9) && (itemID != 244) && (itemID != 186) && (itemID != 187) && (itemID != 188)
            && (itemID != 245) && (itemID != 11) && (itemID != 239) && (itemID != 189) && (itemID != 190)
            && (itemID != 247) && (itemID != 191) && (itemID != 193) && (itemID != 194) && (itemID != 195)
            && (itemID != 196) && (itemID != 192) && (itemID != 198) && (itemID != 200) && (itemID != 202)
            && (itemID != 203))
        {
            return false;
        }
        return true;
    }

    public bool isItemPack(int itemID)
    {
        // 0x3a..0xc0 covers ids 58 to 192 inclusive; ids outside that range qualify only through
        // the short list. In both cases an id in the flower, food or furniture set is rejected:
        // 100 is an item pack, but 186 (furniture) is not.
        if ((itemID < 0x3a) || (itemID > 0xc0))
        {
            if ((itemID != 1) && (itemID != 5) && (itemID != 4) && (itemID != 6) && (itemID != 16)
                && (itemID != 33) && (itemID != 44) && (itemID != 45) && (itemID != 36))
            {
                return false;
            }
        }
        if (isFlowerPack(itemID))
        {
            return false;
        }
        if (isFoodPack(itemID))
        {
            return false;
        }
        if (isFurnaturePack(itemID))
        {
            return false;
        }
        return true;
        
    }

    public bool isToolPack(int itemID)
    {
        // Compares against ids read from the Item definitions at call time, not fixed numbers.
        if ((itemID != Item.woodSword.id) && (itemID != Item.darkIronPickaxe.id))
        {
            return false;
        }
        return true;
    }
}
