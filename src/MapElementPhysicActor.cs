/*
 * A physics set piece that flies an object along a straight line and blows it apart when the host
 * car triggers it. Serialize places mTrans at BeginPos with the T-prefixed rotation and scale,
 * sizes the trigger box, sets refz and hides mTrans when a game scene exists. The first non-box
 * CarHost collider to enter calls Launch, which shows mTrans, spawns smoke trails and tweens it to
 * EndPos. When the tween completes it records ExplosionPoint and calls OnExplosion, which disables
 * animations, spawns a timed explosion effect and pushes each rigidbody away from that point
 * through ExplosionBody.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using DG.Tweening;

public class MapElementPhysicActor : MapElement
{
    private bool IsLaunch = false;
    public float RunTime = 5;
    public Vector3 BeginPos = Vector3.zero;
    public Vector3 EndPos = Vector3.zero;
    /// <summary>
    /// The moving body. Its position, rotation and scale are stored under the T-prefixed keys,
    /// separate from the root transform.
    /// </summary>
    public Transform mTrans;
    private float mRefz;
    /// <summary>
    /// Disabled at the explosion so animation no longer overrides the physics-driven pieces.
    /// </summary>
    public List<Animator> Animators = new List<Animator>();
    public List<GameObject> Smokes = new List<GameObject>();

    public override MapElementType type
    {
        get
        {
            return MapElementType.PhysicActor;
        }
    }

    public override string resPathPrefix
    {
        get
        {
            return "Entities/MapElement/PhysicActor/";
        }
    }

    public override void Serialize(JsonData jsonData)
    {
        base.Serialize(jsonData);
        RunTime = (float)(double)jsonData["RunTime"];
        BeginPos = new Vector3((float)(double)jsonData["TBpx"], (float)(double)jsonData["TBpy"], (float)(double)jsonData["TBpz"]);
        EndPos = new Vector3((float)(double)jsonData["TEpx"], (float)(double)jsonData["TEpy"], (float)(double)jsonData["TEpz"]);

        mTrans.localPosition = BeginPos;
        mTrans.localRotation = Quaternion.Euler((float)(double)jsonData["Trx"], (float)(double)jsonData["Try"], (float)(double)jsonData["Trz"]);
        mTrans.localScale = new Vector3((float)(double)jsonData["Tsx"], (float)(double)jsonData["Tsy"], (float)(double)jsonData["Tsz"]);

        BoxCollider collider = GetComponent<BoxCollider>();
        Vector3 center = new Vector3((float)(double)jsonData["bcx"], (float)(double)jsonData["bcy"], (float)(double)jsonData["bcz"]);
        collider.center = center;
        Vector3 size = new Vector3((float)(double)jsonData["bsx"], (float)(double)jsonData["bsy"], (float)(double)jsonData["bsz"]);
        collider.size = size;
        // A larger offset than the other elements use; for example, local z 100 gives 400.
        mRefz = transform.localPosition.z + 300f;

        // Hidden while a game scene exists, so the object stays invisible until Launch activates
        // it.
        if (GameManager.getInstance().GetGameScene())
        {
            mTrans.gameObject.SetActive(false);
        }
    }

    public override void Enter()
    {
        base.Enter();
    }

    public override float refz
    {
        get
        {
            return mRefz;
        }
    }

    public override JsonData ToJson()
    {
        JsonData data = new JsonData();
        data["path"] = resPathPrefix + name;
        data["px"] = transform.localPosition.x;
        data["py"] = transform.localPosition.y;
        data["pz"] = transform.localPosition.z;

        data["rx"] = transform.localEulerAngles.x;
        data["ry"] = transform.localEulerAngles.y;
        data["rz"] = transform.localEulerAngles.z;

        data["sx"] = transform.localScale.x;
        data["sy"] = transform.localScale.y;
        data["sz"] = transform.localScale.z;

        data["RunTime"] = RunTime;
        data["TBpx"] = BeginPos.x;
        data["TBpy"] = BeginPos.y;
        data["TBpz"] = BeginPos.z;
        data["TEpx"] = EndPos.x;
        data["TEpy"] = EndPos.y;
        data["TEpz"] = EndPos.z;

        data["Trx"] = mTrans.localEulerAngles.x;
        data["Try"] = mTrans.localEulerAngles.y;
        data["Trz"] = mTrans.localEulerAngles.z;

        data["Tsx"] = mTrans.localScale.x;
        data["Tsy"] = mTrans.localScale.y;
        data["Tsz"] = mTrans.localScale.z;

        BoxCollider collider = GetComponent<BoxCollider>();
        data["bcx"] = collider.center.x;
        data["bcy"] = collider.center.y;
        data["bcz"] = collider.center.z;
        data["bsx"] = collider.size.x;
        data["bsy"] = collider.size.y;
        data["bsz"] = collider.size.z;
        return data;
    }

    void Launch()
    {
        mTrans.gameObject.SetActive(true);
        foreach (GameObject go in Smokes)
        {
            // One smoke trail is parented under each listed object, so it follows that object.
            GameObject smoke = YHUtils.Instantiate("Effect/ITO/SmokeDarkSoftTrail", go.transform);
        }
        mTrans.DOKill();
        mTrans.DOLocalMove(EndPos, RunTime).SetEase(Ease.Linear).OnComplete(() => {
            //放个特效
            ExplosionPoint = mTrans.position;
            // The blast centre sits 8 units below the body, so pushes away from it tilt upward.
            ExplosionPoint.y -= 8;
            OnExplosion();
        });
    }


    /// <summary>
    /// Written by the move tween's completion callback and read by ExplosionBody, so it must be set
    /// before OnExplosion runs.
    /// </summary>
    Vector3 ExplosionPoint = Vector3.zero;
    void OnExplosion()
    {
        mTrans.DOKill();
        //爆炸
        foreach (Animator anim in Animators)
        {
            anim.enabled = false;
        }
        // The explosion effect is parented two levels up and removed after 2 seconds.
        GameObject explosion = YHUtils.Instantiate("Effect/ITO/BaozhaPlane", transform.parent.parent);
        explosion.transform.position = mTrans.position;

        GameObject.Destroy(explosion, 2.0f);
        Vector3 point = GameManager.getInstance().RootParent3D.localToWorldMatrix.MultiplyPoint(new Vector3(0, 13, -50));
        // GetComponentsInChildren includes mTrans itself. A Rigidbody on mTrans therefore gets the
        // ratio-20 push in this loop as well as the ratio-3 push below.
        var rigidbodies = mTrans.GetComponentsInChildren<Rigidbody>();
        var colliders = mTrans.GetComponentsInChildren<Collider>();
        foreach (Rigidbody rigid in rigidbodies)
        {
            rigid.isKinematic = false;
            rigid.useGravity = true;
            //添加碎块力  
            ExplosionBody(rigid, point, 20);
        }
        ExplosionBody(mTrans.GetComponent<Rigidbody>(), point, 3);

    }

    /// <summary>
    /// The impulse is the raw offset from ExplosionPoint times ratio, not normalized, so distant
    /// pieces are pushed harder. For example, a piece 4 units above the point with ratio 20 gets an
    /// impulse of 80 upward. The same vector is also applied as torque.
    /// </summary>
    void ExplosionBody(Rigidbody rigid, Vector3 point, float ratio)
    {
        Vector3 dir = rigid.transform.position - ExplosionPoint;
        // Reparenting to RootParent3D detaches the piece from mTrans, so it moves on its own.
        rigid.transform.parent = GameManager.getInstance().RootParent3D;
        rigid.AddForce(dir * ratio, ForceMode.Impulse);
        rigid.AddTorque(dir * ratio, ForceMode.Impulse);
    }

    void OnTriggerEnter(Collider other)
    {
        if (other as BoxCollider)
            return;
        if (!IsLaunch && other.GetComponentInParent<CarHost>())
        {
            IsLaunch = true;
            Launch();
        }
    }
}
