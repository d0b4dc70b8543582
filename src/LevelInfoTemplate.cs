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
		LevelInfoTemplate.sInitialized = true;
		ConfigManager.Initialize();
		LevelInfoTemplate.msData.Clear();
		string[] array = LevelInfoTemplate.sCSV.Split(new string[]
		{
			"%-%\n"
		}, StringSplitOptions.RemoveEmptyEntries);
		for (int i = 0; i < array.Length; i++)
		{
			string[] array2 = array[i].Split(new string[]
			{
				"%^%"
			}, StringSplitOptions.None);
			LevelInfoTemplate levelInfoTemplate = new LevelInfoTemplate();
			levelInfoTemplate.key = array2[0];
			levelInfoTemplate.JsonName = array2[1];
			levelInfoTemplate.TireEffectName = array2[2];
			levelInfoTemplate.TraceEffectName = array2[3];
			levelInfoTemplate.AIs = array2[4];
			levelInfoTemplate.SpecificType = array2[5];
			levelInfoTemplate.AIsDirection = array2[6];
			levelInfoTemplate.SkyBox = array2[7];
			levelInfoTemplate.FogColor = array2[8];
			levelInfoTemplate.LevelType = array2[9];
			string[] array3 = array2[10].Split(new char[]
			{
				','
			});
			for (int j = 0; j < array3.Length; j++)
			{
				if (array3[j] != string.Empty)
				{
					levelInfoTemplate.UrgentTaskList.Add(UrgentTaskTemplate.Tem(new object[]
					{
						array3[j]
					}));
				}
			}
			if (levelInfoTemplate.UrgentTaskList.Count > 0)
			{
				levelInfoTemplate.UrgentTask = levelInfoTemplate.UrgentTaskList[0];
			}
			levelInfoTemplate.Box = array2[11];
			LevelInfoTemplate.msData.Add(levelInfoTemplate.key, levelInfoTemplate);
		}
	}

	public static List<LevelInfoTemplate> Lis(params object[] keys)
	{
		LevelInfoTemplate.Serialize();
		string text = string.Empty;
		foreach (object arg in keys)
		{
			text = text + arg.ToString() + ":";
		}
		List<LevelInfoTemplate> list = new List<LevelInfoTemplate>();
		foreach (KeyValuePair<string, LevelInfoTemplate> keyValuePair in LevelInfoTemplate.msData)
		{
			if ((keyValuePair.Key.ToString() + ":").StartsWith(text))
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
		string text = keys[0].ToString();
		if (keys.Length > 1)
		{
			for (int i = 1; i < keys.Length; i++)
			{
				text = text + ":" + keys[i].ToString();
			}
		}
		LevelInfoTemplate result;
		if (LevelInfoTemplate.msData.TryGetValue(text.ToString(), out result))
		{
			return result;
		}
		return null;
	}

	protected static Dictionary<string, LevelInfoTemplate> msData = new Dictionary<string, LevelInfoTemplate>();

	protected static string sCSV = string.Empty;

	protected static bool sInitialized = false;
}
