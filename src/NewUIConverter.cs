/*
 * Runs a crafting screen that lists the compounds a given ItemTimedConverter can make, the queue
 * of conversions in progress, and the fuel loaded into it. ShowItemConverter binds a converter and
 * the world item package, builds the entry widgets once, and then refreshes the list, queue,
 * material panel and fuel. The button event components created here are handed a reference to this
 * screen. The Handle methods change converter or package state and then re-run the matching
 * Refresh methods so the widgets mirror that state. Selection is kept as an index into the
 * filtered compound list, and purchases finish through confirmation-dialog callbacks.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class NewUIConverter : NewUIBase
{
	/// <summary>
	/// Nothing is redrawn unless AddAndUseCompound succeeds. The queue, its progress, the list's
	/// craftable counts (unsorted, so positions stay) and the material have/need counts are then
	/// redrawn. In the tutorial the panel's draw calls are rebuilt before the tutorial is told of
	/// the compound.
	/// </summary>
	private void AddCompoundToQueue(Compound c)
	{
		if (this.itemConverter.AddAndUseCompound(c))
		{
			this.RefreshQueue(this.itemConverter.GetCurrentCompounds());
			this.RefreshQueuePercentage(this.itemConverter.GetCurrentCompounds());
			this.RefreshItemList(false);
			this.RefreshMaterial(c);
			if (MonoInstance<World>.instance.isTutorial)
			{
				this.uiPanel.RebuildAllDrawCalls();
				MonoInstance<TutorialManager>.instance.AddCompoundToQueue(c);
			}
		}
	}

	/// <summary>
	/// Purchase callback for a new queue slot. When the converter grants it, the queue is redrawn
	/// and the page flags are updated with false, so the current page highlight stays.
	/// </summary>
	private void AddQueueCountCallBack()
	{
		if (this.itemConverter.AddActivedQueueCount())
		{
			this.RefreshQueue(this.itemConverter.GetCurrentCompounds());
			this.ResetQueuePage(false);
		}
	}

	/// <summary>
	/// Claims the bundle at queue slot i, then redraws the queue, list counts and material counts
	/// so they reflect the converter and package after the claim.
	/// </summary>
	private void ClaimItemFromQueue(int i)
	{
		this.itemConverter.ClaimAndRemoveCompound(i);
		this.RefreshQueue(this.itemConverter.GetCurrentCompounds());
		this.RefreshItemList(false);
		this.RefrshCurrentMaterial();
	}

	/// <summary>
	/// Returns the list entry whose compound produces craftID by looking up each slot's stored
	/// compound id in CompundTable; returns null when none matches.
	/// </summary>
	public NewUIItemCraftEntry GetCraftEntry(int craftID)
	{
		for (int i = 0; i < this.uiItemCraftEntrys.Length; i++)
		{
			if (CompundTable.GetCompund(this.itemIdList[i]).itemTo == craftID)
			{
				return this.uiItemCraftEntrys[i];
			}
		}
		return null;
	}

	/// <summary>
	/// The loop stops at whichever is shorter, the fuel entries or the id list, so an id beyond the
	/// shown entries yields null.
	/// </summary>
	public NewUIItemPackageEntry GetFuelEntry(int fuelID)
	{
		for (int i = 0; i < this.uiFuelEntrys.Length && i < this.fuelIdList.Count; i++)
		{
			if (this.fuelIdList[i] == fuelID)
			{
				return this.uiFuelEntrys[i];
			}
		}
		return null;
	}

	/// <summary>
	/// A compound whose drawing is unlocked goes straight into the queue. Otherwise, if it has a
	/// drawing id, a purchase confirmation for that drawing opens with UnlockCurrentSelectCoumpound
	/// as its callback. A locked compound with a negative drawingID only plays the click sound.
	/// </summary>
	public void HandleAddCompoundEvent()
	{
		MonoInstance<AudioManager>.instance.PlayButtonSound();
		if (this.itemListSelect >= 0)
		{
			Compound compound = this.currentCompounds[this.itemListSelect];
			if (compound.IsDrawingOK())
			{
				this.AddCompoundToQueue(compound);
			}
			else if (compound.drawingID >= 0)
			{
				CompoundDrawing compoundDrawing = GlobalData.drawingArray[compound.drawingID];
				MonoInstance<GameSceneController>.instance.uiPurchaseComfirmation.Show(GlobalStringManager.dict["purchase_buy_drawing"], compoundDrawing.price, compoundDrawing.moneyType, new PurchaseCallBack(this.UnlockCurrentSelectCoumpound), JumpType.Drawing);
			}
		}
	}

	/// <summary>
	/// Clicks are ignored unless the picker is open. The clicked entry's index maps into fuelIdList
	/// because RefreshFuelList fills the entries in the same order.
	/// </summary>
	public void HandleAddFuelEvent(NewUIItemPackageEntry itemEntry)
	{
		if (this.isShowingDialogFuel)
		{
			MonoInstance<AudioManager>.instance.PlayButtonSound();
			for (int i = 0; i < this.fuelIdList.Count; i++)
			{
				if (this.uiFuelEntrys[i] == itemEntry)
				{
					this.SetFuel(this.fuelIdList[i]);
					break;
				}
			}
		}
	}

	/// <summary>
	/// Expansion is offered only outside the tutorial and while the active slots are below the
	/// maximum; AddQueueCountCallBack completes it after purchase.
	/// </summary>
	public void HandleAddQueueCountEvent()
	{
		MonoInstance<AudioManager>.instance.PlayButtonSound();
		if (!MonoInstance<World>.instance.isTutorial && this.itemConverter.GetActivedQueueCount() < this.itemConverter.GetMaxQueueCount())
		{
			MonoInstance<GameSceneController>.instance.uiPurchaseComfirmation.Show(GlobalStringManager.dict["purchase_add_furnace_queue"], this.itemConverter.GetExpandPrice(), this.itemConverter.GetExpandMoneyType(), new PurchaseCallBack(this.AddQueueCountCallBack), JumpType.Furnance);
		}
	}

	/// <summary>
	/// The matched index is valid for currentCompounds and itemIdList because RefreshItemList fills
	/// all three arrays in the same order.
	/// </summary>
	public void HandleCompoundSelectEvent(NewUIItemCraftEntry itemEntry)
	{
		for (int i = 0; i < this.uiItemCraftEntrys.Length; i++)
		{
			if (itemEntry == this.uiItemCraftEntrys[i])
			{
				this.SetItemListSelect(i);
				return;
			}
		}
	}

	public void HandleConverterQueueSelectEvent(NewUIItemConverterEntry itemEntry)
	{
		MonoInstance<AudioManager>.instance.PlayButtonSound();
		// The clicked entry's array index is the bundle index passed to ClaimItemFromQueue.
		for (int i = 0; i < this.uiQueueEntrys.Length; i++)
		{
			if (itemEntry == this.uiQueueEntrys[i])
			{
				this.ClaimItemFromQueue(i);
				break;
			}
		}
	}

	public void HandleExitEvent()
	{
		this.Hide();
		if (MonoInstance<World>.instance.isTutorial)
		{
			MonoInstance<TutorialManager>.instance.ShowUIPlaying();
		}
		else
		{
			MonoInstance<GameSceneController>.instance.uiPlaying.Show();
		}
	}

	/// <summary>
	/// The fuel button toggles. The first click opens the picker, and each click while it is open
	/// returns one unit through RevertFuel. In the tutorial with forbidFuel set, the button only
	/// plays its sound.
	/// </summary>
	public void HandleFuelEvent()
	{
		MonoInstance<AudioManager>.instance.PlayButtonSound();
		if (!MonoInstance<World>.instance.isTutorial || !this.forbidFuel)
		{
			if (!this.isShowingDialogFuel)
			{
				this.ShowDialogFuel();
			}
			else
			{
				this.RevertFuel();
			}
		}
	}

	/// <summary>
	/// Undoes ShowDialogFuel by re-enabling every button in btList and both scroll views.
	/// </summary>
	public void HideDialogFuel()
	{
		NGUITools.SetActive(this.ojDialogFuelList, false);
		for (int i = 0; i < this.btList.Count; i++)
		{
			this.btList[i].isEnabled = true;
		}
		this.isShowingDialogFuel = false;
		this.itemList.enabled = true;
		this.queueList.enabled = true;
	}

	/// <summary>
	/// Builds the widgets once per component, guarded by hasInstanceItem, so the queue slot count
	/// comes from the converter bound at the first show. Craft entries (one per
	/// GetFurnanceCompoundCount) are stacked along y. Queue slots (one per GetMaxQueueCount) and a
	/// fixed 10 fuel entries are laid out along x, and the fuel entries start inactive. Craft and
	/// queue buttons go into btList so the fuel dialog can disable them.
	/// </summary>
	private void InstanceItems()
	{
		if (!this.hasInstanceItem)
		{
			this.hasInstanceItem = true;
			this.uiItemCraftEntrys = new NewUIItemCraftEntry[CompundTable.GetFurnanceCompoundCount()];
			this.itemIdList = new int[CompundTable.GetFurnanceCompoundCount()];
			for (int i = 0; i < this.uiItemCraftEntrys.Length; i++)
			{
				GameObject craftObject = NGUITools.AddChild(this.itemList.gameObject, this.prefabItemList);
				// Entry i sits i times itemListOffset from itemFirstPos on y; with an offset of
				// -80, entry 3 is 240 units lower.
				craftObject.transform.localPosition = this.itemFirstPos.localPosition + new Vector3(0f, this.itemListOffset * (float)i, 0f);
				NewUIItemCraftEntry craftEntry = craftObject.GetComponent<NewUIItemCraftEntry>();
				UIConverterCompoundSelectButtonEvent uIConverterCompoundSelectButtonEvent = craftEntry.imgBt.gameObject.AddComponent("UIConverterCompoundSelectButtonEvent") as UIConverterCompoundSelectButtonEvent;
				uIConverterCompoundSelectButtonEvent.uiConverter = this;
				this.uiItemCraftEntrys[i] = craftEntry;
				this.btList.Add(craftEntry.bt);
			}
			this.uiQueueEntrys = new NewUIItemConverterEntry[this.itemConverter.GetMaxQueueCount()];
			for (int j = 0; j < this.uiQueueEntrys.Length; j++)
			{
				GameObject queueObject = NGUITools.AddChild(this.queueList.gameObject, this.prefabQueueList);
				queueObject.transform.localPosition = this.queueListFirstPos.localPosition + new Vector3(this.queueListOffset * (float)j, 0f, 0f);
				NewUIItemConverterEntry queueEntry = queueObject.GetComponent<NewUIItemConverterEntry>();
				queueEntry.imgBt.GetComponent<UIConverterQueueSelectButtonEvent>().uiConverter = this;
				this.uiQueueEntrys[j] = queueEntry;
				this.btList.Add(queueEntry.imgBt.GetComponent<UIButton>());
			}
			// The page switcher receives the queue entries as its children and reports page
			// changes to OnQueuePageSwitch.
			this.uiCenterOnPage.onPageSwitch = new UICenterOnPage.OnPageSwitch(this.OnQueuePageSwitch);
			this.uiCenterOnPage.SetChildList(this.uiQueueEntrys);
			// Initially placed just past the last slot; RefreshQueue later moves it past the last
			// active slot.
			this.ojAddQueueCount.transform.localPosition = this.queueListFirstPos.localPosition + new Vector3(this.queueListOffset * (float)this.uiQueueEntrys.Length, 0f, 0f);
			this.uiFuelEntrys = new NewUIItemPackageEntry[10];
			for (int k = 0; k < this.uiFuelEntrys.Length; k++)
			{
				GameObject fuelObject = NGUITools.AddChild(this.fuelList.gameObject, this.prefabFuelList);
				fuelObject.transform.localPosition = this.fuelListFirstPos.localPosition + new Vector3(this.fuelListOffset * (float)k, 0f, 0f);
				NewUIItemPackageEntry fuelEntry = fuelObject.GetComponent<NewUIItemPackageEntry>();
				UIConverterFuelSelectEvent uIConverterFuelSelectEvent = fuelEntry.imgBt.gameObject.AddComponent("UIConverterFuelSelectEvent") as UIConverterFuelSelectEvent;
				uIConverterFuelSelectEvent.uiConverter = this;
				this.uiFuelEntrys[k] = fuelEntry;
				fuelObject.SetActiveRecursively(false);
			}
		}
	}

	/// <summary>
	/// Lights the flag whose index equals the new page and dims the rest.
	/// </summary>
	private void OnQueuePageSwitch(int pageTo)
	{
		for (int i = 0; i < this.imgFlags.Length; i++)
		{
			if (pageTo == i)
			{
				this.imgFlags[i].spriteName = this.flagOnSpriteName;
			}
			else
			{
				this.imgFlags[i].spriteName = this.flagOffSpriteName;
			}
		}
	}

	public void RefreshFuel()
	{
		// An energyItemId below 0 marks no loaded fuel: the icon and count are hidden and the
		// empty fuel button sprite is shown.
		if (this.itemConverter.energyItemId < 0)
		{
			this.btFuelIcon.gameObject.active = false;
			this.imgFuelButton.enabled = true;
			this.txtFuelNum.enabled = false;
		}
		else
		{
			this.btFuelIcon.gameObject.active = true;
			this.imgFuelButton.enabled = false;
			this.txtFuelNum.enabled = true;
			this.btFuelIcon.spriteName = MonoInstance<UIItemIconFactory>.instance.spriteNames[this.itemConverter.energyItemId];
			this.txtFuelNum.text = this.itemConverter.energyCount.ToString();
		}
	}

	/// <summary>
	/// With isUpdateIdList, the id list is rebuilt from the package with every item id that has a
	/// positive count and a property flagged isItemFue, in id order. Without it, only icons and
	/// counts are redrawn, which keeps entries in place. Only the first uiFuelEntrys.Length ids are
	/// shown.
	/// </summary>
	private void RefreshFuelList(bool isUpdateIdList)
	{
		if (isUpdateIdList)
		{
			this.fuelIdList.Clear();
			for (int i = 0; i < this.itemPackage.itemCountList.Length; i++)
			{
				if (this.itemPackage.itemCountList[i] > 0 && Item.itemPropertyList[i] != null && Item.itemPropertyList[i].isItemFue)
				{
					this.fuelIdList.Add(i);
				}
			}
		}
		for (int j = 0; j < this.uiFuelEntrys.Length; j++)
		{
			if (j < this.fuelIdList.Count)
			{
				this.uiFuelEntrys[j].gameObject.SetActiveRecursively(true);
				this.uiFuelEntrys[j].imgBt.spriteName = MonoInstance<UIItemIconFactory>.instance.spriteNames[this.fuelIdList[j]];
				this.uiFuelEntrys[j].txtNum.text = this.itemPackage.GetItemCount(this.fuelIdList[j]).ToString();
			}
			else
			{
				this.uiFuelEntrys[j].gameObject.SetActiveRecursively(false);
			}
		}
	}

	/// <summary>
	/// allCompounds is copied once from CompundTable.availableCompounds and kept across shows, and
	/// isSort reorders it in place through the converter. currentCompounds receives the furnace
	/// compounds when this is not an oven, or the oven compounds when it is, packed at the front
	/// with currentCompoundsCount as their number. Entries past that count are hidden.
	/// </summary>
	private void RefreshItemList(bool isSort)
	{
		if (this.allCompounds == null)
		{
			this.allCompounds = new Compound[CompundTable.availableCompounds.Count];
			for (int i = 0; i < this.allCompounds.Length; i++)
			{
				this.allCompounds[i] = CompundTable.availableCompounds[i];
			}
		}
		if (isSort)
		{
			this.itemConverter.SortCompounds(this.allCompounds);
		}
		if (this.currentCompounds == null)
		{
			this.currentCompounds = new Compound[this.allCompounds.Length];
		}
		this.currentCompoundsCount = 0;
		for (int j = 0; j < this.allCompounds.Length; j++)
		{
			if (!this.isOven && this.allCompounds[j].needFurnance || (this.isOven && this.allCompounds[j].needOven))
			{
				this.currentCompounds[this.currentCompoundsCount++] = this.allCompounds[j];
			}
		}
		for (int k = 0; k < this.uiItemCraftEntrys.Length; k++)
		{
			if (k < this.currentCompoundsCount)
			{
				Compound compound = this.currentCompounds[k];
				int itemTo = compound.itemTo;
				this.itemIdList[k] = compound.id;
				this.uiItemCraftEntrys[k].imgIcon.spriteName = MonoInstance<UIItemIconFactory>.instance.spriteNames[itemTo];
				// Shows output items, not runs: 3 possible conversions yielding 2 each display 6.
				this.uiItemCraftEntrys[k].txtNum.text = (this.itemConverter.GetCanConvertCompoundCount(compound) * compound.itemToCount).ToString();
				this.uiItemCraftEntrys[k].txtName.text = Item.itemPropertyList[itemTo].description.name;
				this.uiItemCraftEntrys[k].Show();
				// The type must be set before SetSelected or SetUnselected, which choose the
				// sprite by type.
				this.SetItemBtViewByType(this.uiItemCraftEntrys[k], this.itemConverter.GetConvertType(compound, true));
				// The highlight follows itemListSelect, which during ShowItemConverter still holds
				// the previous index until SetItemListSelect(-1) clears it.
				if (k != this.itemListSelect)
				{
					this.uiItemCraftEntrys[k].SetUnselected();
				}
				else
				{
					this.uiItemCraftEntrys[k].SetSelected();
				}
			}
			else
			{
				this.uiItemCraftEntrys[k].Hide();
			}
		}
	}

	/// <summary>
	/// Null clears the material slots and shows the add icon. Otherwise up to
	/// imgMaterialIcons.Length inputs show an icon plus have/need text, e.g. 3 in the package
	/// against 5 needed reads 3/5, and extra slots are hidden. The book icon replaces the add icon
	/// while the drawing is locked.
	/// </summary>
	private void RefreshMaterial(Compound c)
	{
		if (c == null)
		{
			for (int i = 0; i < this.imgMaterialIcons.Length; i++)
			{
				this.imgMaterialIcons[i].enabled = false;
				this.txtMaterialNums[i].enabled = false;
			}
			this.imgBook.enabled = false;
			this.imgAdd.enabled = true;
		}
		else
		{
			for (int j = 0; j < this.imgMaterialIcons.Length; j++)
			{
				if (j < c.itemFromList.Length)
				{
					this.imgMaterialIcons[j].enabled = true;
					this.txtMaterialNums[j].enabled = true;
					this.imgMaterialIcons[j].spriteName = MonoInstance<UIItemIconFactory>.instance.spriteNames[c.itemFromList[j]];
					this.txtMaterialNums[j].text = this.itemPackage.GetItemCount(c.itemFromList[j]) + "/" + c.itemNeedCountList[j];
				}
				else
				{
					this.imgMaterialIcons[j].enabled = false;
					this.txtMaterialNums[j].enabled = false;
				}
			}
			if (c.IsDrawingOK())
			{
				this.imgBook.enabled = false;
				this.imgAdd.enabled = true;
			}
			else
			{
				this.imgBook.enabled = true;
				this.imgAdd.enabled = false;
			}
		}
	}

	/// <summary>
	/// Each slot takes one of three states. A filled, active slot shows finished/count (e.g. 2/5)
	/// and the output icon. An active but empty slot keeps its object active with its visuals
	/// hidden. A slot beyond activedQueueCount is deactivated entirely.
	/// </summary>
	public void RefreshQueue(List<CompoundBundle> compoundQueue)
	{
		int activedQueueCount = this.itemConverter.GetActivedQueueCount();
		for (int i = 0; i < this.uiQueueEntrys.Length; i++)
		{
			if (i < compoundQueue.Count && i < activedQueueCount)
			{
				this.uiQueueEntrys[i].Show();
				this.uiQueueEntrys[i].txtNum.text = compoundQueue[i].finished + "/" + compoundQueue[i].count;
				this.uiQueueEntrys[i].imgBt.spriteName = MonoInstance<UIItemIconFactory>.instance.spriteNames[compoundQueue[i].compound.itemTo];
			}
			else if (i < activedQueueCount)
			{
				if (!this.uiQueueEntrys[i].gameObject.active)
				{
					this.uiQueueEntrys[i].gameObject.SetActiveRecursively(true);
				}
				this.uiQueueEntrys[i].Hide();
			}
			else
			{
				this.uiQueueEntrys[i].gameObject.SetActiveRecursively(false);
			}
		}
		// The add-slot button sits right after the last active slot: with 3 active slots and an
		// offset of 100, it is 300 along x from queueListFirstPos.
		this.ojAddQueueCount.transform.localPosition = this.queueListFirstPos.localPosition + new Vector3(this.queueListOffset * (float)activedQueueCount, 0f, 0f);
	}

	/// <summary>
	/// Only filled, active slots receive a progress value. AddCompoundToQueue and ShowItemConverter
	/// call this after RefreshQueue.
	/// </summary>
	public void RefreshQueuePercentage(List<CompoundBundle> compoundQueue)
	{
		int activedQueueCount = this.itemConverter.GetActivedQueueCount();
		for (int i = 0; i < this.uiQueueEntrys.Length; i++)
		{
			if (i < compoundQueue.Count && i < activedQueueCount)
			{
				this.uiQueueEntrys[i].SetPercentage(compoundQueue[i].percentage);
			}
		}
	}

	/// <summary>
	/// An index of -1 clears the panel; otherwise the compound is looked up by the id stored for
	/// that list slot.
	/// </summary>
	private void RefrshCurrentMaterial()
	{
		if (this.itemListSelect < 0)
		{
			this.RefreshMaterial(null);
		}
		else
		{
			this.RefreshMaterial(CompundTable.GetCompund(this.itemIdList[this.itemListSelect]));
		}
	}

	/// <summary>
	/// Page count is activedQueueCount / 4 + 1 with integer division, so 3 active slots give 1 flag
	/// and 4 to 7 give 2; the remaining flags are hidden. With resetPosition, all flags go off and
	/// flag 0 goes on, as ShowItemConverter does when it resets the queue scroll.
	/// </summary>
	private void ResetQueuePage(bool resetPosition)
	{
		if (this.itemConverter != null)
		{
			int pageCount = this.itemConverter.GetActivedQueueCount() / 4 + 1;
			for (int i = 0; i < this.imgFlags.Length; i++)
			{
				if (i < pageCount)
				{
					this.imgFlags[i].enabled = true;
				}
				else
				{
					this.imgFlags[i].enabled = false;
				}
				if (resetPosition)
				{
					this.imgFlags[i].spriteName = this.flagOffSpriteName;
				}
			}
			if (resetPosition)
			{
				this.imgFlags[0].spriteName = this.flagOnSpriteName;
			}
		}
	}

	/// <summary>
	/// Returns one loaded unit to the package, and energyCount drops only if AddItem reports at
	/// least 1 added. A package count of exactly 1 afterwards means the fuel was absent from the
	/// list, so the list is rebuilt. When energyCount reaches zero, energyItemId becomes -1, the
	/// empty marker RefreshFuel checks.
	/// </summary>
	private void RevertFuel()
	{
		if (this.itemConverter.energyItemId >= 0 && this.itemConverter.energyCount >= 1)
		{
			int addedCount = this.itemPackage.AddItem(this.itemConverter.energyItemId, 1, -1);
			if (addedCount >= 1)
			{
				this.itemConverter.energyCount--;
				this.RefreshFuelList(this.itemPackage.itemCountList[this.itemConverter.energyItemId] == 1);
				if (this.itemConverter.energyCount == 0)
				{
					this.itemConverter.energyItemId = -1;
				}
				this.RefreshFuel();
			}
		}
	}

	/// <summary>
	/// If the chosen fuel is already loaded, one unit moves in. An empty slot (-1) takes one unit
	/// and the chosen id. A different loaded fuel is first sent back in full: if all 5 of 5 go
	/// back, the new fuel is loaded with count 1. If only 3 of 5 go back, 2 stay loaded and the new
	/// fuel is not taken. If none go back, the method returns without any change.
	/// </summary>
	private void SetFuel(int itemId)
	{
		if (this.itemPackage.GetItemCount(itemId) > 0)
		{
			bool isUpdateIdList = false;
			if (itemId == this.itemConverter.energyItemId)
			{
				this.itemPackage.RemoveItem(itemId, 1);
				this.itemConverter.energyCount++;
			}
			else if (this.itemConverter.energyItemId == -1)
			{
				this.itemPackage.RemoveItem(itemId, 1);
				this.itemConverter.energyItemId = itemId;
				this.itemConverter.energyCount = 1;
			}
			else
			{
				// A loaded fuel with no package stock is absent from fuelIdList, so sending it
				// back requires a rebuilt list.
				if (this.itemPackage.itemCountList[this.itemConverter.energyItemId] <= 0)
				{
					isUpdateIdList = true;
				}
				int returnedCount = this.itemPackage.AddItem(this.itemConverter.energyItemId, this.itemConverter.energyCount, -1);
				if (returnedCount == this.itemConverter.energyCount)
				{
					this.itemPackage.RemoveItem(itemId, 1);
					this.itemConverter.energyItemId = itemId;
					this.itemConverter.energyCount = 1;
				}
				else if (returnedCount > 0)
				{
					this.itemConverter.energyCount -= returnedCount;
				}
				else
				{
					return;
				}
			}
			// The list is also rebuilt when the chosen fuel's stock has reached zero.
			if (this.itemPackage.itemCountList[itemId] <= 0)
			{
				isUpdateIdList = true;
			}
			if (MonoInstance<World>.instance.isTutorial)
			{
				MonoInstance<TutorialManager>.instance.IsFuelOK = true;
			}
			this.RefreshFuelList(isUpdateIdList);
			this.RefreshFuel();
		}
	}

	private void SetItemBtViewByType(NewUIItemCraftEntry uiEntry, int type)
	{
		uiEntry.SetType(type);
	}

	/// <summary>
	/// An index of -1 clears any highlight without sound. A valid index plays the click sound and
	/// swaps highlights only when it differs from the current one, notifying the tutorial then. In
	/// every case the index is stored and the material panel redrawn.
	/// </summary>
	private void SetItemListSelect(int index)
	{
		if (index < 0)
		{
			if (this.itemListSelect >= 0)
			{
				this.uiItemCraftEntrys[this.itemListSelect].SetUnselected();
			}
		}
		else
		{
			MonoInstance<AudioManager>.instance.PlayButtonSound();
			if (index != this.itemListSelect)
			{
				this.uiItemCraftEntrys[index].SetSelected();
				if (this.itemListSelect >= 0)
				{
					this.uiItemCraftEntrys[this.itemListSelect].SetUnselected();
				}
				if (MonoInstance<World>.instance.isTutorial)
				{
					this.uiPanel.RebuildAllDrawCalls();
					MonoInstance<TutorialManager>.instance.SelectCompound(CompundTable.GetCompund(this.itemIdList[index]));
				}
			}
		}
		this.itemListSelect = index;
		this.RefrshCurrentMaterial();
	}

	/// <summary>
	/// Opening the picker disables the other buttons and scroll views, rebuilds the fuel id list
	/// from the package, and rebuilds the fuel panel's draw calls.
	/// </summary>
	private void ShowDialogFuel()
	{
		NGUITools.SetActive(this.ojDialogFuelList, true);
		this.isShowingDialogFuel = true;
		this.itemList.enabled = false;
		this.queueList.enabled = false;
		for (int i = 0; i < this.btList.Count; i++)
		{
			this.btList[i].isEnabled = false;
		}
		this.RefreshFuelList(true);
		this.fuelList.ResetPosition();
		this.fuelPanel.RebuildAllDrawCalls();
	}

	/// <summary>
	/// itemConverter and itemPackage are assigned before InstanceItems and the refreshes, which
	/// read them. currentCompounds is nulled so RefreshItemList reallocates it, and the list is
	/// sorted. Outside the tutorial both button masks are hidden; in it they stay and the list
	/// scroll view is disabled. The fuel picker is closed on every show.
	/// </summary>
	public void ShowItemConverter(ItemTimedConverter itemConverter, bool isOven)
	{
		base.Show();
		this.isOven = isOven;
		if (isOven)
		{
			this.titleFurnance.enabled = false;
			this.titleOven.enabled = true;
		}
		else
		{
			this.titleFurnance.enabled = true;
			this.titleOven.enabled = false;
		}
		if (!MonoInstance<World>.instance.isTutorial)
		{
			this.buttonMask.active = false;
			this.itemListButtonMask.active = false;
		}
		else
		{
			this.itemList.enabled = false;
		}
		this.isShowingDialogFuel = false;
		this.ojDialogFuelList.SetActiveRecursively(false);
		this.itemConverter = itemConverter;
		this.itemPackage = MonoInstance<World>.instance.itemPackage;
		this.InstanceItems();
		this.currentCompounds = null;
		this.RefreshItemList(true);
		this.SetItemListSelect(-1);
		this.RefreshQueue(itemConverter.GetCurrentCompounds());
		this.RefreshQueuePercentage(itemConverter.GetCurrentCompounds());
		this.ResetQueuePage(true);
		this.RefreshFuel();
		this.itemList.ResetPosition();
		this.queueList.ResetPosition();
		this.fuelList.ResetPosition();
	}

	/// <summary>
	/// Purchase callback for a drawing: it unlocks the selected compound's drawing and redraws the
	/// material panel, swapping the book icon for the add icon.
	/// </summary>
	private void UnlockCurrentSelectCoumpound()
	{
		if (this.itemListSelect >= 0)
		{
			Compound compound = this.currentCompounds[this.itemListSelect];
			compound.UnlockDrawing();
			this.RefreshMaterial(compound);
		}
	}

	/// <summary>
	/// Once a converter is bound, the fire sprite follows IsFuelBurning every frame.
	/// </summary>
	private void Update()
	{
		if (this.itemConverter != null)
		{
			this.imgFire.enabled = this.itemConverter.IsFuelBurning();
		}
	}

	/// <summary>
	/// Index into currentCompounds, itemIdList and uiItemCraftEntrys; -1 means nothing is selected.
	/// </summary>
	public int itemListSelect = -1;

	public ItemPackage itemPackage;

	public UIPanel fuelPanel;

	public ItemTimedConverter itemConverter;

	public UISprite titleFurnance;

	public UISprite titleOven;

	public Transform itemFirstPos;

	public float itemListOffset;

	public GameObject prefabItemList;

	public UIScrollView itemList;

	public NewUIItemCraftEntry[] uiItemCraftEntrys;

	/// <summary>
	/// Compound ids parallel to uiItemCraftEntrys, written for the shown entries by
	/// RefreshItemList.
	/// </summary>
	public int[] itemIdList;

	private Compound[] allCompounds;

	private Compound[] currentCompounds;

	/// <summary>
	/// Number of valid leading entries in currentCompounds.
	/// </summary>
	private int currentCompoundsCount;

	public UISprite[] imgMaterialIcons;

	public UILabel[] txtMaterialNums;

	public UISprite imgBook;

	public UISprite imgAdd;

	public Transform queueListFirstPos;

	public float queueListOffset;

	public GameObject prefabQueueList;

	public UIScrollView queueList;

	public UICenterOnPage uiCenterOnPage;

	public NewUIItemConverterEntry[] uiQueueEntrys;

	public GameObject ojAddQueueCount;

	public UIButton btAddQueueCount;

	public UISprite[] imgFlags;

	public string flagOnSpriteName;

	public string flagOffSpriteName;

	public UISprite imgFuelButton;

	public UISprite btFuelIcon;

	public UILabel txtFuelNum;

	public UISprite imgFire;

	public GameObject ojDialogFuelList;

	/// <summary>
	/// Ids of fuel items in stock, in the same order as the picker entries.
	/// </summary>
	public List<int> fuelIdList = new List<int>();

	public bool isShowingDialogFuel;

	public Transform fuelListFirstPos;

	public float fuelListOffset;

	public GameObject prefabFuelList;

	public UIScrollView fuelList;

	public NewUIItemPackageEntry[] uiFuelEntrys;

	/// <summary>
	/// Buttons disabled while the fuel picker is open.
	/// </summary>
	public List<UIButton> btList;

	private bool isOven;

	/// <summary>
	/// Set once the widgets exist, so InstanceItems builds them only once.
	/// </summary>
	private bool hasInstanceItem;

	public GameObject buttonMask;

	public GameObject itemListButtonMask;

	public UIPanel uiPanel;

	public UISprite imgBtAdd;

	public UISprite imgClose;

	/// <summary>
	/// In the tutorial, true blocks the fuel button.
	/// </summary>
	public bool forbidFuel;
}
