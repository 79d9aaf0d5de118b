/*
 * Food-type item property recording how much food level and saturation an item restores and
 * whether it can be eaten. Constructors given food values set isEatable true; the others leave
 * both values at zero and isEatable false. Constructors without a fuel energy argument pass 0 to
 * the base.
 */
using System.Collections.Generic;
public class ItemFoodProperty : ItemCommonProperty
{
    /// <summary>
    ///  아이템의 먹을 수 있는 여부를 저장한다.
    /// </summary>
    public bool isEatable;
    /// <summary>
    ///  아이템이 식욕 수치를 늘리는 양을 정의한다.
    /// </summary>
    public int foodLevelValue;
    /// <summary>
    ///  아이템이 포만감 수치를 늘리는 양을 정의한다.
    /// </summary>
    public float foodSaturationLevelValue;

    public ItemFoodProperty(ItemType itemType, bool isItemFue)
        : base(itemType, isItemFue, 0)
    {
        foodLevelValue = 0;
        foodSaturationLevelValue = 0f;
        isEatable = false;
    }

    public ItemFoodProperty(ItemType itemType, bool isItemFue, int fuelEnergy)
        : base(itemType, isItemFue, fuelEnergy)
    {
        foodLevelValue = 0;
        foodSaturationLevelValue = 0f;
        isEatable = false;
    }

    public ItemFoodProperty(ItemType itemType, bool isItemFue, int foodLevelValue, float foodSaturationLevelValue)
        : base(itemType, isItemFue, 0)
    {
        this.foodLevelValue = foodLevelValue;
        this.foodSaturationLevelValue = foodSaturationLevelValue;
        isEatable = true;
    }

    public ItemFoodProperty(ItemType itemType, bool isItemFue, int fuelEnergy, int foodLevelValue, float foodSaturationLevelValue)
        : base(itemType, isItemFue, fuelEnergy)
    {
        this.foodLevelValue = foodLevelValue;
        this.foodSaturationLevelValue = foodSaturationLevelValue;
        isEatable = true;
    }

    /// <summary>
    ///  아이템의 설명을 설정한다.
    /// </summary>
    public override ItemCommonProperty SetDescription(ItemDescription description)
    {
        // Stores the description, then always replaces its specific list: eatable items get one
        // entry carrying foodLevelValue, others an empty list; returning this lets calls chain.
        this.description = description;

        // 특수한 경우의 내용을 리스트로 만들어서
        List<ItemSpecific> specificList = new List<ItemSpecific>();
        if (isEatable)
        {
            specificList.Add(new ItemSpecific(1, foodLevelValue));
        }
        description.specific = specificList;
        return this;
    }
}
