// Stand-in for Unity's Quaternion: rotations with Unity's Euler order (z, then x, then y) and
// eulerAngles in 0..360 degrees.
using System;

namespace UnityEngine
{
    public struct Quaternion
    {
        const float Deg = (float)(180.0 / Math.PI);

        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

        public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

        static Quaternion AngleAxis(float degrees, float ax, float ay, float az)
        {
            float s = (float)Math.Sin(degrees / Deg / 2);
            return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(degrees / Deg / 2));
        }

        public static Quaternion Euler(float x, float y, float z)
        {
            return AngleAxis(y, 0, 1, 0) * AngleAxis(x, 1, 0, 0) * AngleAxis(z, 0, 0, 1);
        }

        /// <summary>The rotation that looks along forward with the world up kept up; identity for a zero vector.</summary>
        public static Quaternion LookRotation(Vector3 forward)
        {
            if (forward.magnitude == 0)
                return identity;
            float yaw = (float)Math.Atan2(forward.x, forward.z) * Deg;
            float pitch = (float)-Math.Asin(Math.Clamp(forward.y / forward.magnitude, -1f, 1f)) * Deg;
            return Euler(pitch, yaw, 0);
        }

        /// <summary>t is clamped to 0..1; the result is normalised.</summary>
        public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            float sign = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w < 0 ? -1f : 1f;
            Quaternion q = new Quaternion(a.x + (sign * b.x - a.x) * t, a.y + (sign * b.y - a.y) * t,
                a.z + (sign * b.z - a.z) * t, a.w + (sign * b.w - a.w) * t);
            float n = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
            return new Quaternion(q.x / n, q.y / n, q.z / n, q.w / n);
        }

        /// <summary>
        /// Internal here, while Unity's Inverse is public; the conjugate equals the inverse only
        /// for unit-length quaternions.
        /// </summary>
        internal static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }

        /// <summary>
        /// Read-only here; Unity's eulerAngles can also be set.
        /// </summary>
        public Vector3 eulerAngles
        {
            get
            {
                float ex = (float)Math.Asin(Math.Clamp(2 * (w * x - y * z), -1f, 1f)) * Deg;
                float ey = (float)Math.Atan2(2 * (w * y + x * z), 1 - 2 * (x * x + y * y)) * Deg;
                float ez = (float)Math.Atan2(2 * (w * z + x * y), 1 - 2 * (x * x + z * z)) * Deg;
                return new Vector3((ex + 360) % 360, (ey + 360) % 360, (ez + 360) % 360);
            }
        }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
                a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
                a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            Quaternion r = q * new Quaternion(v.x, v.y, v.z, 0) * Inverse(q);
            return new Vector3(r.x, r.y, r.z);
        }
    }
}
