/*
 * Fills game data from two comma-separated text assets in Resources. Mount feeding rows go into
 * the tamed entity manager, and dungeon rows go into the portal controller's dungeon list.
 * SetAnimalAttribute loads feeding first and skips dungeons if that fails. Each loader treats the
 * first line as a header, catches any exception, logs its message and stack trace, and returns
 * false, keeping whatever it filled before the bad row.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

using UnityEngine;

public class AnimalFileReader
{
    const string ANIMAL_FEEDING_FILE_NAME = "Animal_Feeding";
    const string DUNGEON_FILE_NAME = "Dungeon_Basic";

    public static bool SetAnimalAttribute()
    {
        return SetMountFeeding() && SetDungeon();
    }

    static bool SetDungeon()
    {
        try
        {
            PortalController portalController = World.instance.portalController;
            TextAsset textAsset = Resources.Load(DUNGEON_FILE_NAME) as TextAsset; 
            // Trimming the whole text drops trailing blank lines, and trimming each line drops the
            // carriage return left by CRLF line endings.
            string[] lines = textAsset.text.Trim().Split(new char[] { '\n' });
            List<PortalInfo> dungeonInfos = new List<PortalInfo>();
            // The controller receives the list while it is still empty, and rows are added to that
            // same object afterwards. If a row fails, the controller still holds every row parsed
            // before it.
            portalController.SetDungeonList(dungeonInfos);
            for (int i = 1; i < lines.Length; i++)
            {
                string[] values = lines[i].Trim().Split(new char[] { ',' });
                DungeonInfo dungeonInfo = new DungeonInfo();
                // Column 0 is the portal name; columns 1–3 are the biome, monster and level limit.
                // Column 4 is not read.
                dungeonInfo.biomeID = int.Parse(values[1]);
                dungeonInfo.monsterID = int.Parse(values[2]);
                dungeonInfo.levelLimit = int.Parse(values[3]);
                // The description uses # in place of commas, because commas separate the columns.
                dungeonInfo.description = values[9].Replace('#', ',');
                // The ratios are parsed with the invariant culture, so '.' is the decimal point
                // whatever the system locale.
                dungeonInfo.healthRadio = float.Parse(values[10], CultureInfo.InvariantCulture);
                dungeonInfo.damageRadio = float.Parse(values[11], CultureInfo.InvariantCulture);
                dungeonInfo.defenseRadio = float.Parse(values[12], CultureInfo.InvariantCulture);
                // An empty column 13 means no coin reward and is stored as −1.
                int coinRewards = -1;
                if (!string.IsNullOrEmpty(values[13]))
                {
                    coinRewards = int.Parse(values[13]);
                }
                dungeonInfo.coinRewards = coinRewards;
                // Columns 5 and 6 are parallel #-separated lists: '3#5' and '1#2' give items (3,1)
                // and (5,2). A length mismatch fails the load, and so does an empty list, because
                // its single empty entry is rejected by int.Parse.
                string[] consumableIDs = values[5].Trim().Split(new char[] { '#' });
                string[] consumableCounts = values[6].Trim().Split(new char[] { '#' });
                if (consumableIDs.Length != consumableCounts.Length)
                {
                    throw new Exception("Dungeon consumable array length not match");
                }
                List<DungeonInfo.ItemUnion> consumableItems = new List<DungeonInfo.ItemUnion>();
                for (int j = 0; j < consumableIDs.Length; j++)
                {
                    consumableItems.Add(new DungeonInfo.ItemUnion(int.Parse(consumableIDs[j]), int.Parse(consumableCounts[j])));
                }
                dungeonInfo.consumableItems = consumableItems;
                string[] dropoutIDs = values[7].Trim().Split(new char[] { '#' });
                string[] dropoutProbabilities = values[8].Trim().Split(new char[] { '#' });
                if (dropoutIDs.Length != dropoutProbabilities.Length)
                {
                    throw new Exception("Dungeon dropout array length not match");
                }
                List<DropoutUnion> dropoutItems = new List<DropoutUnion>();
                // The dropout pairs keep duplicates, while the ID list keeps each ID once, in
                // first-seen order; '7#7#9' gives IDs 7 and 9.
                List<int> uniqueDropoutItems = new List<int>();
                for (int j = 0; j < dropoutIDs.Length; j++)
                {
                    int dropoutID = int.Parse(dropoutIDs[j]);
                    dropoutItems.Add(new DropoutUnion(dropoutID, int.Parse(dropoutProbabilities[j])));
                    if (!uniqueDropoutItems.Contains(dropoutID))
                    {
                        uniqueDropoutItems.Add(dropoutID);
                    }
                }
                dungeonInfo.dropoutItems = dropoutItems;
                dungeonInfo.uniqueDropoutItemIDs = uniqueDropoutItems;
                // 25 is only the builder's initial capacity; longer names still fit.
                dungeonInfos.Add(new DungeonPortalInfo(new StringBuilder(values[0], 25), dungeonInfo));
            }
        }
        catch (Exception ex)
        {
            UnityEngine.Debug.LogError(ex.Message + "\n" + ex.StackTrace);
            return false;
        }
        return true;
    }

    static bool SetMountFeeding()
    {
        try
        {
            TamedEntityManager tamedEntityManager = World.instance.tamedEntityManager;
            // Column 0 is the id, 1 the price, 2–6 the favorability settings, 7 the #-separated
            // food IDs, and 8 the money type as an enum number.
            TextAsset textAsset = (Resources.Load(ANIMAL_FEEDING_FILE_NAME) as TextAsset);
            string[] lines = textAsset.text.Trim().Split(new char[] { '\n' });
            for (int i = 1; i < lines.Length; i++)
            {
                string[] values = lines[i].Trim().Split(new char[] { ',' });
                TamedEntity tamedEntity = new TamedEntity();
                tamedEntity.isUnlocked = false;
                tamedEntity.id = int.Parse(values[0]);
                tamedEntity.moneyType = (MoneyType)int.Parse(values[8]);
                tamedEntity.price = int.Parse(values[1]);
                tamedEntity.summoningFavorability = float.Parse(values[2], CultureInfo.InvariantCulture);
                tamedEntity.maxSummoningFavorability = int.Parse(values[3]);
                tamedEntity.summoningSucceedFavorability = int.Parse(values[4]);
                tamedEntity.summoningFavorDec = float.Parse(values[5], CultureInfo.InvariantCulture);
                tamedEntity.summoningFavorDecPerMeter = float.Parse(values[6], CultureInfo.InvariantCulture);
                string[] foodIDs = values[7].Trim().Split(new char[] { '#' });

                List<int> foodIDList = new List<int>();
                foreach (string foodID in foodIDs)
                {
                    foodIDList.Add(int.Parse(foodID));
                }
                tamedEntity.feedController = new FeedController(tamedEntity, foodIDList);
                // Data row i fills slot i−1, so the array must have at least as many slots as
                // there are data rows; if it has fewer, the load throws and reports failure.
                tamedEntityManager.entitiesCanBeTamed[i - 1] = tamedEntity;
            }
        }
        catch (Exception ex)
        {
            UnityEngine.Debug.LogError(ex.Message + "\n" + ex.StackTrace);
            return false;
        }
        return true;
    }

}
