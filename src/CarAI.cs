/*
 * Drives a computer-controlled car that keeps pace with a host car and steers around traffic.
 * Create builds the car through Car.Create, then runs InitAI, InitCharacter, AddWeapon and
 * AddBloodGroove in that order, because the later steps read aiTemplate and HP set by InitAI. Each
 * LateUpdate, while the car drives and is alive, caps mcf_max_rpm by how far the car is ahead of
 * the host. It then runs the handler for the current string state: running, approaching, aligning,
 * turning or outControl. The steering handlers only write targetX, using box and ray casts that
 * report 99999 when nothing is hit. Weapons come from template strings, and emoji and vehicle-type
 * decorations are animated with DOTween sequences.
 */
using System;
using System.Linq;
using System.Globalization;
using UnityEngine;
using DG;
using DG.Tweening;

public class CarAI : Car
{
    [HideInInspector]
    public int ResetRoadSegCount;

    /// <summary>
    /// Set in Init to the CarBody and Obstacle layers. forwardHitDistance and behindHitDIstance use
    /// it to see blockers along the z axis.
    /// </summary>
    private int mBoxCastForwardLayerMask;
    /// <summary>
    /// Set in Init to the Boundary layer. The left and right turn distances cast against it, so
    /// they measure room to the road edge.
    /// </summary>
    private int mBoxCastHorizontalLayerMask;
    /// <summary>
    /// Set in Init to the CarBody layer. The car boundary distances cast sideways against it, so
    /// they measure room to other cars.
    /// </summary>
    private int mBoxCastHorizontalBoundaryMask;
    /// <summary>
    /// Set in Init to the CarBody layer. The approach rays use it, and they accept a hit only when
    /// the collider has a CarHost parent.
    /// </summary>
    private int mBoxCastApproachLayerMask;
    /// <summary>
    /// Passed to Physics.BoxCast as half extents. The (1, 10, 2) set in InitAI therefore sweeps a 2
    /// by 20 by 4 box.
    /// </summary>
    private Vector3 mBoxCastSize;

    /// <summary>
    /// Set in Init to 86% of the map length.
    /// </summary>
    private float mMaxPursuitPos;

    /// <summary>
    /// Serves both as the box-cast range and as the obstacle threshold in the running and turning
    /// states.
    /// </summary>
    private float mBoxCastDistance;
    private float mApproachDistance;
    private float mApproachSpeed;

    /// <summary>
    /// The distance bands below are in world z, measured from the host to this car. A positive
    /// value means this car is ahead.
    /// </summary>
    private float mWaitDistance;
    private float mWaitScale;

    private float mIdlingDistance;
    private float mIdlingScale;

    private float mPursuitDistance;
    private float mPursuitScale;

    private float mSprintDistance;
    private float mSprintScale;

    private float mWaitingDistance;
    /// <summary>
    /// Copy of the host torque taken in InitAttributeByHost. LateUpdate restores it every frame.
    /// </summary>
    private float mcf_max_motorTorque_save;

    /// <summary>
    /// Shared by turning and aligning. True means steer toward negative x (Vector3.left).
    /// </summary>
    private bool mIsTurnLeft;
    /// <summary>
    /// Chosen in OnRunningUpdate and read by OnApproachingUpdate to pick the side to keep probing.
    /// </summary>
    private bool mIsApproachLeft;

    public AITemplate aiTemplate { get; private set; }

    private GameObject mBody;

    //--武器d--挂载点
    private Transform WeaponZoneFront;
    private Transform WeaponZoneRear;
    private Transform WeaponZoneLeft;
    private Transform WeaponZoneRight;
    private Transform WeaponZoneTop;
    //--武器t--读取条件
    private float APP1;
    private float APP2;

    /// <summary>
    /// Builds and equips an AI car from a template. InitAI must come first, because InitCharacter
    /// reads aiTemplate.car, AddWeapon reads the slot strings and the attack coefficients, and
    /// AddBloodGroove reads HP.
    /// </summary>
    public static CarAI Create(GameWorldMap gameWorldMap, AITemplate template)
    {
        var carAI = Car.Create<CarAI>(gameWorldMap, template.car.PrefabsName);
        carAI.InitAI(template);
        carAI.InitCharacter();
        carAI.AddWeapon();
        carAI.AddBloodGroove();
        return carAI;
    }

    /// <summary>
    /// World-z gap to the first forward-mask hit ahead. For example, self z 10 and hit z 14 give 4.
    /// It returns 99999 when the box cast finds nothing within mBoxCastDistance.
    /// </summary>
    private float forwardHitDistance
    {
        get
        {
            RaycastHit hitInfo;
            if (BoxCast(Vector3.forward, out hitInfo, mBoxCastForwardLayerMask))
            {
                return hitInfo.point.z - mSelfTrans.position.z;
            }

            return 99999;
        }
    }

