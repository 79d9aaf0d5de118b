/*
 * Loads the comma-separated Block text resource and applies its hardness and experience columns to
 * Block.blocks. If anything throws, it logs the error and returns false.
 */
using System;
using System.Globalization;
using UnityEngine;
public class BlockFileReader
{
	private const string BLOCK_FILE_NAME = "Block";
	public static bool SetBlockAttribute()
	{
		bool result;
		try
		{
			char[] lineSeparators;
			lineSeparators = new char [1];
			lineSeparators [0] = '\n';
			string[] lines = (Resources.Load(BLOCK_FILE_NAME) as TextAsset).text.Trim().Split(lineSeparators);
			// Row 0 is skipped as a header. In each row, column 0 is the block id, column 2 the
			// invariant-culture hardness and column 3 the experience; column 1 is never read. Rows
			// applied before a failing row stay applied.
			for (int i = 1; i < lines.Length; i++)
			{
				char[] fieldSeparators;
				fieldSeparators = new char [1];
				fieldSeparators [0] = ',';
				string[] values = lines[i].Trim().Split(fieldSeparators);
				int blockId = int.Parse(values[0]);
				Block.blocks[blockId].blockProperty.SetHardness(float.Parse(values[2], CultureInfo.InvariantCulture));
				Block.blocks[blockId].blockProperty.SetExperience(int.Parse(values[3]));
			}
		}
		catch (Exception ex)
		{
			Debug.LogError(ex.Message + "\n" + ex.StackTrace);
			result = false;
			return result;
		}
		result = true;
		return result;
	}
}
