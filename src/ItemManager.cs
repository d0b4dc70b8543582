/*
 * Loads store entries and themes from template tables into a lazily created shared ItemManager.
 * Initialize reads a count per category from GlobalTemplate, creates that many WInfo entries keyed
 * WFR1, WLR1, WT1 and so on, each tagged with a type string, then loads themes keyed T0001 onward
 * and adds their level counts to TotalLevel. Later calls return at once, so the three entry lists
 * stay null until the first call.
 */
using UnityEngine;
using System.Collections.Generic;

public class WInfo 
{
	public int mIndex { get; set; }

	public string mKey { get; set; }

	public string mType{ get; set; }
	
	
	public StoreTemplate mTemplate
	{
		get;
		set;
	}
	
	/// <summary>
	/// The template is looked up by key, and mIndex is copied from its Index, so the template must
	/// exist for every key created.
	/// </summary>
	public static WInfo Create(string key, string type)
	{
		WInfo info = new WInfo();
		info.mType = type;
		info.mKey = key;
		info.mTemplate = StoreTemplate.Tem(key);
		info.mIndex = info.mTemplate.Index;
		return info;
	}
}

public class WTInfo : WInfo
{
	
}

public class WFRInfo : WInfo
{

}

public class WLRInfo : WInfo
{
	
}

public class ItemManager
{

	private static ItemManager sInstance = null;
	public List<WInfo> wfrInfos{ get; private set;}
	
	public List<WInfo> wlrInfos{ get; private set;}

	public List<WInfo> wtInfos{ get; private set;}

	public int TotalLevel = 0;

	private int ItemCount;
	
	private bool mIsInitialized = false;

    /// <summary>
    /// Unlike the entry lists, this list exists from construction, so it is empty rather than null
    /// before Initialize.
    /// </summary>
    public List<ThemeTemplate> ThemesInfo = new List<ThemeTemplate>();

	public static ItemManager Instance { 	
		get{
			if(sInstance == null)
			{
				sInstance = new ItemManager();
			}
			return sInstance;
		}
	}

	public void Initialize()
	{
        if(mIsInitialized)
        {
            return;
        }
		// Set before loading so no later call rebuilds the lists or counts TotalLevel twice.
		mIsInitialized = true;
		// ItemCount is reused for each category; only its latest value remains after Initialize.
		ItemCount = (int)GlobalTemplate.Tem("WFRCount").value;
		WInfo info = null;
		wfrInfos = new List<WInfo>();
		for(int i = 0; i < ItemCount; i++)
		{	
            info = WInfo.Create(string.Format("WFR{0}",i + 1), "FR");
            wfrInfos.Add(info);

		}
		
		ItemCount = (int)GlobalTemplate.Tem("WLRCount").value;
		WInfo lrInfo = null;
		wlrInfos = new List<WInfo>();
		for(int i = 0; i < ItemCount; i++)
		{	
            lrInfo = WInfo.Create(string.Format("WLR{0}", i + 1), "LR");
			wlrInfos.Add(lrInfo);

		}


		ItemCount = (int)GlobalTemplate.Tem("WTCount").value;
		WInfo tInfo = null;
		wtInfos = new List<WInfo>();
		for(int i = 0; i < ItemCount; i++)
		{	
			tInfo = WInfo.Create(string.Format("WT{0}",i + 1), "T");
			wtInfos.Add(tInfo);
			
		}

        ItemCount = (int)GlobalTemplate.Tem("ThemeCount").value;
        ThemeTemplate theme = null;
        for(int i = 0; i < ItemCount; i++)
        {
            // D4 pads to four digits, so i = 0 gives T0001 and i = 11 gives T0012.
            theme = ThemeTemplate.Tem(string.Format("T{0:D4}", i + 1));
            TotalLevel += theme.LevelsList.Count;
            ThemesInfo.Add(theme);
        }
	}

}
