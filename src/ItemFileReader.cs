/*
 * Loads four CSV text assets from Resources and turns their data rows into game tables: items with
 * per-type properties, crafting recipes, drawing costs, and per-material durability and
 * break-speed values. Each public method reads its file the same way. It trims the whole text,
 * splits it on newlines and skips the header row. It then trims and splits each row on commas and
 * parses columns by fixed index. Every method catches any exception, logs its message and stack
 * trace, and returns false. In the item and recipe loaders, rows handled before the failing row
 * stay applied. Only SetItemDrawing skips its work when its target already holds data.
 */
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
///  Item 파일에 관련한 클래스
/// </summary>
public class ItemFileReader
{

    /// <summary>
    /// Resource names passed to Resources.Load, which takes asset paths without the .csv extension.
    /// </summary>
    const string ITEM_BASIC_FILE_NAME = "Item_Basic";
    const string ITEM_COMPOUND_FILE_NAME = "Item_Compound";
    const string ITEM_DRAWING_FILE_NAME = "Item_Drawing";
    const string ITEM_MATERIAL_FILE_NAME = "Item_Material";

    /// <summary>
    ///  Item_Basic.csv 파일에서 아이템 정보와 아이템 성질을 채워 넣는다.
    ///  매 게임 시작 시 한번만 호출한다.
    /// </summary>
    /// <returns>읽기 성공 여부</returns>
    public static bool SetItemBasic()
    {
        // Columns read below: 0 ID, 1 and 3 description texts, 2 price, 4 fuel energy, 5 favor
        // increase, 6 digest speed, 7 ItemType number, then type-specific columns 8 to 13.
        try
        {
            // CSV 파일에서 텍스트를 불러오고
            string[] csvText = (Resources.Load(ITEM_BASIC_FILE_NAME) as TextAsset).text.Trim().Split('\n');

            // 첫 번째 줄은 헤더 정보이기 때문에 index = 1부터 읽음
            for (int i = 1; i < csvText.Length; i++)
            {
                // Trimming each row strips a trailing carriage return left by CRLF line endings;
                // blank cells come back as empty strings, which the IsNullOrEmpty checks treat as
                // absent.
                string[] csvRow = csvText[i].Trim().Split(',');
                int itemID = int.Parse(csvRow[0]);
                ItemType itemType = (ItemType)int.Parse(csvRow[7]);

                Item itemData = Item.itemList[itemID];

                // itemList에 아직 데이터가 없으면 Item 객체를 새로 만든다.
                if (itemData == null)
                {
                    // A new Item is built only when the slot for this ID is empty; its second
                    // argument is false for ToolWeapons and Armor and true for every other type.
                    itemData = new Item(
                        itemID,
                        (itemType != ItemType.ToolWeapons && itemType != ItemType.Armor) ? true : false
                        );
                }

                // 가격이 있는 아이템이라면 가격 정보 설정
                if (!string.IsNullOrEmpty(csvRow[2]))
                    itemData.SetPrice(int.Parse(csvRow[2]));

                // 아래 Property들은 특수한 경우에 따라 다른 양식으로 객체가 생성될 수 있으므로, 미리 값을 가져온다.
                bool isItemFuel = !string.IsNullOrEmpty(csvRow[4]);
                // Fuel energy stays 0 when column 4 is blank; any non-empty cell also marks the
                // item as fuel, so a cell holding 0 gives a fuel item with zero energy.
                int fuelEnergy = 0;

                if (isItemFuel)
                    fuelEnergy = int.Parse(csvRow[4]);

                int favorIncrease = 0, digestSpeed = 0;
                if (!string.IsNullOrEmpty(csvRow[5]))
                    favorIncrease = int.Parse(csvRow[5]);
                if (!string.IsNullOrEmpty(csvRow[6]))
                    digestSpeed = int.Parse(csvRow[6]);

                //ItemType에 기반하여 Item Property 붙이기
                switch (itemType)
                {

                    case ItemType.ToolWeapons:
                    case ItemType.Armor:

                        // Tools and armor must have tool type (8) and material (9) as enum numbers
                        // or int.Parse throws and the load returns false; damage (10) and armor
                        // points (11) default to 0 when blank.
                        ToolType toolType = (ToolType)int.Parse(csvRow[8]);
                        ItemMaterial itemMaterial = (ItemMaterial)int.Parse(csvRow[9]);
                        int damage = 0;
                        int armorPointValue = 0;
                        if (!string.IsNullOrEmpty(csvRow[10]))
                            damage = int.Parse(csvRow[10]);

                        if (!string.IsNullOrEmpty(csvRow[11]))
                            armorPointValue = int.Parse(csvRow[11]);

                        Item.itemPropertyList[itemID] = new ItemToolProperty(itemType, toolType, itemMaterial, damage, armorPointValue);

                        break;

                    case ItemType.Food:

                        int foodLevelValue = 0;
                        if (!string.IsNullOrEmpty(csvRow[12]))
                            foodLevelValue = int.Parse(csvRow[12]);


                        float foodSaturationLevelValue = 0;
                        if (!string.IsNullOrEmpty(csvRow[13]))
                            foodSaturationLevelValue = float.Parse(csvRow[13], CultureInfo.InvariantCulture);

                        // Only both values being zero picks the constructor that leaves the item
                        // not eatable; for example, level 4 with saturation 0 goes through the
                        // eatable constructor.
                        if (foodLevelValue == 0 && foodSaturationLevelValue == 0)
                        {
                            Item.itemPropertyList[itemID] = new ItemFoodProperty(itemType, isItemFuel, fuelEnergy);
                        }
                        else
                        {
                            Item.itemPropertyList[itemID] = new ItemFoodProperty(itemType, isItemFuel, fuelEnergy, foodLevelValue, foodSaturationLevelValue);
                        }

                        break;

                    case ItemType.Blocks:
                    case ItemType.Mis:
                        Item.itemPropertyList[itemID] = new ItemCommonProperty(itemType, isItemFuel, fuelEnergy);
                        break;

                    // Any type number outside the handled cases aborts the load here, so the code
                    // after the switch always finds a property for this ID.
                    default:
                        throw new Exception("Wrong item type");

                }
                // Feed values and the description are applied after the switch so every type gets
                // them; SetDescription is overridden for food, which builds its specific list at
                // this point.
                Item.itemPropertyList[itemID].SetFeedProperty(favorIncrease, digestSpeed);

                // Commas cannot appear inside a cell since they separate columns, so description
                // texts store '#' and it is turned back into ',' here.
                Item.itemPropertyList[itemID].SetDescription(
                    new ItemCommonProperty.ItemDescription(
                        csvRow[1].Replace('#', ','),
                        csvRow[3].Replace('#', ','),
                        null
                        ));

            }
        }
        catch (Exception e)
        {
            Debug.LogError(e.Message + "\n" + e.StackTrace);
            return false;
        }
        return true;
    }