    /// <summary>
    /// Mirror of forwardHitDistance for hits behind. The result is self z minus hit z, or 99999 on
    /// no hit.
    /// </summary>
    private float behindHitDIstance
    {
        get
        {
            RaycastHit hitInfo;
            if (BoxCast(-Vector3.forward, out hitInfo, mBoxCastForwardLayerMask))
            {
                return mSelfTrans.position.z - hitInfo.point.z;
            }

            return 99999;
        }
    }

    /// <summary>
    /// World-x room to the Boundary layer on the negative-x side, or 99999 when no boundary lies
    /// within cast range.
    /// </summary>
    private float leftTurnDistance
    {
        get
        {
            RaycastHit hitInfo;
            if (BoxCast(Vector3.left, out hitInfo, mBoxCastHorizontalLayerMask))
            { 
                return mSelfTrans.position.x - hitInfo.point.x;
            }

            return 99999;
        }
    }

    private float rightTurnDistance
    {
        get
        {
            RaycastHit hitInfo;
            if (BoxCast(Vector3.right, out hitInfo, mBoxCastHorizontalLayerMask))
            {
                return hitInfo.point.x - mSelfTrans.position.x;
            }

            return 99999;
        }
    }

    /// <summary>
    /// Same sideways cast as leftTurnDistance, but against car bodies. OnRunningUpdate uses it to
    /// refuse a lane change next to a nearby car.
    /// </summary>
    private float leftCarBoundaryDistance
    {
        get
        {
            RaycastHit hitInfo;
            if (BoxCast(Vector3.left, out hitInfo, mBoxCastHorizontalBoundaryMask))
            {
                return mSelfTrans.position.x - hitInfo.point.x;
            }

            return 99999;
        }
    }

    private float rightCarBoundaryDistance
    {
        get
        {
            RaycastHit hitInfo;
            if (BoxCast(Vector3.right, out hitInfo, mBoxCastHorizontalBoundaryMask))
            {
                return hitInfo.point.x - mSelfTrans.position.x;
            }

            return 99999;
        }
    }

    /// <summary>
    /// Uses a thin 100-unit ray rather than the box. Any hit that is not part of a CarHost counts
    /// as no hit and returns 99999. For example, self x 2 and host hit at x -1 give 3.
    /// </summary>
    private float leftApproachDistance
    {
        get
        {
            RaycastHit hitInfo;
            var recast = RayCast(Vector3.left, out hitInfo, mBoxCastApproachLayerMask);
            var isHuman = false;
            if (recast && hitInfo.collider.GetComponentInParent<CarHost>())
            {
                isHuman = true;
            }
            if (isHuman)
            {
                return mSelfTrans.position.x - hitInfo.point.x;
            }

            return 99999;
        }
    }

    private float rightApproachDistance
    {
        get
        {
            RaycastHit hitInfo;
            var recast = RayCast(Vector3.right, out hitInfo, mBoxCastApproachLayerMask);
            var isHuman = false;
            if (recast && hitInfo.collider.GetComponentInParent<CarHost>())
            {
                isHuman = true;
            }
            if (isHuman)
            {
                return hitInfo.point.x - mSelfTrans.position.x;
            }

            return 99999;
        }
    }

    /// <summary>
    /// Copies the template tuning into fields. HP scales linearly with level: at level 3 with HPP1
    /// 0.1 and HPP2 1, hpr is 1.3, so an HPBase of 200 becomes 260.
    /// </summary>
    private void InitAI(AITemplate ai)
    {
        aiTemplate = ai;

        var HPP1 = GlobalTemplate.Tem("HPP1").value;
        var HPP2 = GlobalTemplate.Tem("HPP2").value;
        var hpr = GameManager.getInstance().CurrentLevel * HPP1 + HPP2;
        HP = aiTemplate.HPBase * hpr;

        APP1 = GlobalTemplate.Tem("APP1").value;
        APP2 = GlobalTemplate.Tem("APP2").value;

        Power = aiTemplate.car.Power;
        mBoxCastDistance = aiTemplate.radarCastDistance;
        mApproachDistance = aiTemplate.approachDistance;
        mApproachSpeed = aiTemplate.approachSpeed;

        mWaitingDistance = aiTemplate.waitingDistance;
        mWaitDistance = aiTemplate.waitDistance;
        mWaitScale = aiTemplate.waitScale;

        mIdlingDistance = aiTemplate.idlingDistance;
        mIdlingScale = aiTemplate.idlingScale;

        mPursuitDistance = aiTemplate.pursuitDistance;
        mPursuitScale = aiTemplate.pursuitScale;

        mSprintDistance = aiTemplate.sprintDistance;
        mSprintScale = aiTemplate.sprintScale;

        mcf_accelerate_duration = aiTemplate.mcf_accelerate_duration;

        mBoxCastSize = new Vector3(1.0f, 10.0f, 2.0f);

        VehicleType = ai.VehicleType;

        // Starts the state timer at zero. The running state uses it as a lerp factor and ramp.
        StateStayTime = 0;

        //加速、行駛特效
        InitAccelerateEffects(aiTemplate.car.accelerateEffect, aiTemplate.car.driveEffect);

    }

