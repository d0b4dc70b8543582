/*
 * Builds a contact weapon on a car. Init instantiates the prefab, places it and this helper's own
 * trigger zone from '_'-separated config strings, and attaches a Weapon_T200 to the named
 * attack-area child. This helper's trigger opens and closes the weapon and records which side the
 * target is on, mirroring the animator to face it. Weapon_T200 deals the hits and calls back here
 * to place the hit effect. RefreshAttributes writes to mWeapon, so it runs only after mWeapon is
 * created.
 */
using UnityEngine;

/**
 * @file   Weapon_T200_Helper.cs
 * @brief  伤害
 * PrefabsName  :  prefab名字
 * CarStuffInfo :  配置坐标信息(位置_旋转_缩放)
 * Trans        :  武器根节点信息【Attackp001】
 * Zone         :  自身碰撞体【AttackArea_001】
 */
public class Weapon_T200_Helper : WeaponHelper
{
    private Weapon_T200 mWeapon;
    /// <summary>
    /// True when the entering collider lies at lower world x than this helper; DoOpen reads it to
    /// mirror the animation.
    /// </summary>
    private bool isLeft;

    protected override void Init()
    {
        base.Init();
        WeaponObj = YHUtils.Instantiate(mTemplate.PrefabsName, mSelfTrans.parent);
        WeaponSound = WeaponObj.GetComponent<WeaponSoundEffect>();
        //坐标
        string Temp = mCarStuffInfo.Trans;
        string TempZone = mCarStuffInfo.Zone;
        ResumeTime = mTemplate.ResumeTime;
        Duration = GetFloat(mTemplate.Duration, WeaponLevel);

        //初始坐标
        var temps = Temp.Split('_');
        WeaponObj.transform.localPosition = GetVector3(temps[0]);
        WeaponObj.transform.localRotation = Quaternion.Euler(GetVector3(temps[1]));
        WeaponObj.transform.localScale = GetVector3(temps[2]);

        //武器所占区域
        var temps2 = TempZone.Split('_');
        mSelfTrans.localPosition = GetVector3(temps2[0]);
        mSelfTrans.localRotation = Quaternion.Euler(GetVector3(temps2[1]));
        mSelfTrans.localScale = GetVector3(temps2[2]);

        //绑定攻击触发
        mWeapon = YHUtils.FindGameObjectByNameInAllChildren(WeaponObj, mTemplate.AttackArea).AddComponent<Weapon_T200>();
        // Hits are credited to this helper, and ignoreObject is excluded from damage.
        mWeapon.AddIgnoreObject(ignoreObject, this);

        // Subscribed during Init so Weapon_T200 has a callback before it can hit.
        mWeapon.AttackEffectCallback += AttackEffectCallback;
        RefreshAttributes();
    }

    private void OnTriggerEnter(Collider other)
    {
        // On a non-host instance, colliders under a CarAI do not open the weapon.
        if (!IsHost && other.transform.GetComponentInParent<CarAI>())
        {
            return;
        }
        //忽略非自身车辆的攻击碰撞
        if (other as BoxCollider)
        {
            return;
        }
        // Side is recomputed on every entry, but DoOpen applies it only when the weapon is
        // currently closed.
        isLeft = transform.position.x > other.transform.position.x;
        DoOpen();
    }
    private void OnTriggerExit(Collider other)
    {
        //忽略非自身车辆的攻击碰撞
        if (other as BoxCollider)
        {
            return;
        }
        DoClose();
    }
    private void AttackEffectCallback(Vector3 pos)
    {
        // The effect is parented to the host car and then moved to the world-space hit position.
        var Hit = GameManager.getInstance().PlayITOEffect(mTemplate.HitEffect, mHost.transform, 2);
        Hit.position = pos;
    }

    public override void DisabledHelper()
    {
        mWeapon.enabled = false;
        base.DisabledHelper();
    }

    public override void DoOpen()
    {
        if (!Open)
        {
            base.DoOpen();
            Open = true;
            mWeapon.Open = Open;
            WeaponAni.SetTrigger("attackOn");
            Vector3 attackScale = WeaponAni.transform.localScale;
            // Abs followed by the sign keeps the flip independent of the previous value: a scale x
            // of 2 or -2 becomes -2 when isLeft and 2 otherwise.
            attackScale.x = Mathf.Abs(attackScale.x) * (isLeft ? -1 : 1);
            WeaponAni.transform.localScale = attackScale;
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
        WeaponLevel = 1;
        AIAP = aiAP;
        RefreshAttributes();
    }
    void RefreshAttributes()
    {
        mWeapon.CD = GetFloat(mTemplate.CD, WeaponLevel);
        // An AIAP above zero, set by InitAPByBase, overrides the level-based AP.
        mWeapon.AP = AIAP > 0 ? AIAP : GetAPByPower(mTemplate.AP, WeaponLevel);
        HP = GetFloat(mTemplate.HP, WeaponLevel);
        Power = GetFloat(mTemplate.Power, WeaponLevel);
    }
}
