/*
 * Drives a physics car: Create instantiates a prefab, adds the component and calls Init, which
 * takes the rear wheel colliders as motor wheels and the front ones as brake wheels, and caches
 * the rigidbody, layer masks and scale factors. FixedUpdate rights the body by adding torque
 * toward world down and snaps large roll or yaw back to zero. LateUpdate runs only while drive is
 * set; it steers by writing sideways velocity toward targetX, sets motor and brake torque against
 * rpm caps, reacts to the layer under a rear wheel and draws tire traces. StartAccelerate,
 * LateUpdate and StopAccelerate share the boost state (flag, timer, SprintRatio). StateName
 * switches steering off during the out-of-control phase that Hit starts, and BeAttacked lowers HP
 * and runs the death sequence once HP reaches zero.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class Wheel
{
    public WheelCollider wheelCollider;
    public bool Steering = false;
    public bool Motor = false;
    public bool Handbrake = false;
    public float DefSidewaysStiffness;
}

public class Car : MonoBehaviour
{
    /// <summary>
    /// Template that InitCharacter reads for the driver and the passengers, so it must be assigned
    /// before InitCharacter is called.
    /// </summary>
    [HideInInspector]
    public CarTemplate mCarTemplate;
    /// <summary>
    /// Set while airborne once the body is nearly upright and still rotating toward upright; while
    /// set, FixedUpdate damps spin instead of adding corrective torque.
    /// </summary>
    bool LockRotationWhenFly = false;
    // for common drive and stop
    [HideInInspector]
    public bool drive;

    [HideInInspector]
    public bool die;
    [HideInInspector]
    public List<GameObject> mCharacters = new List<GameObject>();
    [HideInInspector]
    public List<GameObject> mPassengers = new List<GameObject>();
    private Rigidbody mRigidbody;
    private float car_horizontal_sensitivity = 0.05f;
    private float car_horizontal_move = 5.0f;
    public float mcf_accelerate_sprintForce = 8.0f;
    public float mcf_accelerate_duration = 3.0f;
    /// <summary>
    /// Rear wheels that get motor torque; Init refills the list from the colliders named RL and RR,
    /// in that order.
    /// </summary>
    public List<WheelCollider> MotorWheels = new List<WheelCollider>();
    /// <summary>
    /// Front wheels that get brake torque; Init refills the list from the colliders named FL and
    /// FR. LateUpdate also copies forward friction from the first of them.
    /// </summary>
    public List<WheelCollider> BreakWheels = new List<WheelCollider>();
    /// <summary>
    /// The initializer is overridden to 3 by Init; the value scales the self-righting torque in
    /// FixedUpdate.
    /// </summary>
    [HideInInspector]
    public float FixedTorqueRatio = 0.1f;
    [HideInInspector]
    public string VehicleType = string.Empty;

    /// <summary>
    /// Tilt value from the previous FixedUpdate, compared with the current one to tell whether the
    /// body is rotating back toward upright.
    /// </summary>
    private float preDotV;
    [HideInInspector]
    public Transform mHandle;
    [HideInInspector]
    public bool idlingDrive;
    /// <summary>
    /// Boost multiplier taken from an acceleration ribbon; it scales sprint torque, rpm cap and
    /// impulse, and StopAccelerate resets it to 1.
    /// </summary>
    private float SprintRatio = 1.0f;
    /// <summary>
    /// Converts wheel rpm to a radius- and scale-independent value before comparing it with the rpm
    /// caps; Init sets it.
    /// </summary>
    public float mMotorWheelRpmFactor = 1.0f;
    public float mcf_idle_drive_rpm = 1.0f;
    public float mcf_accelerate_max_rpm = 1.0f;
    public float mcf_max_rpm = 1.0f;
    public float mcf_max_motorTorque = 1.0f;
    public float mcf_accelerate_max_motorTorque = 1.0f;
    public float mcf_max_brakeTorque = 1.0f;
    protected bool mCanAttack = true;
    /// <summary>
    /// World x the car steers toward; ClampTargetX keeps it between the boundaries found by
    /// raycasts, and recovery from out-of-control resets it to the current x.
    /// </summary>
    [HideInInspector]
    public float targetX;
    /// <summary>
    /// Smoothed minimum speed used for steering, so the car can still move sideways when its
    /// forward speed is low.
    /// </summary>
    private float mMinHorizontalOffsetFactor;

    // cached the layer mask of boundary for physics.
    private int mBoundaryLayerMask;

    // cached the layer mask of wheel-contact for physics.
    private int mWheelContactLayerMask;
    /// <summary>
    /// Seconds of boost left; LateUpdate counts it down and stops the boost when it goes below
    /// zero.
    /// </summary>
    private float mAccelerateTimeRemaining;
    private bool mIsAccelerating;
    /// <summary>
    /// Time of the last boost impulse; StartAccelerate ignores calls within 0.3 s of it.
    /// </summary>
    private float mLastAccelerateTime;
    private GameObject mAccelerateNode;
    private ParticleSystem[] mAccelerateEffects;
    private ParticleSystem[] mDriveEffects;
    private Transform RLWheelTrans;
    private Transform RRWheelTrans;

    #region instead of set or set outside
    // state of being attacked
    [HideInInspector]
    public bool IsHost;
    [HideInInspector]
    public System.Action HostBeAttacked;
    [HideInInspector]
    public float HP;
    [HideInInspector]
    public float TotalHP;
    [HideInInspector]
    public float Power;
    [HideInInspector]
    public CarBody mCarBody;
    [HideInInspector]
    public BloodGroove mBloodGroove;

    [HideInInspector]
    public GameObject CarTrunk;
    [HideInInspector]
    public GameObject CarWheels;

    [HideInInspector]
    public Transform VehicleTypeNode;
    #endregion

    protected Transform mSelfTrans;

    public GameWorldMap gameWorldMap { get; private set; }
    public Rigidbody mainRigidbody { get { return mRigidbody; } }

    /// <summary>
    /// Instantiates the named prefab under the map's transform, adds T to it and runs Init, so
    /// callers get a car already registered with the map.
    /// </summary>
    public static T Create<T>(GameWorldMap gameWorldMap, string name) where T : Car
    {
        GameObject go = YHUtils.Instantiate(name, gameWorldMap.transform);
        T ret = go.AddComponent<T>();
        ret.Init(gameWorldMap);

        return ret;
    }

    /// <summary>
    /// Setup order matters: the child nodes must be found before the wheel lookups, and the wheel
    /// lists must be filled before the effect arrays are sized and the rpm factor is read from
    /// MotorWheels[0]. The prefab needs CarTrunk, CarWheels/WheelColliders with RL, RR, FL and FR,
    /// a SuspensionSportcar and a Rigidbody.
    /// </summary>
    protected virtual void Init(GameWorldMap map)
    {
        gameWorldMap = map;
        map.AddCar(this);

        FixedTorqueRatio = 3.0f;
        mSelfTrans = transform;
        car_horizontal_sensitivity = GlobalTemplate.Tem("Car_horizontal_sensitivity").value;
        car_horizontal_move = GlobalTemplate.Tem("Car_horizontal_move").value;

        CarTrunk = YHUtils.FindGameObjectByName(gameObject, "CarTrunk");
        CarWheels = YHUtils.FindGameObjectByName(gameObject, "CarWheels");
        GameObject WheelColliders = YHUtils.FindGameObjectByName(CarWheels, "WheelColliders");

        // Clearing lets a repeated Init avoid appending a second set of colliders.
        MotorWheels.Clear();
        BreakWheels.Clear();

        string[] WheelColliders_RL = new string[]
        {
        "RL", "RR"
        };
        foreach (string str in WheelColliders_RL)
        {
            GameObject wheel = YHUtils.FindGameObjectByName(WheelColliders, str);
            UnityEngine.WheelCollider collider = wheel.GetComponent<UnityEngine.WheelCollider>();
            MotorWheels.Add(collider);
        }

        string[] WheelColliders_FL = new string[]
        {
        "FL", "FR"
        };
        foreach (string str in WheelColliders_FL)
        {
            GameObject wheel = YHUtils.FindGameObjectByName(WheelColliders, str);
            UnityEngine.WheelCollider collider = wheel.GetComponent<UnityEngine.WheelCollider>();
            BreakWheels.Add(collider);
        }
        // One tire trace and one road effect slot per motor wheel; they are filled lazily by
        // PlayTireTrace and PlayRoadEffects.
        mTireTraces = new LineRenderer[MotorWheels.Count];
        mRoadEffects = new ParticleSystem[MotorWheels.Count];

        {
            SuspensionSportcar ss = GetComponent<SuspensionSportcar>();
            // Takes the first active child of each rear wheel visual; the field stays null if no
            // child is active.
            foreach (Transform t in ss.WheelRL.Wheel.transform)
            {
                if (t.gameObject.activeSelf)
                {
                    RLWheelTrans = t;
                    break;
                }
            }
            foreach (Transform t in ss.WheelRR.Wheel.transform)
            {
                if (t.gameObject.activeSelf)
                {
                    RRWheelTrans = t;
                    break;
                }
            }
        }

        float localScale = transform.localScale.x;
        // Example: radius 0.35 at scale 1 gives 1; radius 0.7 at scale 1 gives 2, so a larger
        // wheel counts as reaching the caps at half the rpm.
        mMotorWheelRpmFactor = MotorWheels[0].radius / 0.35f * localScale;

        mRigidbody = GetComponent<Rigidbody>();
        mRigidbody.isKinematic = false;
        mHandle = YHUtils.FindComponent<Transform>(gameObject, "handle");
        mBoundaryLayerMask = YHUtils.NameToLayer("Boundary");
        mWheelContactLayerMask = YHUtils.NameToLayer("Road");

        mCarBody = gameObject.GetComponent<CarBody>();
    }

    public virtual void DoIdleAction()
    {

    }

    public virtual void StopIdleAction()
    {

    }

    /// <summary>
    /// Spawns one boost effect and one drive effect under each child of the node named accelerate,
    /// and stops both at once so they only run when started. If the node is missing or has no
    /// children, both arrays stay null and the effect methods do nothing.
    /// </summary>
    public void InitAccelerateEffects(string aName, string dName)
    {
        mAccelerateNode = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "accelerate");
        if (mAccelerateNode && mAccelerateNode.transform.childCount > 0)
        {
            mAccelerateEffects = new ParticleSystem[mAccelerateNode.transform.childCount];
            for (int i = 0, iMax = mAccelerateEffects.Length; i < iMax; i++)
            {
                mAccelerateEffects[i] = GameManager.getInstance().PlayITOEffect(aName, mAccelerateNode.transform.GetChild(i)).GetComponent<ParticleSystem>();

                mAccelerateEffects[i].Stop();
            }
            mDriveEffects = new ParticleSystem[mAccelerateNode.transform.childCount];
            for (int i = 0, iMax = mDriveEffects.Length; i < iMax; i++)
            {
                mDriveEffects[i] = GameManager.getInstance().PlayITOEffect(dName, mAccelerateNode.transform.GetChild(i)).GetComponent<ParticleSystem>();
                mDriveEffects[i].Stop();
            }
        }
    }

    public void StartDriveEffect()
    {
        if (mDriveEffects != null)
        {
            for (int i = 0, iMax = mDriveEffects.Length; i < iMax; i++)
            {
                mDriveEffects[i].Play();
            }
        }
    }

    public void StopDriveEffect()
    {
        if (mDriveEffects != null)
        {
            for (int i = 0, iMax = mDriveEffects.Length; i < iMax; i++)
            {
                mDriveEffects[i].Stop();
            }
        }
    }

    /// <summary>
    /// Spawns the driver from the template and then each passenger; null templates are skipped by
    /// the overload.
    /// </summary>
    public virtual void InitCharacter()
    {
        InitCharacter(mCarTemplate.Characters, mCharacters);
        foreach (CharacterTemplate ct in mCarTemplate.PassengersList)
        {
            InitCharacter(ct, mPassengers);
        }
    }

    /// <summary>
    /// ct.Trans must hold at least three underscore-separated parts (position, Euler rotation and
    /// scale) in the format ZJHelper.GetVector3 parses. The prefab needs an Animator with a layer
    /// named by AniLayerName, which gets full weight.
    /// </summary>
    private void InitCharacter(CharacterTemplate ct, List<GameObject> list)
    {
        if (ct == null)
        {
            return;
        }

        GameObject CharacterTrans = YHUtils.FindGameObjectByName(CarTrunk, "Character");
        GameObject character = YHUtils.Instantiate(ct.PrefabsName, CharacterTrans.transform);

        string[] transParts = ct.Trans.Split('_');
        character.transform.localPosition = ZJHelper.GetVector3(transParts[0]);
        character.transform.localRotation = Quaternion.Euler(ZJHelper.GetVector3(transParts[1]));
        character.transform.localScale = ZJHelper.GetVector3(transParts[2]);

        Animator anim = character.GetComponent<Animator>();
        anim.SetLayerWeight(anim.GetLayerIndex(ct.AniLayerName), 1);
        list.Add(character);
    }

    public virtual void ToDynamic()
    {

    }
    public virtual void ToStatic(float delay)
    {

    }

    /// <summary>
    /// Repeated calls while already driving return early; otherwise the rigidbody is made
    /// non-kinematic so physics moves it.
    /// </summary>
    public virtual void StartDrive()
    {
        if (drive)
        {
            return;
        }
        drive = true;
        mRigidbody.isKinematic = false;
    }

    /// <summary>
    /// The brakes are applied even when drive was already false; LateUpdate clears brake torque the
    /// next time it runs with drive set.
    /// </summary>
    public virtual void StopDrive()
    {
        if (drive)
        {
            drive = false;
        }
        foreach (WheelCollider wc in BreakWheels)
        {
            wc.brakeTorque = mcf_max_brakeTorque;
        }
    }
    /// <summary>
    /// Skipped while the car is only shown or is dead, so a wrecked car is not righted.
    /// </summary>
    protected virtual void FixedUpdate()
    {
        if (JustShow || die)
        {
            return;
        }
        // The rotation that takes the trunk's down axis onto world down; its Euler angles, wrapped
        // to -180..180, give the direction of the corrective torque.
        Quaternion moveQ = Quaternion.FromToRotation(-CarTrunk.transform.up, Vector3.down);
        // Equals 1 minus the cosine of the tilt: 0 when upright, 1 on its side, 2 upside down.
        float dotV = 1 - Vector3.Dot(-CarTrunk.transform.up, Vector3.down);
        Vector3 vM = moveQ.eulerAngles;
        vM.x = vM.x > 180 ? vM.x - 360 : vM.x;
        vM.y = vM.y > 180 ? vM.y - 360 : vM.y;
        vM.z = vM.z > 180 ? vM.z - 360 : vM.z;

        // Counts as airborne only when no front or rear wheel is grounded.
        bool isFly = true;
        foreach (WheelCollider w in BreakWheels)
        {
            isFly = isFly && !w.isGrounded;
        }
        foreach (WheelCollider w in MotorWheels)
        {
            isFly = isFly && !w.isGrounded;
        }

        if (!isFly)
        {
            LockRotationWhenFly = false;
        }

        // Locks once the car is airborne, the tilt is shrinking and under 0.05 (about 18 degrees),
        // so the body stops being pushed past upright in the air.
        if (dotV < preDotV && isFly && !LockRotationWhenFly && Mathf.Abs(dotV) < 0.05f)
        {
            LockRotationWhenFly = true;
        }

        if (!LockRotationWhenFly)
        {
            // Torque grows with both angle and tilt; for example a 30 degree roll gives dotV of
            // about 0.13 and an angle term of 30, times deltaTime and FixedTorqueRatio.
            mRigidbody.AddTorque(vM * dotV * Time.deltaTime * FixedTorqueRatio, ForceMode.VelocityChange);
        }
        else
        {
            Vector3 v = mRigidbody.angularVelocity;
            // Spin shrinks to 80% each physics step while the lock holds.
            v *= 0.8f;
            mRigidbody.angularVelocity = v;
        }

        preDotV = dotV;
        Vector3 cTrunkEuler = transform.eulerAngles;
        // Roll beyond 10 degrees either way is snapped to zero and the spin cleared, except during
        // slow time.
        if (System.Math.Abs(cTrunkEuler.z > 180 ? cTrunkEuler.z - 360 : cTrunkEuler.z) > 10 && !GameManager.getInstance().IsSlowTime)
        {
            cTrunkEuler.z = 0;
            mRigidbody.angularVelocity = Vector3.zero;
            transform.eulerAngles = cTrunkEuler;
        }
        // Yaw beyond 10 degrees is handled the same way; cTrunkEuler already holds any roll reset
        // made just above.
        if (System.Math.Abs(cTrunkEuler.y > 180 ? cTrunkEuler.y - 360 : cTrunkEuler.y) > 10 && !GameManager.getInstance().IsSlowTime)
        {
            cTrunkEuler.y = 0;
            mRigidbody.angularVelocity = Vector3.zero;
            transform.eulerAngles = cTrunkEuler;
        }
    }
    /// <summary>
    /// Steering by velocity: the sideways speed is the larger of the forward speed and the smoothed
    /// minimum, times the clamped steer value. Example: forward 20, steer 0.5 gives x velocity 10.
    /// Skipped while out of control so the sideways push from Hit is kept.
    /// </summary>
    private void DoRotation()
    {
        if (StateName != "outControl")
        {
            Vector3 initVelocity = mRigidbody.velocity;
            // Moves toward car_horizontal_move while driving and toward 0 otherwise, by a fraction
            // of the gap set by the frame time.
            mMinHorizontalOffsetFactor = Mathf.Lerp(mMinHorizontalOffsetFactor, drive ? car_horizontal_move : 0, Time.deltaTime);
            float hsignedOffsetFactor = Mathf.Max(initVelocity.z, mMinHorizontalOffsetFactor);
            initVelocity.x = hsignedOffsetFactor * ClampTargetX();
            mRigidbody.velocity = initVelocity;
            Vector3 er = CarTrunk.transform.localEulerAngles;
            er.x = 0;
            // Yaws the trunk visual by the sideways speed, offset by the car's own yaw, so the
            // body turns toward its sideways motion.
            er.y = mRigidbody.velocity.x - transform.eulerAngles.y;
            er.z = 0;
            CarTrunk.transform.localEulerAngles = er;
        }
    }
    /// <summary>
    /// Runs once a frame only while driving and alive. Steering happens first, then the boost
    /// timer, torque, ground effects and traces.
    /// </summary>
    protected virtual void LateUpdate()
    {
        if (!drive || die || JustShow)
        {
            return;
        }

        DoRotation();

        // Read before the zone handling so motor wheels can be given the same forward friction
        // after it.
        UnityEngine.WheelFrictionCurve frontForwardFriction = BreakWheels[0].forwardFriction;
        UnityEngine.WheelHit wheelHit = new UnityEngine.WheelHit();
        bool isGetGroundHit = false;

        if (mIsAccelerating)
        {
            mAccelerateTimeRemaining -= Time.deltaTime;
            if (mAccelerateTimeRemaining < 0)
            {
                StopAccelerate();
            }
        }

        bool isFullRpm = false;
        // The first motor wheel that reports contact supplies the ground hit; later wheels do not
        // overwrite it.
        foreach (WheelCollider w in MotorWheels)
        {
            if (!isGetGroundHit)
            {
                isGetGroundHit = w.GetGroundHit(out wheelHit);
            }
            if (mIsAccelerating)
            {
                // Example with the boost: SprintRatio 2 doubles both the rpm cap and the torque,
                // and a wheel over the cap gets zero torque.
                w.motorTorque = (w.rpm * mMotorWheelRpmFactor) > mcf_accelerate_max_rpm * SprintRatio ? 0 : mcf_accelerate_max_motorTorque * SprintRatio;
            }
            else
            {
                float max_rpm = idlingDrive ? mcf_idle_drive_rpm : mcf_max_rpm;
                // Once one wheel exceeds the cap the flag stays set, so every later wheel in the
                // list also gets zero torque.
                isFullRpm = isFullRpm || (w.rpm * mMotorWheelRpmFactor > max_rpm);
                w.motorTorque = isFullRpm ? 0 : mcf_max_motorTorque;
            }
        }

        foreach (WheelCollider w in BreakWheels)
        {
            w.brakeTorque = 0;
            // When idling, the front wheels brake at full torque once the idle rpm cap is reached,
            // which holds the car near that speed.
            if (idlingDrive && isFullRpm && !mIsAccelerating)
            {
                w.brakeTorque = mcf_max_brakeTorque;
            }
        }

        if (enableEffectZone)
        {
            // Default drag, used whenever the car is not on a slow zone.
            float drag = 0.2f;
            if (isGetGroundHit)
            {
                int layer = wheelHit.collider.gameObject.layer;
                // "MapElementSlowZone"
                if (layer == GameWorldUtils.Layer_SlowZone)
                {
                    MapElementSlowZone slowZone = wheelHit.collider.gameObject.GetComponent<MapElementSlowZone>();
                    drag = slowZone.drag;
                    StopRoadEffects();
                    // The effect and the sound come from the zone's own settings; an effect name
                    // that is already playing is left as it is.
                    if (slowZone)
                    {
                        PlayTireEffect(slowZone.ITOEffectName, slowZone.SlowSoundKey);
                    }
                    else
                    {
                        StopTireEffect();
                    }
                }
                // "MapElementAccelerator"
                else if (layer == GameWorldUtils.Layer_AccelerationRibbon)
                {
                    MapElementAccelerator accelerator = wheelHit.collider.gameObject.GetComponent<MapElementAccelerator>();
                    SprintRatio = accelerator.SprintRatio;
                    // Called every frame while on the ribbon; StartAccelerate keeps refreshing the
                    // timer but gives an impulse at most once per 0.3 s.
                    StartAccelerate(mcf_accelerate_duration, 1);
                }
                // "Road"
                else if (layer == GameWorldUtils.Layer_Road)
                {
                    StopTireEffect();

                    Vector3 contactPoint = Vector3.zero;
                    for (int i = 0; i < MotorWheels.Count; i++)
                    {
                        // A rear wheel whose raycast misses gives Vector3.zero, so its road effect
                        // is placed there.
                        contactPoint = CalcRearWheelContactPoint(MotorWheels[i].transform);
                        PlayRoadEffects(contactPoint, i);
                    }
                }
                else
                {
                    StopRoadEffects();
                    StopTireEffect();
                }
            }
            else
            {
                StopRoadEffects();
                StopTireEffect();
            }

            mRigidbody.drag = drag;

            foreach (UnityEngine.WheelCollider w in MotorWheels)
            {
                w.forwardFriction = frontForwardFriction;
            }
        }

        if (enableTireTrace)
        {
            // Skid marks are drawn only while grounded and moving sideways faster than 3 units per
            // second.
            bool isGroundFriction = Mathf.Abs(mRigidbody.velocity.x) > 3 && isGetGroundHit;
            Vector3 contactPoint = Vector3.zero;
            for (int i = 0; i < MotorWheels.Count; i++)
            {
                contactPoint = CalcRearWheelContactPoint(MotorWheels[i].transform);
                PlayTireTrace(isGroundFriction, contactPoint, i);
            }
        }
    }

    /// <summary>
    /// First clamps targetX between the boundary points on either side, then turns the gap into a
    /// steer value in -1..1. Example: with a sensitivity of 0.05, a target 10 units to the right
    /// gives 0.5, and 30 units or more gives 1.
    /// </summary>
    private float ClampTargetX()
    {
        // Calculate the boundary point and clamp the destination x.
        targetX = Mathf.Clamp(targetX, CalcBoundaryPoint(Vector3.left), CalcBoundaryPoint(Vector3.right));

        return Mathf.Clamp((targetX - transform.position.x) * car_horizontal_sensitivity, -1, 1);
    }
    /// <summary>
    /// Raycasts from 0.25 above the car's origin toward a boundary and returns an x position kept
    /// back from the hit point. The margin is 0.675 plus the square root of 6 times the tangent of
    /// the hit angle, so slanted walls keep the car further away. Example: a right wall hit head-on
    /// at x 5 gives 4.325. With no hit it returns 0.
    /// </summary>
    private float CalcBoundaryPoint(Vector3 dir)
    {
        Vector3 origin = transform.localToWorldMatrix.MultiplyPoint(new Vector3(0, 0.25f, 0));
        RaycastHit hitinfo;
        if (UnityEngine.Physics.Raycast(origin, dir, out hitinfo, float.MaxValue, mBoundaryLayerMask))
        {
            float cos = Vector3.Dot(hitinfo.normal, -dir);
            float length = Mathf.Sqrt(6f / (cos * cos) - 6f);

            return hitinfo.point.x - dir.x * (0.675f + length);
        }

        return 0;
    }

    /// <summary>
    /// Casts up to 2 units along the wheel parent's down axis on the wheel-contact mask and lifts
    /// the hit 0.025 back along the ray; it returns Vector3.zero on a miss.
    /// </summary>
    private Vector3 CalcRearWheelContactPoint(Transform rearwheel)
    {
        RaycastHit hitinfo;
        Vector3 worldDownDir = rearwheel.parent.localToWorldMatrix.MultiplyVector(Vector3.down);
        if (UnityEngine.Physics.Raycast(rearwheel.position, worldDownDir, out hitinfo, 2, mWheelContactLayerMask))
        {
            return hitinfo.point - worldDownDir * 0.025f;
        }

        return Vector3.zero;
    }

    /// <summary>
    /// Entering twice does nothing, because the state check guards the whole body. Torque and
    /// brakes are released and only Y rotation is frozen, so the car can roll and pitch freely.
    /// Only the host schedules recovery after 0.5 s.
    /// </summary>
    public void OnOutControlEnter()
    {
        if (StateName != "outControl")
        {
            StateStayTime = 0;
            StateName = "outControl";

            foreach (WheelCollider w in MotorWheels)
            {
                w.motorTorque = 0;
            }
            foreach (WheelCollider w in BreakWheels)
            {
                w.brakeTorque = 0;
            }
            mainRigidbody.constraints = RigidbodyConstraints.FreezeRotationY;

            if (IsHost)
            {
                CancelInvoke("OnOutControlUpdate");
                Invoke("OnOutControlUpdate", 0.5f);
            }
        }
    }

    public void OnOutControlUpdate()
    {
        // The host recovers as soon as this is called; other cars recover only after StateStayTime
        // passes 0.5. targetX is reset to the current x so steering does not pull the car back to
        // where it was hit.
        if (StateStayTime > 0.5f || IsHost)
        {
            targetX = mSelfTrans.position.x;
            StateName = "running";
            StateStayTime = 0;
            mainRigidbody.freezeRotation = false;
        }
    }

    /// <summary>
    /// Knocks the car sideways at 15 units per second and cuts forward speed, for example from 30
    /// to 25, after switching steering off.
    /// </summary>
    public void Hit(bool isLeft)
    {
        OnOutControlEnter();
        Vector3 v = mRigidbody.velocity;
        v.x = isLeft ? -15 : 15;
        v.z /= 1.2f;
        mRigidbody.velocity = v;
    }

    public void StartAccelerate(float duration, float factor)
    {
        // The boost time is only extended, never shortened; a 1 s boost during 2.5 s remaining
        // leaves 2.5 s. The extension also applies inside the 0.3 s window where the rest is
        // skipped.
        mAccelerateTimeRemaining = Mathf.Max(duration, mAccelerateTimeRemaining);
        if (Time.time - mLastAccelerateTime > 0.3f)
        {
            if (!mIsAccelerating)
            {
                // Effects and the camera speed view switch only on the first call of a boost;
                // later impulses during the same boost add speed only.
                mIsAccelerating = true;
                if (mAccelerateEffects != null)
                {
                    for (int i = 0, iMax = mAccelerateEffects.Length; i < iMax; i++)
                    {
                        mAccelerateEffects[i].Play();
                    }
                }
                StopDriveEffect();
                if (IsHost)
                {
                    GameManager.getInstance().SetCameraSpeedView(true);
                }
            }

            if (IsHost)
            {
                if (SampleSound2D.IsEffectPlaying("9001"))
                {
                    SampleSound2D.StopEffect("9001");
                }
                SampleSound2D.PlayEffect("9001");
                GameManager.getInstance().GetGameScene().ExcuteUrgentTask(UrgentTaskType.accelerate);
            }
            mLastAccelerateTime = Time.time;
            // Example: sprint force 8, SprintRatio 1 and factor 1 add 8 units per second along the
            // car's forward axis.
            mRigidbody.velocity += mSelfTrans.forward * mcf_accelerate_sprintForce * SprintRatio * factor;
        }
    }

    /// <summary>
    /// Only does work while a boost is active; it resets SprintRatio and swaps the boost effects
    /// back to the drive effects.
    /// </summary>
    private void StopAccelerate()
    {
        if (mIsAccelerating)
        {
            mIsAccelerating = false;
            SprintRatio = 1.0f;
            if (IsHost)
            {
                GameManager.getInstance().SetCameraSpeedView(false);
            }

            if (mAccelerateEffects != null)
            {
                for (int i = 0, iMax = mAccelerateEffects.Length; i < iMax; i++)
                {
                    mAccelerateEffects[i].Stop();
                }
            }
            StartDriveEffect();
        }
    }

    /// <summary>
    /// Only for non-host cars: forward speed above 40 is pulled 80% of the way to the host's speed.
    /// Example: 50 with the host at 30 becomes 34.
    /// </summary>
    public void StopSprintForce()
    {
        if (!IsHost)
        {
            if (mRigidbody.velocity.z > 40)
            {
                Vector3 v1 = mRigidbody.velocity;
                v1.z = GameManager.getInstance().GetGameWorld().GetHost().mRigidbody.velocity.z;
                mRigidbody.velocity = Vector3.Lerp(mRigidbody.velocity, v1, 0.8f);
            }
        }
    }

    /// <summary>
    /// Ignored when the car has no CarBody or is already dead. The damage text is either the
    /// template text named by deductText, shown longer, or the damage rounded, for example 12.6
    /// showing -13. HostBeAttacked is invoked without a null check, so a host car needs it
    /// assigned.
    /// </summary>
    public virtual void BeAttacked(float ap, WeaponHelper weapon, Vector3 diePos, string deductText, bool explosion)
    {
        if (mCarBody && !die)
        {
            HP -= ap;

            // show effect.
            string shownText = string.Empty;
            float stayTime = 0.3f;
            if (deductText != string.Empty)
            {
                stayTime = 0.8f;
                shownText = StringTemplate.Tem(deductText).text;
            }
            else
            {
                shownText = string.Format("-{0:F0}", ap);
            }
            GameManager.getInstance().GetGameScene().ShowDeduct(IsHost, transform.position + new Vector3(0, 0.5f, 0), shownText, stayTime, false);

            // update body status
            if (explosion)
            {
                mCarBody.UpdateInfo(ap);
            }

            if (IsHost)
            {
                HostBeAttacked.Invoke();
                if (ap > 0)
                {
                    GameManager.getInstance().TapticImpact(YHApplication.TapticImpactType.Medium);
                }
            }
            else
            {
                if (weapon)
                {
                    GameManager.getInstance().TapticImpact(YHApplication.TapticImpactType.Medium);
                }
            }

            if (mBloodGroove)
            {
                mBloodGroove.BeAttacked(ap);
            }

            // die ui logic
            if ((int)HP <= 0)
            {
                // car die, show murdered animation for certain time.
                {
                    die = true;
                    HideEmoji();
                    HideVehicleNode();
                    HideSkillHint();
                    if (diePos != Vector3.zero)
                    {
                        DiePosition = diePos;
                    }
                    else
                    {
                        DiePosition = transform.position;
                    }
                    StopAccelerate();
                    if (IsHost)
                    {
                        GameManager.getInstance().ChangeFollowCameraTarget(mCarBody.Bodys[0].transform);
                        // A weapon hit is reported as a death by AI and anything else as a death
                        // by trap.
                        GameManager.getInstance().GameDie(1.0f, weapon ? "AI" : "Trap");
                        GameManager.getInstance().SlowTime(0.15f, 1.2f);
                    }
                    else
                    {
                        GameManager.getInstance().GetGameWorld().KillOneAI(VehicleType);
                        GameManager.getInstance().GetGameScene().RefreshKillLayer(VehicleType);
                        if (weapon)
                        {
                            if (GameManager.getInstance().FinishTutorialCallback != null)
                            {
                                GameManager.getInstance().FinishTutorialCallback();
                                GameManager.getInstance().FinishTutorialCallback = null;
                            }
                            else
                            {
                                GameManager.getInstance().SlowTime(0.25f, 1.2f);
                            }
                            GameManager.getInstance().GetGameScene().ExcuteUrgentTask(UrgentTaskType.beat);
                            if (VehicleType == "1")
                            {
                                GameManager.getInstance().GetGameScene().ExcuteUrgentTask(UrgentTaskType.gem);
                            }
                        }
                    }
                    StopTireEffect();
                    StopDrive();
                    HideCollider();
                    if (explosion)
                    {
                        mCarBody.Explosion();
                    }

                    // Death of these two vehicle types ends the game for the map.
                    if (VehicleType == "3" || VehicleType == "2")
                    {
                        gameWorldMap.onGameCompleted(); // let this ai completed the game.
                    }
                }
            }
            else
            {
                if (IsHost)
                {
                    if (weapon)
                    {
                        if (weapon.GetComponentInParent<CarAI>() is CarAI c)
                        {
                            c.ShowEmoji(true);
                        }
                    }
                }
                else
                {
                    if (weapon)
                    {
                        if (weapon.GetComponentInParent<CarHost>() is CarHost c)
                        {
                            // An AI hit by the host's weapon shows the unhappy emoji on itself;
                            // the lookup only checks where the weapon came from.
                            ShowEmoji(false);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Turns both colliders under CarTrunk into triggers, so the wreck stops blocking cars but
    /// still reports trigger contacts.
    /// </summary>
    public void HideCollider()
    {
        YHUtils.FindGameObjectByName(CarTrunk, "Collider").GetComponent<BoxCollider>().isTrigger = true;
        YHUtils.FindGameObjectByName(CarTrunk, "Collider").GetComponent<CapsuleCollider>().isTrigger = true;
    }

    public virtual void ShowEmoji(bool happy)
    {
    }

    public virtual void HideEmoji()
    {
    }

    /// <summary>
    /// health is a fraction of TotalHP: with TotalHP 200 and health 0.25 it adds 50. HP is capped
    /// at TotalHP, but the shown text still gives the full amount.
    /// </summary>
    public void AddHealth(float health)
    {
        int hp = (int)(TotalHP * health);
        HP += hp;
        if (HP > TotalHP)
        {
            HP = TotalHP;
        }
        string t = string.Format("+{0}", hp);
        GameManager.getInstance().GetGameScene().ShowDeduct(true, transform.position + new Vector3(0, 0.5f, 0), t, 0.8f, true);
    }

    public virtual void ResetVehicleType(string t)
    {
    }

    public virtual void HideVehicleNode()
    {
    }
    // for state
    public string StateName = string.Empty;
    public Vector3 DiePosition = Vector3.zero;
    [HideInInspector]
    public bool JustShow;

    /// <summary>
    /// Reset to 0 on each state change; OnOutControlUpdate reads it to decide when a non-host car
    /// recovers.
    /// </summary>
    public float StateStayTime = 0;
    public bool enableTireTrace = true;
    public bool enableEffectZone = true;

    public string defaultTireEffectName = string.Empty;
    public string defaultTireTraceName = string.Empty;

    /// <summary>
    /// One tire effect instance per effect name, created on first use and reused after that.
    /// </summary>
    private Dictionary<string, ParticleSystem> mTireEffects = new Dictionary<string, ParticleSystem>();
    private string mLastPlayingTireEffectName = string.Empty;
    private ParticleSystem[] mRoadEffects;
    private LineRenderer[] mTireTraces;
    // for weapon
    public WeaponHelper TopWeaponHelper;

    /// <summary>
    /// Switching to a different name stops the current effect first; passing the name already
    /// playing does nothing, and an empty name only stops it. The sound plays only for the host and
    /// only when the effect changes.
    /// </summary>
    private void PlayTireEffect(string effectName, string soundKey = "")
    {
        if (mLastPlayingTireEffectName != effectName)
        {
            StopTireEffect();
            if (effectName != string.Empty)
            {
                if (!mTireEffects.ContainsKey(effectName))
                {
                    mTireEffects[effectName] = GameManager.getInstance().PlayITOEffect(effectName, this.transform).GetComponent<ParticleSystem>();
                }
                mTireEffects[effectName].Play();
                mLastPlayingTireEffectName = effectName;
                if (soundKey != string.Empty && IsHost)
                {
                    SampleSound2D.PlayEffect(soundKey);
                }
            }
        }
    }
    private void StopTireEffect()
    {
        if (mLastPlayingTireEffectName != string.Empty)
        {
            // StopEmitting lets particles already emitted fade instead of vanishing.
            mTireEffects[mLastPlayingTireEffectName].Stop(true, ParticleSystemStopBehavior.StopEmitting);
            mLastPlayingTireEffectName = string.Empty;
        }
    }

    /// <summary>
    /// Each tire's road effect is created on first use, then moved to 0.5 above the contact point
    /// every frame and only restarted if it has stopped.
    /// </summary>
    private void PlayRoadEffects(Vector3 contactPoint, int tireIndex)
    {
        if (mRoadEffects[tireIndex] == null)
        {
            mRoadEffects[tireIndex] = GameManager.getInstance().PlayITOEffect(defaultTireEffectName, this.transform).GetComponent<ParticleSystem>();
        }
        contactPoint.y += 0.5f;
        mRoadEffects[tireIndex].transform.position = contactPoint;
        if (!mRoadEffects[tireIndex].isPlaying)
        {
            mRoadEffects[tireIndex].Play();
        }
    }

    private void StopRoadEffects()
    {
        for (int i = 0; i < mRoadEffects.Length; i++)
        {
            if (mRoadEffects[i])
            {
                mRoadEffects[i].Stop(true, ParticleSystemStopBehavior.StopEmitting);
            }
        }
    }

    /// <summary>
    /// While sliding, one point a frame is added to the wheel's line. When sliding stops, the line
    /// is left in place, destroyed after 5 s, and the slot cleared, so the next skid starts a new
    /// line.
    /// </summary>
    private void PlayTireTrace(bool isGroundFriction, Vector3 contactPoint, int tireTraceIndex)
    {
        if (isGroundFriction)
        {
            mTireTraces[tireTraceIndex] = mTireTraces[tireTraceIndex] ?? YHUtils.Instantiate($"Effect/TireTrace/{defaultTireTraceName}").GetComponent<LineRenderer>();
            mTireTraces[tireTraceIndex].positionCount += 1;
            mTireTraces[tireTraceIndex].SetPosition(mTireTraces[tireTraceIndex].positionCount - 1, contactPoint);
        }
        else
        {
            if (mTireTraces[tireTraceIndex])
            {
                UnityEngine.Object.Destroy(mTireTraces[tireTraceIndex].gameObject, 5f);
            }
            mTireTraces[tireTraceIndex] = null;
        }
    }

    private SkillHint mSkillHint;
    /// <summary>
    /// The hint is created on first use and kept; showing it while it is already shown does
    /// nothing.
    /// </summary>
    public void ShowSkillHint()
    {
        if (mSkillHint == null)
        {
            mSkillHint = SkillHint.Create(this);
        }
        if (mSkillHint.isShow)
            return;
        mSkillHint.Show();
    }
    public void HideSkillHint()
    {
        if (mSkillHint != null && mSkillHint.isShow)
        {
            mSkillHint.Hide();
        }
    }
}