    /// <summary>
    /// Sets the cast layer masks. It starts targetX at the current x so the car does not swerve on
    /// its first frame, and makes the rigidbody kinematic.
    /// </summary>
    protected override void Init(GameWorldMap map)
    {
        base.Init(map);

        mBoxCastForwardLayerMask = YHUtils.NameToLayer("CarBody", "Obstacle");
        mBoxCastHorizontalLayerMask = YHUtils.NameToLayer("Boundary");
        mBoxCastHorizontalBoundaryMask = YHUtils.NameToLayer("CarBody");
        mBoxCastApproachLayerMask = LayerMask.GetMask("CarBody");

        // 追蹤恢復在車道中間
        targetX = mSelfTrans.position.x;

        // 角色物理屬性設定
        mainRigidbody.isKinematic = true;

        // 輪跡關掉
        enableTireTrace = false;

        // 0.86 of the map length, stored for pursuit limits.
        mMaxPursuitPos = map.length * 0.86f;
    }

    public Car host;

    //使用此方法调用前,实例CarAI时需要赋值ai的时作为数字参考点
    public void InitAttributeByHost()
    {
        // Copies the host's engine tuning so the AI is matched to the player. Max rpm starts at
        // 70% of the host's, and LateUpdate later rescales it by distance band.
        mcf_idle_drive_rpm = host.mcf_idle_drive_rpm;
        mcf_accelerate_max_rpm = host.mcf_accelerate_max_rpm;
        mcf_max_rpm = host.mcf_max_rpm * 0.7f;
        mcf_max_motorTorque = host.mcf_max_motorTorque;
        mcf_accelerate_max_motorTorque = host.mcf_accelerate_max_motorTorque;
        mcf_max_brakeTorque = host.mcf_max_brakeTorque;
        mcf_accelerate_sprintForce = host.mcf_accelerate_sprintForce;

        // Stored so LateUpdate can put the torque back each frame after anything else lowers it.
        mcf_max_motorTorque_save = mcf_max_motorTorque;
    }

    // 初始、置換角色模型 - Recycle預扣用
    public override void InitCharacter()
    {
        // 角色碼表指定
        mCarTemplate = aiTemplate.car;

        base.InitCharacter();
    }

    protected override void LateUpdate()
    {
        // Stopped or dead cars skip both the base update and the state machine.
        if (!drive || die)
        {
            return;
        }

        //防止eventState外控被覆盖
        if (this.StateName != "outControl")
        {
            base.LateUpdate();
        }
        if (host)
        {
            var hostPos = host.transform.position;
            var selfPos = mSelfTrans.position;

            // For example, host z 100 and self z 120 give 20, meaning the AI is 20 units ahead.
            var distanceAhead = selfPos.z - hostPos.z;

            // Reset first, so any torque change, such as the 1 that Wait sets, lasts at most until
            // the next frame.
            mcf_max_motorTorque = mcf_max_motorTorque_save;

            // The bands are tested top-down, and the first match wins. With waitingDistance 40,
            // waitDistance 20 and idlingDistance 10: 50 ahead drops to host idle rpm and stops
            // sprinting, and 25 ahead uses the wait scale. Lerp(1, s, 0.5) is (1 + s) / 2, so a
            // scale of 0.6 gives 0.8 times the host max rpm. If no band matches, mcf_max_rpm keeps
            // its previous value.
            if (distanceAhead > mWaitingDistance)
            {
                mcf_max_rpm = host.mcf_idle_drive_rpm;
                StopSprintForce();
            }
            else
            {
                if (distanceAhead > mWaitDistance)
                {
                    mcf_max_rpm = host.mcf_max_rpm * Mathf.Lerp(1, mWaitScale, 0.5f);
                }
                else if (distanceAhead > mIdlingDistance)
                {
                    mcf_max_rpm = host.mcf_max_rpm * Mathf.Lerp(1, mIdlingScale, 0.5f);
                }
                else if (distanceAhead < -50)
                {
                    // Tested before the pursuit bands, so a car more than 50 units behind is
                    // repositioned instead of chasing.
                    GameManager.getInstance().GetGameWorld().ResetAIPos(this);

                }
                else if (distanceAhead < mPursuitDistance)
                {
                    mcf_max_rpm = host.mcf_max_rpm * Mathf.Lerp(1, mPursuitScale, 0.5f);
                }
                else if (distanceAhead < mSprintDistance)
                {
                    mcf_max_rpm = host.mcf_max_rpm * Mathf.Lerp(1, mSprintScale, 0.5f);
                }
            }
        }

        // 狀態 Update
        if (StateName == "running")
        {
            // Counts seconds in the current state. The To* methods reset it to zero only when the
            // state actually changes.
            StateStayTime += Time.deltaTime;
            OnRunningUpdate();

        }
        else if (StateName == "approaching")
        {
            StateStayTime += Time.deltaTime;
            OnApproachingUpdate();
        }
        else if (StateName == "aligning")
        {
            StateStayTime += Time.deltaTime;
            OnAligningUpdate();
        }
        else if (StateName == "turning")
        {
            StateStayTime += Time.deltaTime;
            OnTurningUpdate();
        }
        else if (StateName == "outControl")
        {
            StateStayTime += Time.deltaTime;
            this.OnOutControlUpdate();
        }
    }

