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
            string[] str1 = textAsset.text.Trim().Split(new char[] { '\n' });
            List<PortalInfo> dungeonInfos = new List<PortalInfo>();
            portalController.SetDungeonList(dungeonInfos);
            for (int i = 1; i < str1.Length; i++)
            {
                string[] str2 = str1[i].Trim().Split(new char[] { ',' });
                DungeonInfo dungeonInfo = new DungeonInfo();
                dungeonInfo.biomeID = int.Parse(str2[1]);
                dungeonInfo.monsterID = int.Parse(str2[2]);
                dungeonInfo.levelLimit = int.Parse(str2[3]);
                dungeonInfo.description = str2[9].Replace('#', ',');
                dungeonInfo.healthRadio = float.Parse(str2[10], CultureInfo.InvariantCulture);
                dungeonInfo.damageRadio = float.Parse(str2[11], CultureInfo.InvariantCulture);
                dungeonInfo.defenseRadio = float.Parse(str2[12], CultureInfo.InvariantCulture);
                int num = -1;
                if (!string.IsNullOrEmpty(str2[13]))
                {
                    num = int.Parse(str2[13]);
                }
                dungeonInfo.coinRewards = num;
                string[] str3 = str2[5].Trim().Split(new char[] { '#' });
                string[] str4 = str2[6].Trim().Split(new char[] { '#' });
                if (str3.Length != str4.Length)
                {
                    throw new Exception("Dungeon consumable array length not match");
                }
                List<DungeonInfo.ItemUnion> consumableItems = new List<DungeonInfo.ItemUnion>();
                for (int j = 0; j < str3.Length; j++)
                {
                    consumableItems.Add(new DungeonInfo.ItemUnion(int.Parse(str3[j]), int.Parse(str4[j])));
                }
                dungeonInfo.consumableItems = consumableItems;
                string[] str5 = str2[7].Trim().Split(new char[] { '#' });
                string[] str6 = str2[8].Trim().Split(new char[] { '#' });
                if (str5.Length != str6.Length)
                {
                    throw new Exception("Dungeon dropout array length not match");
                }
                List<DropoutUnion> dropoutItems = new List<DropoutUnion>();
                List<int> uniqueDropoutItems = new List<int>();
                for (int j = 0; j < str5.Length; j++)
                {
                    int num2 = int.Parse(str5[j]);
                    dropoutItems.Add(new DropoutUnion(num2, int.Parse(str6[j])));
                    if (!uniqueDropoutItems.Contains(num2))
                    {
                        uniqueDropoutItems.Add(num2);
                    }
                }
                dungeonInfo.dropoutItems = dropoutItems;
                dungeonInfo.uniqueDropoutItemIDs = uniqueDropoutItems;
                dungeonInfos.Add(new DungeonPortalInfo(new StringBuilder(str2[0], 25), dungeonInfo));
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
            TextAsset textAsset = (Resources.Load(ANIMAL_FEEDING_FILE_NAME) as TextAsset);
            string[] str1 = textAsset.text.Trim().Split(new char[] { '\n' });
            for (int i = 1; i < str1.Length; i++)
            {
                string[] str2 = str1[i].Trim().Split(new char[] { ',' });
                TamedEntity tamedEntity = new TamedEntity();
                tamedEntity.isUnlocked = false;
                tamedEntity.id = int.Parse(str2[0]);
                tamedEntity.moneyType = (MoneyType)int.Parse(str2[8]);
                tamedEntity.price = int.Parse(str2[1]);
                tamedEntity.summoningFavorability = float.Parse(str2[2], CultureInfo.InvariantCulture);
                tamedEntity.maxSummoningFavorability = int.Parse(str2[3]);
                tamedEntity.summoningSucceedFavorability = int.Parse(str2[4]);
                tamedEntity.summoningFavorDec = float.Parse(str2[5], CultureInfo.InvariantCulture);
                tamedEntity.summoningFavorDecPerMeter = float.Parse(str2[6], CultureInfo.InvariantCulture);
                string[] str3 = str2[7].Trim().Split(new char[] { '#' });

                List<int> foodIDList = new List<int>();
                foreach (string str4 in str3)
                {
                    foodIDList.Add(int.Parse(str4));
                }
                tamedEntity.feedController = new FeedController(tamedEntity, foodIDList);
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
