/*
 * Player item grid inside the shop, used to pick the stack to sell. InstanceItems creates one
 * entry per package slot under the scroll view and lays them out in rows, and RefreshPackage
 * redraws each slot from the World's item package. Selecting a slot hands its entry to UIShop, and
 * a second click on the same slot clears it. InstanceItems must have set itemPackage before
 * RefreshPackage or SetSelect run.
 */
using UnityEngine;

public class UIShopPackage : MonoBehaviour {

	public UIShop uiShop;
	
	public Transform firstItemPos;
	
	public Vector2 itemPosOffset;
	
	public GameObject prefabItem;
	
	public NewUIItemPackageEntry[] itemEntrys;
	
	public int currentSelect = -1;
	
	public int itemCountX = 10;
	
	public UIScrollView itemScrollView;
	
	private void ClearSelect()
	{
		if(currentSelect >= 0)
			itemEntrys[currentSelect].SetUnselected();
		currentSelect = -1;
	}
	
	public void InstanceItems()
	{
		if(MonoInstance<World>.instance.itemPackage == null) return;
		
		// Returns early when the entries already cover the capacity, so repeated calls only add
		// slots when the package has grown; existing entries are copied over, not recreated.
		if(hasInstanceItem && itemEntrys.Length >= itemPackage.currentCapacity) return;
		
		itemPackage = MonoInstance<World>.instance.itemPackage;
		hasInstanceItem = true;
		
		int entryCount = 0;
		if(itemEntrys != null) {
			entryCount = itemEntrys.Length;
		}
		
		NewUIItemPackageEntry[] tempItems = new NewUIItemPackageEntry[itemPackage.currentCapacity];
		for(int i = 0; i < entryCount; i++)
		{
			tempItems[i] = itemEntrys[i];
		}
		for(int i = entryCount; i < itemPackage.currentCapacity; i++)
		{
			GameObject go = NGUITools.AddChild(itemScrollView.gameObject, prefabItem);
			tempItems[i] = go.GetComponent<NewUIItemPackageEntry>();
			tempItems[i].imgBt.GetComponent<UIShopPackageItemSelectEvent>().uiShopPackage = this;
			SetItemPos(go.transform, i);
			go.name = "item" + i;
		}
		
		itemEntrys = tempItems;
	}
	
	public void RefreshPackage()
	{
		for(int i = 0; i < itemPackage.currentCapacity; i ++) 
		{
			ItemPackageEntry itemEntry = itemPackage.GetItemPackageEntry(i);
			// Slots with no item, or whose item has no icon sprite name, are hidden, and a hidden
			// slot that was selected loses its selection.
			if(itemEntry == null || itemEntry.id < 0)
			{
				itemEntrys[i].Hide();
				if(i == currentSelect) ClearSelect();
			}
			else if(!string.IsNullOrEmpty(MonoInstance<UIItemIconFactory>.instance.spriteNames[itemEntry.id]))
			{
				itemEntrys[i].Show();
				itemEntrys[i].txtNum.text = itemEntry.count.ToString();
				itemEntrys[i].imgBt.spriteName = MonoInstance<UIItemIconFactory>.instance.spriteNames[itemEntry.id];
				if(itemEntrys[i].durabilityBar != null)
				{
					// The bar shows only for items that have durability and are not at full, e.g.
					// 30 of 60 gives 0.5.
					if(itemEntry.maxDurability > 0  && itemEntry.maxDurability != itemEntry.durability)
					{
						itemEntrys[i].durabilityBar.Show();
						itemEntrys[i].durabilityBar.SetDurability((float)itemEntry.durability/(float)itemEntry.maxDurability);
					}
					else
					{
						itemEntrys[i].durabilityBar.Hide();
					}
				}
			}
			else
			{
				itemEntrys[i].Hide();
				if(i == currentSelect) ClearSelect();
			}	
		}
	}
	
	private void SetItemPos(Transform trans, int index)
	{
		// Row-major grid: with 10 per row, index 23 is column 3, row 2.
		int iY = index/itemCountX;
		int iX = index%itemCountX;
		trans.localPosition = firstItemPos.localPosition + new Vector3(iX*itemPosOffset.x, iY*itemPosOffset.y, trans.localPosition.z);
	}
	
	public void SetSelect(NewUIItemPackageEntry itemEntry)
	{
		MonoInstance<AudioManager>.instance.PlayButtonSound();
		// An entry not found in the array is ignored, though the sound still plays.
		for(int i = 0; i < itemEntrys.Length; i++)
		{
			if(itemEntrys[i] == itemEntry) {
				SetSelect(i);
				return;
			}
		}
	}
	
	private void SetSelect(int i)
	{
		if(i < 0) {
			ClearSelect();
			return;
		} 

		int preSelect = currentSelect;
		currentSelect = i;
		// Selecting the current slot again toggles it off and empties the sell panel.
		if(preSelect == currentSelect) {
			ClearSelect();
			uiShop.ClearSellItem();
			return;
		}
			
		if(preSelect >= 0)
		{
			itemEntrys[preSelect].SetUnselected();
		}
		itemEntrys[currentSelect].SetSelected();
		uiShop.SetSellItem(itemPackage.GetItemPackageEntry(i));
	}
	
	public void Show()
	{
		InstanceItems();
		itemScrollView.ResetPosition();
		ClearSelect();
		RefreshPackage();
	}
	
	// Use this for initialization
	void Start () 
	{
		InstanceItems();
	}
	


	private ItemPackage itemPackage;

	private bool hasInstanceItem = false;
}
