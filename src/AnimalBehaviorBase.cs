/*
 * A behavior-tree leaf that keeps the BevInputData given at construction for subclasses, with or
 * without a node precondition passed to the base.
 */
using BehaviorTree;

public class AnimalBehaviorBase : BevNodeTerminal
{
	protected BevInputData bevInputData;

	public AnimalBehaviorBase(BevNode _o_ParentNode, BevInputData _bevInputData) : base(_o_ParentNode)
	{
		this.bevInputData = _bevInputData;
	}

	public AnimalBehaviorBase(BevNode _o_ParentNode, BevInputData _bevInputData, BevNodePrecondition _o_NodePrecondition) : base(_o_ParentNode, _o_NodePrecondition)
	{
		this.bevInputData = _bevInputData;
	}
}
