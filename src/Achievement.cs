/*
 * Holds what every achievement shares: its name, a description format, one type parameter, and
 * per-tier arrays of target amounts, reward money types and bonus amounts. Subclasses decide
 * completion, progress and progress text through the three abstract methods, and Level changes
 * only through SetLevel or direct assignment.
 */
using System.Text;

/// <summary>
/// An achievement with three tiers: Level is the number of tiers already claimed.
/// </summary>
public abstract class Achievement
{
    public string name;
    public string descriptionFormat;
    public int typeParam;
    public int[] amountParamArray;
    public MoneyType[] moneyTypeArray;
    public int[] bonusAmountArray;
    public int Level;
    public StringBuilder progressString = new StringBuilder();

    /// <summary>
    /// The arrays are stored as passed, not copied, so later changes to the caller's arrays show
    /// here too.
    /// </summary>
    public Achievement(string name, string descriptionFormat, int typeParam, int[] amountParamArray, MoneyType[] moneyTypeArray, int[] bonusAmountArray)
    {
        this.name = name;
        this.descriptionFormat = descriptionFormat;
        this.typeParam = typeParam;
        this.amountParamArray = amountParamArray;
        this.moneyTypeArray = moneyTypeArray;
        this.bonusAmountArray = bonusAmountArray;
    }

    /// <summary>
    /// Stores the value without any range check.
    /// </summary>
    public void SetLevel(int value)
    {
        Level = value;
    }

    public abstract bool CheckComplete();

    public abstract float GetProgress();

    public abstract string GetProgressStr();
}
