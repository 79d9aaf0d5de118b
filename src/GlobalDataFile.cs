/*
 * Stores account-wide progress in a single NBT file: coins, gems, the ad-free flag, mount and
 * drawing unlocks, and achievement counters. Init builds the path from
 * SaveHelper.protectedSavePathRoot and loads once. SaveData rewrites the whole file from
 * GlobalData. Each field is read inside its own try block, so a missing or malformed tag leaves
 * that value as it was and loading continues. Booleans are stored as ints, 0 or 1.
 */
using UnityEngine;
using LibNbt.Tags;
using LibNbt;
using System.IO;

public class GlobalDataFile {

	/// <summary>
	/// Keeps repeated Init calls from reloading the file and overwriting values already changed in
	/// memory.
	/// </summary>
	private static bool hasInited = false;
	
	/// <summary>
	/// Init replaces this path. A SaveData call made before Init writes to this relative path
	/// instead.
	/// </summary>
	private static string globalFilePath = "MyData/Global.dat";
	
	public static void Init()
	{
		if(hasInited)
		{
			return;
		}

		globalFilePath = SaveHelper.protectedSavePathRoot + "Global.dat";
		LoadData();

		hasInited = true;
	}

	private static void LoadData()
	{

		// With no file present, GlobalData keeps its current values.
		if(File.Exists(globalFilePath))
		{
			NbtFile file = new NbtFile();

			try
			{
				file.LoadFile(globalFilePath);
			}
			catch
			{
				// A file that fails to load stops the whole load, leaving every value untouched.
				return;
			}

			try
			{
				GlobalData.coins = file.RootTag.Get<NbtInt>("coin").Value;
			}
			catch{}
			
			try
			{
				GlobalData.gems = file.RootTag.Get<NbtInt>("gem").Value;
			}
			catch{}

			try
			{
				// Any nonzero value reads as true.
				GlobalData.isAdFree = (file.RootTag.Get<NbtInt>("adFree").Value==0)?false:true;
			}
			catch{}

			try
			{
				NbtList list = file.RootTag.Get<NbtList>("mountUnlock");

				// At most 8 entries are read. A shorter list leaves the remaining unlock flags as
				// they were.
				int length = Mathf.Min(8, list.Tags.Count);
				for(int i=0;i<length;i++)
				{
					GlobalData.mountUnlockArray[i] = (list.Get<NbtInt>(i).Value==0)?false:true;
				}
			}
			catch{}

			try
			{
				NbtList list = file.RootTag.Get<NbtList>("drawingUnlock");
				
				// This count is not capped. An index past drawingArray throws, the catch swallows
				// it, and entries applied before that point stay set.
				int length = list.Tags.Count;
				for(int i=0;i<length;i++)
				{
					GlobalData.drawingArray[i].SetUnlockState((list.Get<NbtInt>(i).Value==0)?false:true);
				}
			}
			catch{}

			// The achievement tags are read only when the manager exists. Otherwise they are
			// ignored on load.
			if(GlobalData.achievementManager!=null)
			{
				AchievementManager manager = GlobalData.achievementManager;

				try
				{
					NbtList list = file.RootTag.Get<NbtList>("achievementLevel");
					
					// Taking the minimum loads only the overlapping prefix when the stored list
					// and the array differ in length. For example, 10 stored values and an 8-slot
					// array set 8 slots.
					int length = Mathf.Min(manager.achievementArray.Length, list.Tags.Count);
					for(int i=0;i<length;i++)
					{
						manager.achievementArray[i].SetLevel(list.Get<NbtInt>(i).Value);
					}
				}
				catch{}
				
				try
				{
					NbtList list = file.RootTag.Get<NbtList>("craft");
					
					int length = Mathf.Min(manager.craftItemAmountArray.Length, list.Tags.Count);
					for(int i=0;i<length;i++)
					{
						manager.craftItemAmountArray[i] = list.Get<NbtInt>(i).Value;
					}
				}
				catch{}
				
				try
				{
					NbtList list = file.RootTag.Get<NbtList>("break");
					
					int length = Mathf.Min(manager.breakedBlockAmountArray.Length, list.Tags.Count);
					for(int i=0;i<length;i++)
					{
						manager.breakedBlockAmountArray[i] = list.Get<NbtInt>(i).Value;
					}
				}
				catch{}
				
				try
				{
					NbtList list = file.RootTag.Get<NbtList>("kill");
					
					int length = Mathf.Min(manager.killAmountArray.Length, list.Tags.Count);
					for(int i=0;i<length;i++)
					{
						manager.killAmountArray[i] = list.Get<NbtInt>(i).Value;
					}
				}
				catch{}
			}
		}
	}

