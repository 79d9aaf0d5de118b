// Replacement for the behaviour-tree library that the animals' AI is built from.
// A leaf that does the work: entered when it starts, executed each step until it reports k_BRS_Finish, and exited
// when it finishes or is left.
namespace BehaviorTree
{
    public class BevNodeTerminal : BevNode
    {
        private bool isRunning;

        public BevNodeTerminal(BevNode parentNode) : base(parentNode)
        {
        }

        public BevNodeTerminal(BevNode parentNode, BevNodePrecondition precondition) : base(parentNode, precondition)
        {
        }

        protected override bool _DoEvaluate(object input)
        {
            return true;
        }

        protected virtual void _DoEnter(object input)
        {
        }

        protected virtual BevRunningStatus _DoExecute(object input, object output)
        {
            return BevRunningStatus.k_BRS_Finish;
        }

        protected virtual void _DoExit(object input, BevRunningStatus exitStatus)
        {
        }

        protected override BevRunningStatus _DoTick(object input, object output)
        {
            if (!isRunning)
            {
                _DoEnter(input);
                isRunning = true;
            }
            BevRunningStatus status = _DoExecute(input, output);
            if (status == BevRunningStatus.k_BRS_Finish)
            {
                isRunning = false;
                _DoExit(input, status);
            }
            return status;
        }

        // Left while still executing, e.g. when a node of higher priority takes over.
        protected override void _DoTransition(object input)
        {
            if (isRunning)
            {
                isRunning = false;
                _DoExit(input, BevRunningStatus.k_BRS_Executing);
            }
        }
    }
}
