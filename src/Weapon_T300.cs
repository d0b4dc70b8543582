/*
 * Periodic attack whose damage is deferred to an animation. Once per CD seconds while
 * BeAttackedCar is set, it passes a closure to AttackOnAnimation, and the damage lands only when
 * the subscriber invokes that closure.
 */
using System.Collections.Generic;
using UnityEngine;

public class Weapon_T300 : MonoBehaviour
{
    public bool Open = false;

    public Car BeAttackedCar;
    public float CD = 999;
    float mUpdateTime;
    float AddtionTime;
    public float AP;
    public delegate void AttackDelegate(System.Action callback);
    public AttackDelegate AttackOnAnimation;
    private WeaponHelper mWeaponHelper;
    private List<GameObject> ignoreObjects = new List<GameObject>();//忽略碰撞的物体

    public void AddIgnoreObject(GameObject obj, WeaponHelper wh)
    {
        mWeaponHelper = wh;
        ignoreObjects.Add(obj);
    }

    /// <summary>
    /// Also seeds the timer, so with CD 2 and t 1.5 the first attack fires once more than 0.5 s has
    /// passed.
    /// </summary>
    public void SetAddtionTime(float t)
    {
        AddtionTime = t;
        mUpdateTime = t;
    }

    private void Update()
    {
        if (BeAttackedCar)
        {
            mUpdateTime += Time.deltaTime;
            if (mUpdateTime > CD)
            {
                mUpdateTime -= CD;
                // The target is captured now, so the deferred hit strikes the car chosen when the
                // timer fired even if BeAttackedCar changes before the callback.
                Car target = BeAttackedCar;
                AttackOnAnimation(() =>
                {
                    target.BeAttacked(AP, mWeaponHelper, Vector3.zero, string.Empty, true);
                    // The field is cleared only when the captured target has died.
                    if (target.die)
                    {
                        BeAttackedCar = null;
                    }
                });
            }
        }
    }
}
