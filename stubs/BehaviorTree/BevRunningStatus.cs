// Replacement for the behaviour-tree library that the animals' AI is built from.
// What a node reports after a step.
namespace BehaviorTree
{
    public enum BevRunningStatus
    {
        k_BRS_Executing,
        k_BRS_Finish
    }
}
