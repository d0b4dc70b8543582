/*
 * A terrain piece whose only added behavior is computing refz after the base deserialization: its
 * local z plus 150, so a piece at z 40 reports 190.
 */
using UnityEngine;
using LitJson;

public class MapElementEditableTerrain : MapElement
{
    private float mRefz = 0;

    public override MapElementType type
    {
        get
        {
            return MapElementType.EditableTerrain;
        }
    }

    public override string resPathPrefix
    {
        get
        {
            return "Entities/MapElement/EditableTerrain/";
        }
    }

    // json -> obj
    public override void Serialize(JsonData jsonData)
    {
        base.Serialize(jsonData);
        mRefz = transform.localPosition.z + 150f;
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
}
