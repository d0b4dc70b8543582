/*
 * A railway crossing whose train runs once across the track when the host car enters the trigger
 * box. Serialize reads the train's run time and its start and end x, along with the trigger box
 * and the respawn point. It puts the train at its start x and, when the train has a BoxCollider,
 * turns it into a trap. Launch tweens the train's local x to TrainEndX, and ToJson writes back the
 * keys Serialize reads.
 */
using UnityEngine;
using LitJson;
using DG.Tweening;

public class MapElementRailway : MapElement
{
    private Transform RebornPos;
    private Transform mRebornPos
    {
        get
        {
            // Uses the cached field when it is set; otherwise it finds the child named RebornPos
            // on each access.
            return RebornPos ? RebornPos : YHUtils.FindGameObjectByName(gameObject, "RebornPos").transform;
        }
    }
    private bool IsLaunch = false;
    public Transform Train;
    public float TrainRunTime = 5;
    public float TrainBeginX;
    public float TrainEndX;

    private float mRefz = 0;

    public override MapElementType type
    {
        get
        {
            return MapElementType.Railway;
        }
    }

    public override string resPathPrefix
    {
        get
        {
            return "Entities/MapElement/Railway/";
        }
    }

    public override void Serialize(JsonData jsonData)
    {
        base.Serialize(jsonData);
        TrainRunTime = (float)(double)jsonData["TrainRunTime"];
        TrainBeginX = (float)(double)jsonData["TrainBeginX"];
        TrainEndX = (float)(double)jsonData["TrainEndX"];

        BoxCollider collider = GetComponent<BoxCollider>();
        Vector3 center = new Vector3((float)(double)jsonData["bcx"], (float)(double)jsonData["bcy"], (float)(double)jsonData["bcz"]);
        collider.center = center;
        Vector3 size = new Vector3((float)(double)jsonData["bsx"], (float)(double)jsonData["bsy"], (float)(double)jsonData["bsz"]);
        collider.size = size;
        // The local z plus 150; for example, 60 gives 210.
        mRefz = transform.localPosition.z + 150f;

        // Only x is replaced, keeping the train's authored y and z.
        var trainPos = Train.localPosition;
        trainPos.x = TrainBeginX;
        Train.localPosition = trainPos;

        // Set before the trap is configured, so DiePos below takes the world position of the
        // loaded respawn point.
        mRebornPos.localPosition = new Vector3((float)(double)jsonData["rbx"], (float)(double)jsonData["rby"], (float)(double)jsonData["rbz"]);
        BoxCollider trainCollider = Train.GetComponent<BoxCollider>();
        if (trainCollider)
        {
            trainCollider.isTrigger = true;
            Train.gameObject.layer = LayerMask.NameToLayer("Obstacle");
            // A kinematic Rigidbody lets the moving trigger raise trigger events while the tween,
            // not physics, drives it.
            Rigidbody rigid = Train.gameObject.AddComponent<Rigidbody>();
            rigid.isKinematic = true;
            MapElementTrap trap = Train.gameObject.AddComponent<MapElementTrap>();
            trap.AP = 99999;
            trap.NotToJson = true;
            trap.EffectTimes = 999999;
            // DiePos is copied as a world position at this moment, so moving the respawn point
            // afterwards does not change it.
            trap.DiePos = mRebornPos.position;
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

        data["TrainRunTime"] = TrainRunTime;
        data["TrainBeginX"] = TrainBeginX;
        data["TrainEndX"] = TrainEndX;

        BoxCollider collider = GetComponent<BoxCollider>();
        data["bcx"] = collider.center.x;
        data["bcy"] = collider.center.y;
        data["bcz"] = collider.center.z;
        data["bsx"] = collider.size.x;
        data["bsy"] = collider.size.y;
        data["bsz"] = collider.size.z;

        data["rbx"] = mRebornPos.localPosition.x;
        data["rby"] = mRebornPos.localPosition.y;
        data["rbz"] = mRebornPos.localPosition.z;
        return data;
    }

    void Launch()
    {
        // Killing earlier tweens first keeps two moves from competing on the train.
        Train.DOKill();
        Train.DOLocalMoveX(TrainEndX, TrainRunTime).SetEase(Ease.Linear);
    }

    void OnTriggerEnter(Collider other)
    {
        // Box colliders are ignored, so only the car's other collider types start the train.
        if (other as BoxCollider)
            return;
        if (!IsLaunch && other.GetComponentInParent<CarHost>())
        {
            IsLaunch = true;
            Launch();
        }
    }
}
