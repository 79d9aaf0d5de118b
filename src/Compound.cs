/// <summary>
/// Holds one crafting recipe: an output item and count, input item ids with matching required
/// counts in parallel arrays, flags for the required stations, and an optional drawing. A drawingID
/// below zero means no drawing is needed; otherwise the drawing's unlock state is read from
/// GlobalData.drawingArray.
/// </summary>
public class Compound
{
    /// <summary>
    /// The constructors do not set this; CompundTable.AddCompound assigns it as the recipe's index
    /// in its list.
    /// </summary>
    public int id;

    public int itemTo;

    public int itemToCount;

    public int[] itemFromList;

    public int[] itemNeedCountList;

    public bool needCraftingTable;

    public bool needFurnance;

    public bool needOven;

    public int drawingID;

    #region 构造函数
    public Compound()
    {
    }

    public Compound(int itemTo, int itemToCount, int[] itemFromList, int[] itemNeedCountList, bool needCraftingTable, bool needFurnance, bool needOven, int drawingID)
    {
        this.itemFromList = itemFromList;
        this.itemNeedCountList = itemNeedCountList;
        this.itemTo = itemTo;
        this.itemToCount = itemToCount;
        this.needCraftingTable = needCraftingTable;
        this.needFurnance = needFurnance;
        this.needOven = needOven;
        this.drawingID = drawingID;
    }

    /// <summary>
    /// Single-input form: wraps the one input id and count into one-element arrays, so every recipe
    /// is read the same way.
    /// </summary>
    public Compound(int itemTo, int itemToCount, int itemFrom, int itemNeed, bool needCraftingTable, bool needFurnance, bool needOven, int drawingID)
    {
        itemFromList = new int[1]
        {
            itemFrom
        };
        itemNeedCountList = new int[1]
        {
            itemNeed
        };
        this.itemTo = itemTo;
        this.itemToCount = itemToCount;
        this.needCraftingTable = needCraftingTable;
        this.needFurnance = needFurnance;
        this.needOven = needOven;
        this.drawingID = drawingID;
    }
    #endregion
    #region 方法
    /// <summary>
    /// 图纸是否已经解锁
    /// </summary>
    public bool IsDrawingOK()
    {
        if (drawingID >= 0)
            return GlobalData.drawingArray[drawingID].isUnlocked;
        else
            return true;
    }

    public void UnlockDrawing()
    {
        // A negative id has nothing to unlock, so nothing is saved; otherwise the flag is set and
        // GlobalDataFile.SaveData persists it at once.
        if (this.drawingID >= 0)
        {
            GlobalData.drawingArray[drawingID].isUnlocked = true;
            GlobalDataFile.SaveData();
        }
    }
    #endregion
}
