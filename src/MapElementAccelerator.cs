/*
 * Jump board element; its refz of 999999 keeps GameWorldMap from ever destroying it by distance.
 * SprintRatio defaults to 1.
 */
using LitJson;
using UnityEngine;

public class MapElementAccelerator : MapElement
{

    public override MapElementType type
    {
        get
        {
            return MapElementType.Accelerator;
        }
    }
    public override string resPathPrefix
    {
        get
        {
            return "Entities/MapElement/Accelerator/";
        }
    }
    public override float refz
    {
        get
        {
            return 999999;
        }
    }
    
    public float SprintRatio = 1f;
}
