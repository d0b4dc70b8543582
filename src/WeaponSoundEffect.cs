/*
 * Holds the names of a weapon's open, idle, fire and hit sound effects, empty by default.
 */
using UnityEngine;

public class WeaponSoundEffect : MonoBehaviour
{
    public string OpenEffect = string.Empty;
    public string IdleEffect = string.Empty;
    public string FireEffect = string.Empty;
    public string HitEffect = string.Empty;
}
