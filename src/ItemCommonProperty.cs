using System.Collections.Generic;


/// <summary>
/// Data shared by all items of one id, kept in Item.itemPropertyList.
/// </summary>
public class ItemCommonProperty
{
	public ItemType itemType;		// item's type
	public bool isItemFue;			// could be use as burning fuel or not
	public int fuelEnergy = 0;		// fuel's energy when burning
	public ItemDescription description = null;
	public int summoningFavorInc = 0;	// player's favoribility will increase with feed animal
	public int digestSpeed = 0;		// how fast animal digest, the smaller the faster

	public ItemCommonProperty(ItemType itemType, bool isItemFue, int fuelEnergy = 0) {
		this.itemType = itemType;
		this.isItemFue = isItemFue;
		this.fuelEnergy = fuelEnergy;
	}

	/// <summary>
	/// Returns this so it can be chained onto the constructor.
	/// </summary>
	public virtual ItemCommonProperty SetDescription(ItemDescription description) {
		this.description = description;
		return this;
	}

	public class ItemDescription {
		public string name;
		public string brief;
		public List<ItemSpecific> specific;
		public ItemDescription(string name, string brief, List<ItemSpecific> specific) {
			this.name = name;
			this.brief = brief;
			this.specific = specific;
		}
	}

	public void SetFeedProperty(int summoningFavorInc, int digestSpeed) {
		this.summoningFavorInc = summoningFavorInc;
		this.digestSpeed = digestSpeed;
	}
}