    //外部停止
    public override void StopDrive()
    {
        base.StopDrive();
    }

    /// <summary>
    /// Halts driving and drops torque to 1.
    /// </summary>
    private void Wait()
    {
        drive = false;
        mcf_max_motorTorque = 1;
    }

    #region TraceCast
    /// <summary>
    /// Raised 0.25 above the pivot. The identity rotation keeps the box axis-aligned, and the
    /// directions passed in are world axes, so results ignore the car's own heading.
    /// </summary>
    private bool BoxCast(Vector3 direction, out RaycastHit hitInfo, int layerMask)
    {
        var origin = mSelfTrans.position;
        origin.y += 0.25f;

        return Physics.BoxCast(origin, mBoxCastSize, direction, out hitInfo, Quaternion.identity, mBoxCastDistance, layerMask);
    }

    //RayCastTest
    private bool RayCast(Vector3 direction, out RaycastHit hitInfo, int layerMask)
    {
        var origin = mSelfTrans.position;
        origin.y += 0.25f;
        var ray = new Ray(origin, direction);

        return Physics.Raycast(ray, out hitInfo, 100, layerMask);
    }
    #endregion
    #region States
    /// <summary>
    /// Checks in priority order: a host within mApproachDistance on the left, then on the right,
    /// then an obstacle ahead or behind, and otherwise drift from the lane centre.
    /// </summary>
    private void OnRunningUpdate()
    {
        // Lerp clamps t to 1. Once a second has passed in this state, targetX equals the current
        // x, so steering input fades out.
        targetX = Mathf.Lerp(targetX, mSelfTrans.position.x, StateStayTime);

        if (leftApproachDistance < mApproachDistance)
        {
            mIsApproachLeft = true;
            ToApproaching();
        }
        else if (rightApproachDistance < mApproachDistance)
        {
            mIsApproachLeft = false;
            ToApproaching();
        }
        else if (forwardHitDistance < mBoxCastDistance || behindHitDIstance < mBoxCastDistance)
        {
            var leftTD = leftTurnDistance;
            var rightTD = rightTurnDistance;
            var leftCBD = leftCarBoundaryDistance;
            var rightCBD = rightCarBoundaryDistance;

            // Turns only if some road-edge room exceeds 1 and no car lies within 10 on either
            // side. It picks the roomier side. A side with no boundary in range reads 99999, so
            // for example left 3 and right 99999 turns right.
            if (leftTD > 1 || rightTD > 1)
            {
                if (leftCBD > 10 && rightCBD > 10)
                {
                    mIsTurnLeft = leftTD > rightTD ? true : false;
                    ToTurning();
                }
            }
        }
        else
        {
            // Beyond 3.5 from the centre line, the car heads back toward it. Positive x means
            // steer left.
            if (Mathf.Abs(mSelfTrans.position.x) > 3.5f)
            {
                mIsTurnLeft = mSelfTrans.position.x > 0 ? true : false;

                if (mIsTurnLeft)
                {
                    if (leftTurnDistance > 1.5f)
                    {
                        ToAligning();
                    }
                }
                else
                {
                    if (rightTurnDistance > 1.5f)
                    {
                        ToAligning();
                    }
                }
            }
        }
    }

    private void ToRunning()
    {
        if (StateName != "running")
        {
            StateStayTime = 0;
            StateName = "running";
        }
    }

