/*
 * Defines urgent tasks with an icon, description, gem reward, task type and target value, parsed
 * on first use from the table stored by SetSerializeCsv. Serialize fills the static msData
 * dictionary once. LevelInfoTemplate resolves its task keys through Tem here, which may trigger
 * this parse in the middle of its own.
 */
using System;
using System.Collections.Generic;

public class UrgentTaskTemplate
{
	public string key;
	public string icon;
	public string description;
	public int gemRewardCount;
	public UrgentTaskType type;
	public int value;

	public static void SetSerializeCsv(string csv)
	{
		sCSV = csv; 
		sInitialized = false;
	}

	protected static void Serialize()
	{
		if (UrgentTaskTemplate.sInitialized)
		{
			return;
		}
		UrgentTaskTemplate.sInitialized = true;
		ConfigManager.Initialize();
		UrgentTaskTemplate.msData.Clear();
		string[] strLines = UrgentTaskTemplate.sCSV.Split(new string[]
		{
			"%-%\n"
		}, StringSplitOptions.RemoveEmptyEntries);
		for (int i = 0; i < strLines.Length; i++)
		{
			string[] strFields = strLines[i].Split(new string[]
			{
				"%^%"
			}, StringSplitOptions.None);
			UrgentTaskTemplate urgentTaskTemplate = new UrgentTaskTemplate();
			urgentTaskTemplate.key = strFields[0];
			urgentTaskTemplate.icon = strFields[1];
			urgentTaskTemplate.description = strFields[2];
			// A non-numeric reward leaves 0.
			int.TryParse(strFields[3], out urgentTaskTemplate.gemRewardCount);
			try
			{
				// Enum.Parse is case-sensitive and also accepts numeric strings. An empty, unknown
				// or differently cased name throws and is mapped to UrgentTaskType.None.
				urgentTaskTemplate.type = (UrgentTaskType)Enum.Parse(typeof(UrgentTaskType), strFields[4]);
			}
			catch
			{
				urgentTaskTemplate.type = UrgentTaskType.None;
			}
			// value defaults to 0 when the field doesn't parse.
			int.TryParse(strFields[5], out urgentTaskTemplate.value);
			UrgentTaskTemplate.msData.Add(urgentTaskTemplate.key, urgentTaskTemplate);
		}
	}

	public static List<UrgentTaskTemplate> Lis(params object[] keys)
	{
		UrgentTaskTemplate.Serialize();
		string strKey = string.Empty;
		foreach (object key in keys)
		{
			strKey = strKey + key.ToString() + ":";
		}
		List<UrgentTaskTemplate> list = new List<UrgentTaskTemplate>();
		foreach (KeyValuePair<string, UrgentTaskTemplate> keyValuePair in UrgentTaskTemplate.msData)
		{
			if ((keyValuePair.Key.ToString() + ":").StartsWith(strKey))
			{
				list.Add(keyValuePair.Value);
			}
		}
		return list;
	}

	public static Dictionary<string, UrgentTaskTemplate> Dic()
	{
		UrgentTaskTemplate.Serialize();
		return UrgentTaskTemplate.msData;
	}

	public static UrgentTaskTemplate Tem(params object[] keys)
	{
		UrgentTaskTemplate.Serialize();
		// Multiple keys are joined with ":", so Tem("a", 2) looks up "a:2".
		string strKey = keys[0].ToString();
		if (keys.Length > 1)
		{
			for (int i = 1; i < keys.Length; i++)
			{
				strKey = strKey + ":" + keys[i].ToString();
			}
		}
		UrgentTaskTemplate result;
		if (UrgentTaskTemplate.msData.TryGetValue(strKey.ToString(), out result))
		{
			return result;
		}
		// An absent key returns null, which LevelInfoTemplate stores in its task list unchanged.
		return null;
	}

	protected static Dictionary<string, UrgentTaskTemplate> msData = new Dictionary<string, UrgentTaskTemplate>();

	protected static string sCSV = string.Empty;

	protected static bool sInitialized = false;
}
