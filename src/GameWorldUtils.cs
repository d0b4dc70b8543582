/*
 * Measures a track segment from the union of its mesh renderers' world-space bounds, and publishes
 * a shadow map texture with its width, height and offset as global shader values. The layer
 * numbers are shared constants.
 */
using UnityEngine;

public class GameWorldUtils
{
    public const int Layer_Road = 8;
    public const int Layer_Boundary = 9;
    public const int Layer_MeleeWeapon = 15;
    public const int Layer_AccelerationRibbon = 18;
    public const int Layer_SlowZone = 19;
    public const int Layer_Obstacle = 20;

    public static Vector3 CalcMapSegmentSize(GameObject go)
    {
        Vector3 min = Vector3.one * float.MaxValue;
        Vector3 max = Vector3.one * float.MinValue;

        MeshRenderer[] renderers = go.GetComponentsInChildren<MeshRenderer>();
        foreach (var r in renderers)
        {
            // Bounds are world-space, so the measured size includes the object's scale and
            // rotation.
            min = Vector3.Min(min, r.bounds.min);
            max = Vector3.Max(max, r.bounds.max);
        }

        return (max - min);
    }

    public static int CalcMapSegmentLength(GameObject go)
    {
        // Adding 0.1 absorbs float error before truncation, e.g. 49.97 gives 50 rather than 49.
        return (int)(CalcMapSegmentSize(go).z + 0.1f) ;
    }

    public static void SetDefaultShadowMap()
    {
        SetShadowMap(Resources.Load<Texture>("DefaultShadowMap"), 1f, 1f, 0f);
    }

    public static void SetShadowMap(Texture tex, float width, float height, float offset)
    {
        if (tex)
        {
            // Unused-asset unloading skips the new map; the previous global texture is unloaded
            // explicitly below unless it is the same one.
            tex.hideFlags = HideFlags.DontUnloadUnusedAsset;
        }
        
        Texture old = Shader.GetGlobalTexture("_Global_ShadowMap");

        if (old && old != tex)
        {
            Resources.UnloadAsset(old);
        }

        Shader.SetGlobalTexture("_Global_ShadowMap", tex);

        Shader.SetGlobalFloat("_Global_ShadowMap_Width", width);
        Shader.SetGlobalFloat("_Global_ShadowMap_Height", height);
        Shader.SetGlobalFloat("_Global_ShadowMap_Offset", offset);
    }
}
