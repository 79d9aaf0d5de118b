// Replacement for the behaviour-tree library that the animals' AI is built from.
// A node of the tree. A node with children is a priority selector: each step it runs the first child, in the order
// they were added, that may run.
using System.Collections.Generic;

namespace BehaviorTree
{
    public class BevNode
    {
        protected readonly List<BevNode> childNodes = new List<BevNode>();

        protected readonly List<float> childWeights = new List<float>();

        // The child picked by the last Evaluate, and the child that is running.
        protected BevNode selectedChild;

        protected BevNode activeChild;

        private readonly BevNodePrecondition precondition;

        // The parent is named for the reader only: a node joins its parent through the parent's AddChildNode.
        public BevNode(BevNode parentNode) : this(parentNode, null)
        {
        }

        public BevNode(BevNode parentNode, BevNodePrecondition precondition)
        {
            this.precondition = precondition;
        }

        public void AddChildNode(BevNode node)
        {
            AddChildNode(node, 1f);
        }

        public void AddChildNode(BevNode node, float weight)
        {
            childNodes.Add(node);
            childWeights.Add(weight);
        }

        // Whether the node may run this step. Called before each Tick; a node with children picks the child to run.
        public bool Evaluate(object input)
        {
            return (precondition == null || precondition.Evaluate(input)) && _DoEvaluate(input);
        }

        // Runs the node one step.
        public BevRunningStatus Tick(object input, object output)
        {
            return _DoTick(input, output);
        }

        protected virtual bool _DoEvaluate(object input)
        {
            selectedChild = null;
            for (int i = 0; i < childNodes.Count; i++)
            {
                if (childNodes[i].Evaluate(input))
                {
                    selectedChild = childNodes[i];
                    return true;
                }
            }
            return false;
        }

        protected virtual BevRunningStatus _DoTick(object input, object output)
        {
            if (selectedChild != activeChild)
            {
                if (activeChild != null)
                {
                    activeChild._DoTransition(input);
                }
                activeChild = selectedChild;
            }
            if (activeChild == null)
            {
                return BevRunningStatus.k_BRS_Finish;
            }
            BevRunningStatus status = activeChild.Tick(input, output);
            if (status == BevRunningStatus.k_BRS_Finish)
            {
                activeChild = null;
                selectedChild = null;
            }
            return status;
        }

        // Leaves the node: whatever runs below it is stopped.
        protected virtual void _DoTransition(object input)
        {
            if (activeChild != null)
            {
                activeChild._DoTransition(input);
            }
            activeChild = null;
            selectedChild = null;
        }
    }
}
