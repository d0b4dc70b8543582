/*
 * A cliff edge that knocks out each car falling into its trigger and sends it to a respawn point.
 * The respawn child's local position is loaded from and saved to the rb keys. Each car is struck
 * once per instance, tracked in AttackedCars.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class MapElementDrop : MapElement
{
    private Transform RebornPos;
    private Transform mRebornPos
    {
        get
        {
            // Uses the cached field when it is set; otherwise it searches the children for an
            // object named RebornPos on each access.
            return RebornPos ? RebornPos : YHUtils.FindGameObjectByName(gameObject, "RebornPos").transform;
        }
    }
    /// <summary>
    /// Cars already hit. A car is not struck again while it stays in this list, and nothing here
    /// clears it.
    /// </summary>
    private List<Car> AttackedCars = new List<Car>();

    public override MapElementType type
    {
        get
        {
            return MapElementType.Drop;
        }
    }

    public override string resPathPrefix
    {
        get
        {
            return "Entities/MapElement/Cliff/";
        }
    }

    public override void Serialize(JsonData jsonData)
    {
        base.Serialize(jsonData);
        mRebornPos.localPosition = new Vector3((float)(double)jsonData["rbx"], (float)(double)jsonData["rby"], (float)(double)jsonData["rbz"]);
    }

    public override JsonData ToJson()
    {
        return new JsonData()
        {
            ["path"] = resPathPrefix + name,
            ["px"] = transform.localPosition.x,
            ["py"] = transform.localPosition.y,
            ["pz"] = transform.localPosition.z,
            ["rx"] = transform.localEulerAngles.x,
            ["ry"] = transform.localEulerAngles.y,
            ["rz"] = transform.localEulerAngles.z,
            ["sx"] = transform.localScale.x,
            ["sy"] = transform.localScale.y,
            ["sz"] = transform.localScale.z,
            ["rbx"] = mRebornPos.localPosition.x,
            ["rby"] = mRebornPos.localPosition.y,
            ["rbz"] = mRebornPos.localPosition.z,
        };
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
        // Searches upward from the collider, so touching any child collider of a car finds that
        // car.
        var car = other.gameObject.GetComponentInParent<Car>();
        if (car && !AttackedCars.Contains(car))
        {
            AttackedCars.Add(car);
            bool isHost = car.IsHost;
            string tip = isHost ? "@FightTips03" : "@FightTips01";
            // Applies 999999 damage and passes the respawn child's world position. Host and
            // non-host cars get different tip keys.
            car.BeAttacked(999999f, null, mRebornPos.position, tip, false);
            if (isHost)
            {
                // Clears the follow camera target only when the player's own car falls.
                GameManager.getInstance().ChangeFollowCameraTarget(null);
            }
        }
    }
}
