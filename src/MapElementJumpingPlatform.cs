/*
 * A jumping platform that only declares its element type and loads its prefab from the accelerator
 * resource folder.
 */
using UnityEngine;
using LitJson;

public class MapElementJumpingPlatform : MapElement
{
    public override MapElementType type
    {
        get
        {
            return MapElementType.JumpingPlatform;
        }
    }

    public override string resPathPrefix
    {
        get
        {
            return "Entities/MapElement/Accelerator/";
        }
    }
}
