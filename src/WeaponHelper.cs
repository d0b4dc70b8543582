/*
 * Base component for car weapons plus a factory that chooses a concrete helper by numeric type
 * code. Create adds the helper to the given transform, records the car transform three levels up,
 * the template, the object to ignore, car power and the host flag, and only then calls Init, which
 * subclasses extend to build their weapon. Per-level stats are stored as comma-separated strings
 * read through GetFloat, and vectors as parenthesised strings read through GetVector3.
 * WeaponHelperUtils.Create maps a type code to a helper class and returns null for any code it
 * does not list.
 */
using UnityEngine;
using System;
using System.Globalization;

public abstract class WeaponHelper : MonoBehaviour {
    /// <summary>
    /// Fields are assigned before Init so an overriding Init can read them; trans needs at least
    /// three ancestors for the car lookup.
    /// </summary>
    public static T Create<T>(Transform trans, CarStuffTemplate info, GameObject io, float carPower, bool isHost) where T : WeaponHelper
    {
        T t = trans.gameObject.AddComponent<T>();

        t.mCarTrans = trans.parent.parent.parent;
        t.mSelfTrans = trans;
        t.mCarStuffInfo = info;
        t.ignoreObject = io;
        t.CarPower = carPower;
        t.IsHost = isHost;
        t.Init();
        return t;
    }

    public Transform mCarTrans;
    public Transform mSelfTrans;
    public CarStuffTemplate mCarStuffInfo;
    public GameObject ignoreObject;
    public GameObject WeaponObj;
    public Animator WeaponAni;
    public WeaponSoundEffect WeaponSound;
    public GameWorldMap mGameWorldMap;
    public WeaponTemplate mTemplate;

    public float AIAP;
    public bool IsHost;
    public int Type;
    public float CarPower;
    public bool Open;
    public float ResumeTime;
    public float Duration;
    public float HP;
    public float Power;
    public int HintType;

	public int WeaponLevel = 1;

    /// <summary>
    /// Resolved through the game world on every access, so it works only after Init has set
    /// mGameWorldMap.
    /// </summary>
    public Car mHost
    {
        get
        {
            return mGameWorldMap.GetHost();
        }
    }

    protected virtual void Init()
    {
        mGameWorldMap = GameManager.getInstance().GetGameWorld();
        mTemplate = mCarStuffInfo.Weapon;
        Type = mTemplate.Type;
        // The starting level comes from CarStuffsHelper by template key; AddLevel and InitAPByBase
        // in subclasses change it later.
        WeaponLevel = CarStuffsHelper.GetLevel(mTemplate.key);
    }

    public virtual void InitAPByBase(float aiAP)
    {

    }

    /// <summary>
    /// Disables only this component; subclasses also disable their weapon component before calling
    /// this.
    /// </summary>
    public virtual void DisabledHelper()
    {
        enabled = false;
    }

    public virtual void RefreshTime()
    {

    }

    /// <summary>
    /// Strips parentheses and parses three comma-separated floats in invariant culture, so
    /// "(1,2.5,0)" gives (1, 2.5, 0); extra components are ignored and fewer than three throw.
    /// </summary>
    public Vector3 GetVector3(string s)
    {
        s = s.Replace("(", string.Empty);
        s = s.Replace(")", string.Empty);
        string[] _parms = s.Split(',');
        return new Vector3(float.Parse(_parms[0], CultureInfo.InvariantCulture), float.Parse(_parms[1], CultureInfo.InvariantCulture), float.Parse(_parms[2], CultureInfo.InvariantCulture));
    }

    /// <summary>
    /// idx is 1-based and must be at least 1: for "10,20,30", idx 2 gives 20 and any idx of 3 or
    /// more gives the last value, 30.
    /// </summary>
    public float GetFloat(string s, int idx)
    {
        string[] _parms = s.Split(',');
        if(idx >= _parms.Length)
        {
            return float.Parse(_parms[_parms.Length - 1], CultureInfo.InvariantCulture);
        }
        return float.Parse(_parms[idx - 1], CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Scales the level AP by 1 + CarPower / 4000, so AP 50 with CarPower 2000 gives 50 × 1.5 = 75.
    /// </summary>
    public float GetAPByPower(string s, int idx)
    {
        float ap = GetFloat(s, idx);
        return ap * (1f + (CarPower / 4000f));
    }

    public virtual void DoOpen()
    {

    }

    public virtual void DoClose()
    {

    }

    public virtual void AddLevel()
    {

    }

    public virtual void SetHintTargets(bool show)
    {

    }
    public virtual void HelperActive() { }

}

public class WeaponHelperUtils
{

    /// <summary>
    /// Codes not listed here, such as 5, leave helper null, so callers must handle a null result.
    /// </summary>
    public static WeaponHelper Create(int type, Transform t, CarStuffTemplate info, GameObject io, float carPower, bool isHost)
    {
        WeaponHelper helper = null;
        if (type == 1)
        {
            helper = WeaponHelper.Create<Weapon_T1_Helper>(t, info, io, carPower, isHost);
        }
        else if (type == 2)
        {
            helper = WeaponHelper.Create<Weapon_T2_Helper>(t, info, io, carPower, isHost);
        }
        else if (type == 3)
        {
            helper = WeaponHelper.Create<Weapon_T3_Helper>(t, info, io, carPower, isHost);
        }
        else if (type == 4)
        {
            helper = WeaponHelper.Create<Weapon_T4_Helper>(t, info, io, carPower, isHost);
        }
        else if (type == 6)
        {
            helper = WeaponHelper.Create<Weapon_T6_Helper>(t, info, io, carPower, isHost);
        }
        else if (type == 100)
        {
            helper = WeaponHelper.Create<Weapon_T100_Helper>(t, info, io, carPower, isHost);
        }
        else if (type == 200)
        {
            helper = WeaponHelper.Create<Weapon_T200_Helper>(t, info, io, carPower, isHost);
        }
        else if (type == 230)
        {
            helper = WeaponHelper.Create<Weapon_T230_Helper>(t, info, io, carPower, isHost);
        }
        else if (type == 300)
        {
            helper = WeaponHelper.Create<Weapon_T300_Helper>(t, info, io, carPower, isHost);
        }
        else if (type == 301)
        {
            helper = WeaponHelper.Create<Weapon_T301_Helper>(t, info, io, carPower, isHost);
        }
        else if (type == 302)
        {
            helper = WeaponHelper.Create<Weapon_T302_Helper>(t, info, io, carPower, isHost);
        }
        else if (type == 330)
        {
            helper = WeaponHelper.Create<Weapon_T330_Helper>(t, info, io, carPower, isHost);
        }
        else if (type == 331)
        {
            helper = WeaponHelper.Create<Weapon_T331_Helper>(t, info, io, carPower, isHost);
        }
        else if (type == 332)
        {
            helper = WeaponHelper.Create<Weapon_T332_Helper>(t, info, io, carPower, isHost);
        }
        return helper;
    }
}
