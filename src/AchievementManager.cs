/// <summary>
/// Holds the loaded achievements and the per-id counters they read: crafted items, broken blocks
/// and kills. Each counter is a fixed-size array indexed directly by id, so ids must lie below
/// 1024, 256 and 19 respectively. Counters start at zero and change by the given count.
/// </summary>
public class AchievementManager
{
	public Achievement[] achievementArray;
	public int[] craftItemAmountArray;
	public int[] breakedBlockAmountArray;
	public int[] killAmountArray;

	public AchievementManager(int count)
	{
		this.achievementArray = new Achievement[count];
		this.craftItemAmountArray = new int[1024];
		this.breakedBlockAmountArray = new int[256];
		this.killAmountArray = new int[19];
	}

	public void AddBreakedBlockCount(int id, int count = 1)
	{
		this.breakedBlockAmountArray[id] += count;
	}

	public void AddCraftItemCount(int id, int count = 1)
	{
		this.craftItemAmountArray[id] += count;
	}

	public void AddKillCount(int id, int count = 1)
	{
		this.killAmountArray[id] += count;
	}

	public int GetBreakedBlockCount(int id)
	{
		return this.breakedBlockAmountArray[id];
	}

	public int GetCraftItemCount(int id)
	{
		return this.craftItemAmountArray[id];
	}

	public int GetKillCount(int id)
	{
		return this.killAmountArray[id];
	}

	public bool HasUnchecked()
	{
		for(int i = 0; i < this.achievementArray.Length; i++)
		{
			// With the shown achievement kinds, this means some achievement has reached its
			// current tier target.
			if(this.achievementArray[i].CheckComplete())
			{
				return true;
			}
		}
		return false;
	}
}
