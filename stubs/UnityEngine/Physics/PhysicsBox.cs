// Stand-in helper for UnityEngine's physics (not Unity's code): the world-space oriented box every collider is
// treated as, with the overlap, ray and sweep tests the queries and the contact pass use.
using System;

namespace UnityEngine
{
    internal struct PhysicsBox
    {
        private const float Epsilon = 1e-4f;

        internal Vector3 Center;
        internal Vector3 Axis0, Axis1, Axis2;   // unit axes
        internal float Half0, Half1, Half2;     // half lengths along them

        internal Vector3 Axis(int i) => i == 0 ? Axis0 : (i == 1 ? Axis1 : Axis2);

        internal float Half(int i) => i == 0 ? Half0 : (i == 1 ? Half1 : Half2);

        // The box of local center/size under a transform's localToWorldMatrix. False when the box has no direction
        // on two or more axes (an object scaled to nothing).
        internal static bool FromLocal(Matrix4x4 m, Vector3 center, Vector3 size, out PhysicsBox box)
        {
            box = new PhysicsBox();
            box.Center = m.MultiplyPoint(center);
            Vector3 r0 = m.MultiplyVector(Vector3.right);
            Vector3 r1 = m.MultiplyVector(Vector3.up);
            Vector3 r2 = m.MultiplyVector(Vector3.forward);
            float l0 = r0.magnitude, l1 = r1.magnitude, l2 = r2.magnitude;
            bool z0 = l0 < 1e-6f, z1 = l1 < 1e-6f, z2 = l2 < 1e-6f;
            if ((z0 ? 1 : 0) + (z1 ? 1 : 0) + (z2 ? 1 : 0) > 1)
            {
                return false;
            }
            box.Axis0 = z0 ? Vector3.zero : r0 / l0;
            box.Axis1 = z1 ? Vector3.zero : r1 / l1;
            box.Axis2 = z2 ? Vector3.zero : r2 / l2;
            box.Half0 = Math.Abs(size.x) * 0.5f * l0;
            box.Half1 = Math.Abs(size.y) * 0.5f * l1;
            box.Half2 = Math.Abs(size.z) * 0.5f * l2;
            // A flat box still needs a direction across it.
            if (z0)
            {
                box.Axis0 = Vector3.Cross(box.Axis1, box.Axis2).normalized;
            }
            else if (z1)
            {
                box.Axis1 = Vector3.Cross(box.Axis2, box.Axis0).normalized;
            }
            else if (z2)
            {
                box.Axis2 = Vector3.Cross(box.Axis0, box.Axis1).normalized;
            }
            return true;
        }

        // The box of a world center, half extents and rotation (BoxCast's box).
        internal static PhysicsBox FromWorld(Vector3 center, Vector3 halfExtents, Quaternion rotation)
        {
            PhysicsBox box = new PhysicsBox();
            box.Center = center;
            box.Axis0 = rotation * Vector3.right;
            box.Axis1 = rotation * Vector3.up;
            box.Axis2 = rotation * Vector3.forward;
            box.Half0 = Math.Abs(halfExtents.x);
            box.Half1 = Math.Abs(halfExtents.y);
            box.Half2 = Math.Abs(halfExtents.z);
            return box;
        }

        internal float Radius(Vector3 axis)
        {
            return Half0 * Math.Abs(Vector3.Dot(Axis0, axis))
                + Half1 * Math.Abs(Vector3.Dot(Axis1, axis))
                + Half2 * Math.Abs(Vector3.Dot(Axis2, axis));
        }

        internal Bounds AxisAligned()
        {
            Vector3 ext = new Vector3(Radius(Vector3.right), Radius(Vector3.up), Radius(Vector3.forward));
            return new Bounds(Center, ext * 2f);
        }

        internal Vector3 ClosestPoint(Vector3 p)
        {
            Vector3 d = p - Center;
            Vector3 r = Center;
            for (int i = 0; i < 3; i++)
            {
                Vector3 a = Axis(i);
                float h = Half(i);
                float t = Vector3.Dot(d, a);
                t = Math.Max(-h, Math.Min(h, t));
                r += a * t;
            }
            return r;
        }

