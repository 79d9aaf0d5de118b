// Replacement for the behaviour-tree library that the animals' AI is built from.
// A test that a node must pass before it may run.
namespace BehaviorTree
{
    public abstract class BevNodePrecondition
    {
        // Each of the game's preconditions declares its test as its own public bool ExternalCondition(object input).
        public bool Evaluate(object input)
        {
            return ((dynamic)this).ExternalCondition(input);
        }
    }
}