    /// <summary>
    /// Side speed is the ramp clamp01(t * 2) times max(0.3, approach - dist) / approach. With
    /// approach 6, dist 4 and t 0.25, that is 0.5 * 2 / 6 = 0.33, so targetX shifts 0.33 *
    /// mApproachSpeed toward the host. Nearer hosts are pushed toward harder.
    /// </summary>
    private void OnApproachingUpdate()
    {
        var distX = mIsApproachLeft ? leftApproachDistance : rightApproachDistance;
        if (distX < mApproachDistance)
        {
            var speed = Mathf.Clamp01(StateStayTime * 2) * Mathf.Max(0.3f, mApproachDistance - distX) / mApproachDistance;
            // 向人左方
            if (mIsApproachLeft)
            {
                // Re-casts rather than reusing distX. Closer than 1 counts as contact and ends the
                // approach.
                if (leftApproachDistance < 1)
                {
                    ToRunning();
                }
                else
                {
                    targetX = mSelfTrans.position.x - speed * mApproachSpeed;
                }
            }
            else
            {
                if (rightApproachDistance < 1)
                {
                    ToRunning();
                }
                else
                {
                    targetX = mSelfTrans.position.x + speed * mApproachSpeed;
                }
            }
        }
        else
        {
            ToRunning();
        }
    }

    private void ToApproaching()
    {
        if (StateName != "approaching")
        {
            StateStayTime = 0;
            StateName = "approaching";
        }
    }

    /// <summary>
    /// Uses the forward gap when it is within range, otherwise the rear gap. With range 10, forward
    /// 4 and t ≥ 0.5, remainD is 6 and speed is 0.6, so targetX moves 3 sideways. The turn ends at
    /// a boundary closer than 1 or once both gaps are clear.
    /// </summary>
    private void OnTurningUpdate()
    {
        var forwardD = forwardHitDistance;
        var backwardD = behindHitDIstance;
        if (forwardD < mBoxCastDistance || backwardD < mBoxCastDistance)
        {
            var remainD = forwardD < mBoxCastDistance ? mBoxCastDistance - forwardD : mBoxCastDistance - backwardD;
            var speed = Mathf.Clamp01(StateStayTime * 2) * Mathf.Max(0.3f, remainD) / mBoxCastDistance;
            //向左轉
            if (mIsTurnLeft)
            {
                if (leftTurnDistance < 1)
                {
                    ToRunning();
                }
                else
                {
                    targetX = mSelfTrans.position.x - speed * 5;
                }
            }
            //向右轉
            else
            {
                if (rightTurnDistance < 1)
                {
                    ToRunning();
                }
                else
                {
                    targetX = mSelfTrans.position.x + speed * 5;
                }
            }
        }
        else
        {
            ToRunning();
        }
    }

    private void ToTurning()
    {
        if (StateName != "turning")
        {
            StateStayTime = 0;
            StateName = "turning";
            Debug.Log("<color=#FF9F00>AI Turning</color>");
        }
    }

    /// <summary>
    /// Eases targetX toward x = ±3 on the side the car is already on. It stays only while |x| &gt;
    /// 3 and the road ahead is clear. Blocking, reaching 3 or touching a boundary returns to
    /// running.
    /// </summary>
    private void OnAligningUpdate()
    {
        if (Mathf.Abs(mSelfTrans.position.x) > 3 && forwardHitDistance > mBoxCastDistance)
        {
            targetX = Mathf.Lerp(targetX, mIsTurnLeft ? 3 : -3, StateStayTime);

            if (mIsTurnLeft)
            {
                if (leftTurnDistance < 1)
                {
                    ToRunning();
                }
            }
            else
            {
                if (rightTurnDistance < 1)
                {
                    ToRunning();
                }
            }
        }
        else
        {
            ToRunning();
        }
    }

    private void ToAligning()
    {
        if (StateName != "aligning")
        {
            StateStayTime = 0;
            StateName = "aligning";
        }
    }

    /// <summary>
    /// Sets the state directly without resetting StateStayTime.
    /// </summary>
    public override void StartDrive()
    {
        base.StartDrive();

        StateName = "running";

        StartDriveEffect();
    }

    #endregion


    #region AddWeapon
    /// <summary>
    /// Looks up the five mount points under the trunk's Weapon node, plus the Collider object
    /// passed to every weapon. Each slot string that is empty is skipped.
    /// </summary>
    private void AddWeapon()
    {
        var weaponZone = YHUtils.FindGameObjectByName(CarTrunk, "Weapon");
        mBody = YHUtils.FindGameObjectByName(CarTrunk, "Collider");
        WeaponZoneFront = YHUtils.FindGameObjectByName(weaponZone, "WFrontZone").transform;
        WeaponZoneRear = YHUtils.FindGameObjectByName(weaponZone, "WRearZone").transform;
        WeaponZoneLeft = YHUtils.FindGameObjectByName(weaponZone, "WLeftZone").transform;
        WeaponZoneRight = YHUtils.FindGameObjectByName(weaponZone, "WRightZone").transform;
        WeaponZoneTop = YHUtils.FindGameObjectByName(weaponZone, "WTopZone").transform;
        if (aiTemplate.WF != string.Empty)
        {
            AddWeaponFront(aiTemplate.WF);
        }
        if (aiTemplate.WB != string.Empty)
        {
            AddWeaponRear(aiTemplate.WB);
        }
        if (aiTemplate.WL != string.Empty)
        {
            AddWeaponLeft(aiTemplate.WL);
        }
        //——W R ——R
        if (aiTemplate.WR != string.Empty)
        {
            AddWeaponRight(aiTemplate.WR);
        }
        //——W T ——T
        if (aiTemplate.WT != string.Empty)
        {
            AddWeaponTop(aiTemplate.WT);
        }
    }

