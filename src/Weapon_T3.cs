/*
 * Contact damage component. While Open, a qualifying collider entering the attack area adds its
 * parent Car to a list and fires AttackOn; leaving removes that car and fires AttackOff.
 * LateUpdate hits only the first listed car once per CD seconds, calling HitOnce for effects
 * before applying damage. The helper sets Open, CD, AP and all three callbacks.
 */
using System.Collections.Generic;
using UnityEngine;

public class Weapon_T3 : MonoBehaviour
{
    public bool Open = false;

    public float CD = 999;
    float mUpdateTime;
    public float AP;
    public System.Action AttackOn, AttackOff;
    public DelegateHelper.DelegateCar HitOnce;
    /// <summary>
    /// Cars currently in range, without duplicates; entry order decides the target, and index 0 is
    /// hit first.
    /// </summary>
    List<Car> BeAttackCars = new List<Car>();
    Vector3 AttackPosition = Vector3.zero;
    private WeaponHelper mWeaponHelper;
    private List<GameObject> ignoreObjects = new List<GameObject>();//忽略碰撞的物体

    public void AddIgnoreObject(GameObject obj, WeaponHelper wh)
    {
        mWeaponHelper = wh;
        ignoreObjects.Add(obj);
    }

    private void OnTriggerEnter(Collider other)
    {
        if (Open)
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
            AttackOn();
            // The timer restarts on every qualifying entry, so a newly entering car pushes the
            // next hit a full CD away.
            mUpdateTime = 0;
            AddBeAttackCar(other.GetComponentInParent<Car>());
        }
    }

    private void OnTriggerExit(Collider other)
    {
        // Exits are handled only while Open, so the list is pruned here only during that time.
        if (Open)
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
            AttackOff();
            RemoveAttackCar(other.GetComponentInParent<Car>());
        }
    }

    public void AddBeAttackCar(Car car)
    {
        if (!BeAttackCars.Contains(car))
        {
            BeAttackCars.Add(car);
        }
    }
    public void RemoveAttackCar(Car car)
    {
        if (BeAttackCars.Contains(car))
        {
            BeAttackCars.Remove(car);
        }
    }

    private void LateUpdate()
    {
        if (BeAttackCars.Count > 0)
        {
            mUpdateTime += Time.deltaTime;
            if (mUpdateTime > CD)
            {
                // Subtracting CD keeps the overshoot: with CD 1 and 1.2 s accumulated, 0.2 s
                // carries into the next cycle.
                mUpdateTime -= CD;
                HitOnce(BeAttackCars[0]);
                BeAttackCars[0].BeAttacked(AP, mWeaponHelper, Vector3.zero, string.Empty, true);
            }
        }
    }
}
