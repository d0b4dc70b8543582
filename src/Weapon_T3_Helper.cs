/*
 * Builds a weapon that opens while a qualifying collider stays in this helper's trigger and closes
 * ResumeTime seconds after the last one leaves. Init instantiates the prefab and collects up to
 * three muzzles plus the left and right fire rotations. It then places the weapon and trigger zone
 * from config and wires Weapon_T3's AttackOn, AttackOff and HitOnce to animator triggers and
 * effects. Weapon_T3 decides which car is hit and when; HitOnce here only plays sound and visuals.
 * StayObjects records which colliders currently hold the weapon open.
 */
using System.Collections.Generic;
using UnityEngine;


/**
 * @file   Weapon_T3_Helper.cs
 * @brief 收割机
 * PrefabsName  :  prefab名字
 * CarStuffInfo :  配置坐标信息(位置_旋转_缩放)
 * Trans        :  武器根节点信息【Weapon_T3】
 * Zone         :  自身碰撞体【Weapon_T3】
 */
public class Weapon_T3_Helper : WeaponHelper
{
    private Weapon_T3 mWeapon;
    private List<Transform> FirePoss = new List<Transform>();
    private List<Vector3> FireRotates = new List<Vector3>();
    /// <summary>
    /// Colliders currently inside this helper's trigger; emptying it schedules the delayed close.
    /// </summary>
    private List<GameObject> StayObjects = new List<GameObject>(); //正在盘旋的小车

    protected override void Init()
    {
        base.Init();
        WeaponObj = YHUtils.Instantiate(mTemplate.PrefabsName, mSelfTrans.parent);
        WeaponAni = WeaponObj.GetComponent<Animator>();
        WeaponSound = WeaponObj.GetComponent<WeaponSoundEffect>();
        Transform tempT = null;
        for (int i = 0; i < 3; i++)
        {
            // Names are two-digit: i = 0 gives "FirePos01", up to "FirePos03". Missing ones are
            // skipped, so FirePoss may hold fewer than three.
            tempT = YHUtils.FindComponent<Transform>(WeaponObj, "FirePos" + string.Format("{0:D2}", i + 1));
            if (tempT)
            {
                FirePoss.Add(tempT);
            }
        }
        // FireRotate holds '_'-separated Vector3 strings; HitOnce uses index 0 for a target on the
        // left and index 1 for the right, so at least two are needed.
        var tempFRs = mTemplate.FireRotate.Split('_');
        for (int i = 0; i < tempFRs.Length; i++)
        {
            FireRotates.Add(GetVector3(tempFRs[i]));
        }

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
        mWeapon = YHUtils.FindGameObjectByNameInAllChildren(WeaponObj, mTemplate.AttackArea).AddComponent<Weapon_T3>();
        mWeapon.AddIgnoreObject(ignoreObject, this);
        RefreshAttributes();

        mWeapon.AttackOn += AttackOn;
        mWeapon.AttackOff += AttackOff;
        mWeapon.HitOnce += HitOnce;
    }

    public override void DisabledHelper()
    {
        SampleSound2D.StopEffect(WeaponSound.HitEffect);
        mWeapon.enabled = false;
        base.DisabledHelper();
    }

    private void OnTriggerStay(Collider other)
    {
        // Dead cars are rejected before any other check, so they never hold the weapon open.
        if (other.GetComponentInParent<Car>().die) return;
        //忽略非自身车辆的攻击碰撞
        if (other as BoxCollider)
        {
            return;
        }
        // Here CarAI is looked up on the collider itself, not on its parents.
        if (!IsHost && other.GetComponent<CarAI>())
        {
            return;
        }
        if (!StayObjects.Contains(other.gameObject))
        {
            StayObjects.Add(other.gameObject);
        }

        // Runs every stay frame; the guard in DoOpen means only a call made while closed has any
        // effect.
        DoOpen();
    }

    private void OnTriggerExit(Collider other)
    {
        if (other as BoxCollider)
        {
            return;
        }
        if (!IsHost && other.GetComponent<CarAI>())
        {
            return;
        }
        if (StayObjects.Contains(other.gameObject))
        {
            StayObjects.Remove(other.gameObject);
            if (StayObjects.Count < 1)
            {
                // Scheduled when the last tracked collider leaves; DoOpen cancels it only when
                // called while the weapon is closed.
                Invoke("CloseWeapon", ResumeTime);
            }
        }
        var car = other.GetComponentInParent<Car>();
        // Only dead cars are removed from Weapon_T3's list here; living ones leave through
        // Weapon_T3's own exit handler.
        if (car.die)
        {
            mWeapon.RemoveAttackCar(car);
        }
    }

    private void CloseWeapon()
    {
        SampleSound2D.StopEffect(WeaponSound.HitEffect);
        DoClose();
    }

    #region 事件处理

    private void HitOnce(Car beAttackCar)
    {
        // Side comes from the host car's position on the host and from mCarTrans otherwise; true
        // means the target lies at lower x.
        var IsLeft = (IsHost ? mHost.transform.position.x : mCarTrans.position.x) > beAttackCar.transform.position.x;
        // The hit sound plays only on the host, only when configured, and only if it is not
        // already playing, so repeated hits do not stack it.
        if (IsHost && WeaponSound.HitEffect != string.Empty && !SampleSound2D.IsEffectPlaying(WeaponSound.HitEffect))
        {
            GameManager.getInstance().PlayEffect(WeaponSound.HitEffect);
        }
        Transform tempT = null;
        foreach (var item in FirePoss)
        {
            tempT = GameManager.getInstance().PlayITOEffect(mTemplate.FireEffect, item, 2);
            tempT.localRotation = Quaternion.Euler(IsLeft ? FireRotates[0] : FireRotates[1]);
        }
        Transform Hit = GameManager.getInstance().PlayITOEffect(mTemplate.HitEffect, beAttackCar.transform, 2);
        // The ray runs from the first muzzle along world -x or +x toward the target's side, 10
        // units long on the CarBody layer. On a miss, the hit effect keeps the placement
        // PlayITOEffect gave it.
        var hitRay = new Ray(FirePoss[0].position, IsLeft ? new Vector3(-1, 0, 0) : new Vector3(1, 0, 0));
        if (Physics.Raycast(hitRay, out var hitInfo, 10, LayerMask.GetMask("CarBody")))
        {
            Hit.position = hitInfo.point;
        }
    }

    private void AttackOn()
    {
        WeaponAni.SetTrigger("attackOn");
    }
    private void AttackOff()
    {
        WeaponAni.SetTrigger("attackOff");
    }
    #endregion
    public override void DoOpen()
    {
        if (!Open)
        {
            // Reopening cancels any pending delayed close.
            CancelInvoke("CloseWeapon");
            base.DoOpen();
            Open = true;
            // readyOn and readyOff bracket the attackOn and attackOff triggers that Weapon_T3
            // fires through its callbacks.
            WeaponAni.SetTrigger("readyOn");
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
        WeaponLevel = 1;
        AIAP = aiAP;
        RefreshAttributes();
    }
    void RefreshAttributes()
    {
        mWeapon.CD = GetFloat(mTemplate.CD, WeaponLevel);
        mWeapon.AP = AIAP > 0 ? AIAP : GetAPByPower(mTemplate.AP, WeaponLevel);
        HP = GetFloat(mTemplate.HP, WeaponLevel);
        Power = GetFloat(mTemplate.Power, WeaponLevel);
    }
}
