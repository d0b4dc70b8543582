/*
 * Periodic damage for a tracking weapon. The helper assigns BeAttackedCar each frame, and
 * LateUpdate hits that car once per CD seconds, calling AttackEffectCallback first for the
 * effects.
 */
using System.Collections.Generic;
using UnityEngine;

public class Weapon_T230 : MonoBehaviour
{
    public bool Open = false;

    public Car BeAttackedCar;
    public float CD = 999;
    float mUpdateTime;
    public float AP;
    private WeaponHelper mWeaponHelper;
    public System.Action AttackEffectCallback;
    private List<GameObject> ignoreObjects = new List<GameObject>();//忽略碰撞的物体

    public void AddIgnoreObject(GameObject obj, WeaponHelper wh)
    {
        mWeaponHelper = wh;
        ignoreObjects.Add(obj);
    }
    private void LateUpdate()
    {
        if (BeAttackedCar)
        {
            mUpdateTime += Time.deltaTime;
            if (mUpdateTime > CD)
            {
                // Subtracting CD keeps the overshoot: with CD 0.5 and 0.6 s accumulated, the next
                // hit comes after a further 0.4 s.
                mUpdateTime -= CD;
                AttackEffectCallback();
                BeAttackedCar.BeAttacked(AP, mWeaponHelper, Vector3.zero, string.Empty, true);

                if (BeAttackedCar.die)
                {
                    BeAttackedCar = null;
                }
            }
        }
    }
}