    private void AddWeaponFront(string str)
    {

    }

    private void AddWeaponRear(string str)
    {

    }

    /// <summary>
    /// Parses a slot string of the form "templateId,attackBase". Any existing WeaponHelper on the
    /// zone is destroyed with its weapon first, so a re-add replaces it. Attack is the base times
    /// GetAPRatio: a base of 50 at level 4 with APP1 0.05 and APP2 1 gives 50 * 1.2 = 60. An
    /// unknown template id adds nothing.
    /// </summary>
    private void AddWeaponLeft(string str)
    {
        var weaponParts = str.Split(',');

        var weaponHelper = WeaponZoneLeft.GetComponent<WeaponHelper>();
        if (weaponHelper)
        {
            Destroy(weaponHelper.WeaponObj);
            Destroy(weaponHelper);
        }
        var carStuffTemp = CarStuffTemplate.Tem(weaponParts[0]);
        if (carStuffTemp != null)
        {
            weaponHelper = WeaponHelperUtils.Create(carStuffTemp.Weapon.Type, WeaponZoneLeft, carStuffTemp, mBody, aiTemplate.car.Power, false);
            // The invariant culture makes '.' the decimal separator on every device locale.
            var aprt = float.Parse(weaponParts[1], CultureInfo.InvariantCulture) * GetAPRatio(); // NPC攻击力参数 * * 角色的攻击力百分比（函数返回结果 代表全部角色百分比）
            weaponHelper.InitAPByBase(aprt);
            // 是否有动画 添加移除
            if (carStuffTemp.Weapon.Characters != null)
            {
                ReaddWeaponToCharacter(weaponHelper, carStuffTemp.Trans, carStuffTemp.Weapon);
            }
            mCarBody.AddWeapons(weaponHelper);
        }
        return;
    }

    private void AddWeaponRight(string str)
    {
        var weaponParts = str.Split(',');

        var weaponHelper = WeaponZoneRight.GetComponent<WeaponHelper>();
        if (weaponHelper)
        {
            Destroy(weaponHelper.WeaponObj);
            Destroy(weaponHelper);
        }
        var carStuffTemp = CarStuffTemplate.Tem(weaponParts[0]);
        if (carStuffTemp != null)
        {
            weaponHelper = WeaponHelperUtils.Create(carStuffTemp.Weapon.Type, WeaponZoneRight, carStuffTemp, mBody, aiTemplate.car.Power, false);
            var aprt = float.Parse(weaponParts[1], CultureInfo.InvariantCulture) * GetAPRatio(); // NPC攻击力参数 * * 角色的攻击力百分比（函数返回结果 代表全部角色百分比）
            weaponHelper.InitAPByBase(aprt);
            // 是否有动画 添加移除
            if (carStuffTemp.Weapon.Characters != null)
            {
                ReaddWeaponToCharacter(weaponHelper, carStuffTemp.Trans, carStuffTemp.Weapon);
            }
            mCarBody.AddWeapons(weaponHelper);
        }
        return;
    }

    /// <summary>
    /// Same flow as AddWeaponLeft, except a weapon with characters gets the character mounted onto
    /// the weapon rather than the weapon placed in a character's hand.
    /// </summary>
    private void AddWeaponTop(string str)
    {
        var weaponParts = str.Split(',');

        var weaponHelper = WeaponZoneTop.GetComponent<WeaponHelper>();
        if (weaponHelper)
        {
            Destroy(weaponHelper.WeaponObj);
            Destroy(weaponHelper);
        }
        var carStuffTemp = CarStuffTemplate.Tem(weaponParts[0]);
        if (carStuffTemp != null)
        {
            weaponHelper = WeaponHelperUtils.Create(carStuffTemp.Weapon.Type, WeaponZoneTop, carStuffTemp, mBody, aiTemplate.car.Power, false);
            var aprt = float.Parse(weaponParts[1], CultureInfo.InvariantCulture) * GetAPRatio(); // NPC攻击力参数 * * 角色的攻击力百分比（函数返回结果 代表全部角色百分比）
            weaponHelper.InitAPByBase(aprt);
            // 是否有动画 添加移除
            if (carStuffTemp.Weapon.Characters != null)
            {
                ReaddCharacterToWeapon(weaponHelper.WeaponObj, carStuffTemp.Weapon.Characters);

            }
            mCarBody.AddWeapons(weaponHelper);
        }
        return;
    }

