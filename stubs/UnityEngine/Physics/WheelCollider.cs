// Stand-in for UnityEngine's WheelCollider and WheelHit (not Unity's code): a plain wheel. Each fixed step it looks
// for ground straight below it (a ray against the other non-trigger colliders), reports rpm from its body's speed
// along the wheel's forward, and, on the ground, pushes its body along that forward by
// (motorTorque - brakeTorque * sign(speed)) / radius, held to the grip of its share of the body's weight times its
// forward friction's stiffness (1 unless set, as in the engine). After the body moved, a wheel whose bottom sank below
// that ground holds the body up on it (a stiff suspension).
// No sideways friction.
using System;

namespace UnityEngine
{
    public struct WheelHit
    {
        private Collider mCollider;

        internal WheelHit(Collider collider)
        {
            mCollider = collider;
        }

        public Collider collider => mCollider;
    }

    public class WheelCollider : Collider
    {
        // How far below the wheel it still finds ground (Unity's suspension travel; a prefab may set it).
        public float suspensionDistance = 0.3f;

        private Vector3 mCenter = Vector3.zero;
        private float mRadius = 0.5f;
        private float mMotorTorque;
        private float mBrakeTorque;
        private float mRpm;
        private bool mGrounded;
        private Collider mGround;
        private float mGroundY;
        private JointSpring mSuspensionSpring = new JointSpring { spring = 35000f, damper = 4500f };
        private WheelFrictionCurve mForwardFriction = new WheelFrictionCurve { stiffness = 1f };

        // Where the wheel's centre sits, in its object's space (a prefab may set it).
        public Vector3 center
        {
            get => mCenter;
            set => mCenter = value;
        }

        public float radius
        {
            get => mRadius;
            set => mRadius = value;
        }

        public float motorTorque
        {
            get => mMotorTorque;
            set => mMotorTorque = value;
        }

        public float brakeTorque
        {
            get => mBrakeTorque;
            set => mBrakeTorque = value;
        }

        public float rpm => mRpm;

        public bool isGrounded => mGrounded;

        public JointSpring suspensionSpring
        {
            get => mSuspensionSpring;
            set => mSuspensionSpring = value;
        }

        public WheelFrictionCurve forwardFriction
        {
            get => mForwardFriction;
            set => mForwardFriction = value;
        }

        public bool GetGroundHit(out WheelHit hit)
        {
            if (mGrounded && mGround != null)
            {
                hit = new WheelHit(mGround);
                return true;
            }
            hit = default;
            return false;
        }

        // Wheels take no part in overlaps or ray queries (the base class gives them no box).

        internal void ClearGround()
        {
            mGrounded = false;
            mGround = null;
            mRpm = 0f;
        }

        // One fixed step. wheelsOnBody: how many wheels share the body's weight.
        internal void Step(float dt, Rigidbody body, int wheelsOnBody)
        {
            Matrix4x4 m = transform.localToWorldMatrix;
            WorldShape(m, out Vector3 centre, out Vector3 up, out float scale, out float r);
            Vector3 forward = m.MultiplyVector(Vector3.forward).normalized;

            // Ground: from the top of the wheel straight down past its bottom and the suspension travel.
            Vector3 origin = centre + up * r;
            float reach = 2f * r + suspensionDistance * scale;
            mGround = PhysicsWorld.GroundProbe(origin, -up, reach, body, out Vector3 groundPoint);
            mGroundY = groundPoint.y;
            mGrounded = mGround != null;

            float speed = body != null ? Vector3.Dot(body.velocity, forward) : 0f;
            mRpm = speed / (2f * (float)Math.PI * r) * 60f;
            // What the other wheels already did to the body this step counts.
            speed = body != null ? Vector3.Dot(body.PredictedVelocity, forward) : 0f;

            if (!mGrounded || body == null || body.isKinematic || forward.sqrMagnitude < 0.5f)
            {
                return;
            }

            float force = mMotorTorque / r;
            float brake = Math.Abs(mBrakeTorque) / r;
            float grip = body.mass * Rigidbody.Gravity / Math.Max(wheelsOnBody, 1) * mForwardFriction.stiffness;
            force = Math.Max(-grip, Math.Min(grip, force));
            float dv = force / body.mass * dt;
            // Braking acts against the motion and stops it, never reverses it.
            float v = speed + dv;
            if (brake > 0f && Math.Abs(v) > 0f)
            {
                float brakeDv = Math.Min(brake, grip) / body.mass * dt;
                float slowed = Math.Max(0f, Math.Abs(v) - brakeDv) * Math.Sign(v);
                dv = slowed - speed;
            }
            if (dv != 0f)
            {
                body.AddVelocityChange(forward * dv);
            }
        }

        // How far the wheel's bottom is below the ground it found this step (after its body moved); 0 off the ground.
        internal float Sink()
        {
            if (!mGrounded || !enabled)
            {
                return 0f;
            }
            WorldShape(transform.localToWorldMatrix, out Vector3 centre, out Vector3 up, out _, out float r);
            return Math.Max(0f, mGroundY - (centre - up * r).y);
        }

        // The wheel in the world under its transform m: centre, unit up, the scale along up and the scaled radius.
        private void WorldShape(Matrix4x4 m, out Vector3 centre, out Vector3 up, out float scale, out float r)
        {
            centre = m.MultiplyPoint(mCenter);
            Vector3 upRaw = m.MultiplyVector(Vector3.up);
            up = upRaw.sqrMagnitude > 1e-12f ? upRaw.normalized : Vector3.up;
            scale = upRaw.magnitude > 1e-6f ? upRaw.magnitude : 1f;
            r = Math.Max(Math.Abs(mRadius) * scale, 1e-4f);
        }
    }
}