	public static void SaveData()
	{
		NbtFile file = new NbtFile();
		// A fresh root is built on every save, so the file holds only what this call writes.
		file.RootTag = new NbtCompound("Global");

		file.RootTag.Tags.Add(new NbtInt("coin",GlobalData.coins));
		file.RootTag.Tags.Add(new NbtInt("gem",GlobalData.gems));
		file.RootTag.Tags.Add(new NbtInt("adFree",(GlobalData.isAdFree==true)?1:0));

		NbtList mountUnlockList = new NbtList("mountUnlock", new NbtInt[0], NbtTagType.TAG_Int);
		for(int i=0; i<GlobalData.mountUnlockArray.Length; i++)
		{
			mountUnlockList.Tags.Add(new NbtInt(string.Empty, (GlobalData.mountUnlockArray[i]==true)?1:0));
		}
		file.RootTag.Tags.Add(mountUnlockList);

		NbtList drawingUnlockList = new NbtList("drawingUnlock", new NbtInt[0], NbtTagType.TAG_Int);
		for(int i=0; i<GlobalData.drawingArray.Length; i++)
		{
			drawingUnlockList.Tags.Add(new NbtInt(string.Empty,(GlobalData.drawingArray[i].isUnlocked==true)?1:0));
		}
		file.RootTag.Tags.Add(drawingUnlockList);

		// With no manager, the achievement lists are left out of the file. The next load then
		// leaves those counters untouched.
		if(GlobalData.achievementManager!=null)
		{
			NbtList achievementList = new NbtList("achievementLevel", new NbtInt[0], NbtTagType.TAG_Int);
			for(int i=0; i<GlobalData.achievementManager.achievementArray.Length; i++)
			{
				achievementList.Tags.Add(new NbtInt(string.Empty,GlobalData.achievementManager.achievementArray[i].Level));
			}
			file.RootTag.Tags.Add(achievementList);
			
			NbtList craftList = new NbtList("craft", new NbtInt[0], NbtTagType.TAG_Int);
			for(int i=0; i<GlobalData.achievementManager.craftItemAmountArray.Length; i++)
			{
				craftList.Tags.Add(new NbtInt(string.Empty,GlobalData.achievementManager.craftItemAmountArray[i]));
			}
			file.RootTag.Tags.Add(craftList);
			
			NbtList breakList = new NbtList("break", new NbtInt[0], NbtTagType.TAG_Int);
			for(int i=0; i<GlobalData.achievementManager.breakedBlockAmountArray.Length; i++)
			{
				breakList.Tags.Add(new NbtInt(string.Empty,GlobalData.achievementManager.breakedBlockAmountArray[i]));
			}
			file.RootTag.Tags.Add(breakList);
			
			NbtList killList = new NbtList("kill", new NbtInt[0], NbtTagType.TAG_Int);
			for(int i=0; i<GlobalData.achievementManager.killAmountArray.Length; i++)
			{
				killList.Tags.Add(new NbtInt(string.Empty,GlobalData.achievementManager.killAmountArray[i]));
			}
			file.RootTag.Tags.Add(killList);
		}

		file.SaveFile(globalFilePath);
	}
}
