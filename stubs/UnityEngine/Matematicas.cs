// Stand-in for the Unity engine's math types (not Unity's code): Vector2, Vector3 (exact ==),
// Quaternion, Color, Color32, Mathf and Random.
using System;
using System.Globalization;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
        public static Vector3 one { get { return new Vector3(1f, 1f, 1f); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        /// <summary>
        /// Exact per component, unlike Unity, whose == counts two vectors as equal when their
        /// difference has a squared length under about 1e-10.
        /// </summary>
        public static bool operator ==(Vector3 a, Vector3 b) { return a.x == b.x && a.y == b.y && a.z == b.z; }
        public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }

        public override bool Equals(object o) { return o is Vector3 v && v == this; }
        public override int GetHashCode() { return HashCode.Combine(x, y, z); }

        public static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Mathf.Clamp01(t);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }

        public override string ToString()
        {
            // Trailing zeros are dropped, so (1, 2.5, 0) prints as "(1, 2.5, 0)", unlike Unity,
            // which prints a fixed number of decimals.
            return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
        }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }


        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0f); }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
        public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }

        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y); } }

    }

    public struct Quaternion
    {
        /// <summary>
        /// Internal here, unlike Unity, where x, y, z and w are public; the same holds for Euler
        /// and Inverse below.
        /// </summary>
        internal float x, y, z, w;

        internal Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

        public static Quaternion identity { get { return new Quaternion(0f, 0f, 0f, 1f); } }

        // Unity's order: z first, then x, then y.
        internal static Quaternion Euler(float ex, float ey, float ez)
        {
            Quaternion qx = Eje(1, 0, 0, ex), qy = Eje(0, 1, 0, ey), qz = Eje(0, 0, 1, ez);
            return qy * qx * qz;
        }

        internal static Quaternion Euler(Vector3 e) { return Euler(e.x, e.y, e.z); }

        static Quaternion Eje(float ax, float ay, float az, float grados)
        {
            if (grados == 0f) return identity;
            double r = grados * Math.PI / 360.0;
            float s = (float)Math.Sin(r);
            return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(r));
        }

        public Vector3 eulerAngles
        {
            get
            {
                double sx = 2.0 * (w * x - y * z);
                double ex = Math.Asin(Math.Max(-1.0, Math.Min(1.0, sx)));
                double ey = Math.Atan2(2.0 * (w * y + x * z), 1.0 - 2.0 * (x * x + y * y));
                double ez = Math.Atan2(2.0 * (w * z + x * y), 1.0 - 2.0 * (x * x + z * z));
                return new Vector3(Grados(ex), Grados(ey), Grados(ez));
            }
            set { this = Euler(value); }
        }

        static float Grados(double rad)
        {
            // Angles are rounded to four decimals, which Unity's eulerAngles does not do.
            double g = Math.Round(rad * 180.0 / Math.PI, 4) % 360.0;
            if (g < 0) g += 360.0;
            return g >= 360.0 ? 0f : (float)g;
        }

        internal static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(
                a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
                a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
                a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            if (q.x == 0f && q.y == 0f && q.z == 0f) return v;
            Vector3 u = new Vector3(q.x, q.y, q.z);
            Vector3 t = Cruz(u, v) * 2f;
            return v + t * q.w + Cruz(u, t);
        }

        static Vector3 Cruz(Vector3 a, Vector3 b)
        {
            return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

        /// <summary>
        /// Internal here, though Unity's Color.white is public.
        /// </summary>
        internal static Color white { get { return new Color(1f, 1f, 1f, 1f); } }
        public static Color black { get { return new Color(0f, 0f, 0f, 1f); } }
    }

    public struct Color32
    {
        public byte r, g, b, a;

        public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static implicit operator Color(Color32 c) { return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f); }

        public static implicit operator Color32(Color c)
        {
            return new Color32(Byte(c.r), Byte(c.g), Byte(c.b), Byte(c.a));
        }

        static byte Byte(float v) { return (byte)Math.Round(Mathf.Clamp01(v) * 255f); }
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }
        /// <summary>
        /// Internal here, though Unity's Mathf.Clamp01 is public.
        /// </summary>
        internal static float Clamp01(float value) { return Clamp(value, 0f, 1f); }
    }

    public static class Random
    {
        static readonly System.Random generador = new System.Random();

        // int: max excluded (min when max <= min); float: both ends included.
        public static int Range(int min, int max) { return max <= min ? min : generador.Next(min, max); }

        public static float Range(float min, float max) { return min + (float)generador.NextDouble() * (max - min); }
    }
}
