/*
 * A scripted set piece that plays once when the host car enters its trigger box. Serialize chooses
 * one of two modes. If a child named path exists, its DOTweenPath is played; otherwise the child
 * named body is placed at BeginPos and tweened linearly to EndPos over RunTime. ToJson always
 * writes the trigger box and the begin, end and time keys, although Serialize reads the last three
 * only in body mode.
 */
using UnityEngine;
using LitJson;
using DG.Tweening;

public class MapElementPerformance : MapElement
{
    public Vector3 BeginPos = Vector3.zero;
    public Vector3 EndPos = Vector3.zero;
    public float RunTime;
    private bool IsLaunch = false;
    /// <summary>
    /// Set only in path mode. Launch checks it to choose between the path and the straight move.
    /// </summary>
    private DOTweenPath mDotweenPath;
    /// <summary>
    /// Set only in body mode, where DoMove tweens it.
    /// </summary>
    private Transform mRoot;
    public override MapElementType type
    {
        get
        {
            return MapElementType.Performance;
        }
    }
    
    public override string resPathPrefix
    {
        get
        {
            return "Entities/MapElement/Performance/";
        }
    }

    public override void Serialize(JsonData jsonData)
    {
        base.Serialize(jsonData);

        BoxCollider collider = GetComponent<BoxCollider>();
        Vector3 center = new Vector3((float)(double)jsonData["bcx"], (float)(double)jsonData["bcy"], (float)(double)jsonData["bcz"]);
        collider.center = center;
        Vector3 size = new Vector3((float)(double)jsonData["bsx"], (float)(double)jsonData["bsy"], (float)(double)jsonData["bsz"]);
        collider.size = size;

        var path = YHUtils.FindGameObjectByName(gameObject, "path");
        // Whether the path child exists decides the mode for the whole life of the element.
        if (path)
        {
            mDotweenPath = path.GetComponent<DOTweenPath>();
        }
        else
        {
            mRoot = YHUtils.FindGameObjectByName(gameObject, "body").transform;
            BeginPos = new Vector3((float)(double)jsonData["bpx"], (float)(double)jsonData["bpy"], (float)(double)jsonData["bpz"]);
            EndPos = new Vector3((float)(double)jsonData["epx"], (float)(double)jsonData["epy"], (float)(double)jsonData["epz"]);
            RunTime = (float)(double)jsonData["RunTime"];

            // Puts the body at its start, so the launch move begins from BeginPos.
            mRoot.localPosition = BeginPos;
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

        BoxCollider collider = GetComponent<BoxCollider>();
        data["bcx"] = collider.center.x;
        data["bcy"] = collider.center.y;
        data["bcz"] = collider.center.z;
        data["bsx"] = collider.size.x;
        data["bsy"] = collider.size.y;
        data["bsz"] = collider.size.z;

        data["RunTime"] = RunTime;
        data["bpx"] = BeginPos.x;
        data["bpy"] = BeginPos.y;
        data["bpz"] = BeginPos.z;
        data["epx"] = EndPos.x;
        data["epy"] = EndPos.y;
        data["epz"] = EndPos.z;
        return data;
    }

    public override void Enter()
    {
        base.Enter();

    }

    void Launch()
    {
        if (mDotweenPath)
        {
            mDotweenPath.DOPlay();
        }
        else
        {
            DoMove();
        }
    }

    void DoMove()
    {
        // Moves from wherever the body is now to EndPos at constant speed; for example, RunTime 3
        // covers the whole distance in 3 seconds.
        mRoot.DOLocalMove(EndPos, RunTime).SetEase(Ease.Linear);
    }

    public override float refz
    {
        get
        {
            return 999999;
        }
    }

    void OnTriggerEnter(Collider other)
    {
        // Box colliders are ignored, so only the car's other collider types trigger the launch.
        if (other as BoxCollider)
            return;
        if (!IsLaunch && other.GetComponentInParent<CarHost>())
        {
            IsLaunch = true;
            Launch();
        }
    }
}
