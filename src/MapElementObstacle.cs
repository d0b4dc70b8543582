/*
 * An obstacle that becomes a physical object when entered. Serialize stores refz as the local z
 * plus 150. Enter makes every child rigidbody dynamic with gravity, and every child collider solid
 * on the Obstacle layer.
 */
using UnityEngine;
using LitJson;

public class MapElementObstacle : MapElement
{
    private float mRefz = 0;
    public override MapElementType type
    {
        get
        {
            return MapElementType.Obstacle;
        }
    }

    public override string resPathPrefix
    {
        get
        {
            return "Entities/MapElement/Obstacle/";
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
        // GetComponentsInChildren also returns components on this object itself, so the root is
        // converted together with its children.
        Rigidbody[] rigidbodies = gameObject.GetComponentsInChildren<Rigidbody>();
        Collider[] colliders = gameObject.GetComponentsInChildren<Collider>();
        foreach (Rigidbody rigi in rigidbodies)
        {
            rigi.isKinematic = false;
            rigi.useGravity = true;
        }
        foreach (Collider col in colliders)
        {
            col.isTrigger = false;
            col.gameObject.layer = LayerMask.NameToLayer("Obstacle");
        }
    }

    public override float refz
    {
        get
        {
            return mRefz;
        }
    }
}
