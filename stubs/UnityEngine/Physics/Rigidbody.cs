// Stand-in for UnityEngine's Rigidbody (not Unity's code): a body whose velocity, forces, torques and gravity move its
// transform each fixed step (PhysicsWorld pushes it out of fixed colliders); the inertia is taken as the mass (a unit
// radius of gyration), the centre of mass as the object's position.
using System;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        internal const float AngularDrag = 0.05f;
        internal const float MaxAngularVelocity = 7f;
        internal const float Gravity = 9.81f;

        private const RigidbodyConstraints FreezePositionY = (RigidbodyConstraints)4;
        private const RigidbodyConstraints FreezeRotationX = (RigidbodyConstraints)16;
        private const RigidbodyConstraints FreezeRotationZ = (RigidbodyConstraints)64;
        private const RigidbodyConstraints FreezeRotationAll =
            FreezeRotationX | RigidbodyConstraints.FreezeRotationY | FreezeRotationZ;

        private Vector3 mVelocity;
        private Vector3 mAngularVelocity;
        private Vector3 mPendingVelocity;        // velocity changes waiting for the next step
        private Vector3 mPendingAngularVelocity;
        private float mMass = 1f;
        private float mDrag;
        private bool mIsKinematic;
        private bool mUseGravity = true;
        private RigidbodyConstraints mConstraints;
        private RigidbodyInterpolation mInterpolation;

        internal override void OnComponentAdded()
        {
            PhysicsWorld.Add(this);
        }

        internal override void OnComponentRemoved()
        {
            PhysicsWorld.Remove(this);
        }

        public Vector3 velocity
        {
            get => mVelocity;
            set => mVelocity = value;
        }

        // radians per second, world axes
        public Vector3 angularVelocity
        {
            get => mAngularVelocity;
            set => mAngularVelocity = value;
        }

        public float mass
        {
            get => mMass;
            set => mMass = Math.Max(value, 1e-7f);
        }

        public float drag
        {
            get => mDrag;
            set => mDrag = Math.Max(value, 0f);
        }

        public bool isKinematic
        {
            get => mIsKinematic;
            set => mIsKinematic = value;
        }

        public bool useGravity
        {
            get => mUseGravity;
            set => mUseGravity = value;
        }

        public RigidbodyConstraints constraints
        {
            get => mConstraints;
            set => mConstraints = value;
        }

        public bool freezeRotation
        {
            get => (mConstraints & FreezeRotationAll) == FreezeRotationAll;
            set => mConstraints = value ? mConstraints | FreezeRotationAll : mConstraints & ~FreezeRotationAll;
        }

        // Kept; the transform is moved on the fixed step either way.
        public RigidbodyInterpolation interpolation
        {
            get => mInterpolation;
            set => mInterpolation = value;
        }

        public void AddForce(Vector3 force, ForceMode mode)
        {
            mPendingVelocity += LinearChange(force, mode);
        }

        public void AddTorque(Vector3 torque, ForceMode mode)
        {
            mPendingAngularVelocity += mode == ForceMode.VelocityChange ? torque : torque / mMass;
        }

        public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode)
        {
            AddForce(force, mode);
            AddTorque(Vector3.Cross(position - transform.position, force), mode);
        }

        private Vector3 LinearChange(Vector3 force, ForceMode mode)
        {
            return mode == ForceMode.VelocityChange ? force : force / mMass;
        }

        // The velocity the next step starts from (with the changes waiting for it).
        internal Vector3 PredictedVelocity => mVelocity + mPendingVelocity;

        // A velocity change for the next step, e.g. a wheel's push over one step.
        internal void AddVelocityChange(Vector3 dv)
        {
            mPendingVelocity += dv;
        }

        // One fixed step: pending changes, gravity, drag, constraints, then the transform moves.
        internal void Integrate(float dt)
        {
            if (mIsKinematic)
            {
                mPendingVelocity = Vector3.zero;
                mPendingAngularVelocity = Vector3.zero;
                return;
            }
            Vector3 v = mVelocity + mPendingVelocity;
            Vector3 w = mAngularVelocity + mPendingAngularVelocity;
            mPendingVelocity = Vector3.zero;
            mPendingAngularVelocity = Vector3.zero;

            if (mUseGravity)
            {
                v.y -= Gravity * dt;
            }
            v *= Math.Max(0f, 1f - mDrag * dt);
            w *= Math.Max(0f, 1f - AngularDrag * dt);
            if (w.magnitude > MaxAngularVelocity)
            {
                w = w.normalized * MaxAngularVelocity;
            }

            if ((mConstraints & RigidbodyConstraints.FreezePositionX) != 0) v.x = 0f;
            if ((mConstraints & FreezePositionY) != 0) v.y = 0f;
            if ((mConstraints & RigidbodyConstraints.FreezePositionZ) != 0) v.z = 0f;
            if ((mConstraints & FreezeRotationX) != 0) w.x = 0f;
            if ((mConstraints & RigidbodyConstraints.FreezeRotationY) != 0) w.y = 0f;
            if ((mConstraints & FreezeRotationZ) != 0) w.z = 0f;

            mVelocity = v;
            mAngularVelocity = w;

            Transform t = transform;
            if (v.sqrMagnitude > 0f)
            {
                t.position = t.position + v * dt;
            }
            float angle = w.magnitude * dt * Mathf.Rad2Deg;
            if (angle > 1e-6f)
            {
                t.rotation = Quaternion.AngleAxis(angle, w) * t.rotation;
            }
        }
    }
}
