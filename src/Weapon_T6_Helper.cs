/*
 * Helper for type-6 weapons. Init builds and places the prefab from position_rotation_scale
 * strings, adds Weapon_T6 to the attack-area child, hands it the template, host fields and check
 * point, and subscribes animator triggers to its callbacks. While a non-box collider stays in the
 * helper's trigger the weapon opens with a readyOn trigger; leaving schedules a close after
 * ResumeTime that plays readyOff. When Weapon_T6 finds its target dead, AttackReadyOffCallback
 * closes at once, and stats are recomputed per level or from an AI override.
 */
using UnityEngine;

public class Weapon_T6_Helper : WeaponHelper
{
	Weapon_T6 mWeapon;

	protected override void Init()
	{
        base.Init();
		WeaponObj = YHUtils.Instantiate(mTemplate.PrefabsName, mSelfTrans.parent);
		WeaponAni = WeaponObj.GetComponent<Animator>();
        WeaponSound = WeaponObj.GetComponent<WeaponSoundEffect>();

        string transStr = mCarStuffInfo.Trans;
        string zoneStr = mCarStuffInfo.Zone;

        ResumeTime = mTemplate.ResumeTime;
        Duration = GetFloat(mTemplate.Duration, WeaponLevel);

        string[] _parms = transStr.Split('_');
        WeaponObj.transform.localPosition = GetVector3(_parms[0]);
        WeaponObj.transform.localRotation = Quaternion.Euler(GetVector3(_parms[1]));
        WeaponObj.transform.localScale = GetVector3(_parms[2]);

        string[] _parms1 = zoneStr.Split('_');
        mSelfTrans.localPosition = GetVector3(_parms1[0]);
        mSelfTrans.localRotation = Quaternion.Euler(GetVector3(_parms1[1]));
        mSelfTrans.localScale = GetVector3(_parms1[2]);

        mWeapon = YHUtils.FindGameObjectByNameInAllChildren(WeaponObj, mTemplate.AttackArea).AddComponent<Weapon_T6>();
        mWeapon.AddIgnoreObject(ignoreObject, this);

		mWeapon.mTemplate = mTemplate;
		mWeapon.mHost = mHost;
        mWeapon.IsHost = IsHost;
        mWeapon.mCarTrans = mCarTrans;
        mWeapon.CheckPoint = YHUtils.FindComponent<Transform>(WeaponObj, "CheckPoint");

        mWeapon.AttackOnCallback += AttackOnCallback;
        mWeapon.AttackOffCallback += AttackOffCallback;
        mWeapon.AttackReadyOffCallback += AttackReadyOffCallback;

        // Runs after the subscriptions; it writes CD and AP into the weapon, so mWeapon must
        // already exist.
        RefreshAttributes();
	}

    public override void DisabledHelper()
    {
        mWeapon.enabled = false;

        base.DisabledHelper();
    }

    void AttackOnCallback()
    {
        WeaponAni.SetTrigger("attackOn");
    }

    void AttackOffCallback()
    {
        WeaponAni.SetTrigger("attackOff");
    }

    void AttackReadyOffCallback()
    {
        WeaponAni.SetTrigger("attackOff");
        WeaponAni.SetTrigger("readyOff");
        // Cancels the scheduled close so it cannot shut a weapon that is reopened before it would
        // fire.
        CancelInvoke("CloseWeapon");
        DoClose();
    }

	void OnTriggerStay(Collider other)
    {
        // && binds tighter than ||, so this returns for any box collider, and for an AI car's
        // collider when this is not the host.
        if(!IsHost && other.transform.GetComponentInParent<CarAI>() || other as BoxCollider)
        {
            return;
        }
        // Stay events call DoOpen on every physics step, so each one also cancels any pending
        // close.
        DoOpen();
	}

    void OnTriggerExit(Collider other)
    {
        Invoke("CloseWeapon", ResumeTime);
	}
    void CloseWeapon()
    {
        DoClose();
    }

    public override void DoOpen()
    {
        CancelInvoke("CloseWeapon");
        if (!Open)
        {
            base.DoOpen();
			// readyOn is triggered only on the change from closed to open, not on every stay.
			WeaponAni.SetTrigger("readyOn");
            Open = true;
            mWeapon.Open = Open;
        }
    }

    public override void DoClose()
    {
        if (Open)
        {
            base.DoClose();
            WeaponAni.SetTrigger("readyOff");
            Open = false;
            mWeapon.Open = Open;
        }
    }

    public override void AddLevel()
    {
        base.AddLevel();
        WeaponLevel++;
        RefreshAttributes();

    }

    public override void InitAPByBase(float aiAP)
    {
        base.InitAPByBase(aiAP);
        // An AI override restarts at level 1 so its stats come from the first entry of each
        // per-level string.
        WeaponLevel = 1;
        AIAP = aiAP;
        RefreshAttributes();
    }

    private void RefreshAttributes()
    {
        mWeapon.CD = GetFloat(mTemplate.CD, WeaponLevel);
        // A positive AIAP from InitAPByBase replaces the level-based AP; otherwise AP grows with
        // CarPower.
        mWeapon.AP = AIAP > 0f ? AIAP : GetAPByPower(mTemplate.AP, WeaponLevel);
        HP = GetFloat(mTemplate.HP, WeaponLevel);
        Power = GetFloat(mTemplate.Power, WeaponLevel);
    }
}
