/*
 * Loads localized strings and loading tips from Resources text assets once, and exposes them as
 * static members for the UI.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GlobalStringManager
{
	private const string STRING_FILE = "Strings";
	private const string TIPS_FILE = "Tips";
    public static Dictionary<string, string> dict;
	public static TipsManager tips;

	public static bool Initialize()
	{
		if (dict != null && tips != null) 
		{
			return true;
		}

		// && skips ReadTips when ReadStrings fails, so a later call retries both.
		return ReadStrings() && ReadTips();
	}

    private static bool ReadStrings()
    {
        try
        {
			// Expects a flat JSON object of string values. A non-string value throws, gets logged,
			// and leaves dict partly filled.
			Hashtable jsonDict = NGUIJson.jsonDecode((Resources.Load(STRING_FILE) as TextAsset).text) as Hashtable;
			dict = new Dictionary<string, string>();
			foreach (object key in jsonDict.Keys) 
			{
				dict.Add((string)key, (string)jsonDict[key]);
			}
        }
        catch (System.Exception ex)
        {
            Debug.LogError(ex.Message + "\n" + ex.StackTrace);
            return false;
        }
        return true;
    }
    
    private static bool ReadTips()
    {
    	try
    	{
			char[] delimiter = new char[] {'\n'};
			// Trimming drops the trailing newline, so no empty tip is created at the end. Each
			// remaining line becomes one tip.
			tips = new TipsManager((Resources.Load(TIPS_FILE) as TextAsset).text.Trim().Split(delimiter));
		}
		catch (System.Exception ex)
		{
			Debug.LogError(ex.Message + "\n" + ex.StackTrace);
			return false;
		}
		return true;
    }
}
