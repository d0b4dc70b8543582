/*
 * Pickup that clears skill cooldowns. The trigger records the host car while it is inside, and
 * LateUpdate fires the effect once the host comes within 2 units of RootNode, then hides the
 * pickup. Leaving the trigger moves the element one map length ahead and re-arms it for reuse.
 */
using LitJson;
using UnityEngine;

public class MapElementClearCD : MapElement
{
    public override MapElementType type
    {
        get
        {
            return MapElementType.ClearCD;
        }
    }
    public override string resPathPrefix
    {
        get
        {
            return "Entities/MapElement/UsageItem/";
        }
    }

    private bool IsEffect = false;
    private bool IsInTrigger = false;
    private CarHost mHost;
    private float mRefz;

    public Transform RootNode;

    public override void Serialize(JsonData jsonData)
    {
        base.Serialize(jsonData);
    }

    public override void Enter()
    {
        base.Enter();
    }

    public override float refz
    {
        get
        {
            return 999999;
        }
    }

    public override JsonData ToJson()
    {
        return base.ToJson();
    }

    void OnTriggerEnter(Collider other)
    {
        // Box colliders are ignored, so only the car's other collider types count.
        if (other as BoxCollider)
        {
            return;
        }

        if (!IsInTrigger && other.GetComponentInParent<CarHost>())
        {
            IsInTrigger = true;
            mHost = other.GetComponentInParent<CarHost>();
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other as BoxCollider)
        {
            return;
        }

        if (IsInTrigger && other.GetComponentInParent<CarHost>())
        {
            // ResetMapElement moves the element first; the callback then clears IsEffect and shows
            // RootNode so it can fire again.
            IsInTrigger = false;
            mHost = null;
            // 重用建筑
            GameManager.getInstance().GetGameWorld().ResetMapElement(this, delegate() 
            {
                IsEffect = false;
                RootNode.gameObject.SetActive(true);
            });
        }
    }

    void LateUpdate()
    {
        // IsEffect limits it to one clear per pass.
        if (IsInTrigger && Vector3.Distance(mHost.transform.position, RootNode.position) <= 2 && !IsEffect)
        {
            IsEffect = true;
            GameManager.getInstance().GetGameScene().ClearSkillCD();
            RootNode.gameObject.SetActive(false);
        }
    }
}
