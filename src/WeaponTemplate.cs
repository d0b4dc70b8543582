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
		string[] array = WeaponTemplate.sCSV.Split(new string[]
		{
			"%-%\n"
		}, StringSplitOptions.RemoveEmptyEntries);
		for (int i = 0; i < array.Length; i++)
		{
			string[] array2 = array[i].Split(new string[]
			{
				"%^%"
			}, StringSplitOptions.None);
			WeaponTemplate weaponTemplate = new WeaponTemplate();
			weaponTemplate.key = array2[0];
			weaponTemplate.StoreIcon = array2[1];
			weaponTemplate.GiftIcon = array2[2];
			weaponTemplate.Intro = array2[3];
			weaponTemplate.PrefabsName = array2[4];
			string[] array3 = array2[5].Split(new char[]
			{
				','
			});
			for (int j = 0; j < array3.Length; j++)
			{
				if (array3[j] != string.Empty)
				{
					weaponTemplate.CharactersList.Add(CharacterTemplate.Tem(new object[]
					{
						array3[j]
					}));
				}
			}
			if (weaponTemplate.CharactersList.Count > 0)
			{
				weaponTemplate.Characters = weaponTemplate.CharactersList[0];
			}
			weaponTemplate.AttackArea = array2[6];
			int.TryParse(array2[7], out weaponTemplate.OpenLevel);
			int.TryParse(array2[8], out weaponTemplate.Type);
			int.TryParse(array2[9], out weaponTemplate.UnlockType);
			int.TryParse(array2[10], out weaponTemplate.UnlockCost);
			weaponTemplate.UpgradeCost = array2[11];
			float.TryParse(array2[12], NumberStyles.Float, CultureInfo.InvariantCulture, out weaponTemplate.TargetRaidus);
			float.TryParse(array2[13], NumberStyles.Float, CultureInfo.InvariantCulture, out weaponTemplate.ResumeTime);
			weaponTemplate.AddtionTime = array2[14];
			weaponTemplate.Duration = array2[15];
			weaponTemplate.CD = array2[16];
			weaponTemplate.AP = array2[17];
			weaponTemplate.Power = array2[18];
			weaponTemplate.HP = array2[19];
			weaponTemplate.FireEffect = array2[20];
			weaponTemplate.MissileEffect = array2[21];
			weaponTemplate.HitEffect = array2[22];
			weaponTemplate.FireRotate = array2[23];
			WeaponTemplate.msData.Add(weaponTemplate.key, weaponTemplate);
		}
	}

	public static List<WeaponTemplate> Lis(params object[] keys)
	{
		WeaponTemplate.Serialize();
		string text = string.Empty;
		foreach (object arg in keys)
		{
			text = text + arg.ToString() + ":";
		}
		List<WeaponTemplate> list = new List<WeaponTemplate>();
		foreach (KeyValuePair<string, WeaponTemplate> keyValuePair in WeaponTemplate.msData)
		{
			if ((keyValuePair.Key.ToString() + ":").StartsWith(text))
			{
				list.Add(keyValuePair.Value);
			}
		}
		return list;
	}

	public static Dictionary<string, WeaponTemplate> Dic()
	{
		WeaponTemplate.Serialize();
		return WeaponTemplate.msData;
	}

	public static WeaponTemplate Tem(params object[] keys)
	{
		WeaponTemplate.Serialize();
		string text = keys[0].ToString();
		if (keys.Length > 1)
		{
			for (int i = 1; i < keys.Length; i++)
			{
				text = text + ":" + keys[i].ToString();
			}
		}
		WeaponTemplate result;
		if (WeaponTemplate.msData.TryGetValue(text.ToString(), out result))
		{
			return result;
		}
		return null;
	}
    
	protected static Dictionary<string, WeaponTemplate> msData = new Dictionary<string, WeaponTemplate>();

	protected static string sCSV = string.Empty;

	protected static bool sInitialized = false;
} 
