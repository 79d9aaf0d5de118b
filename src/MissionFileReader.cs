using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Reads Resources/Mission into the mission tree (MissionController.missionTree). Columns: 0 id, 1 parent ids
/// (# between them, empty for a first mission), 2 type (0 have the items in the package, 1 craft them), 3 item id,
/// 4 amount, 5 description (# for a comma), 6 bonus experience, 7 bonus type (0 coins, 1 gems, else the item id),
/// 8 bonus amount.
/// </summary>
public class MissionFileReader
{
    private const string MISSION_FILE_NAME = "Mission";

    public static bool SetMissionAttribute()
    {
        try
        {
            string[] lines = (Resources.Load(MISSION_FILE_NAME) as TextAsset).text.Trim().Split('\n');
            List<TopologyNode> nodes = new List<TopologyNode>();
            List<string> parentIds = new List<string>();
            for (int i = 1; i < lines.Length; i++)
            {
                string[] row = lines[i].Trim().Split(',');
                Mission mission = new Mission();
                mission.id = int.Parse(row[0]);
                mission.type = (Mission.MissionType)int.Parse(row[2]);
                mission.targetID = int.Parse(row[3]);
                mission.targetAmount = int.Parse(row[4]);
                mission.description = row[5].Replace('#', ',');
                mission.BonusExperience = int.Parse(row[6]);
                mission.BonusType = int.Parse(row[7]);
                mission.BonusAmount = int.Parse(row[8]);
                nodes.Add(new TopologyNode(mission));
                parentIds.Add(row[1].Trim());
            }
            for (int i = 0; i < nodes.Count; i++)
            {
                if (string.IsNullOrEmpty(parentIds[i]))
                {
                    continue;
                }
                foreach (string parentId in parentIds[i].Split('#'))
                {
                    TopologyNode parent = nodes.Find(node => node.mission.id == int.Parse(parentId));
                    if (parent == null)
                    {
                        throw new Exception("Mission " + nodes[i].mission.id + " has an unknown parent " + parentId);
                    }
                    nodes[i].parents.Add(parent);
                    parent.children.Add(nodes[i]);
                }
            }
            MissionController.missionTree = nodes;
        }
        catch (Exception e)
        {
            Debug.LogError(e.Message + "\n" + e.StackTrace);
            return false;
        }
        return true;
    }
}
