/*
 * Hazard that kills cars on contact. Each car is hit once per cliff through BeAttacked, with
 * 999999 damage and the RebornPos child's position as the respawn point, and the host gets
 * different floating text. The respawn point's local position is saved and restored through extra
 * rbx, rby and rbz keys.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public class MapElementCliff : MapElement
{
    private Transform RebornPos;
    private List<Car> AttackedCars = new List<Car>();

    public override MapElementType type
    {
        get
        {
            return MapElementType.Cliff;
        }
    }
    
    public override string resPathPrefix
    {
        get
        {
            return "Entities/MapElement/Cliff/";
        }
    }

    private Transform mRebornPos
    {
        get
        {
            // RebornPos is never assigned in this class, so each read searches for the child named
            // RebornPos.
            return RebornPos ? RebornPos : YHUtils.FindGameObjectByName(gameObject, "RebornPos").transform;
        }
    }

    public override void Serialize(JsonData jsonData)
    {
        base.Serialize(jsonData);
        // The rbx, rby and rbz keys must be JSON doubles too.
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
            ["rbz"] = mRebornPos.localPosition.z
        };
    }

    public override float refz
    {
        get
        {
            return 999999;
        }
    }

    void OnCollisionEnter(Collision collision)
    {
        Car c = collision.gameObject.GetComponent<Car>();
        // AttackedCars keeps the same cliff from hitting a car twice.
        if (c && !AttackedCars.Contains(c))
        {
            this.AttackedCars.Add(c);

            string floatText = "";
            if (c.IsHost)
                floatText = "@FightTips04";
            else
                floatText = "@FightTips01";

            c.BeAttacked(999999, null, this.mRebornPos.position, floatText, true);
        }
    }
}
