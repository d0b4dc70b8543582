/*
 * Stores per-car weapon loadouts and per-weapon open, unlock and level state in PlayerPrefs, keyed
 * by car number or weapon key. The equipped loadout is one underscore-joined string of three
 * indices, with piece 0 for FR, 1 for LR and 2 for T, and the slot getters and setters read and
 * rewrite it whole. A trial weapon held in GameManager overlays that string on read and forces its
 * template's level to 999. Templates are found by trying names prefix plus 1 up to a count read
 * from the GlobalTemplate entry named prefix plus "Count".
 */
using UnityEngine;

public class CarStuffsHelper : Helpers {
    public static void SetTrial(int slot, int idx) {
        GameManager.getInstance().TrialWeaponIndex = idx;
        GameManager.getInstance().TrialWeaponSlot = slot;
    }
    public static void ClearTrial() {
        GameManager.getInstance().TrialWeaponIndex = 0;
        GameManager.getInstance().TrialWeaponSlot = 0;
    }

    public static string GetUsedAll() {
        int used = CarIndexHelper.GetUsed();

        // Car 1 defaults to indices 1, 3 and 1; every other car starts with all three slots at 0.
        string str = PlayerPrefs.GetString(string.Format("UsedCarStuffs_{0:D3}", used), (used == 1) ? "1_3_1" : "0_0_0");

        // The trial overlay applies only on read and only while the trial index is above 0, so
        // ClearTrial's zeros switch it off.
        if (GameManager.getInstance().TrialWeaponIndex > 0) {
            string[] splits = str.Split('_');
            splits[GameManager.getInstance().TrialWeaponSlot] = GameManager.getInstance().TrialWeaponIndex.ToString();
            // Rebuilds from the first three pieces only: stored "1_3_1" with trial slot 1 and
            // index 5 gives "1_5_1".
            str = splits[0].ToString();

            for (int i = 0; i < 2; ++i) {
                str = string.Format("{0}_{1}", str, splits[i + 1]);
            }
        }

        return str;
    }
    /// <summary>
    /// Joins every element with underscores, whatever the array length, and saves under the current
    /// car's key.
    /// </summary>
    public static void SetUsedAll(string[] strs) {
        int used = CarIndexHelper.GetUsed();
        string result = strs[0];
        for (int i = 1; i < strs.Length; ++i) {
            result = string.Format("{0}_{1}", result, strs[i]);
        }
        PlayerPrefs.SetString(string.Format("UsedCarStuffs_{0:D3}", used), result);
    }

    /// <summary>
    /// Returns the first template in numbered order whose weapon is not open yet, or null when all
    /// are open or the count is zero.
    /// </summary>
    public static StoreTemplate GetCanOpenWeapon(string prefix) {
        StoreTemplate result = null;

        int count = (int)GlobalTemplate.Tem(string.Format("{0}Count", prefix)).value;
        for (int i = 0; i < count; ++i) {
            result = StoreTemplate.Tem(string.Format("{0}{1}", prefix, i + 1));
            if (GetOpen(result.Weapon) == false) {
                break;
            } else {
                result = null;
            }
        }

        return result;
    }
    /// <summary>
    /// Returns the first template whose weapon is open but not unlocked, or null when none matches.
    /// </summary>
    public static StoreTemplate GetOpenButLock(string prefix) {
        StoreTemplate result = null;

        int count = (int)GlobalTemplate.Tem(string.Format("{0}Count", prefix)).value;
        for (int i = 0; i < count; ++i) {
            result = StoreTemplate.Tem(prefix + (i + 1));
            if (GetOpen(result.Weapon) && (GetUnlock(result.Weapon) == false)) {
                break;
            } else {
                result = null;
            }
        }

        return result;
    }

    /// <summary>
    /// Weapons with OpenLevel 0 or below count as open with no stored flag; free-all mode opens
    /// everything.
    /// </summary>
    public static bool GetOpen(WeaponTemplate t) {
        if (GameManager.getInstance().IsFreeAll) return true;
        if( t.OpenLevel > 0 ) return PlayerPrefs.GetInt(string.Format("WeaponOpenState_{0}", t.key), 0) == 1;
        return true;
    }

    /// <summary>
    /// Writes nothing for weapons that need no opening, so GetOpen keeps answering from OpenLevel
    /// for them.
    /// </summary>
    public static void SetOpen(WeaponTemplate t) {
        if (t.OpenLevel > 0) {
            GameManager.getInstance().TrackItemsUnlock("open", t.key, 0);
            PlayerPrefs.SetInt(string.Format("WeaponOpenState_{0}", t.key), 1);
        }
    }

