/*
 * Describes store entries by slot and index, each linked to weapons resolved through
 * WeaponTemplate.Tem. Rows are parsed from the SetSerializeCsv text the first time Lis, Dic or Tem
 * is called. They are kept in the static msData dictionary until new text is set.
 */
using System;
using System.Collections.Generic;

public class StoreTemplate
{
	public string key;
	public int Slot;
	public int Index;
	public WeaponTemplate Weapon;
	public List<WeaponTemplate> WeaponList = new List<WeaponTemplate>();

	public static void SetSerializeCsv(string csv)
	{
		sCSV = csv; 
		sInitialized = false;
	}

	protected static void Serialize()
	{
		if (StoreTemplate.sInitialized)
		{
			return;
		}
		StoreTemplate.sInitialized = true;
		ConfigManager.Initialize();
		StoreTemplate.msData.Clear();
		string[] strLines = StoreTemplate.sCSV.Split(new string[]
		{
			"%-%\n"
		}, StringSplitOptions.RemoveEmptyEntries);
		for (int i = 0; i < strLines.Length; i++)
		{
			string[] strFields = strLines[i].Split(new string[]
			{
				"%^%"
			}, StringSplitOptions.None);
			StoreTemplate storeTemplate = new StoreTemplate();
			storeTemplate.key = strFields[0];
			// An unparsable slot or index becomes 0.
			int.TryParse(strFields[1], out storeTemplate.Slot);
			int.TryParse(strFields[2], out storeTemplate.Index);
			string[] weaponKeys = strFields[3].Split(new char[]
			{
				','
			});
			// Empty weapon keys are skipped and unknown ones add null. Weapon is the first list
			// entry and is null when no keys are given.
			for (int j = 0; j < weaponKeys.Length; j++)
			{
				if (weaponKeys[j] != string.Empty)
				{
					storeTemplate.WeaponList.Add(WeaponTemplate.Tem(weaponKeys[j]));
				}
			}
			if (storeTemplate.WeaponList.Count > 0)
			{
				storeTemplate.Weapon = storeTemplate.WeaponList[0];
			}
			// Each key must be unique or Add throws.
			StoreTemplate.msData.Add(storeTemplate.key, storeTemplate);
		}
	}

	public static List<StoreTemplate> Lis(params object[] keys)
	{
		StoreTemplate.Serialize();
		// With key 2 the prefix is "2:", which returns entries keyed "2" or "2:..." in dictionary
		// enumeration order, not sorted.
		string strKey = string.Empty;
		foreach (object key in keys)
		{
			strKey = strKey + key.ToString() + ":";
		}
		List<StoreTemplate> list = new List<StoreTemplate>();
		foreach (KeyValuePair<string, StoreTemplate> keyValuePair in StoreTemplate.msData)
		{
			if ((keyValuePair.Key.ToString() + ":").StartsWith(strKey))
			{
				list.Add(keyValuePair.Value);
			}
		}
		return list;
	}

	public static Dictionary<string, StoreTemplate> Dic()
	{
		StoreTemplate.Serialize();
		return StoreTemplate.msData;
	}

	public static StoreTemplate Tem(params object[] keys)
	{
		StoreTemplate.Serialize();
		// Tem(2, 3) looks up "2:3", and a missing entry returns null.
		string strKey = keys[0].ToString();
		if (keys.Length > 1)
		{
			for (int i = 1; i < keys.Length; i++)
			{
				strKey = strKey + ":" + keys[i].ToString();
			}
		}
		StoreTemplate result;
		if (StoreTemplate.msData.TryGetValue(strKey.ToString(), out result))
		{
			return result;
		}
		return null;
	}

	protected static Dictionary<string, StoreTemplate> msData = new Dictionary<string, StoreTemplate>();

	protected static string sCSV = string.Empty;

	protected static bool sInitialized = false;
}
