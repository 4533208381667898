// Stand-in for the Unity engine, not Unity itself: Vector3, Quaternion and Mathf as Unity defines them,
// handed on to System.Numerics for the arithmetic.
using System;
using N = System.Numerics;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);

        public float magnitude => ToNumerics().Length();

        public static Vector3 operator +(Vector3 a, Vector3 b) => From(a.ToNumerics() + b.ToNumerics());
        public static Vector3 operator -(Vector3 a, Vector3 b) => From(a.ToNumerics() - b.ToNumerics());
        public static Vector3 operator *(Vector3 a, float d) => From(a.ToNumerics() * d);

        /// <summary>t is clamped to 0..1.</summary>
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => From(N.Vector3.Lerp(a.ToNumerics(), b.ToNumerics(), Mathf.Clamp01(t)));

        public static float Distance(Vector3 a, Vector3 b) => N.Vector3.Distance(a.ToNumerics(), b.ToNumerics());

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            var gap = target - current;
            var length = gap.magnitude;
            return length <= maxDistanceDelta || length == 0f ? target : current + gap * (maxDistanceDelta / length);
        }

        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";

        internal N.Vector3 ToNumerics() => new N.Vector3(x, y, z);
        internal static Vector3 From(N.Vector3 v) => new Vector3(v.X, v.Y, v.Z);
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        /// <summary>Degrees; applied about z, then x, then y, as in Unity.</summary>
        public static Quaternion Euler(float x, float y, float z) =>
            From(N.Quaternion.CreateFromYawPitchRoll(y * Mathf.Deg2Rad, x * Mathf.Deg2Rad, z * Mathf.Deg2Rad));

        public static Quaternion Inverse(Quaternion rotation) => From(N.Quaternion.Inverse(rotation.ToNumerics()));

        /// <summary>The rotation whose forward (z) is the given direction, with y kept toward world up.</summary>
        public static Quaternion LookRotation(Vector3 forward)
        {
            var f = N.Vector3.Normalize(forward.ToNumerics());
            var r = N.Vector3.Cross(N.Vector3.UnitY, f);
            r = r.LengthSquared() < 1e-12f ? N.Vector3.UnitX : N.Vector3.Normalize(r);
            var u = N.Vector3.Cross(f, r);
            var m = new N.Matrix4x4(r.X, r.Y, r.Z, 0, u.X, u.Y, u.Z, 0, f.X, f.Y, f.Z, 0, 0, 0, 0, 1);
            return From(N.Quaternion.CreateFromRotationMatrix(m));
        }

        /// <summary>Degrees in 0..360, in Unity's z-x-y order.</summary>
        public Vector3 eulerAngles
        {
            get
            {
                float pitch = MathF.Asin(Math.Clamp(2f * (w * x - y * z), -1f, 1f));
                float yaw = MathF.Atan2(2f * (x * z + w * y), 1f - 2f * (x * x + y * y));
                float roll = MathF.Atan2(2f * (x * y + w * z), 1f - 2f * (x * x + z * z));
                return new Vector3(Mathf.Repeat(pitch * Mathf.Rad2Deg, 360f), Mathf.Repeat(yaw * Mathf.Rad2Deg, 360f), Mathf.Repeat(roll * Mathf.Rad2Deg, 360f));
            }
        }

        public static Quaternion operator *(Quaternion a, Quaternion b) => From(a.ToNumerics() * b.ToNumerics());
        public static Vector3 operator *(Quaternion rotation, Vector3 point) => Vector3.From(N.Vector3.Transform(point.ToNumerics(), rotation.ToNumerics()));

        N.Quaternion ToNumerics() => new N.Quaternion(x, y, z, w);
        static Quaternion From(N.Quaternion q) => new Quaternion(q.X, q.Y, q.Z, q.W);
    }

    public static class Mathf
    {
        public const float Deg2Rad = MathF.PI / 180f;
        public const float Rad2Deg = 180f / MathF.PI;

        public static float Clamp01(float value) => Math.Clamp(value, 0f, 1f);

        public static float Repeat(float t, float length) => Math.Clamp(t - MathF.Floor(t / length) * length, 0f, length);

        public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);

        /// <summary>Lerp that takes the shorter way around 360 degrees.</summary>
        public static float LerpAngle(float a, float b, float t)
        {
            float delta = Repeat(b - a, 360f);
            if (delta > 180f)
                delta -= 360f;
            return a + delta * Clamp01(t);
        }
    }
}
