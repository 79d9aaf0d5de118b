/*
 * Rewrites extraDescription with NGUI colour tags, showing the current damage and, when the next
 * damage differs, the signed change. For example, 10 then 12 gives [00ffb4]Damage: 10[f4e200]+2,
 * while a next value of 0 leaves the description empty.
 */
using UnityEngine;

public class EnhanceNode : NodeCombat
{
    public override void ChangeExtraDescription()
    {
        extraDescription.Length = 0;
        float current = GetDamage();
        float next = GetNextDamage();
        if (next != 0f)
        {
            extraDescription.Append("[00ffb4]Damage: ");
            extraDescription.Append(current);
            if (next != current)
            {
                float difference = next - current;
                if (difference > 0f)
                {
                    extraDescription.Append("[f4e200]+");
                }
                else
                {
                    extraDescription.Append("[ff0000]-");
                }
                extraDescription.Append(Mathf.Abs(difference));
            }
        }
    }
}
