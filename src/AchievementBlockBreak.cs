/*
 * Tracks a three-tier achievement against the global count of broken blocks whose id is typeParam.
 * Every check reads the target for the current Level from amountParamArray and returns false, 0 or
 * an empty string once Level is above 2 or no achievement manager is loaded.
 */
using UnityEngine;

public class AchievementBlockBreak : Achievement
{
	public AchievementBlockBreak(string name, string descriptionFormat, int typeParam, int[] amountParamArray, MoneyType[] moneyTypeArray, int[] bonusAmountArray) : base(name, descriptionFormat, typeParam, amountParamArray, moneyTypeArray, bonusAmountArray)
	{
	}

	public override bool CheckComplete()
	{
		return this.Level <= 2 && GlobalData.achievementManager != null && GlobalData.achievementManager.GetBreakedBlockCount(this.typeParam) >= this.amountParamArray[this.Level];
	}

	public override float GetProgress()
	{
		if(this.Level <= 2 && GlobalData.achievementManager != null)
		{
			// Capped at 1: 30 broken blocks against a target of 50 gives 0.6, and 80 gives 1.
			return Mathf.Min(1f, (float)GlobalData.achievementManager.GetBreakedBlockCount(this.typeParam) / (float)this.amountParamArray[this.Level]);
		}
		return 0f;
	}

	public override string GetProgressStr()
	{
		if(this.Level > 2 || GlobalData.achievementManager == null)
		{
			return string.Empty;
		}
		this.progressString.Length = 0;
		this.progressString.Append(GlobalData.achievementManager.GetBreakedBlockCount(this.typeParam).ToString());
		this.progressString.Append("/");
		this.progressString.Append(this.amountParamArray[this.Level]);
		return this.progressString.ToString();
	}
}
