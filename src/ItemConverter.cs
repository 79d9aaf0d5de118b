/*
 * Crafting against one ItemPackage. It checks whether a Compound's ingredients are present and its
 * drawing is unlocked, and counts how many times it can be made. It also orders compound lists by
 * availability and performs a craft. A craft adds the result first and removes the ingredients
 * only if that succeeded.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ItemConverter
{
	public ItemPackage itemPackage = null;
	
	public ItemConverter(ItemPackage _itemPackage)
	{
		itemPackage = _itemPackage;
	}
	
	/// <summary>
	/// Nothing changes when the capacity check returns a positive value; the achievement count and
	/// the Platform.FlurryCraft call happen only once the result is added.
	/// </summary>
	protected bool ClaimResult(Compound compound)
	{
		// A return above 0 means the results do not fully fit, and the craft is refused.
		int used = itemPackage.CheckPackageCapacityForAddItem(compound.itemTo, compound.itemToCount);
		if(used > 0)
			return false;
		if (GlobalData.achievementManager != null)
			GlobalData.achievementManager.AddCraftItemCount(compound.itemTo, compound.itemToCount);
		itemPackage.AddItem(compound.itemTo, compound.itemToCount, -1);
		Platform.FlurryCraft (compound.itemTo);
		return true;
	}

	// Convert是没有冷却时间的合成
	public virtual void Convert(Compound compound)
	{
		EndCompound (compound);
	}
	
	/// <summary>
	/// Results go in before materials come out, so a full package leaves the ingredients untouched
	/// and only shows an error.
	/// </summary>
	public void EndCompound(Compound compound)
	{
		if (ClaimResult(compound)) {
			UseMaterials(compound);
		} else {
			MonoInstance<GameSceneController>.instance.uiMessage.ShowErrorMessage(GlobalStringManager.dict["error_package_full"]);
		}
	}
	
	/// <summary>
	/// The minimum over ingredients of have / need, using integer division. Example: 7 of one item
	/// needing 3 gives 2, and 10 of another needing 2 gives 5, so the result is 2. A compound with
	/// no ingredients returns 9999.
	/// </summary>
	public int GetCanConvertCompoundCount(Compound compound)
	{
		int count = 9999;
		for (int i = 0; i < compound.itemFromList.Length; i++) {
			int enough = itemPackage.GetItemCount(compound.itemFromList[i]) / compound.itemNeedCountList[i];
			if (enough < count) {
				count = enough;
			}
		}
		return count;
	}
	
	/// <summary>
	/// Returns 0 when every ingredient is enough and, if drawings count, the drawing is unlocked or
	/// absent. It returns 2 when the ingredients are enough but the drawing is locked, and 1 when
	/// any ingredient is short.
	/// </summary>
	public int GetConvertType(Compound compound, bool ignoreDrawing = true)
	{
		int counter = 0;
		for (int i = 0; i < compound.itemFromList.Length; i++) {
			if (itemPackage.IsItemEnough(compound.itemFromList[i], compound.itemNeedCountList[i])) {
				++counter;
			}
		}
		if (ignoreDrawing && counter == compound.itemFromList.Length) {
			return 0;
		}
		if (!ignoreDrawing && counter == compound.itemFromList.Length) {
			if (compound.drawingID >= 0 && !GlobalData.drawingArray[compound.drawingID].isUnlocked) {
				return 2;
			} else {
				return 0;
			}
		}
		if (!ignoreDrawing && counter == compound.itemFromList.Length && compound.drawingID >= 0 && !GlobalData.drawingArray[compound.drawingID].isUnlocked) {
			return 2;
		}
		return 1;
	}
	
	public bool IsCompoundOk(Compound compound)
	{
		if (compound.drawingID >= 0 && !GlobalData.drawingArray[compound.drawingID].isUnlocked) {
			return false;
		}
		for (int i = 0; i < compound.itemFromList.Length; i ++) {
			if (!itemPackage.IsItemEnough(compound.itemFromList[i], compound.itemNeedCountList[i])) {
				return false;
			}
		}
		return true;
	}
	
	/// <summary>
	/// Rewrites the array in place as groups 0, 1, 2 from GetConvertType with drawings checked,
	/// keeping the input order within each group.
	/// </summary>
	public void SortCompounds(Compound[] compounds)
	{
		List<Compound>[] compoundArray = new List<Compound>[3];
		int i;
		for (i = 0; i < 3; ++i) {
			compoundArray[i] = new List<Compound>();
		}
		for (i = 0; i < compounds.Length; ++i) {
			compoundArray[GetConvertType(compounds[i], false)].Add(compounds[i]);
		}
		int j = 0;
		for (int k = 0; k < compoundArray.Length; ++k) {
			for (int l = 0; l < compoundArray[k].Count; ++l) {
				compounds[j] = compoundArray[k][l];
				++j;
			}
		}
	}
	
	/// <summary>
	/// Removes each ingredient with no checks of its own, so callers must first make sure the
	/// amounts are there.
	/// </summary>
	protected void UseMaterials(Compound compound)
	{	
		for (int i = 0; i < compound.itemFromList.Length; i ++) {
			itemPackage.RemoveItem(compound.itemFromList[i], compound.itemNeedCountList[i]);
		}
	}
}
