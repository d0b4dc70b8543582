/*
 * Stores a position and a scale vector per key, read from the delimited table passed to
 * SetSerializeCsv. Serialize runs once per table on the first Lis, Dic or Tem call and fills the
 * shared msData dictionary. Unlike the TryParse-based columns elsewhere, vector parsing throws on
 * bad input.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class SpecificTemplate
{
	public string key;
	public Vector3 pos;
	public Vector3 scale;

	public static void SetSerializeCsv(string csv)
	{
		sCSV = csv; 
		sInitialized = false;
	}

	protected static void Serialize()
	{
		if (SpecificTemplate.sInitialized)
		{
			return;
		}
		// The flag is set first so that nested calls during the build return instead of reparsing.
		SpecificTemplate.sInitialized = true;
		ConfigManager.Initialize();
		SpecificTemplate.msData.Clear();
		string[] strLines = SpecificTemplate.sCSV.Split(new string[]
		{
			"%-%\n"
		}, StringSplitOptions.RemoveEmptyEntries);
		for (int i = 0; i < strLines.Length; i++)
		{
			string[] strFields = strLines[i].Split(new string[]
			{
				"%^%"
			}, StringSplitOptions.None);
			SpecificTemplate specificTemplate = new SpecificTemplate();
			specificTemplate.key = strFields[0];
			// Each vector column is "x,y,z"; for example, "1,2.5,0" gives (1, 2.5, 0). Fewer than
			// three parts or a non-number makes indexing or float.Parse throw, and extra parts are
			// ignored.
			string[] xyz = strFields[1].Split(new char[]
			{
				','
			});
			// Invariant culture keeps "." as the decimal point whatever the device locale.
			specificTemplate.pos = new Vector3(float.Parse(xyz[0], CultureInfo.InvariantCulture), float.Parse(xyz[1], CultureInfo.InvariantCulture), float.Parse(xyz[2], CultureInfo.InvariantCulture));
			xyz = strFields[2].Split(new char[]
			{
				','
			});
			specificTemplate.scale = new Vector3(float.Parse(xyz[0], CultureInfo.InvariantCulture), float.Parse(xyz[1], CultureInfo.InvariantCulture), float.Parse(xyz[2], CultureInfo.InvariantCulture));
			SpecificTemplate.msData.Add(specificTemplate.key, specificTemplate);
		}
	}

	public static List<SpecificTemplate> Lis(params object[] keys)
	{
		SpecificTemplate.Serialize();
		string strKey = string.Empty;
		foreach (object key in keys)
		{
			strKey = strKey + key.ToString() + ":";
		}
		List<SpecificTemplate> list = new List<SpecificTemplate>();
		foreach (KeyValuePair<string, SpecificTemplate> keyValuePair in SpecificTemplate.msData)
		{
			if ((keyValuePair.Key.ToString() + ":").StartsWith(strKey))
			{
				list.Add(keyValuePair.Value);
			}
		}
		return list;
	}

	public static Dictionary<string, SpecificTemplate> Dic()
	{
		SpecificTemplate.Serialize();
		// This returns the live table, so edits by callers change what Tem and Lis return until
		// the next rebuild.
		return SpecificTemplate.msData;
	}

	public static SpecificTemplate Tem(params object[] keys)
	{
		SpecificTemplate.Serialize();
		string strKey = keys[0].ToString();
		if (keys.Length > 1)
		{
			for (int i = 1; i < keys.Length; i++)
			{
				strKey = strKey + ":" + keys[i].ToString();
			}
		}
		SpecificTemplate result;
		if (SpecificTemplate.msData.TryGetValue(strKey.ToString(), out result))
		{
			return result;
		}
		return null;
	}

	protected static Dictionary<string, SpecificTemplate> msData = new Dictionary<string, SpecificTemplate>();

	protected static string sCSV = string.Empty;

	protected static bool sInitialized = false;
}
