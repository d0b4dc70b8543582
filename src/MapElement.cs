/*
 * Base for placeable track objects. Subclasses supply their type and resource folder. Serialize
 * restores local position, rotation and scale from JSON, and ToJson writes the same keys plus a
 * path of folder and object name. GameWorldMap compares refz with the host's z to decide when to
 * destroy an element, and calls Enter when the host comes within range.
 */
using UnityEngine;
using LitJson;

public abstract class MapElement : MonoBehaviour
{

    public abstract MapElementType type
    {
        get;
    }
    public abstract string resPathPrefix
    {
        get;
    }
    public virtual float refz
    {
        get
        {
            return transform.localPosition.z;
        }
    }

    public bool isRunning
    {
        get;
        protected set;
    }

    public bool NotToJson = false;

    public virtual void Enter()
    {
        isRunning = true;
    }
    public virtual void Serialize(JsonData jsonData)
    {
        // Each of these keys must hold a JSON double for the casts.
        transform.localPosition = new Vector3((float)(double)jsonData["px"], (float)(double)jsonData["py"], (float)(double)jsonData["pz"]);
        transform.localRotation = Quaternion.Euler((float)(double)jsonData["rx"], (float)(double)jsonData["ry"], (float)(double)jsonData["rz"]);
        transform.localScale = new Vector3((float)(double)jsonData["sx"], (float)(double)jsonData["sy"], (float)(double)jsonData["sz"]);
    }
    public virtual JsonData ToJson()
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
            ["sz"] = transform.localScale.z
        };
    }
}
