/*
 * Attack-area component for type-6 weapons that strikes one target car at a time. While Open, a
 * non-box collider that is not ignored sets the target and restarts the timer; Update advances the
 * timer and every CD seconds records which side the target is on and raises AttackOnCallback, or
 * raises AttackReadyOffCallback and drops the target if it has died. CheckAttackPoint then deals
 * AP once when CheckPoint reaches the target within tolerance. The helper must assign the
 * callbacks, CheckPoint and host fields before any trigger fires.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class Weapon_T6 : MonoBehaviour
{
    List<GameObject> ignoreObjects = new List<GameObject>();
    public bool Open;
    bool InAttackState;
    Car BeAttackedCar;
    /// <summary>
    /// Until the helper sets it, 999 keeps the first attack 999 seconds away.
    /// </summary>
    public float CD = 999f;
    public WeaponTemplate mTemplate;
    float mUpdateTime;
    public float AP;
    public bool IsHost;
    public Transform mCarTrans;
    public Action AttackOnAnimation;
    public Car mHost;
    public Transform CheckPoint;
    bool AttackOnce;
    bool IsLeft;

    public Action AttackOnCallback;
    public Action AttackOffCallback;
    public Action AttackReadyOffCallback;
    WeaponHelper mWeaponHelper;
    public void AddIgnoreObject(GameObject obj, WeaponHelper wh)
    {
        mWeaponHelper = wh;
        ignoreObjects.Add(obj);
    }

    void OnTriggerEnter(Collider other)
    {
        Debug.Log("Enter:" + other.gameObject.name);
        // The cast gives null for any collider that is not a BoxCollider, so only box colliders
        // return here.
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
            mUpdateTime = 0f;
            // A later entry replaces the current target and restarts the timer.
            BeAttackedCar = other.GetComponentInParent<Car>();
        }
    }

    void OnTriggerExit(Collider other)
    {
        Debug.Log("Exit:" + other.gameObject.name);
        if (other as BoxCollider)
        {
            return;
        }
        if (ignoreObjects.Contains(other.gameObject))
        {
            return;
        }
        // While a target is held, exits by colliders of other cars leave it in place.
        if (BeAttackedCar && other.GetComponentInParent<Car>() != BeAttackedCar)
        {
            return;
        }
        BeAttackedCar = null;
        if (Open && InAttackState)
        {
            InAttackState = false;
            // AttackOffCallback must be assigned, since it is invoked without a null check.
            AttackOffCallback();
        }
    }

    void Update()
    {
        if (BeAttackedCar && Open)
        {
            mUpdateTime += Time.deltaTime;
            if (mUpdateTime > CD)
            {
                // Subtracting CD keeps the remainder: with CD 1.5 and a timer of 1.6 the next
                // cycle starts at 0.1.
                mUpdateTime -= CD;
                InAttackState = true;
                AttackOnce = true;

                // True when the target lies at smaller x than the owning car; the host's weapon
                // uses the host car's position.
                IsLeft = (IsHost ? mHost.transform.position.x : mCarTrans.position.x) > BeAttackedCar.transform.position.x;

                if(BeAttackedCar.die)
                {
                    AttackReadyOffCallback();
                    BeAttackedCar = null;
                }
                else
                {
                    AttackOnCallback();
                }
                
            }
            if (AttackOnce && BeAttackedCar)
            {
                CheckAttackPoint();
            }
        }
    }

    void CheckAttackPoint()
    {
        bool isAttack = false;
        // CheckPoint must be past the target's x toward the target's side, within 1 unit in z and
        // 0.5 in y.
        if (IsLeft ? CheckPoint.position.x < BeAttackedCar.transform.position.x : CheckPoint.position.x > BeAttackedCar.transform.position.x)
        {
            if (Mathf.Abs(CheckPoint.position.z - BeAttackedCar.transform.position.z) <= 1f)
            {
                isAttack = Math.Abs(CheckPoint.position.y - BeAttackedCar.transform.position.y) <= 0.5f;
            }
        }
        if (isAttack)
        {
            // Clearing AttackOnce limits damage to one hit per cooldown cycle.
            AttackOnce = false;
            BeAttackedCar.BeAttacked(AP, mWeaponHelper, Vector3.zero, string.Empty, true);
        }
    }
}
