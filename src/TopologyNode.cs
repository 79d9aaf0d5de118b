using System.Collections.Generic;

/// <summary>
/// A node of the mission tree: its mission becomes active once every parent's mission is finished.
/// </summary>
public class TopologyNode
{
    public Mission mission;
    public List<TopologyNode> parents = new List<TopologyNode>();
    public List<TopologyNode> children = new List<TopologyNode>();

    public TopologyNode(Mission mission)
    {
        this.mission = mission;
    }
}
