/*
 * Places a deer that runs across the road once when the host car reaches it. Serialize reads the
 * run time, the start and end x and the trigger box from JSON, then resets the deer to its start x
 * and sets refz. ToJson writes those same keys back, together with the root transform.
 * OnTriggerEnter calls Launch the first time a non-box collider belonging to a CarHost enters, and
 * Launch plays the animation and tweens the deer.
 */
using UnityEngine;
using LitJson;
using DG.Tweening;

public class MapElementDeer : MapElement
{
    /// <summary>
    /// One-shot latch. Nothing in this class clears it, so the deer runs at most once per instance.
    /// </summary>
    private bool IsLaunch = false;
    public float RunTime = 5;
    public Transform Deer;
    public float BeginX;
    public float EndX;

    private float mRefz = 0;

    public override MapElementType type
    {
        get
        {
            return MapElementType.Deer;
        }
    }

    public override string resPathPrefix
    {
        get
        {
            return "Entities/MapElement/Deer/";
        }
    }

    public override void Serialize(JsonData jsonData)
    {
        base.Serialize(jsonData);
        // Each value is read as a double and narrowed to float, so every key must be present as a
        // number.
        RunTime = (float)(double)jsonData["RunTime"];
        BeginX = (float)(double)jsonData["BeginX"];
        EndX = (float)(double)jsonData["EndX"];
        BoxCollider collider = GetComponent<BoxCollider>();
        Vector3 center = new Vector3((float)(double)jsonData["bcx"], (float)(double)jsonData["bcy"], (float)(double)jsonData["bcz"]);
        collider.center = center;
        Vector3 size = new Vector3((float)(double)jsonData["bsx"], (float)(double)jsonData["bsy"], (float)(double)jsonData["bsz"]);
        collider.size = size;
        // refz is the local z pushed 150 ahead; for example, z 200 gives 350.
        mRefz = transform.localPosition.z + 150f;

        // Only x is replaced, so the deer keeps its authored y and z. Launch tweens x from here to
        // EndX.
        var deerPos = Deer.localPosition;
        deerPos.x = BeginX;
        Deer.localPosition = deerPos;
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
        data["BeginX"] = BeginX;
        data["EndX"] = EndX;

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
        Animator anim = GetComponent<Animator>();
        anim.SetTrigger("go");
        // Killing tweens on the deer first keeps an earlier move from fighting the new one.
        Deer.DOKill();
        Deer.DOLocalMoveX(EndX, RunTime).SetEase(Ease.Linear);
    }

    void OnTriggerEnter(Collider other)
    {
        // Returns for any box collider, so only the car's other collider types can start the run.
        if (other as BoxCollider)
            return;
        if (!IsLaunch && other.GetComponentInParent<CarHost>())
        {
            IsLaunch = true;
            Launch();
        }
    }
}