    //[用于武器t类型中调用时的参数]
    private float GetAPRatio()
    {
        var APRatio_Level = GameManager.getInstance().CurrentLevel * APP1 + APP2;
        return APRatio_Level;
    }

    /// <summary>
    /// Spawns the weapon's character under the trunk's Character node. Both transform strings hold
    /// position, rotation and scale joined by '_'. The character's animator layer is given full
    /// weight. The weapon is then parented to the character's Point_R child and drives its
    /// animation through that animator.
    /// </summary>
    private void ReaddWeaponToCharacter(WeaponHelper helper, string transInfo, WeaponTemplate weaponInfo)
    {
        var characterInfo = weaponInfo.Characters;
        var character = YHUtils.FindGameObjectByName(CarTrunk, "Character");
        var prefabs = YHUtils.Instantiate(characterInfo.PrefabsName, character.transform);
        var tempos = characterInfo.Trans.Split('_');
        prefabs.transform.localPosition = ZJHelper.GetVector3(tempos[0]);
        prefabs.transform.localRotation = Quaternion.Euler(ZJHelper.GetVector3(tempos[1]));
        prefabs.transform.localScale = ZJHelper.GetVector3(tempos[2]);
        var ani = prefabs.GetComponent<Animator>();
        ani.SetLayerWeight(ani.GetLayerIndex(characterInfo.AniLayerName), 1);
        this.mCharacters.Add(prefabs);
        var temp = transInfo.Split('_');
        var hand = YHUtils.FindComponent<Transform>(prefabs, "Point_R");
        helper.WeaponObj.transform.parent = hand;
        helper.WeaponObj.transform.localPosition = ZJHelper.GetVector3(temp[0]);
        helper.WeaponObj.transform.localRotation = Quaternion.Euler(ZJHelper.GetVector3(temp[1]));
        helper.WeaponObj.transform.localScale = ZJHelper.GetVector3(temp[2]);
        helper.WeaponAni = prefabs.GetComponent<Animator>();

        return;
    }

    /// <summary>
    /// Spawns the character as a child of the weapon object, placed by its '_'-separated position,
    /// rotation and scale, and gives its animator layer full weight.
    /// </summary>
    private void ReaddCharacterToWeapon(GameObject weaponObj, CharacterTemplate ct)
    {
        var prefabs = YHUtils.Instantiate(ct.PrefabsName, weaponObj.transform);
        var tempos = ct.Trans.Split('_');
        prefabs.transform.localPosition = ZJHelper.GetVector3(tempos[0]);
        prefabs.transform.localRotation = Quaternion.Euler(ZJHelper.GetVector3(tempos[1]));
        prefabs.transform.localScale = ZJHelper.GetVector3(tempos[2]);
        var ani = prefabs.GetComponent<Animator>();
        ani.SetLayerWeight(ani.GetLayerIndex(ct.AniLayerName), 1);
        this.mCharacters.Add(prefabs);
    }

    #endregion

    /// <summary>
    /// Needs HP, so it must run after InitAI.
    /// </summary>
    private void AddBloodGroove()
    {
        mBloodGroove = BloodGroove.Create(this.transform, HP);
        mBloodGroove.transform.localPosition = aiTemplate.car.BGroove.pos;
        mBloodGroove.transform.localScale = aiTemplate.car.BGroove.scale;
    }

    private Transform mEmojiTransform;
    private Material mEmojiMaterial;
    private bool mEmojiIsShow;

