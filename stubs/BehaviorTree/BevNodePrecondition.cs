// Replacement for the behaviour-tree library that the animals' AI is built from.
// A test that a node must pass before it may run.
namespace BehaviorTree
{
    public abstract class BevNodePrecondition
    {
        public bool Evaluate(object input)
        {
            return ExternalCondition(input);
        }

        public abstract bool ExternalCondition(object input);
    }
}
