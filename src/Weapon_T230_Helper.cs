/*
 * Turret weapon that opens when a qualifying collider enters this helper's trigger and closes when
 * it leaves. While it is open, LateUpdate asks the game world map each frame for a target within
 * TargetRadius of the turret. It hands that target to Weapon_T230 as BeAttackedCar and turns the
 * turret toward it in the horizontal plane. Weapon_T230 owns the firing rhythm and calls
 * AttackEffectCallback before each hit. That callback plays the muzzle effect and raycasts to
 * place the hit effect. Init must complete, including the callback subscription, before the first
 * shot.
 */
using UnityEngine;

/**
 * @file   Weapon_T230_Helper.cs
 * @brief 追踪导弹，全局追踪
 * PrefabsName  :  prefab名字
 * CarStuffInfo :  配置坐标信息(位置_旋转_缩放)
 * Trans        :  武器根节点信息【weapon230_1】
 * Zone         :  自身碰撞体【AttackArea_001】
 */
public class Weapon_T230_Helper : WeaponHelper
{
    private Weapon_T230 mWeapon;
    /// <summary>
    /// YAixs is the weapon root; it serves as both the ray origin and the part rotated to aim.
    /// </summary>
    private Transform FirePos, YAixs;
    /// <summary>
    /// The default of 100 is replaced in Init by the template value.
    /// </summary>
    private float TargetRadius = 100;

    protected override void Init()
    {
        base.Init();
        WeaponObj = YHUtils.Instantiate(mTemplate.PrefabsName, mSelfTrans.parent);
        WeaponSound = WeaponObj.GetComponent<WeaponSoundEffect>();
        YAixs = WeaponObj.transform;
        TargetRadius = mTemplate.TargetRaidus;
        FirePos = YHUtils.FindGameObjectByName(WeaponObj, "FirePos").transform;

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
        mWeapon = YHUtils.FindGameObjectByNameInAllChildren(WeaponObj, mTemplate.AttackArea).AddComponent<Weapon_T230>();
        mWeapon.AddIgnoreObject(ignoreObject, this);
        mWeapon.AttackEffectCallback += AttackEffectCallback;
        RefreshAttributes();
    }

    private void OnTriggerEnter(Collider other)
    {
        //忽略非自身车辆的攻击碰撞
        if (other as BoxCollider)
        {
            return;
        }
        if (!IsHost && other.transform.GetComponentInParent<CarAI>())
        {
            return;
        }
        DoOpen();
    }

    private void OnTriggerExit(Collider other)
    {
        if (other as BoxCollider)
        {
            return;
        }
        if (!IsHost && other.transform.GetComponentInParent<CarAI>())
        {
            return;
        }
        DoClose();
    }
    private void AttackEffectCallback()
    {
        var tempT = GameManager.getInstance().PlayITOEffect(mTemplate.FireEffect, FirePos, 2);
        tempT.localRotation = Quaternion.Euler(GetVector3(mTemplate.FireRotate));
        var start = YAixs.position;
        // Aims one unit above the target's pivot.
        var end = mWeapon.BeAttackedCar.transform.position + Vector3.up;
        var end_forward = end - start;
        // The ray is TargetRadius long and only CarBody layer colliders count; on a miss, only the
        // muzzle effect plays.
        if (Physics.Raycast(start, end_forward, out var hitInfo, TargetRadius, LayerMask.GetMask("CarBody")))
        {
            var Hit = GameManager.getInstance().PlayITOEffect(mTemplate.HitEffect, mWeapon.BeAttackedCar.transform, 2);
            Hit.position = hitInfo.point;
        }
    }
    private void LateUpdate()
    {
        if (Open)
        {
            // The target is queried every frame so the weapon follows whichever car is returned; a
            // null result also clears Weapon_T230's target and stops its firing.
            var tempAttackCar = mGameWorldMap.GetHostTarget(YAixs.position, TargetRadius);
            mWeapon.BeAttackedCar = tempAttackCar;
            if (!tempAttackCar)
            {
                return;
            }

            var start = new Vector2(YAixs.position.x, YAixs.position.z);
            var end = new Vector2(tempAttackCar.transform.position.x, tempAttackCar.transform.position.z);
            var forward = end - start;
            // Signed angle from the flat direction to +z gives the yaw: a target straight along +z
            // yields 0, and one along +x yields 90.
            var angle = Vector2.SignedAngle(forward, Vector2.up);
            // Lerp factor deltaTime*8 eases the turn, covering about 13% of the remaining rotation
            // per frame at 60 fps.
            YAixs.localRotation = Quaternion.Lerp(YAixs.localRotation, Quaternion.Euler(0, angle, 0), Time.deltaTime * 8);
        }
        else
        {
            // When closed, clearing the target keeps Weapon_T230 from firing.
            if (mWeapon.BeAttackedCar)
            {
                mWeapon.BeAttackedCar = null;
            }
        }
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
        // An AIAP above zero overrides the level-based AP.
        mWeapon.AP = AIAP > 0 ? AIAP : GetAPByPower(mTemplate.AP, WeaponLevel);
        HP = GetFloat(mTemplate.HP, WeaponLevel);
        Power = GetFloat(mTemplate.Power, WeaponLevel);
    }
}
