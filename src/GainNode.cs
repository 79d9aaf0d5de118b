/*
 * Rebuilds the node's extra description to show the current magic cost and, when the next cost
 * differs, the signed change, using inline colour tags.
 */
using UnityEngine;

public class GainNode : NodeCombat {
    public override void ChangeExtraDescription() {
        this.extraDescription.Length = 0;
        int magicCost = this.GetMagicCost();
        int nextMagicCost = this.GetNextMagicCost();
        // A next cost of 0 leaves the description empty.
        if (nextMagicCost != 0) {
            this.extraDescription.Append("[00ffb4]Cost: ");
            this.extraDescription.Append(magicCost);
            if (magicCost != nextMagicCost) {
                int difference = nextMagicCost - magicCost;
                // For example, cost 10 and next cost 14 give "Cost: 10+4" with the plus in red; a
                // next cost of 7 gives "Cost: 10-3".
                if (difference > 0) {
                    this.extraDescription.Append("[ff0000]+");
                } else {
                    this.extraDescription.Append("[f4e200]-");
                }
                this.extraDescription.Append(Mathf.Abs(difference));
            }
        }
    }
}
