using UnityEngine;

/// <summary>
/// A quest: have some of an item in the package, or craft some of it since the quest began. Once completed, the
/// player claims it (OnFinish) for experience and a bonus of coins, gems or an item.
/// </summary>
public class Mission
{
    public enum MissionType
    {
        Collect,
        Craft
    }

    public int id;
    public MissionType type;
    public int targetID;
    public int targetAmount;
    public string description;
    public int BonusExperience;

    /// <summary>
    /// 0 coins, 1 gems, else the id of the item given.
    /// </summary>
    public int BonusType;
    public int BonusAmount;

    /// <summary>
    /// How many of the item had been crafted when the quest began.
    /// </summary>
    public int baseCount;
    public bool isFinished;

    public bool IsCompleted
    {
        get { return GetCount() >= targetAmount; }
    }

    public string GetDescription()
    {
        return description;
    }

    public string GetProgress()
    {
        return Mathf.Min(GetCount(), targetAmount) + "/" + targetAmount;
    }

    /// <summary>
    /// Claims the completed quest: gives its experience and bonus, and lets the quests after it begin.
    /// </summary>
    public void OnFinish()
    {
        if (isFinished || !IsCompleted)
        {
            return;
        }
        isFinished = true;
        MonoInstance<World>.instance.obleTro_Man.skillMgr_SM.AddExperience(BonusExperience);
        if (BonusType == 0)
        {
            GlobalData.coins += BonusAmount;
        }
        else if (BonusType == 1)
        {
            GlobalData.gems += BonusAmount;
        }
        else
        {
            MonoInstance<World>.instance.itemPackage.AddItem(BonusType, BonusAmount);
        }
        GlobalDataFile.SaveData();
        MonoInstance<MissionController>.instance.OnMissionFinished(this);
    }

    /// <summary>
    /// Where the quest counts from, when it begins.
    /// </summary>
    public void Begin()
    {
        baseCount = type == MissionType.Craft ? GlobalData.achievementManager.GetCraftItemCount(targetID) : 0;
    }

    private int GetCount()
    {
        if (type == MissionType.Craft)
        {
            return GlobalData.achievementManager.GetCraftItemCount(targetID) - baseCount;
        }
        return MonoInstance<World>.instance.itemPackage.GetItemCount(targetID);
    }
}
