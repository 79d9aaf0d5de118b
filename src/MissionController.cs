using System.Collections.Generic;
using LibNbt.Tags;

/// <summary>
/// Runs the quests of the mission tree: a quest begins when every quest before it is finished, the player is told
/// when it begins and when it is completed, and claiming it (Mission.OnFinish) lets the next ones begin. The world's
/// save keeps which quests are finished or under way.
/// </summary>
public class MissionController : MonoInstance<MissionController>
{
    /// <summary>
    /// Every node of the mission tree (MissionFileReader).
    /// </summary>
    public static List<TopologyNode> missionTree;

    public List<TopologyNode> ActivedMission = new List<TopologyNode>();

    // The quests under way that the player has been told are completed.
    private List<Mission> announcedCompleted = new List<Mission>();

    /// <summary>
    /// Takes up the quests where the save left them (savedMissions from GetNbtData, or null for a new world) and
    /// begins those whose turn it is.
    /// </summary>
    public void Initialize(NbtList savedMissions)
    {
        ActivedMission.Clear();
        announcedCompleted.Clear();
        if (savedMissions != null)
        {
            for (int i = 0; i < savedMissions.Tags.Count; i++)
            {
                NbtCompound saved = savedMissions.Get<NbtCompound>(i);
                TopologyNode node = FindNode(saved.Get<NbtInt>("id").Value);
                if (node == null)
                {
                    continue;
                }
                node.mission.isFinished = saved.Get<NbtInt>("finished").Value != 0;
                if (saved.Get<NbtInt>("active").Value != 0)
                {
                    node.mission.baseCount = saved.Get<NbtInt>("base").Value;
                    ActivedMission.Add(node);
                }
            }
        }
        BeginReadyMissions();
    }

    public NbtList GetNbtData()
    {
        NbtList list = new NbtList("missions", new NbtTag[0], NbtTagType.TAG_Compound);
        for (int i = 0; i < missionTree.Count; i++)
        {
            Mission mission = missionTree[i].mission;
            NbtCompound saved = new NbtCompound();
            saved.Tags.Add(new NbtInt("id", mission.id));
            saved.Tags.Add(new NbtInt("finished", mission.isFinished ? 1 : 0));
            saved.Tags.Add(new NbtInt("active", ActivedMission.Contains(missionTree[i]) ? 1 : 0));
            saved.Tags.Add(new NbtInt("base", mission.baseCount));
            list.Tags.Add(saved);
        }
        return list;
    }

    /// <summary>
    /// The quest was claimed: it leaves the list and the quests waiting for it may begin.
    /// </summary>
    public void OnMissionFinished(Mission mission)
    {
        ActivedMission.RemoveAll(node => node.mission == mission);
        announcedCompleted.Remove(mission);
        BeginReadyMissions();
        MonoInstance<GameSceneController>.instance.uiPause.RefreshQuests();
        MonoInstance<GameSceneController>.instance.uiPlaying.RefreshMoney();
    }

    private void BeginReadyMissions()
    {
        for (int i = 0; i < missionTree.Count; i++)
        {
            TopologyNode node = missionTree[i];
            if (node.mission.isFinished || ActivedMission.Contains(node) || !node.parents.TrueForAll(parent => parent.mission.isFinished))
            {
                continue;
            }
            node.mission.Begin();
            ActivedMission.Add(node);
            MonoInstance<GameSceneController>.instance.ShowMissionDescription(node.mission);
        }
    }

    private TopologyNode FindNode(int id)
    {
        return missionTree.Find(node => node.mission.id == id);
    }

    private void Update()
    {
        if (!MonoInstance<World>.instance.isLoaded)
        {
            return;
        }
        for (int i = 0; i < ActivedMission.Count; i++)
        {
            Mission mission = ActivedMission[i].mission;
            if (mission.IsCompleted)
            {
                if (!announcedCompleted.Contains(mission))
                {
                    announcedCompleted.Add(mission);
                    MonoInstance<GameSceneController>.instance.ShowMissionCompleted(mission);
                }
            }
            else
            {
                announcedCompleted.Remove(mission);
            }
        }
    }
}
