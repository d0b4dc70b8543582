/*
 * Holds weapon definitions: icons, prefab and effect names, linked characters, unlock values and
 * numeric settings, parsed from the SetSerializeCsv text on the first Lis, Dic or Tem call.
 * Character keys are resolved through CharacterTemplate.Tem during that parse. SigninTemplate and
 * StoreTemplate resolve weapon keys through Tem, so this table may be built inside their own
 * Serialize. The result is cached in the static msData dictionary until SetSerializeCsv resets the
 * flag.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

public class WeaponTemplate
{
	public string key;
	public string StoreIcon;
	public string GiftIcon;
	public string Intro;
	public string PrefabsName;
	public CharacterTemplate Characters;
	public string AttackArea;
	public int OpenLevel;
	public int Type;
	public int UnlockType;
	public int UnlockCost;
	public string UpgradeCost;
	public float TargetRaidus;
	public float ResumeTime;
	public string AddtionTime;
	public string Duration;
	public string CD;
	public string AP;
	public string Power;
	public string HP;
	public string FireEffect;
	public string MissileEffect;
	public string HitEffect;
	public string FireRotate;
	public List<CharacterTemplate> CharactersList = new List<CharacterTemplate>();

	public static void SetSerializeCsv(string csv)
	{
		sCSV = csv; 
		sInitialized = false;
	}

	protected static void Serialize()
	{
		if (WeaponTemplate.sInitialized)
		{
			return;
		}
		WeaponTemplate.sInitialized = true;
		ConfigManager.Initialize();
		WeaponTemplate.msData.Clear();
		string[] strLines = WeaponTemplate.sCSV.Split(new string[]
		{
			"%-%\n"
		}, StringSplitOptions.RemoveEmptyEntries);
		for (int i = 0; i < strLines.Length; i++)
		{
			// Rows must have at least 24 fields, indexes 0 to 23, or indexing throws. Blank fields
			// are kept so each column stays at its position.
			string[] strFields = strLines[i].Split(new string[]
			{
				"%^%"
			}, StringSplitOptions.None);
			WeaponTemplate weaponTemplate = new WeaponTemplate();
			weaponTemplate.key = strFields[0];
			weaponTemplate.StoreIcon = strFields[1];
			weaponTemplate.GiftIcon = strFields[2];
			weaponTemplate.Intro = strFields[3];
			weaponTemplate.PrefabsName = strFields[4];
			string[] characterKeys = strFields[5].Split(new char[]
			{
				','
			});
			// Blank character keys are skipped. Characters holds the first resolved entry and is
			// null when the column is empty or its key isn't found.
			for (int j = 0; j < characterKeys.Length; j++)
			{
				if (characterKeys[j] != string.Empty)
				{
					weaponTemplate.CharactersList.Add(CharacterTemplate.Tem(characterKeys[j]));
				}
			}
			if (weaponTemplate.CharactersList.Count > 0)
			{
				weaponTemplate.Characters = weaponTemplate.CharactersList[0];
			}
			weaponTemplate.AttackArea = strFields[6];
			// The four integer columns fall back to 0 on bad input.
			int.TryParse(strFields[7], out weaponTemplate.OpenLevel);
			int.TryParse(strFields[8], out weaponTemplate.Type);
			int.TryParse(strFields[9], out weaponTemplate.UnlockType);
			int.TryParse(strFields[10], out weaponTemplate.UnlockCost);
			// UpgradeCost and the AddtionTime through HP columns stay raw strings. Only
			// TargetRaidus and ResumeTime are parsed, using invariant culture so "." is the
			// decimal point.
			weaponTemplate.UpgradeCost = strFields[11];
			float.TryParse(strFields[12], NumberStyles.Float, CultureInfo.InvariantCulture, out weaponTemplate.TargetRaidus);
			float.TryParse(strFields[13], NumberStyles.Float, CultureInfo.InvariantCulture, out weaponTemplate.ResumeTime);
			weaponTemplate.AddtionTime = strFields[14];
			weaponTemplate.Duration = strFields[15];
			weaponTemplate.CD = strFields[16];
			weaponTemplate.AP = strFields[17];
			weaponTemplate.Power = strFields[18];
			weaponTemplate.HP = strFields[19];
			weaponTemplate.FireEffect = strFields[20];
			weaponTemplate.MissileEffect = strFields[21];
			weaponTemplate.HitEffect = strFields[22];
			weaponTemplate.FireRotate = strFields[23];
			WeaponTemplate.msData.Add(weaponTemplate.key, weaponTemplate);
		}
	}

	public static List<WeaponTemplate> Lis(params object[] keys)
	{
		WeaponTemplate.Serialize();
		string strKey = string.Empty;
		foreach (object key in keys)
		{
			strKey = strKey + key.ToString() + ":";
		}
		List<WeaponTemplate> list = new List<WeaponTemplate>();
		foreach (KeyValuePair<string, WeaponTemplate> keyValuePair in WeaponTemplate.msData)
		{
			// The prefix match on key plus ":" returns whole-segment matches only.
			if ((keyValuePair.Key.ToString() + ":").StartsWith(strKey))
			{
				list.Add(keyValuePair.Value);
			}
		}
		return list;
	}

	public static Dictionary<string, WeaponTemplate> Dic()
	{
		WeaponTemplate.Serialize();
		// The returned dictionary is the shared instance, which is cleared and refilled in place
		// on rebuild.
		return WeaponTemplate.msData;
	}

	public static WeaponTemplate Tem(params object[] keys)
	{
		WeaponTemplate.Serialize();
		string strKey = keys[0].ToString();
		if (keys.Length > 1)
		{
			for (int i = 1; i < keys.Length; i++)
			{
				strKey = strKey + ":" + keys[i].ToString();
			}
		}
		WeaponTemplate result;
		if (WeaponTemplate.msData.TryGetValue(strKey.ToString(), out result))
		{
			return result;
		}
		return null;
	}
    
	protected static Dictionary<string, WeaponTemplate> msData = new Dictionary<string, WeaponTemplate>();

	protected static string sCSV = string.Empty;

	protected static bool sInitialized = false;
} 
