using UnityEngine;

public class Weapon_T2_Helper : WeaponHelper
{
    Weapon_T2 mWeapon;
    Vector3 pa1 = Vector3.zero;

    protected override void Init()
    {
        base.Init();

        WeaponObj = YHUtils.Instantiate(mTemplate.PrefabsName, mSelfTrans.parent);
        WeaponAni = WeaponObj.GetComponent<Animator>();                              // 模型动画
        WeaponSound = WeaponObj.GetComponent<WeaponSoundEffect>();
        var S_Itemobj = mCarStuffInfo.Trans;
        var H_Tran = mCarStuffInfo.Zone;

        ResumeTime = mTemplate.ResumeTime;                                                                      // 大招剩余时间,后续计算
        Duration = GetFloat(mTemplate.Duration, WeaponLevel);                                                   // 大招持续时间
        //设置父节点，然后赋值相对嫁接节点的坐标
        string[] S_itemStr = S_Itemobj.Split('_');
        WeaponObj.transform.localPosition = GetVector3(S_itemStr[0]);
        WeaponObj.transform.localRotation = Quaternion.Euler(GetVector3(S_itemStr[1]));
        WeaponObj.transform.localScale = GetVector3(S_itemStr[2]);
        //大招触发器位置
        string[] H_TranStr = H_Tran.Split('_');
        mSelfTrans.localPosition = GetVector3(H_TranStr[0]);
        mSelfTrans.localRotation = Quaternion.Euler(GetVector3(H_TranStr[1]));
        mSelfTrans.localScale = GetVector3(H_TranStr[2]);
        //大招触发器
        mWeapon = YHUtils.FindGameObjectByNameInAllChildren(WeaponObj, mTemplate.AttackArea).AddComponent<Weapon_T2>();
        mWeapon.AddIgnoreObject(ignoreObject, this);
        mWeapon.HitOnce += HitOnce;
        mWeapon.AttackOn += AttackOn;
        mWeapon.AttackOff += AttackOff;
        RefreshAttributes();
    }

    public override void DisabledHelper()
    {
        mWeapon.enabled = false;
        base.DisabledHelper();
    }

    void HitOnce(Car car)
    {
        var pa = GameManager.getInstance().PlayITOEffect(mTemplate.HitEffect, mSelfTrans.parent, -1);
        pa.localPosition = Vector3.zero;
        var ps = pa.GetComponent<ParticleSystem>();

        Vector3 pos = Vector3.zero;
        if (!IsHost)
            pos = car.transform.InverseTransformPoint(ignoreObject.gameObject.transform.position);
        else
            pos = car.transform.InverseTransformPoint(GameObject.Find("CarTarget").transform.position);
        if (pos.z < -0.1)
        {
            ps.transform.rotation = Quaternion.Euler(0, 180, 0) * ps.transform.rotation;
        }

        if (WeaponSound.HitEffect != string.Empty && !SampleSound2D.IsEffectPlaying(WeaponSound.HitEffect))
        {
            GameManager.getInstance().PlayEffect(WeaponSound.HitEffect);
        }
    }

    void AttackOn()
    {
        CancelInvoke("CloseWeapon");
        HitLiHuan();
    }
    void AttackOff()
    {
        StopLiHuant();
        Invoke("CloseWeapon", ResumeTime);
    }
    void CloseWeapon()
    {
        DoClose();
    }

    public override void DoOpen()
    {
        if (!Open)
        {
            base.DoOpen();
            WeaponAni.SetTrigger("attackOn");
            Open = true;
            mWeapon.Open = Open;
            HitLiHuan();
        }
    }
    public override void DoClose()
    {
        if (Open)
        {
            base.DoClose();
            WeaponAni.SetTrigger("attackOff");
            Open = false;
            mWeapon.Open = Open;
            StopLiHuant();
        }
    }

    /// <summary>
    /// 添加等级
    /// </summary>
    public override void AddLevel()
    {
        base.AddLevel();
        WeaponLevel++;
        RefreshAttributes();
    }

    /// <summary>
    /// 初始化AP
    /// </summary>
    /// <param name="aiAP">AI血值</param>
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
