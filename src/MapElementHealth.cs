/*
 * A health pickup that grants health once while the host car is inside its trigger and close to
 * the item. OnTriggerEnter remembers the first CarHost that enters. LateUpdate checks each frame
 * whether that car is within 2 units of RootNode; if so it adds health and hides the item.
 * OnTriggerExit hands the element to the game world's reset, with a callback that re-arms and
 * shows it.
 */
using UnityEngine;
using LitJson;

public class MapElementHealth : MapElement
{
    private bool IsEffect = false;
    public Transform RootNode;
    private float mRefz;
    /// <summary>
    /// True between a CarHost entering and leaving. While it is set, mHost refers to that car.
    /// </summary>
    private bool IsInTrigger = false;
    public override MapElementType type
    {
        get
        {
            return MapElementType.Health;
        }
    }

    public override string resPathPrefix
    {
        get
        {
            return "Entities/MapElement/UsageItem/";
        }
    }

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

    private CarHost mHost;
    void OnTriggerEnter(Collider other)
    {
        if (other as BoxCollider)
            return;
        if (!IsInTrigger && other.GetComponentInParent<CarHost>())
        {
            IsInTrigger = true;
            mHost = other.GetComponentInParent<CarHost>();
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other as BoxCollider)
            return;
        if (IsInTrigger && other.GetComponentInParent<CarHost>())
        {
            IsInTrigger = false;
            mHost = null;
            // The flag reset and re-show happen inside the callback, whenever ResetMapElement
            // invokes it.
            GameManager.getInstance().GetGameWorld().ResetMapElement(this, () => {
                IsEffect = false;
                RootNode.gameObject.SetActive(true);
            });
        }
    }

    private void LateUpdate()
    {
        // Distance is measured between world positions, so a car at 1.5 units collects the item
        // and one at 2.5 does not.
        if(IsInTrigger && Vector3.Distance(mHost.transform.position, RootNode.position) <= 2.0f)
        {
            if (!IsEffect)
            {
                IsEffect = true;
                GameManager.getInstance().GetGameScene().AddHealth();
                RootNode.gameObject.SetActive(false);
            }
        }
    }
}
