/*
 * Builds the global achievement manager once from the text resource named Achievement and reports
 * whether it is available. The text is trimmed, uppercased and split into rows; the first row is
 * skipped and each later row fills the matching slot. The manager is published only after all rows
 * parse, so any exception is logged, leaves it null, and a later call tries again.
 */
using UnityEngine;
using System;

public class AchievementFileReader
{
	private const string ACHIEVEMENT_FILE_NAME = "Achievement";

	public static bool SetAchievementAttribute()
	{
		if(GlobalData.achievementManager == null)
		{
			try
			{
                TextAsset textAsset = Resources.Load<TextAsset>(ACHIEVEMENT_FILE_NAME);
                string[] texts = textAsset.text.Trim().ToUpper().Split(new char[]
                {
                    '\n'
                });
                AchievementManager achievementManager = new AchievementManager(texts.Length - 1);
				for(int i = 1; i < texts.Length; i++)
				{
					// Columns are name, type, description format and typeParam, then three tier
					// amounts, three money types and three bonuses at indexes 4 to 12.
					string[] strArray = texts[i].Trim().Split(new char[]
					{
						','
					});
					string name = strArray[0];
					int achievementType = int.Parse(strArray[1]);
					string descriptionFormat = strArray[2];
					int typeParam = int.Parse(strArray[3]);
					int[] amountParamArray = new int[3];
					for(int j = 0; j < 3; j++)
					{
						amountParamArray[j] = int.Parse(strArray[j + 4]);
					}
					MoneyType[] moneyTypeArray = new MoneyType[3];
					for(int k = 0; k < 3; k++)
					{
						moneyTypeArray[k] = (MoneyType)int.Parse(strArray[k + 7]);
					}
					int[] bonusAmountArray = new int[3];
					for(int l = 0; l < 3; l++)
					{
						bonusAmountArray[l] = int.Parse(strArray[l + 10]);
					}
					// Type 0 builds a crafting achievement, 1 a block-breaking one and 2 a kill
					// one; any other value leaves the slot null.
					switch(achievementType)
					{
						case 0:
							achievementManager.achievementArray[i - 1] = new AchievementFabricate(name, descriptionFormat, typeParam, amountParamArray, moneyTypeArray, bonusAmountArray);
							break;
						case 1:
							achievementManager.achievementArray[i - 1] = new AchievementBlockBreak(name, descriptionFormat, typeParam, amountParamArray, moneyTypeArray, bonusAmountArray);
							break;
						case 2:
							achievementManager.achievementArray[i - 1] = new AchievementKill(name, descriptionFormat, typeParam, amountParamArray, moneyTypeArray, bonusAmountArray);
							break;
					}
				}
				GlobalData.achievementManager = achievementManager;
				return true;
			}
			catch(Exception e)
			{
				Debug.LogError(e.Message + "\n" + e.StackTrace);
				return false;
			}
		}
		return true;
	}
}
