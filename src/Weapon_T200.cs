/*
 * Damage trigger on a weapon's attack area. While Open is set, the first qualifying collider to
 * enter hits its parent Car once and requests the hit effect at the HitPos child through
 * AttackEffectCallback. No further hit happens until LateUpdate has counted CD seconds. The owning
 * helper sets Open, CD, AP and the ignore list.
 */
using System.Collections.Generic;
using UnityEngine;

public class Weapon_T200 : MonoBehaviour
{
    public bool Open = false;

    public Car BeAttackedCar;
    public float CD = 999;
    public float AP;
    private WeaponHelper mWeaponHelper;
    public DelegateHelper.DelegateVector3 AttackEffectCallback;
    /// <summary>
    /// Latched after a hit and cleared only in LateUpdate after CD elapses, so there is at most one
    /// hit per cooldown however many colliders enter.
    /// </summary>
    private bool AttackOnce;
    private float mUpdateTime;
    private List<GameObject> ignoreObjects = new List<GameObject>();//忽略碰撞的物体

    public void AddIgnoreObject(GameObject obj, WeaponHelper wh)
    {
        mWeaponHelper = wh;
        ignoreObjects.Add(obj);
    }

    private void OnTriggerEnter(Collider other)
    {
        //忽略非自身车辆的攻击碰撞
        if (other as BoxCollider)
        {
            return;
        }
        if (ignoreObjects.Contains(other.gameObject))
        {
            return;
        }

        if (Open)
        {
            if (!AttackOnce)
            {
                AttackOnce = true;
                var hitPos = YHUtils.FindGameObjectByName(gameObject, "HitPos").transform.position;
                // AttackEffectCallback is invoked directly, so a subscriber must exist before the
                // first qualifying entry.
                AttackEffectCallback(hitPos);
                BeAttackedCar = other.GetComponentInParent<Car>();
                BeAttackedCar.BeAttacked(AP, mWeaponHelper, Vector3.zero, string.Empty, true);
            }   
        }
    }

    private void OnTriggerExit(Collider other)
    {
        //忽略非自身车辆的攻击碰撞
        if (other as BoxCollider)
        {
            return;
        }
        if (ignoreObjects.Contains(other.gameObject))
        {
            return;
        }
        BeAttackedCar = null;
    }

    private void LateUpdate()
    {
        if (AttackOnce)
        {
            // The timer runs only while latched and resets to zero without carry-over: with CD 1.5
            // and 0.4 s frames, the latch clears at 1.6 s.
            mUpdateTime += Time.deltaTime;
            if (mUpdateTime >= CD)
            {
                mUpdateTime = 0;
                AttackOnce = false;
            }
        }
    }
}