    /// <summary>
    ///  Item_Compound.csv 파일에서 제작법을 읽어옴
    ///  매 게임 시작 시 한번만 호출한다.
    /// </summary>
    /// <returns>읽기 성공 여부</returns>
    public static bool SetItemCompound()
    {
        // Columns: 1 to 3 are workbench, furnace and oven flags where any non-empty cell means
        // required, 4 item ID, 5 item value, 6 and 7 '#'-separated resource IDs and values, 8
        // optional drawing ID.
        try
        {
            // CSV 파일에서 텍스트를 불러오고
            string[] csvText = (Resources.Load(ITEM_COMPOUND_FILE_NAME) as TextAsset).text.Trim().Split('\n');

            // 첫 번째 줄은 헤더 정보이기 때문에 index = 1부터 읽음
            for (int i = 1; i < csvText.Length; i++)
            {
                string[] csvRow = csvText[i].Trim().Split(',');
                bool isWorkbenchNeed, isFurnaceNeed, isOvenNeed;
                int itemID, itemValue;

                isWorkbenchNeed = !string.IsNullOrEmpty(csvRow[1]);
                isFurnaceNeed = !string.IsNullOrEmpty(csvRow[2]);
                isOvenNeed = !string.IsNullOrEmpty(csvRow[3]);

                itemID = int.Parse(csvRow[4]);
                itemValue = int.Parse(csvRow[5]);

                // IDs and values pair by position: '3#5' with '2#1' gives resource 3 with value 2
                // and resource 5 with value 1; lists of different length throw and end the load.
                string[] csvResourceRow = csvRow[6].Trim().Split('#');
                string[] csvResourceValuesRow = csvRow[7].Trim().Split('#');

                if (csvResourceRow.Length != csvResourceValuesRow.Length || csvResourceRow.Length == 0)
                    throw new Exception("Resource count not match");

                // -1 marks a recipe with no drawing.
                int drawingID = -1;
                if (!string.IsNullOrEmpty(csvRow[8]))
                    drawingID = int.Parse(csvRow[8]);
                

                // A single resource uses the scalar Compound constructor; several are parsed into
                // parallel arrays sharing one index for ID and value.
                if (csvResourceRow.Length == 1)
                {
                    CompundTable.AddCompound(new Compound(
                            itemID,
                            itemValue,
                            int.Parse(csvResourceRow[0]),
                            int.Parse(csvResourceValuesRow[0]),
                            isWorkbenchNeed,
                            isFurnaceNeed,
                            isOvenNeed,
                            drawingID
                        ));
                }
                else
                {
                    int[] resource = new int[csvResourceRow.Length];
                    int[] resourceValue = new int[csvResourceRow.Length];
                    for (int j = 0; j < csvResourceRow.Length; j++)
                    {
                        resource[j] = int.Parse(csvResourceRow[j]);
                        resourceValue[j] = int.Parse(csvResourceValuesRow[j]);
                    }

                    CompundTable.AddCompound(new Compound(
                            itemID,
                            itemValue,
                            resource,
                            resourceValue,
                            isWorkbenchNeed,
                            isFurnaceNeed,
                            isOvenNeed,
                            drawingID
                        ));
                }
            }
        }
        catch (Exception e)
        {
            Debug.LogError(e.Message + "\n" + e.StackTrace);
            return false;
        }
        return true;
    }

