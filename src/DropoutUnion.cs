/*
 * Pairs an item id with its chance, in percent, of being dropped. It is marked serializable and
 * can be built empty or with both values.
 */
using System;

[Serializable]
public class DropoutUnion
{
    /// <summary>
    /// 物品id
    /// </summary>
    public int id;

    /// <summary>
    /// 掉落几率
    /// </summary>
    public int probabilityPercentage;

    public DropoutUnion()
    {
    }

    public DropoutUnion(int id, int probabilityPercentage)
    {
        this.id = id;
        this.probabilityPercentage = probabilityPercentage;
    }
}