    public override void ShowEmoji(bool happy)
    {
        // Does nothing while an emoji cycle, including its cooldown, is running, or for vehicle
        // type "1".
        if (mEmojiIsShow || VehicleType == "1")
            return;

        mEmojiIsShow = true;

        // Created once and reused. It starts at zero scale so the tween can grow it in.
        if (!mEmojiTransform)
        {
            mEmojiTransform = YHUtils.Instantiate("Entities/Information/emoji", mSelfTrans).transform;
            mEmojiMaterial = mEmojiTransform.GetComponent<MeshRenderer>().material;
            mEmojiTransform.localScale = Vector3.zero;
            mEmojiTransform.localPosition = aiTemplate.car.Eji.pos;
        }

        // Picks one quarter-size atlas cell: one of 4 columns, and one of 2 rows shifted down by
        // 0.5 when happy. For example, column 2, happy and row 1 give an offset of (0.5, -0.75).
        mEmojiMaterial.mainTextureOffset = new Vector2(UnityEngine.Random.Range(0, 4) * 0.25f, -(happy ? 0.5f : 0) - UnityEngine.Random.Range(0, 2) * 0.25f);

        // The id is tied to this emoji transform, so Kill cancels any earlier cycle before a new
        // one starts.
        var s = string.Format("emoji_{0}", mEmojiTransform.GetHashCode());
        DOTween.Kill(s);

        // Grow over 0.3 s, hold for Eji.play, shrink over 0.1 s, then wait Eji.cd before allowing
        // another emoji. The grow and shrink tweens start from callbacks, so their durations
        // overlap the intervals.
        var se = DOTween.Sequence().SetId(s).AppendCallback(() =>
        {
            mEmojiTransform.DOScale(aiTemplate.car.Eji.scale, 0.3f).SetEase(Ease.OutBack);
        }).AppendInterval(aiTemplate.car.Eji.play).AppendCallback(() =>
        {
            mEmojiTransform.DOScale(0, 0.1f).SetEase(Ease.Linear);
        }).AppendInterval(aiTemplate.car.Eji.cd).AppendCallback(() =>
        {
            mEmojiIsShow = false;
        });
    }

    /// <summary>
    /// Cancels the cycle by id and deactivates the emoji object.
    /// </summary>
    public override void HideEmoji()
    {
        if (mEmojiTransform)
        {
            var s = string.Format("emoji_{0}", mEmojiTransform.GetHashCode());
            DOTween.Kill(s);
            mEmojiTransform.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Assigns the type, except for "0", which keeps the current VehicleType, and then
    /// reinitialises the car body. Type "1" also adds a node that spins one full turn every 3 s and
    /// bobs 0.5 up and down every 1.5 s, forever. Type "2" reads its hit count from the global
    /// template. Unknown codes change nothing.
    /// </summary>
    public override void ResetVehicleType(string t)
    {
        if (t == "0")
        {
            if (mCarBody)
                mCarBody.InitInfo(HP, VehicleType, 0, aiTemplate.car.CharacterFlyOutScale);
        }
        else if (t == "1")
        {
            VehicleType = t;
            if (mCarBody)
                mCarBody.InitInfo(HP, VehicleType, 0, aiTemplate.car.CharacterFlyOutScale);

            var temp = aiTemplate.car.Scf;
            VehicleTypeNode = new GameObject("VehicleTypeNode").transform;
            VehicleTypeNode.parent = CarTrunk.transform;

            VehicleTypeNode.localPosition = temp.pos;
            VehicleTypeNode.localScale = temp.scale;
            var moveY = temp.pos.y + 0.5f;

            var rayLight = YHUtils.Instantiate("Effect/RayLight/RayLight", VehicleTypeNode);
            var diamonds = YHUtils.Instantiate("Entities/MapElement/Diamond/Diamonds", VehicleTypeNode);
            diamonds.transform.localPosition = Vector3.zero;

            VehicleTypeNode.DORotate(new Vector3(0, -360, 0), 3.0f, RotateMode.FastBeyond360).SetEase(Ease.Linear).SetLoops(-1);
            VehicleTypeNode.DOLocalMoveY(moveY, 1.5f).SetLoops(-1, LoopType.Yoyo).SetEase(Ease.InOutSine);
        }
        else if (t == "2")
        {
            VehicleType = t;
            var atkTimes = (int)GlobalTemplate.Tem("DiamondCarBeAttackTimes").value;
            if (mCarBody)
                mCarBody.InitInfo(HP, VehicleType, atkTimes, aiTemplate.car.CharacterFlyOutScale);
        }
        else if (t == "3")
        {
            VehicleType = t;
            if (mCarBody)
                mCarBody.InitInfo(HP, VehicleType, 0, aiTemplate.car.CharacterFlyOutScale);
        }
    }

    /// <summary>
    /// Kills the node's endless tweens before hiding it.
    /// </summary>
    public override void HideVehicleNode()
    {
        if (VehicleTypeNode)
        {
            VehicleTypeNode.DOKill();
            VehicleTypeNode.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// After the delay, stops driving and freezes z movement and y rotation. The sequence has no
    /// id, so it cannot be killed by id.
    /// </summary>
    public override void ToStatic(float delay)
    {
        var se = DOTween.Sequence().AppendInterval(delay).AppendCallback(() =>
        {
            drive = false;
            mainRigidbody.constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationY;
            StopDriveEffect();
        });
                  
    }

    /// <summary>
    /// Restarts driving in the running state and lifts the z freeze, keeping only the y-rotation
    /// lock.
    /// </summary>
    public override void ToDynamic()
    {
        StartDrive();
        mainRigidbody.constraints = RigidbodyConstraints.FreezeRotationY;
    }
}
