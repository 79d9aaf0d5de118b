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
			string[] text = (Resources.Load(BLOCK_FILE_NAME) as TextAsset).text.Trim().Split(lineSeparators);
			for (int i = 1; i < text.Length; i++)
			{
				char[] fieldSeparators;
				fieldSeparators = new char [1];
				fieldSeparators [0] = ',';
				string[] text2 = text[i].Trim().Split(fieldSeparators);
				int num = int.Parse(text2[0]);
				Block.blocks[num].blockProperty.SetHardness(float.Parse(text2[2], CultureInfo.InvariantCulture));
				Block.blocks[num].blockProperty.SetExperience(int.Parse(text2[3]));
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
