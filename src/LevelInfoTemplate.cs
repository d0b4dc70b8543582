/*
 * Holds level settings such as effect names, AI lists, sky box, fog colour and urgent tasks,
 * parsed lazily from the delimited text given to SetSerializeCsv. The first Lis, Dic or Tem call
 * runs Serialize, which fills the shared static msData dictionary keyed by each row's first field.
 * SetSerializeCsv only stores new text and clears the flag, so the rebuild happens on the next
 * access. Urgent task keys are resolved through UrgentTaskTemplate.Tem during that parse.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class LevelInfoTemplate
{
	public string key;
	public string JsonName;
	public string TireEffectName;
	public string TraceEffectName;
	public string AIs;
	public string SpecificType;
	public string AIsDirection;
	public string SkyBox;
	public string FogColor;
	public string LevelType;
	public UrgentTaskTemplate UrgentTask;
	public string Box;
	public List<UrgentTaskTemplate> UrgentTaskList = new List<UrgentTaskTemplate>();

	public static void SetSerializeCsv(string csv)
	{
		sCSV = csv; 
		sInitialized = false;
	}

	protected static void Serialize()
	{
		if (LevelInfoTemplate.sInitialized)
		{
			return;
		}
		// The flag is set before parsing so that a call re-entering Serialize while it runs
		// returns at once.
		LevelInfoTemplate.sInitialized = true;
		ConfigManager.Initialize();
		LevelInfoTemplate.msData.Clear();
		string[] strLines = LevelInfoTemplate.sCSV.Split(new string[]
		{
			"%-%\n"
		}, StringSplitOptions.RemoveEmptyEntries);
		for (int i = 0; i < strLines.Length; i++)
		{
			// Records end in "%-%\n" and empty records are dropped. Fields split on "%^%" keep
			// empty entries so columns stay in place, and each row needs 12 fields.
			string[] strFields = strLines[i].Split(new string[]
			{
				"%^%"
			}, StringSplitOptions.None);
			LevelInfoTemplate levelInfoTemplate = new LevelInfoTemplate();
			levelInfoTemplate.key = strFields[0];
			levelInfoTemplate.JsonName = strFields[1];
			levelInfoTemplate.TireEffectName = strFields[2];
			levelInfoTemplate.TraceEffectName = strFields[3];
			levelInfoTemplate.AIs = strFields[4];
			levelInfoTemplate.SpecificType = strFields[5];
			levelInfoTemplate.AIsDirection = strFields[6];
			levelInfoTemplate.SkyBox = strFields[7];
			levelInfoTemplate.FogColor = strFields[8];
			levelInfoTemplate.LevelType = strFields[9];
			string[] urgentTaskKeys = strFields[10].Split(new char[]
			{
				','
			});
			for (int j = 0; j < urgentTaskKeys.Length; j++)
			{
				// Empty pieces are skipped and an unknown key adds null. UrgentTask is the first
				// entry, and it stays null when no keys are listed.
				if (urgentTaskKeys[j] != string.Empty)
				{
					levelInfoTemplate.UrgentTaskList.Add(UrgentTaskTemplate.Tem(urgentTaskKeys[j]));
				}
			}
			if (levelInfoTemplate.UrgentTaskList.Count > 0)
			{
				levelInfoTemplate.UrgentTask = levelInfoTemplate.UrgentTaskList[0];
			}
			levelInfoTemplate.Box = strFields[11];
			LevelInfoTemplate.msData.Add(levelInfoTemplate.key, levelInfoTemplate);
		}
	}

	public static List<LevelInfoTemplate> Lis(params object[] keys)
	{
		LevelInfoTemplate.Serialize();
		string strKey = string.Empty;
		foreach (object key in keys)
		{
			strKey = strKey + key.ToString() + ":";
		}
		List<LevelInfoTemplate> list = new List<LevelInfoTemplate>();
		foreach (KeyValuePair<string, LevelInfoTemplate> keyValuePair in LevelInfoTemplate.msData)
		{
			// Lis("a", 1) builds "a:1:", which matches keys "a:1" and "a:1:2" but not "a:10". With
			// no arguments it matches every row.
			if ((keyValuePair.Key.ToString() + ":").StartsWith(strKey))
			{
				list.Add(keyValuePair.Value);
			}
		}
		return list;
	}

	public static Dictionary<string, LevelInfoTemplate> Dic()
	{
		LevelInfoTemplate.Serialize();
		return LevelInfoTemplate.msData;
	}

	public static LevelInfoTemplate Tem(params object[] keys)
	{
		LevelInfoTemplate.Serialize();
		string strKey = keys[0].ToString();
		if (keys.Length > 1)
		{
			for (int i = 1; i < keys.Length; i++)
			{
				strKey = strKey + ":" + keys[i].ToString();
			}
		}
		LevelInfoTemplate result;
		if (LevelInfoTemplate.msData.TryGetValue(strKey.ToString(), out result))
		{
			return result;
		}
		return null;
	}

	protected static Dictionary<string, LevelInfoTemplate> msData = new Dictionary<string, LevelInfoTemplate>();

	protected static string sCSV = string.Empty;

	protected static bool sInitialized = false;
}
