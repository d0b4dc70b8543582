/*
 * Maps sound keys to a clip path, delay, volume and loop flag, parsed lazily from the table stored
 * by SetSerializeCsv. The first Lis, Dic or Tem call runs Serialize, which fills the static msData
 * dictionary. Later calls reuse it until SetSerializeCsv clears the flag.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

public class SoundTemplate
{
	public string key;
	public string ClipPath;
	public float Delay;
	public float volume;
	public bool IsLoop;

	public static void SetSerializeCsv(string csv)
	{
		sCSV = csv; 
		sInitialized = false;
	}

	protected static void Serialize()
	{
		if (SoundTemplate.sInitialized)
		{
			return;
		}
		SoundTemplate.sInitialized = true;
		ConfigManager.Initialize();
		SoundTemplate.msData.Clear();
		string[] strLines = SoundTemplate.sCSV.Split(new string[]
		{
			"%-%\n"
		}, StringSplitOptions.RemoveEmptyEntries);
		for (int i = 0; i < strLines.Length; i++)
		{
			// Five fields per row are read. Empties are kept, so a blank delay still occupies
			// index 2.
			string[] strFields = strLines[i].Split(new string[]
			{
				"%^%"
			}, StringSplitOptions.None);
			SoundTemplate soundTemplate = new SoundTemplate();
			soundTemplate.key = strFields[0];
			soundTemplate.ClipPath = strFields[1];
			// A parse failure leaves Delay or volume at 0 instead of throwing.
			float.TryParse(strFields[2], NumberStyles.Float, CultureInfo.InvariantCulture, out soundTemplate.Delay);
			float.TryParse(strFields[3], NumberStyles.Float, CultureInfo.InvariantCulture, out soundTemplate.volume);
			// bool.TryParse accepts "true" or "False" in any case, but "1" or "yes" fail and give
			// false.
			bool.TryParse(strFields[4], out soundTemplate.IsLoop);
			// A duplicate key throws here.
			SoundTemplate.msData.Add(soundTemplate.key, soundTemplate);
		}
	}

	public static List<SoundTemplate> Lis(params object[] keys)
	{
		SoundTemplate.Serialize();
		string strKey = string.Empty;
		foreach (object key in keys)
		{
			strKey = strKey + key.ToString() + ":";
		}
		List<SoundTemplate> list = new List<SoundTemplate>();
		foreach (KeyValuePair<string, SoundTemplate> keyValuePair in SoundTemplate.msData)
		{
			// Lis("ui") returns "ui" and "ui:click" but not "uiback", because both sides end in
			// ":".
			if ((keyValuePair.Key.ToString() + ":").StartsWith(strKey))
			{
				list.Add(keyValuePair.Value);
			}
		}
		return list;
	}

	public static Dictionary<string, SoundTemplate> Dic()
	{
		SoundTemplate.Serialize();
		return SoundTemplate.msData;
	}

	public static SoundTemplate Tem(params object[] keys)
	{
		SoundTemplate.Serialize();
		string strKey = keys[0].ToString();
		if (keys.Length > 1)
		{
			for (int i = 1; i < keys.Length; i++)
			{
				strKey = strKey + ":" + keys[i].ToString();
			}
		}
		SoundTemplate result;
		if (SoundTemplate.msData.TryGetValue(strKey.ToString(), out result))
		{
			return result;
		}
		return null;
	}

	protected static Dictionary<string, SoundTemplate> msData = new Dictionary<string, SoundTemplate>();

	protected static string sCSV = string.Empty;

	protected static bool sInitialized = false;
}
