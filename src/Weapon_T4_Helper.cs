/*
 * Helper for type-4 weapons. Init instantiates the weapon prefab under the mount's parent, places
 * the prefab and this helper's trigger zone from position_rotation_scale strings, and adds a
 * Weapon_T4 component to the attack-area child. Something entering the helper's trigger opens the
 * weapon, and anything leaving schedules a close ResumeTime seconds later, which DoOpen cancels.
 * Weapon_T4 calls back to play the attack animation and fire effect and to place hit effects,
 * while level changes and AI overrides recompute CD, AP, HP and Power.
 */
using UnityEngine;

public class Weapon_T4_Helper : WeaponHelper
{
    Weapon_T4 mWeapon;
    private ParticleSystem mFireEffect;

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

        // Each string has three underscore-separated parts, position, Euler rotation in degrees
        // and scale, each in the "(x,y,z)" form GetVector3 reads.
        string[] _parms = transStr.Split('_');
        WeaponObj.transform.localPosition = GetVector3(_parms[0]);
        WeaponObj.transform.localRotation = Quaternion.Euler(GetVector3(_parms[1]));
        WeaponObj.transform.localScale = GetVector3(_parms[2]);

        // The zone string positions this helper's own transform, which holds the trigger that
        // opens and closes the weapon.
        string[] _parms1 = zoneStr.Split('_');
        mSelfTrans.localPosition = GetVector3(_parms1[0]);
        mSelfTrans.localRotation = Quaternion.Euler(GetVector3(_parms1[1]));
        mSelfTrans.localScale = GetVector3(_parms1[2]);

        // The attack area is the prefab child named by the template's AttackArea.
        mWeapon = YHUtils.FindGameObjectByNameInAllChildren(WeaponObj, mTemplate.AttackArea).AddComponent<Weapon_T4>();
        mWeapon.AddIgnoreObject(ignoreObject, this);

        RefreshAttributes();

        mWeapon.AttackOnAnimation += AttackOnAnimation;
        mWeapon.AttackOnEffCallback += AttackOnEffCallback;
        mWeapon.mHost = mHost;
        mWeapon.IsHost = IsHost;
        mWeapon.mCarTrans = mCarTrans;
        mWeapon.WeaponSound = WeaponSound;
        mWeapon.CheckPoint = YHUtils.FindComponent<Transform>(WeaponObj, "CheckPoint");

        // The fire effect is optional; when the name is empty mFireEffect stays null and
        // AttackOnAnimation skips it.
        if(mTemplate.FireEffect != string.Empty)
        {
            mFireEffect = YHUtils.Instantiate(string.Format("Effect/ITO/{0}", mTemplate.FireEffect), mWeapon.CheckPoint).GetComponent<ParticleSystem>();
        }
	}

    public override void DisabledHelper()
    {
        mWeapon.enabled = false;

        base.DisabledHelper();
    }

	void OnTriggerEnter(Collider other)
    {
        // For a non-host weapon, colliders belonging to an AI car do not open it; a host weapon
        // opens for anything that enters.
        if(!IsHost && other.transform.GetComponentInParent<CarAI>())
        {
            return;
        }
        DoOpen();
	}

    void OnTriggerExit(Collider other)
    {
        // Every exit schedules a close; an entry before ResumeTime elapses cancels it through
        // DoOpen.
        Invoke("CloseWeapon", ResumeTime);
	}

    void CloseWeapon()
    {
        DoClose();
    }

    void AttackOnAnimation()
    {
        WeaponAni.SetTrigger("attackOn");
        if(mFireEffect)
        {
            mFireEffect.Play();
        }
    }

    void AttackOnEffCallback(Vector3 pos)
    {
        // The effect is parented to the car that was hit, then moved to the hit position Weapon_T4
        // reported.
        Transform hitEffect = GameManager.getInstance().PlayITOEffect(mTemplate.HitEffect, mWeapon.BeAttackedCar.transform, 2f);
        hitEffect.position = pos;
    }

    public override void DoOpen()
    {
        // Cancelling first keeps a close scheduled by an earlier exit from shutting a weapon that
        // is in use again.
        CancelInvoke("CloseWeapon");
		// The Open check makes repeated opens do nothing beyond cancelling the pending close.
		if (!Open)
        {
            base.DoOpen();
			Open = true;
            mWeapon.Open = Open;
		}
    }

    public override void DoClose()
    {
		if (Open) 
        {
            base.DoClose();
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
