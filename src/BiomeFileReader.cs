/*
 * Loads biome settings from three text resources and applies them to the entries already in
 * Biome.biomeList. SetBiomeAttribute reads the basic, animal group and ore distribution tables and
 * splits them into lines. SetBiome then parses the ore and group rows into lists and resolves each
 * basic row's '#'-separated indexes against them. Any error is logged and returns false, but rows
 * applied before the error stay applied. Biomes already marked isInited are skipped.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class BiomeFileReader {

	private const string BIOME_ANIMAL_GROUP_FILE_NAME = "Biome_AnimalGroup";
	private const string BIOME_BASIC_FILE_NAME = "Biome_Basic";
	private const string BIOME_ORE_DISTRIBUTION_FILE_NAME = "Biome_OreDistribution";

	/// <summary>
	/// Each line after the first must have exactly five comma-separated fields, and columns 1 to 4
	/// build the entry. Column 0 is ignored, so a group's index is its row position. Any bad row
	/// returns null.
	/// </summary>
	private static List<EntityGroupEntry> ReadAnimalGroup(string[] biomeAnimalGroupLines) {
		List<EntityGroupEntry> entityGroups = new List<EntityGroupEntry> ();
		EntityGroupEntry entityGroup = null;

		for (int i = 1; i < biomeAnimalGroupLines.Length; i++) {
			try {
				string[] data = biomeAnimalGroupLines [i].Trim ().Split (new char[]{ ',' });
				if (data.Length != 5) {
					throw new InvalidOperationException ("Wrong data length");
				}
				entityGroup = new EntityGroupEntry (int.Parse (data [1]), int.Parse (data [2]), int.Parse (data [3]), int.Parse (data [4]));
			} catch (Exception e) {
				Debug.LogError (e.Message + "\n" + e.StackTrace);
				return null;
			}
			entityGroups.Add (entityGroup);
		}

		return entityGroups;
	}

	/// <summary>
	/// Uses the same row scheme with six fields: column 1 is cast through byte to a BlockType and
	/// columns 2 to 5 are ints. Any bad row returns null.
	/// </summary>
	private static List<OreGenerator> ReadOreDistribution(string[] biomeOreDistributionLines) {
		List<OreGenerator> oreGenerators = new List<OreGenerator> ();
		OreGenerator oreGenerator = null;

		for (int i = 1; i < biomeOreDistributionLines.Length; i++) {
			try {
				string[] data = biomeOreDistributionLines [i].Trim ().Split (new char[]{ ',' });
				if (data.Length != 6) {
					throw new IOException ("Wrong data length");
				}
				oreGenerator = new OreGenerator ((BlockType)(byte)int.Parse (data [1]), int.Parse (data [2]), int.Parse (data [3]),
					int.Parse (data [4]), int.Parse (data [5]));
			} catch (Exception e) {
				Debug.LogError (e.Message + "\n" + e.StackTrace);
				return null;
			}
			oreGenerators.Add (oreGenerator);
		}

		return oreGenerators;
	}

	/// <summary>
	/// Builds the ore and group lists first so the basic rows' indexes can be range-checked. Each
	/// row is parsed completely into locals before anything is written to its biome.
	/// </summary>
	private static bool SetBiome(string[] biomeBasicLines, string[] biomeAnimalGroupLines, string[] biomeOreDistributionLines) {
		List<OreGenerator> oreGeneratorList = ReadOreDistribution (biomeOreDistributionLines);
		if (oreGeneratorList == null) {
			return false;
		}

		List<EntityGroupEntry> animalGroupList = ReadAnimalGroup (biomeAnimalGroupLines);
		if (animalGroupList == null) {
			return false;
		}

		for (int i = 1; i < biomeBasicLines.Length; i++) {
			int id = -1;
			List<int> spawnAnimals = new List<int> ();
			List<int> spawnMonsters = new List<int> ();
			List<int> oreGenerator = new List<int> ();
			string name = string.Empty;

			//===========

			try {
				// The per-line Trim removes the '\r' that a CRLF file leaves after splitting on
				// '\n'. Without it, an empty last column would read as "\r", pass the
				// IsNullOrEmpty check and fail to parse.
				string[] data = biomeBasicLines[i].Trim().Split(new char[]{','});
				if (data.Length != 5) {
					throw new IOException ("Wrong data legnth");
				}

				// id indexes Biome.biomeList directly; an id out of range or a null entry throws
				// inside the try and fails the load.
				id = int.Parse (data [0]);
				//Only load that doesn't exists
				if (Biome.biomeList [id].isInited) {
					continue;
				}

				name = data [1];

				// An empty column adds nothing; "0#2" yields indexes 0 and 2, and each must be
				// below animalGroupList.Count.
				if (!string.IsNullOrEmpty (data [2])) {
					string[] spawnAnimalsStr = data [2].Split (new char[]{ '#' });
					foreach (string s in spawnAnimalsStr) {
						int animalID = int.Parse (s);
						if (animalID < 0 || animalID >= animalGroupList.Count) {
							throw new IndexOutOfRangeException ();
						}
						spawnAnimals.Add (animalID);
					}
				}

				if (!string.IsNullOrEmpty (data [3])) {
					string[] spawnMonsterStr = data [3].Split (new char[]{ '#' });
					foreach (string s in spawnMonsterStr) {
						int monsterID = int.Parse (s);
						// Monster indexes refer to the same group list as animal indexes.
						if (monsterID < 0 || monsterID >= animalGroupList.Count) {
							throw new IndexOutOfRangeException ();
						}
						spawnMonsters.Add (monsterID);
					}
				}

				if (!string.IsNullOrEmpty (data [4])) {
					string[] oreGeneratorStr = data [4].Split (new char[]{ '#' });
					foreach (string s in oreGeneratorStr) {
						int oreGeneratorID = int.Parse (s);
						if (oreGeneratorID < 0 || oreGeneratorID >= oreGeneratorList.Count) {
							throw new IndexOutOfRangeException ();
						}
						oreGenerator.Add (oreGeneratorID);
					}
				}

				//Only iff all things are initalzed, we will start to do things.

			} catch (Exception e) {
				Debug.LogError (e.Message + "\n" + e.StackTrace);
				// Biomes applied by earlier rows keep their isInited flag, so a later call skips
				// them.
				return false;
			}

			//===========
			Biome.biomeList[id].SetName(name);

			//create biome
			for (int k = 0; k < spawnAnimals.Count; k++) {
				Biome.biomeList [id].AddSpawnAnimal (animalGroupList [spawnAnimals [k]]);
			}
			for (int k = 0; k < spawnMonsters.Count; k++) {
				Biome.biomeList [id].AddSpawnMonster (animalGroupList [spawnMonsters [k]]);
			}
			for (int k = 0; k < oreGenerator.Count; k++) {
				Biome.biomeList [id].AddOreGenerator (oreGeneratorList [oreGenerator [k]]);
			}

			// This is set only after every Add, so a biome is never marked as done while it is
			// only partly filled.
			Biome.biomeList [id].isInited = true;
		}

		return true;
	}

	/// <summary>
	/// If a resource is missing, the 'as' cast yields null and the .text access throws. The
	/// exception is logged and false is returned before any biome is changed.
	/// </summary>
	public static bool SetBiomeAttribute() {
		string[] biomeBasicLines = null;
		string[] biomeAnimalGroupLines = null;
		string[] biomeOreDistributionLines = null;
		try {
			// Trimming the whole text drops trailing newlines, so the split leaves no empty last
			// row to fail the field-count check.
			biomeBasicLines = (Resources.Load (BIOME_BASIC_FILE_NAME) as TextAsset).text.Trim ().Split (new char[]{ '\n' });
			biomeAnimalGroupLines = (Resources.Load (BIOME_ANIMAL_GROUP_FILE_NAME) as TextAsset).text.Trim ().Split(new char[]{'\n'});
			biomeOreDistributionLines = (Resources.Load (BIOME_ORE_DISTRIBUTION_FILE_NAME) as TextAsset).text.Trim ().Split (new char[]{ '\n' });
		} catch (Exception e) {
			Debug.LogError (e.Message + "\n" + e.StackTrace);
			return false;
		}
		return SetBiome (biomeBasicLines, biomeAnimalGroupLines, biomeOreDistributionLines);
	}
}
