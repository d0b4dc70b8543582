/*
 * Describes sign-in reward entries: an icon, weapon and car rewards, coin and gem counts, and icon
 * layout values. Rows come from the text set by SetSerializeCsv and are parsed once, on the first
 * Lis, Dic or Tem call, into the shared msData table. Weapon and car keys are resolved through
 * WeaponTemplate.Tem and CarTemplate.Tem at that time. Calling SetSerializeCsv again makes the
 * next access clear and rebuild the table.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

public class SigninTemplate
{
	public string key;
	public string icon;
	public WeaponTemplate weaponReward;
	public CarTemplate carReward;
	public int coinRewardCount;
	public int gemRewardCount;
	public float iconScale;
	public float yOffset;
	public List<WeaponTemplate> weaponRewardList = new List<WeaponTemplate>();
	public List<CarTemplate> carRewardList = new List<CarTemplate>();

	public static void SetSerializeCsv(string csv)
	{
		sCSV = csv; 
		sInitialized = false;
	}

	protected static void Serialize()
	{
		if (SigninTemplate.sInitialized)
		{
			return;
		}
		// The flag is marked done before parsing, so a re-entry during the build returns
		// immediately with whatever rows are loaded so far.
		SigninTemplate.sInitialized = true;
		ConfigManager.Initialize();
		SigninTemplate.msData.Clear();
		string[] strLines = SigninTemplate.sCSV.Split(new string[]
		{
			"%-%\n"
		}, StringSplitOptions.RemoveEmptyEntries);
		for (int i = 0; i < strLines.Length; i++)
		{
			// Each row needs at least eight "%^%"-separated fields or indexing throws. Empty
			// fields are kept so columns don't shift.
			string[] strFields = strLines[i].Split(new string[]
			{
				"%^%"
			}, StringSplitOptions.None);
			SigninTemplate signinTemplate = new SigninTemplate();
			signinTemplate.key = strFields[0];
			signinTemplate.icon = strFields[1];
			string[] weaponKeys = strFields[2].Split(new char[]
			{
				','
			});
			for (int j = 0; j < weaponKeys.Length; j++)
			{
				if (weaponKeys[j] != string.Empty)
				{
					signinTemplate.weaponRewardList.Add(WeaponTemplate.Tem(weaponKeys[j]));
				}
			}
			// weaponReward is the first listed weapon and stays null when the column has no keys.
			// carReward follows the same rule below.
			if (signinTemplate.weaponRewardList.Count > 0)
			{
				signinTemplate.weaponReward = signinTemplate.weaponRewardList[0];
			}
			string[] carKeys = strFields[3].Split(new char[]
			{
				','
			});
			for (int k = 0; k < carKeys.Length; k++)
			{
				if (carKeys[k] != string.Empty)
				{
					signinTemplate.carRewardList.Add(CarTemplate.Tem(carKeys[k]));
				}
			}
			if (signinTemplate.carRewardList.Count > 0)
			{
				signinTemplate.carReward = signinTemplate.carRewardList[0];
			}
			// A blank or non-numeric count leaves 0, since TryParse sets its output to the default
			// on failure.
			int.TryParse(strFields[4], out signinTemplate.coinRewardCount);
			int.TryParse(strFields[5], out signinTemplate.gemRewardCount);
			// Invariant culture reads "1.5" as 1.5 even on devices whose locale uses a decimal
			// comma.
			float.TryParse(strFields[6], NumberStyles.Float, CultureInfo.InvariantCulture, out signinTemplate.iconScale);
			float.TryParse(strFields[7], NumberStyles.Float, CultureInfo.InvariantCulture, out signinTemplate.yOffset);
			SigninTemplate.msData.Add(signinTemplate.key, signinTemplate);
		}
	}

	public static List<SigninTemplate> Lis(params object[] keys)
	{
		SigninTemplate.Serialize();
		string strKey = string.Empty;
		foreach (object key in keys)
		{
			strKey = strKey + key.ToString() + ":";
		}
		List<SigninTemplate> list = new List<SigninTemplate>();
		foreach (KeyValuePair<string, SigninTemplate> keyValuePair in SigninTemplate.msData)
		{
			if ((keyValuePair.Key.ToString() + ":").StartsWith(strKey))
			{
				list.Add(keyValuePair.Value);
			}
		}
		return list;
	}

	public static Dictionary<string, SigninTemplate> Dic()
	{
		SigninTemplate.Serialize();
		return SigninTemplate.msData;
	}

	public static SigninTemplate Tem(params object[] keys)
	{
		SigninTemplate.Serialize();
		string strKey = keys[0].ToString();
		if (keys.Length > 1)
		{
			for (int i = 1; i < keys.Length; i++)
			{
				strKey = strKey + ":" + keys[i].ToString();
			}
		}
		SigninTemplate result;
		if (SigninTemplate.msData.TryGetValue(strKey.ToString(), out result))
		{
			return result;
		}
		return null;
	}

	protected static Dictionary<string, SigninTemplate> msData = new Dictionary<string, SigninTemplate>();

	protected static string sCSV = string.Empty;

	protected static bool sInitialized = false;
}