    /// <summary>
    ///  Item_Drawing.csv 파일에서 드로잉에 필요한 돈 리스트를 읽어옴
    ///  매 게임 시작 시 한번만 호출한다.
    /// </summary>
    /// <returns>읽기 성공 여부</returns>
    public static bool SetItemDrawing()
    {
        //이미 받은 데이터가 없다면 새로 받아온다.
        if (GlobalData.drawingArray == null)
        {
            // Runs only while GlobalData.drawingArray is null; the array is assigned only after
            // every row parses, so a failed load leaves it null and a later call reads the file
            // again.
            try
            {
                // CSV 파일에서 텍스트를 불러오고
                string[] csvText = (Resources.Load(ITEM_DRAWING_FILE_NAME) as TextAsset).text.Trim().Split('\n');
                // One slot per data row with the header excluded, so row i lands at index i - 1;
                // column 1 is a MoneyType number and column 2 the integer stored with it.
                CompoundDrawing[] compoundDrawingArray = new CompoundDrawing[csvText.Length - 1];

                // 첫 번째 줄은 헤더 정보이기 때문에 index = 1부터 읽음
                for (int i = 1; i < csvText.Length; i++)
                {
                    string[] csvRow = csvText[i].Trim().Split(',');
                    compoundDrawingArray[i - 1] 
                        = new CompoundDrawing((MoneyType)int.Parse(csvRow[1]), int.Parse(csvRow[2]));

                }
                GlobalData.drawingArray = compoundDrawingArray;
            }
            catch (Exception e)
            {
                Debug.LogError(e.Message + "\n" + e.StackTrace);
                return false;
            }
        }
        return true;
    }

    /// <summary>
    ///  Item_Material.csv 파일에서 아이템 재료별 내구도, 블럭 파괴 속도 상승치를 읽어옴
    ///  매 게임 시작 시 한번만 호출한다.
    /// </summary>
    /// <returns>읽기 성공 여부</returns>
    public static bool SetItemMaterial()
    {
        try
        {
            // CSV 파일에서 텍스트를 불러오고
            string[] csvText = (Resources.Load(ITEM_MATERIAL_FILE_NAME) as TextAsset).text.Trim().Split('\n');
            // Fixed sizes: the first ten data rows fill durability and only the first six also
            // give a break-speed value from column 2; an eleventh data row indexes past the array,
            // throws and makes the method return false.
            int[] durabilityOfMaterial = new int[10];
            float[] speedUpOfMaterial = new float[6];

            // 첫 번째 줄은 헤더 정보이기 때문에 index = 1부터 읽음
            for (int i = 1; i < csvText.Length; i++)
            {
                string[] csvRow = csvText[i].Trim().Split(',');

                // 내구도 입력
                durabilityOfMaterial[i - 1] = int.Parse(csvRow[1]);

                // 파괴속도 상승치 입력(돌, 철, 다이아, 금, 벽돌, 이끼벽돌)
                if (i < 7)
                    speedUpOfMaterial[i - 1] = float.Parse(csvRow[2], CultureInfo.InvariantCulture);

            }

            // Both tables are handed over only after the loop finishes, so on any parse failure
            // neither setter is called.
            ItemToolProperty.SetDurability(durabilityOfMaterial);
            BlockRemover.SetMaterialSpeedUp(speedUpOfMaterial);
        }
        catch (Exception e)
        {
            Debug.LogError(e.Message + "\n" + e.StackTrace);
            return false;
        }
        return true;
    }
}
