/*
 * Maps message keys to one or more text entries, built on first use from the delimited table given
 * to SetSerializeCsv. Serialize parses the rows once into the shared msData dictionary and
 * resolves the comma-separated text keys through StringTemplate.Tem, so StringTemplate is parsed
 * during this build. Lis, Dic and Tem all trigger that parse before reading.
 */
using System;
using System.Collections.Generic;

public class MessageTemplate
{
	public string key;
	public StringTemplate text;
	public List<StringTemplate> textList = new List<StringTemplate>();

	public static void SetSerializeCsv(string csv)
	{
		sCSV = csv; 
		sInitialized = false;
	}

	protected static void Serialize()
	{
		if (MessageTemplate.sInitialized)
		{
			return;
		}
		MessageTemplate.sInitialized = true;
		ConfigManager.Initialize();
		MessageTemplate.msData.Clear();
		string[] strLines = MessageTemplate.sCSV.Split(new string[]
		{
			"%-%\n"
		}, StringSplitOptions.RemoveEmptyEntries);
		for (int i = 0; i < strLines.Length; i++)
		{
			string[] strFields = strLines[i].Split(new string[]
			{
				"%^%"
			}, StringSplitOptions.None);
			MessageTemplate messageTemplate = new MessageTemplate();
			messageTemplate.key = strFields[0];
			string[] textKeys = strFields[1].Split(new char[]
			{
				','
			});
			for (int j = 0; j < textKeys.Length; j++)
			{
				// Empty pieces are skipped and an unknown key adds null to textList. The first
				// entry becomes text, which stays null when the column is empty.
				if (textKeys[j] != string.Empty)
				{
					messageTemplate.textList.Add(StringTemplate.Tem(textKeys[j]));
				}
			}
			if (messageTemplate.textList.Count > 0)
			{
				messageTemplate.text = messageTemplate.textList[0];
			}
			MessageTemplate.msData.Add(messageTemplate.key, messageTemplate);
		}
	}

	public static List<MessageTemplate> Lis(params object[] keys)
	{
		MessageTemplate.Serialize();
		string strKey = string.Empty;
		foreach (object key in keys)
		{
			strKey = strKey + key.ToString() + ":";
		}
		List<MessageTemplate> list = new List<MessageTemplate>();
		foreach (KeyValuePair<string, MessageTemplate> keyValuePair in MessageTemplate.msData)
		{
			if ((keyValuePair.Key.ToString() + ":").StartsWith(strKey))
			{
				list.Add(keyValuePair.Value);
			}
		}
		return list;
	}

	public static Dictionary<string, MessageTemplate> Dic()
	{
		MessageTemplate.Serialize();
		return MessageTemplate.msData;
	}

	public static MessageTemplate Tem(params object[] keys)
	{
		MessageTemplate.Serialize();
		// Keys are joined with ":", so Tem("notify", "nextday") looks up "notify:nextday". A call
		// with no keys throws on keys[0].
		string strKey = keys[0].ToString();
		if (keys.Length > 1)
		{
			for (int i = 1; i < keys.Length; i++)
			{
				strKey = strKey + ":" + keys[i].ToString();
			}
		}
		MessageTemplate result;
		if (MessageTemplate.msData.TryGetValue(strKey.ToString(), out result))
		{
			return result;
		}
		// A missing key gives null rather than an exception.
		return null;
	}

	protected static Dictionary<string, MessageTemplate> msData = new Dictionary<string, MessageTemplate>();

	protected static string sCSV = string.Empty;

	protected static bool sInitialized = false;
}
