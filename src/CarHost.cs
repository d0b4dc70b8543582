/*
 * The player's host car. Create copies drive tuning and base HP/Power from a HostTemplate, mounts
 * weapons into five named zones and folds each weapon's stats into HP and Power. It then collects
 * body parts that bob up and down while idling. Every weapon swap or level-up first subtracts the
 * old weapon's stats and then adds the new ones. Left and right weapons count at half their value.
 * Obstacle hits raise an urgent task, and hard hits on AI cars shove both cars apart.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using DG.Tweening;

public class CarHost : Car
{
    /// <summary>
    /// Source template for the car. It is set in Create and read for tuning values, HP scaling and
    /// the keys used to build weapon templates.
    /// </summary>
    private HostTemplate mHostTemplate = null;
    /// <summary>
    /// The "Collider" object under CarTrunk, which is passed to every weapon that gets created.
    /// </summary>
    private GameObject mBody = null;
    /// <summary>
    /// Mount points found under the "Weapon" object. Each zone holds at most one WeaponHelper,
    /// which the add and level methods look up with GetComponent.
    /// </summary>
    private Transform WeaponZoneFront = null;
    private Transform WeaponZoneRear = null;
    private Transform WeaponZoneLeft = null;
    private Transform WeaponZoneRight = null;
    private Transform WeaponZoneTop = null;

    /// <summary>
    /// Created on the first ShowSkillIndicator call and only toggled after that.
    /// </summary>
    private Transform SkillIndicator = null;

    /// <summary>
    /// Parallel lists: entry i of CarTrunksSavePosition is the resting local position of
    /// CarTrunks[i]. The idle tween and StopIdleAction index both lists together, so they must stay
    /// the same length.
    /// </summary>
    private List<Transform> CarTrunks = new List<Transform>();
    private List<Vector3> CarTrunksSavePosition = new List<Vector3>();

    public CarHost()
    {
    }

    /// <summary>
    /// Order matters here. SetAttributes seeds HP from the template, AddWeapon adds weapon stats on
    /// top of it and copies the result into TotalHP, and InitCharacter runs last to collect the
    /// trunk parts.
    /// </summary>
    public static CarHost Create(HostTemplate tem, GameWorldMap gameWorldMap)
    {
        CarHost car = Car.Create<CarHost>(gameWorldMap, tem.car.PrefabsName);
        car.mHostTemplate = tem;
        car.IsHost = true;
        car.SetAttributes();
        car.AddWeapon();
        car.InitCharacter();
        return car;
    }


    private void SetAttributes()
    {
        this.mcf_idle_drive_rpm = this.mHostTemplate.mcf_idle_drive_rpm;
        this.mcf_accelerate_max_rpm = this.mHostTemplate.mcf_accelerate_max_rpm;
        this.mcf_max_rpm = this.mHostTemplate.mcf_max_rpm;
        this.mcf_max_motorTorque = this.mHostTemplate.mcf_max_motorTorque;
        this.mcf_accelerate_max_motorTorque = this.mHostTemplate.mcf_accelerate_max_motorTorque;
        this.mcf_max_brakeTorque = this.mHostTemplate.mcf_max_brakeTorque;
        this.mcf_accelerate_sprintForce = this.mHostTemplate.mcf_accelerate_sprintForce;
        this.mcf_accelerate_duration = this.mHostTemplate.mcf_accelerate_duration;

        // Base HP is scaled by HPScale except in the car scene. For example, car HP 200 with
        // HPScale 1.5 gives 300 outside the car scene and 200 inside it.
        this.HP = this.mHostTemplate.car.HP * (GameManager.getInstance().GetCarScene() ? (1f) : (this.mHostTemplate.HPScale));
        this.Power = this.mHostTemplate.car.Power;
        InitAccelerateEffects(this.mHostTemplate.car.accelerateEffect, this.mHostTemplate.car.driveEffect);
    }

    /// <summary>
    /// mCarTemplate is assigned before base.InitCharacter so the base call sees the template for
    /// this car.
    /// </summary>
    public override 	void InitCharacter()
    {
        this.mCarTemplate = this.mHostTemplate.car;
        base.InitCharacter();

        string[] ObjectNames =
        {
            "CarBody",
            "Weapon",
            "Character",
        };
        GameObject go = null;
        for (int i = 0; i < ObjectNames.Length; i++)
        {
            // Names that are not found are skipped, so the lists can hold fewer than three parts
            // but always stay aligned with each other.
            go = YHUtils.FindGameObjectByName(this.CarTrunk, ObjectNames[i]);
            if (go)
            {
                this.CarTrunks.Add(go.transform);
                this.CarTrunksSavePosition.Add(go.transform.localPosition);
            }
        }
    }

    /// <summary>
    /// Each call doubles the brake torque again, so calling it twice leaves four times the
    /// original. Zeroing motor torque removes drive force.
    /// </summary>
    public override void StopDrive()
    {
        base.StopDrive();

        this.GetComponent<Rigidbody>().drag = 1;
        this.mcf_max_brakeTorque *= 2;
        this.mcf_max_motorTorque = 0;
	}

    /// <summary>
    /// StopIdleAction first kills any running idle sequence and snaps the parts back to rest, so
    /// the bob always starts from the saved positions.
    /// </summary>
    public override void DoIdleAction()
    {
        StopIdleAction();
        float playTime = 0.05f;
        float offsetY = 0.0075f;

        // An endless yoyo sequence. The first callback starts 0.05 s tweens that lift each part
        // 0.0075 above its rest Y, the interval waits for them, and the second callback tweens the
        // parts back down.
        DOTween.Sequence().SetId("CarTrunkIdle").SetLoops(-1, LoopType.Yoyo).AppendCallback(delegate()
        {
            for (int i = 0; i < this.CarTrunks.Count; i++)
            {
                this.CarTrunks[i].DOLocalMoveY(this.CarTrunksSavePosition[i].y + offsetY, playTime).SetEase(Ease.Linear);
            }
        })
        .AppendInterval(playTime).AppendCallback(delegate()
        {
            for (int i = 0; i < this.CarTrunks.Count; i++)
            {
                this.CarTrunks[i].DOLocalMoveY(this.CarTrunksSavePosition[i].y, playTime).SetEase(Ease.Linear);
            }
        })
        .AppendInterval(playTime);
    }

    public override void StopIdleAction()
    {
        // Killing by id stops the looping sequence. Resetting localPosition afterwards puts back
        // any part that a running child tween left mid-move.
        DOTween.Kill("CarTrunkIdle");
        for (int i = 0; i < this.CarTrunks.Count; i++)
        {
            this.CarTrunks[i].localPosition = this.CarTrunksSavePosition[i];
        }
    }

    void OnCollisionEnter(Collision collision)
    {
        if (die)
            return;

        // Obstacle hits only raise the urgent task and skip all of the car-to-car push logic
        // below.
        if (collision.gameObject.layer == GameWorldUtils.Layer_Obstacle)
        {
            GameManager.getInstance().GetGameScene().ExcuteUrgentTask(UrgentTaskType.hitObstacle);
            return;
        }
        CarAI enemy = collision.gameObject.GetComponent<CarAI>();
        if (enemy)
        {
            // A squared relative speed above 16 means a closing speed above 4 units per second.
            // Softer bumps with AI cars are ignored.
            if (collision.relativeVelocity.sqrMagnitude > 16)
            {
                Vector3 dir = Vector3.zero;
                dir.x = this.mSelfTrans.position.x - collision.transform.position.x;
                enemy.OnOutControlEnter();

                // Half the relative velocity is taken as the push, with its X clamped to ±6. For
                // example, relative (10, 0, 8) gives (5, 0, 4); the enemy loses that, this car
                // gains Z 4 with Y zeroed, and targetX shifts by 5 × 0.3 = 1.5, the clamp limit.
                Vector3 enlargeV = collision.relativeVelocity * 0.5f;
                enlargeV.x = Mathf.Clamp(enlargeV.x, -6, 6);
                enemy.mainRigidbody.velocity -= enlargeV;

                Vector3 selfVelocity = this.mainRigidbody.velocity + new Vector3(0, 0, enlargeV.z);
                selfVelocity.y = 0;
                this.mainRigidbody.velocity = selfVelocity;
                this.targetX += Mathf.Clamp(enlargeV.x * 0.3f, -1.5f, 1.5f);

                GameManager.getInstance().PlayEffect("9015");
                Transform effTrans = GameManager.getInstance().PlayITOEffect("pengzhuang_hit", collision.transform, 2f);
                // Both effects sit at the first contact point and face into the surface, opposite
                // the contact normal.
                effTrans.position = collision.contacts[0].point;
                effTrans.forward = -collision.contacts[0].normal;

                Transform screwEffTrans = GameManager.getInstance().PlayITOEffect("screw", collision.transform, 2f);
                screwEffTrans.position = collision.contacts[0].point;
                screwEffTrans.forward = -collision.contacts[0].normal;
            }
        }
    }

    /// <summary>
    /// resumeTime and duration are written only when a top weapon exists. Otherwise the caller's
    /// values are left unchanged, as they are when the car is dead.
    /// </summary>
    public void ActivityWeaponAttack(ref float resumeTime, ref float duration)
    {
        if (die)
            return;

        WeaponHelper weaponHelper = this.WeaponZoneTop.GetComponent<WeaponHelper>();
        if (weaponHelper)
        {
            resumeTime = weaponHelper.ResumeTime;
            duration = weaponHelper.Duration;
            weaponHelper.DoOpen();

            weaponHelper.RefreshTime();
        }
    }

    public float GetActivityWeaponResumeTime()
    {
        WeaponHelper weaponHelper = this.WeaponZoneTop.GetComponent<WeaponHelper>();
        if (weaponHelper)
        {
            return weaponHelper.ResumeTime;
        }
        // 0 is returned when no top weapon is mounted.
        return 0;
    }

    private void AddWeapon()
    {
        // The zone lookups dereference .transform directly, so the prefab must contain "Weapon"
        // and all five zone children.
        GameObject go = YHUtils.FindGameObjectByName(this.CarTrunk, "Weapon");
        this.mBody = YHUtils.FindGameObjectByName(this.CarTrunk, "Collider");
        WeaponZoneFront = YHUtils.FindGameObjectByName(go, "WFrontZone").transform;
        WeaponZoneRear = YHUtils.FindGameObjectByName(go, "WRearZone").transform;
        WeaponZoneLeft = YHUtils.FindGameObjectByName(go, "WLeftZone").transform;
        WeaponZoneRight = YHUtils.FindGameObjectByName(go, "WRightZone").transform;
        WeaponZoneTop = YHUtils.FindGameObjectByName(go, "WTopZone").transform;

        // An index of 0 or less means the slot is not in use. Front and rear share one index, and
        // left and right share another.
        int idxFR = CarStuffsHelper.GetUsedFR();
        if (idxFR > 0)
        {
            AddWeaponFront(idxFR);
            AddWeaponRear(idxFR);
        }

        int idxLR = CarStuffsHelper.GetUsedLR();
        if (idxLR > 0)
        {
            AddWeaponLeft(idxLR);
            AddWeaponRight(idxLR);
        }

        int idxT = CarStuffsHelper.GetUsedT();
        if (idxT > 0)
            AddWeaponTop(idxT);

        // TotalHP is reset to the HP that now includes the weapon stats, and the car body is
        // re-initialised with that value.
        this.TotalHP = this.HP;
        if (this.mCarBody)
            this.mCarBody.InitInfo(this.HP, this.VehicleType, 0, 1f);
    }

    /// <summary>
    /// Slot 0 maps to "FR", 1 to "LR" and 2 to "T". Any other slot falls back to "FR".
    /// </summary>
    public void RefreshWeapon(int slot, int idx)
    {
        string carStuffSlot = "FR";
        if (slot == 0)
        {
            carStuffSlot = "FR";
        }
        else if (slot == 1)
        {
            carStuffSlot = "LR";
        }
        else if (slot == 2)
        {
            carStuffSlot = "T";
        }
        RefreshWeapon(idx, carStuffSlot);
    }

    /// <summary>
    /// An unknown type mounts nothing but still resets TotalHP and re-initialises the body with the
    /// current HP.
    /// </summary>
    public void RefreshWeapon(int idx, string type)
    {
        if (type == "FR")
        {
            AddWeaponFront(idx);
            AddWeaponRear(idx);
        }
        else if (type == "LR")
        {
            AddWeaponLeft(idx);
            AddWeaponRight(idx);
        }
        else if (type == "T")
        {
            AddWeaponTop(idx);
        }

        this.TotalHP = this.HP;
        if (this.mCarBody)
            this.mCarBody.InitInfo(this.HP, this.VehicleType, 0, 1f);
    }

    /// <summary>
    /// The old weapon's stats are removed from HP and Power before both its object and its
    /// component are destroyed, so a swap never counts the same weapon twice.
    /// </summary>
    private void AddWeaponFront(int idx)
    {
        WeaponHelper weaponHelper = this.WeaponZoneFront.GetComponent<WeaponHelper>();
        if (weaponHelper)
        {
            this.mCarBody.RemoveWeapons(weaponHelper);
            HP -= weaponHelper.HP;
            Power -= weaponHelper.Power;
            UnityEngine.Object.Destroy(weaponHelper.WeaponObj);
            UnityEngine.Object.Destroy(weaponHelper);
        }

        // The template key is the car key plus "_WF" plus the index padded to four digits, so idx
        // 3 gives "<key>_WF0003". If no template matches, the zone stays empty and the stats stay
        // reduced.
        CarStuffTemplate carStuffTemplate = CarStuffTemplate.Tem(string.Format("{0}_WF{1:D4}", mHostTemplate.car.key, idx));
        if (carStuffTemplate != null)
        {
            weaponHelper = WeaponHelperUtils.Create(carStuffTemplate.Weapon.Type, this.WeaponZoneFront, carStuffTemplate, mBody, mHostTemplate.car.Power, true);
            HP += weaponHelper.HP;
            Power += weaponHelper.Power;
            this.mCarBody.AddWeapons(weaponHelper);
        }
    }

    private void AddWeaponRear(int idx)
    {
        WeaponHelper weaponHelper = this.WeaponZoneRear.GetComponent<WeaponHelper>();
        if (weaponHelper)
        {
            this.mCarBody.RemoveWeapons(weaponHelper);
            HP -= weaponHelper.HP;
            Power -= weaponHelper.Power;
            UnityEngine.Object.Destroy(weaponHelper.WeaponObj);
            UnityEngine.Object.Destroy(weaponHelper);
        }

        CarStuffTemplate carStuffTemplate = CarStuffTemplate.Tem(string.Format("{0}_WB{1:D4}", mHostTemplate.car.key, idx));
        if (carStuffTemplate != null)
        {
            weaponHelper = WeaponHelperUtils.Create(carStuffTemplate.Weapon.Type, this.WeaponZoneRear, carStuffTemplate, mBody,  mHostTemplate.car.Power, true);
            HP += weaponHelper.HP;
            Power += weaponHelper.Power;
            this.mCarBody.AddWeapons(weaponHelper);
        }
    }

    /// <summary>
    /// Left and right weapons count at half. A weapon with HP 40 adds 20 on each side, so a
    /// matching pair adds 40 in total.
    /// </summary>
    private void AddWeaponLeft(int idx)
    {
        WeaponHelper weaponHelper = this.WeaponZoneLeft.GetComponent<WeaponHelper>();
        if (weaponHelper)
        {
            this.mCarBody.RemoveWeapons(weaponHelper);
            HP -= weaponHelper.HP / 2;
            Power -= weaponHelper.Power / 2;
            UnityEngine.Object.Destroy(weaponHelper.WeaponObj);
            UnityEngine.Object.Destroy(weaponHelper);
        }

        CarStuffTemplate carStuffTemplate = CarStuffTemplate.Tem(string.Format("{0}_WL{1:D4}", mHostTemplate.car.key, idx));
        if (carStuffTemplate != null)
        {
            weaponHelper = WeaponHelperUtils.Create(carStuffTemplate.Weapon.Type, this.WeaponZoneLeft, carStuffTemplate, mBody, mHostTemplate.car.Power, true);
            HP += weaponHelper.HP / 2;
            Power += weaponHelper.Power / 2;
            this.mCarBody.AddWeapons(weaponHelper);
        }
    }

    private void AddWeaponRight(int idx)
    {
        WeaponHelper weaponHelper = this.WeaponZoneRight.GetComponent<WeaponHelper>();
        if (weaponHelper)
        {
            this.mCarBody.RemoveWeapons(weaponHelper);
            HP -= weaponHelper.HP / 2;
            Power -= weaponHelper.Power / 2;
            UnityEngine.Object.Destroy(weaponHelper.WeaponObj);
            UnityEngine.Object.Destroy(weaponHelper);
        }

        CarStuffTemplate carStuffTemplate = CarStuffTemplate.Tem(string.Format("{0}_WR{1:D4}", mHostTemplate.car.key, idx));
        if (carStuffTemplate != null)
        {
            weaponHelper = WeaponHelperUtils.Create(carStuffTemplate.Weapon.Type, this.WeaponZoneRight, carStuffTemplate, mBody, mHostTemplate.car.Power, true);
            HP += weaponHelper.HP / 2;
            Power += weaponHelper.Power / 2;
            this.mCarBody.AddWeapons(weaponHelper);
        }
    }

    /// <summary>
    /// The top weapon is stored in TopWeaponHelper so other code can reach it. ActivityWeaponAttack
    /// and GetActivityWeaponResumeTime read the same zone.
    /// </summary>
    private void AddWeaponTop(int idx)
    {
        this.TopWeaponHelper = this.WeaponZoneTop.GetComponent<WeaponHelper>();
        if (this.TopWeaponHelper)
        {
            this.mCarBody.RemoveWeapons(this.TopWeaponHelper);
            HP -= this.TopWeaponHelper.HP;
            Power -= this.TopWeaponHelper.Power;
            UnityEngine.Object.Destroy(this.TopWeaponHelper.WeaponObj);
            UnityEngine.Object.Destroy(this.TopWeaponHelper);
        }

        CarStuffTemplate carStuffTemplate = CarStuffTemplate.Tem(string.Format("{0}_WT{1:D4}", mHostTemplate.car.key, idx));
        if (carStuffTemplate != null)
        {
            this.TopWeaponHelper = WeaponHelperUtils.Create(carStuffTemplate.Weapon.Type, this.WeaponZoneTop, carStuffTemplate, mBody,  mHostTemplate.car.Power, true);
            HP += this.TopWeaponHelper.HP;
            Power += this.TopWeaponHelper.Power;
            this.mCarBody.AddWeapons(this.TopWeaponHelper);
        }
    }

    /// <summary>
    /// The stats are subtracted before AddLevel and added back after it, so HP and Power change
    /// only by the level difference. For example, weapon HP going from 30 to 45 raises car HP by
    /// 15. TotalHP is not touched here.
    /// </summary>
    public void AddWeaponLevelFront()
    {
        WeaponHelper weaponHelper = this.WeaponZoneFront.GetComponent<WeaponHelper>();
        if (weaponHelper)
        {
            HP -= weaponHelper.HP;
            Power -= weaponHelper.Power;
            weaponHelper.AddLevel();
            HP += weaponHelper.HP;
            Power += weaponHelper.Power;
        }
    }

    public void AddWeaponLevelRear()
    {
        WeaponHelper weaponHelper = this.WeaponZoneRear.GetComponent<WeaponHelper>();
        if (weaponHelper)
        {
            HP -= weaponHelper.HP;
            Power -= weaponHelper.Power;
            weaponHelper.AddLevel();
            HP += weaponHelper.HP;
            Power += weaponHelper.Power;
        }
    }

    /// <summary>
    /// The same level delta as the front weapon, but at half weight to match AddWeaponLeft.
    /// </summary>
    public void AddWeaponLevelLeft()
    {
        WeaponHelper weaponHelper = this.WeaponZoneLeft.GetComponent<WeaponHelper>();
        if (weaponHelper)
        {
            HP -= weaponHelper.HP / 2;
            Power -= weaponHelper.Power / 2;
            weaponHelper.AddLevel();
            HP += weaponHelper.HP / 2;
            Power += weaponHelper.Power / 2;
        }
    }

    public void AddWeaponLevelRight()
    {
        WeaponHelper weaponHelper = this.WeaponZoneRight.GetComponent<WeaponHelper>();
        if (weaponHelper)
        {
            HP -= weaponHelper.HP / 2;
            Power -= weaponHelper.Power / 2;
            weaponHelper.AddLevel();
            HP += weaponHelper.HP / 2;
            Power += weaponHelper.Power / 2;
        }
    }

    /// <summary>
    /// Top weapons count at full weight, like front and rear.
    /// </summary>
    public void AddWeaponLevelTop()
    {
        WeaponHelper weaponHelper = this.WeaponZoneTop.GetComponent<WeaponHelper>();
        if (weaponHelper)
        {
            HP -= weaponHelper.HP;
            Power -= weaponHelper.Power;
            weaponHelper.AddLevel();
            HP += weaponHelper.HP;
            Power += weaponHelper.Power;
        }
    }

    public void ShowSkillIndicator()
    {
        if (!SkillIndicator)
        {
            // The indicator is created once as a child of the car and scaled up 100 times. Later
            // calls only re-activate it.
            SkillIndicator = YHUtils.Instantiate("Entities/SkillIndicator/Round", this.transform).transform;
            SkillIndicator.localScale = Vector3.one * 100;
        }
        SkillIndicator.gameObject.SetActive(true);
    }

    public void HideSkillIndicator()
    {
        if (SkillIndicator)
        {
            SkillIndicator.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// X position and Y rotation are frozen, and the drive effect stops.
    /// </summary>
    public override 	void ToStatic(float delay = 0)
    {
        this.mainRigidbody.constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezeRotationY;
        this.StopDriveEffect();
    }

    /// <summary>
    /// Only the Y-rotation freeze is kept, so the car can move sideways again, and the drive effect
    /// restarts.
    /// </summary>
    public override 	void ToDynamic()
    {
        this.mainRigidbody.constraints = RigidbodyConstraints.FreezeRotationY;
        this.StartDriveEffect();
    }
}
