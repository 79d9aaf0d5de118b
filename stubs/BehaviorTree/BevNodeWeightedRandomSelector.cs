// Replacement for the behaviour-tree library that the animals' AI is built from.
// A selector that picks one of the children that may run at random, in proportion to their weights, and keeps
// running it while it goes on.
using System.Collections.Generic;

namespace BehaviorTree
{
    public class BevNodeWeightedRandomSelector : BevNode
    {
        private readonly List<int> candidates = new List<int>();

        public BevNodeWeightedRandomSelector(BevNode parentNode) : base(parentNode)
        {
        }

        protected override bool _DoEvaluate(object input)
        {
            if (activeChild != null && activeChild.Evaluate(input))
            {
                selectedChild = activeChild;
                return true;
            }
            selectedChild = null;
            candidates.Clear();
            float totalWeight = 0f;
            for (int i = 0; i < childNodes.Count; i++)
            {
                if (childWeights[i] > 0f && childNodes[i].Evaluate(input))
                {
                    candidates.Add(i);
                    totalWeight += childWeights[i];
                }
            }
            if (candidates.Count == 0)
            {
                return false;
            }
            float pick = UnityEngine.Random.Range(0f, totalWeight);
            for (int i = 0; i < candidates.Count; i++)
            {
                pick -= childWeights[candidates[i]];
                if (pick < 0f || i == candidates.Count - 1)
                {
                    selectedChild = childNodes[candidates[i]];
                    break;
                }
            }
            return true;
        }
    }
}
