/*
 * Element that, once launched, activates its root node and plays the first DOTween path beneath
 * it. OnLaunchTest, run by Invoke, cancels itself and launches once the camera's z passes the
 * element's. Rotations are saved rounded to whole degrees, and a refz of 999999 keeps it from
 * distance-based destruction.
 */
using LitJson;
using UnityEngine;

public class MapElementAnimated : MapElement
{
    private Transform mCameraTrans;
    private GameObject mRootNode;

    public override MapElementType type
    {
        get
        {
            return MapElementType.Animated;
        }
    }

    public override string resPathPrefix
    {
        get
        {
            return "Entities/MapElement/Animated/";
        }
    }

    public override void Serialize(JsonData jsonData)
    {
        base.Serialize(jsonData);
    }

    /// <summary>
    /// Same keys as the base, but rotations are rounded to whole degrees and stored as double, so
    /// Serialize's double casts still accept them.
    /// </summary>
    public override JsonData ToJson()
    {
        return new JsonData()
        {
            ["path"] = resPathPrefix + name,
            ["px"] = transform.localPosition.x,
            ["py"] = transform.localPosition.y,
            ["pz"] = transform.localPosition.z,
            ["rx"] = (double)Mathf.RoundToInt(transform.localEulerAngles.x),
            ["ry"] = (double)Mathf.RoundToInt(transform.localEulerAngles.y),
            ["rz"] = (double)Mathf.RoundToInt(transform.localEulerAngles.z),
            ["sx"] = transform.localScale.x,
            ["sy"] = transform.localScale.y,
            ["sz"] = transform.localScale.z,
        };
    }

    #region Launch

    public override void Enter()
    {
        base.Enter();
    }

    void OnLaunchTest()
    {
        if (mCameraTrans.position.z > transform.position.z)
        {
            // Cancelling first stops further test calls once the launch happens.
            base.CancelInvoke("OnLaunchTest");
            this.Launch();
        }
    }

    void Launch()
    {
        if (!mRootNode.activeSelf)
        {
            mRootNode.SetActive(true);
        }

        DG.Tweening.DOTweenPath tween = mRootNode.GetComponentInChildren<DG.Tweening.DOTweenPath>();
        if (tween)
        {
            tween.DOPlay();
        }
    }

    #endregion

    public override float refz
    {
        get
        {
            return 999999;
        }
    }
}
