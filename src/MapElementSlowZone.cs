/*
 * A slow zone that declares its type, prefab folder and fixed refz, and exposes an effect name, a
 * sound key and a drag value set in the inspector.
 */
using UnityEngine;
using LitJson;

public class MapElementSlowZone : MapElement
{
    public string ITOEffectName = string.Empty;
    public string SlowSoundKey = string.Empty;
    public float drag = 1.0f;
    public override MapElementType type
    {
        get
        {
            return MapElementType.SlowZone;
        }
    }

    public override string resPathPrefix
    {
        get
        {
            return "Entities/MapElement/SlowZone/";
        }
    }

    public override float refz
    {
        get
        {
            return 999999;
        }
    }
}
