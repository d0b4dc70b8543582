/*
 * Keeps the key-to-text table that other templates such as MessageTemplate resolve through Tem.
 * The table is parsed from the SetSerializeCsv text on first access. It is cached in msData until
 * SetSerializeCsv resets the flag.
 */
using System;
using System.Collections.Generic;

public class StringTemplate
{
	public string key;
	public string text;

	public static void SetSerializeCsv(string csv)
	{
		sCSV = csv; 
		sInitialized = false;
	}

	protected static void Serialize()
	{
		if (StringTemplate.sInitialized)
		{
			return;
		}
		StringTemplate.sInitialized = true;
		ConfigManager.Initialize();
		// Clearing in place keeps dictionaries already handed out by Dic in step with the rebuild.
		StringTemplate.msData.Clear();
		string[] strLines = StringTemplate.sCSV.Split(new string[]
		{
			"%-%\n"
		}, StringSplitOptions.RemoveEmptyEntries);
		for (int i = 0; i < strLines.Length; i++)
		{
			// Only the first two "%^%" fields are read and any further fields are ignored. A row
			// without a second field throws.
			string[] strFields = strLines[i].Split(new string[]
			{
				"%^%"
			}, StringSplitOptions.None);
			StringTemplate stringTemplate = new StringTemplate();
			stringTemplate.key = strFields[0];
			stringTemplate.text = strFields[1];
			StringTemplate.msData.Add(stringTemplate.key, stringTemplate);
		}
	}

	public static List<StringTemplate> Lis(params object[] keys)
	{
		StringTemplate.Serialize();
		string strKey = string.Empty;
		// An empty call builds an empty prefix and returns every entry.
		foreach (object key in keys)
		{
			strKey = strKey + key.ToString() + ":";
		}
		List<StringTemplate> list = new List<StringTemplate>();
		foreach (KeyValuePair<string, StringTemplate> keyValuePair in StringTemplate.msData)
		{
			if ((keyValuePair.Key.ToString() + ":").StartsWith(strKey))
			{
				list.Add(keyValuePair.Value);
			}
		}
		return list;
	}

	public static Dictionary<string, StringTemplate> Dic()
	{
		StringTemplate.Serialize();
		return StringTemplate.msData;
	}

	public static StringTemplate Tem(params object[] keys)
	{
		StringTemplate.Serialize();
		string strKey = keys[0].ToString();
		if (keys.Length > 1)
		{
			for (int i = 1; i < keys.Length; i++)
			{
				strKey = strKey + ":" + keys[i].ToString();
			}
		}
		StringTemplate result;
		if (StringTemplate.msData.TryGetValue(strKey.ToString(), out result))
		{
			return result;
		}
		// Null signals a missing key, so callers reading .text on the result must expect it.
		return null;
	}

	protected static Dictionary<string, StringTemplate> msData = new Dictionary<string, StringTemplate>();

	protected static string sCSV = string.Empty;

	protected static bool sInitialized = false;
}