        // The separating-axis candidates of two boxes: the 6 face axes, then the 9 edge cross products.
        private static int CandidateAxes(PhysicsBox a, PhysicsBox b, Span<Vector3> axes)
        {
            int n = 0;
            for (int i = 0; i < 3; i++)
            {
                axes[n++] = a.Axis(i);
            }
            for (int i = 0; i < 3; i++)
            {
                axes[n++] = b.Axis(i);
            }
            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    Vector3 c = Vector3.Cross(a.Axis(i), b.Axis(j));
                    float len = c.magnitude;
                    if (len > 1e-4f)
                    {
                        axes[n++] = c / len;
                    }
                }
            }
            return n;
        }

        // True when the boxes overlap by more than a hair. normal points from b towards a along the face axis of least
        // penetration, depth that penetration; point is a point in the overlap.
        internal static bool Overlap(PhysicsBox a, PhysicsBox b, out Vector3 normal, out Vector3 point, out float depth)
        {
            normal = Vector3.up;
            depth = 0f;
            point = a.Center;
            Span<Vector3> axes = stackalloc Vector3[15];
            int n = CandidateAxes(a, b, axes);
            Vector3 t = b.Center - a.Center;
            float best = float.MaxValue;
            for (int k = 0; k < n; k++)
            {
                Vector3 l = axes[k];
                float dist = Vector3.Dot(t, l);
                float pen = a.Radius(l) + b.Radius(l) - Math.Abs(dist);
                if (pen <= Epsilon)
                {
                    return false;
                }
                if (k < 6 && pen < best)
                {
                    best = pen;
                    normal = dist > 0f ? -l : l;
                }
            }
            depth = best;
            Vector3 pa = a.ClosestPoint(b.Center);
            Vector3 pb = b.ClosestPoint(a.Center);
            point = (pa + pb) * 0.5f;
            return true;
        }

        // Ray (unit direction) against the box. A ray that starts inside the box does not hit it.
        internal bool Raycast(Vector3 origin, Vector3 dir, float maxDistance, out float distance, out Vector3 normal)
        {
            distance = 0f;
            normal = Vector3.zero;
            float tMin = float.NegativeInfinity;
            float tMax = float.PositiveInfinity;
            Vector3 rel = origin - Center;
            bool inside = true;
            for (int i = 0; i < 3; i++)
            {
                Vector3 axis = Axis(i);
                float half = Half(i);
                float o = Vector3.Dot(rel, axis);
                float d = Vector3.Dot(dir, axis);
                if (Math.Abs(o) >= half)
                {
                    inside = false;
                }
                if (Math.Abs(d) < 1e-9f)
                {
                    if (Math.Abs(o) > half)
                    {
                        return false;
                    }
                    continue;
                }
                float t1 = (-half - o) / d;
                float t2 = (half - o) / d;
                float near = Math.Min(t1, t2);
                float far = Math.Max(t1, t2);
                if (near > tMin)
                {
                    tMin = near;
                    normal = d > 0f ? -axis : axis;
                }
                if (far < tMax)
                {
                    tMax = far;
                }
                if (tMin > tMax)
                {
                    return false;
                }
            }
            if (inside || tMin < 0f || tMin > maxDistance || float.IsNegativeInfinity(tMin))
            {
                return false;
            }
            distance = tMin;
            return true;
        }

        // Sweeps 'moving' along the unit direction up to maxDistance against 'target'. A target the box already
        // overlaps at the start is not hit. normal faces against the motion; point is on the target.
        internal static bool Sweep(PhysicsBox moving, Vector3 dir, float maxDistance, PhysicsBox target,
            out float distance, out Vector3 normal, out Vector3 point)
        {
            distance = 0f;
            normal = Vector3.zero;
            point = Vector3.zero;
            Span<Vector3> axes = stackalloc Vector3[15];
            int n = CandidateAxes(target, moving, axes);
            float enter = float.NegativeInfinity;
            float exit = float.PositiveInfinity;
            for (int k = 0; k < n; k++)
            {
                Vector3 l = axes[k];
                float r = target.Radius(l) + moving.Radius(l);
                float d0 = Vector3.Dot(moving.Center - target.Center, l);
                float s = Vector3.Dot(dir, l);
                if (Math.Abs(s) < 1e-9f)
                {
                    if (Math.Abs(d0) >= r)
                    {
                        return false;
                    }
                    continue;
                }
                float t1 = (-r - d0) / s;
                float t2 = (r - d0) / s;
                float near = Math.Min(t1, t2);
                float far = Math.Max(t1, t2);
                if (near > enter)
                {
                    enter = near;
                    normal = s > 0f ? -l : l;
                }
                if (far < exit)
                {
                    exit = far;
                }
                if (enter >= exit)
                {
                    return false;
                }
            }
            if (enter < 0f || enter > maxDistance || float.IsNegativeInfinity(enter))
            {
                return false;
            }
            distance = enter;
            point = target.ClosestPoint(moving.Center + dir * enter);
            return true;
        }
    }
}
