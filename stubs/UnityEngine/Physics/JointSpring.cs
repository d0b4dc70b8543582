// Stand-in for UnityEngine's JointSpring and WheelFrictionCurve (not Unity's code): plain values a WheelCollider
// hands out and takes back; of the friction curve the wheel reads only its stiffness, the scale of its grip.
namespace UnityEngine
{
    public struct JointSpring
    {
        public float spring;
        public float damper;
    }

    public struct WheelFrictionCurve
    {
        public float stiffness;
    }
}
