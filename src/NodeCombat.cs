using System.Text;

/// <summary>
/// A node of the magic skill tree: its level and, per level, the damage it deals and the magic it costs. Index 0 of
/// each table is the node not learned yet; extraDescription is the line the skill panel shows under the node.
/// </summary>
public class NodeCombat
{
    public int level;
    public float[] damageList = new float[1];
    public int[] magicCostList = new int[1];
    public StringBuilder extraDescription = new StringBuilder();

    public virtual void ChangeExtraDescription()
    {
        extraDescription.Length = 0;
    }

    public float GetDamage()
    {
        return damageList[level];
    }

    public float GetNextDamage()
    {
        return damageList[Next(damageList.Length)];
    }

    public int GetMagicCost()
    {
        return magicCostList[level];
    }

    public int GetNextMagicCost()
    {
        return magicCostList[Next(magicCostList.Length)];
    }

    // The next level, or the current one when the node is at its top level.
    private int Next(int levelCount)
    {
        return level + 1 < levelCount ? level + 1 : level;
    }
}