    public static bool GetUnlock(WeaponTemplate t) {
        if (GameManager.getInstance().IsFreeAll) return true;
        if(t.UnlockType == 0) return true;
        return GetUnlock(t.key);
    }
    public static bool GetUnlock(string key) {
        return PlayerPrefs.GetInt(string.Format("UnlockState_{0}", key), 0) == 1;
    }
    /// <summary>
    /// Opens the weapon first when needed, so an unlocked weapon also reads as open.
    /// </summary>
    public static void SetUnlock(WeaponTemplate t) {
        if(GetOpen(t) == false) SetOpen(t);

        PlayerPrefs.SetInt(string.Format("UnlockState_{0}", t.key), 1);
    }

    /// <summary>
    /// Linear scan of every store template for the weapon key; an unknown key falls back to level
    /// 1.
    /// </summary>
    public static int GetLevel(string key) {
        foreach(var it in StoreTemplate.Dic()) {
            if(it.Value.Weapon.key == key) {
                return GetLevel(it.Value);
            }
        }
        return 1;
    }
    /// <summary>
    /// The current trial weapon, matched by slot and index, reports level 999; otherwise the saved
    /// level, defaulting to 1.
    /// </summary>
    public static int GetLevel(StoreTemplate t) {
        if(GameManager.getInstance().TrialWeaponSlot == t.Slot && GameManager.getInstance().TrialWeaponIndex == t.Index) {
            return 999;
        }
        return PlayerPrefs.GetInt(string.Format("CarStuffsLevel_{0}", t.Weapon.key), 1);
    }
    public static void AddLevel(StoreTemplate t) {
        int level = GetLevel(t);
        ++level;

        PlayerPrefs.SetInt(string.Format("CarStuffsLevel_{0}", t.Weapon.key), level);
    }

    /// <summary>
    /// Maps the equipped FR index back to its template by scanning WFR1 up to WFRCount; null when
    /// no template has that index.
    /// </summary>
    public static StoreTemplate GetUsedFRTemplate() {
        int idx = GetUsedFR();
        int count = (int)GlobalTemplate.Tem("WFRCount").value;
        StoreTemplate t = null;
        for (int i = 0; i < count; ++i) {
            t = StoreTemplate.Tem(string.Format("WFR{0}", i + 1));
            if (t.Index == idx) {
                return t;
            }
        }
        return null;
    }
    public static int GetUsedFR() {
        string strs = GetUsedAll();
        string[] splits = strs.Split('_');
        return int.Parse(splits[0]);
    }
    /// <summary>
    /// Reads the full string, replaces piece 0 and writes every piece back, so the other two slots
    /// keep their values.
    /// </summary>
    public static void SetUsedFR(int idx) {
        string strs = GetUsedAll();
        string[] splits = strs.Split('_');
        splits[0] = idx.ToString();

        SetUsedAll(splits);
    }

    /// <summary>
    /// Same lookup as the FR one, over the WLR templates and piece 1.
    /// </summary>
    public static StoreTemplate GetUsedLRTemplate() {
        int idx = GetUsedLR();
        int count = (int)GlobalTemplate.Tem("WLRCount").value;
        StoreTemplate t = null;
        for (int i = 0; i < count; ++i) {
            t = StoreTemplate.Tem(string.Format("WLR{0}", i + 1));
            if (t.Index == idx) {
                return t;
            }
        }
        return null;
    }
    public static int GetUsedLR() {
        string strs = GetUsedAll();
        string[] splits = strs.Split('_');
        return int.Parse(splits[1]);
    }
    public static void SetUsedLR(int idx) {
        string strs = GetUsedAll();
        string[] splits = strs.Split('_');
        splits[1] = idx.ToString();
        
        SetUsedAll(splits);
    }

    /// <summary>
    /// Same lookup over the WT templates, using piece 2.
    /// </summary>
    public static StoreTemplate GetUsedTTemplate() {
        int idx = GetUsedT();
        int count = (int)GlobalTemplate.Tem("WTCount").value;
        StoreTemplate t = null;
        for (int i = 0; i < count; ++i) {
            t = StoreTemplate.Tem(string.Format("WT{0}", i + 1));
            if (t.Index == idx) {
                return t;
            }
        }
        return null;
    }
    public static int GetUsedT() {
        string strs = GetUsedAll();
        string[] splits = strs.Split('_');
        return int.Parse(splits[2]);
    }
    public static void SetUsedT(int idx) {
        string strs = GetUsedAll();
        string[] splits = strs.Split('_');
        splits[2] = idx.ToString();

        SetUsedAll(splits);
    }
}
