// Stand-in for the Unity engine (not Unity itself): vectors, rotations, rays and colours, with Unity's
// left-handed axes and its Z, X, Y order of Euler angles.
namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

        public static Vector3 zero => new(0f, 0f, 0f);
        public static Vector3 one => new(1f, 1f, 1f);
        public static Vector3 up => new(0f, 1f, 0f);
        public static Vector3 forward => new(0f, 0f, 1f);
        public static Vector3 right => new(1f, 0f, 0f);

        public float magnitude => MathF.Sqrt(Dot(this, this));
        /// <summary>
        /// Only an exact zero length gives zero here. Unity also returns zero for lengths below
        /// 1e-5.
        /// </summary>
        public Vector3 normalized => magnitude > 0f ? this / magnitude : zero;

        public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;

        public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator *(float d, Vector3 a) => a * d;
        public static Vector3 operator /(Vector3 a, float d) => new(a.x / d, a.y / d, a.z / d);

        public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w) => (this.x, this.y, this.z, this.w) = (x, y, z, w);

        public static Quaternion identity => new(0f, 0f, 0f, 1f);

        /// <summary>Rotates by z about Z, then x about X, then y about Y, in degrees.</summary>
        public static Quaternion Euler(float x, float y, float z) =>
            Axis(new Vector3(0f, 1f, 0f), y) * Axis(new Vector3(1f, 0f, 0f), x) * Axis(new Vector3(0f, 0f, 1f), z);

        public static Quaternion Euler(Vector3 euler) => Euler(euler.x, euler.y, euler.z);

        static Quaternion Axis(Vector3 axis, float degrees)
        {
            float half = degrees * Mathf.Deg2Rad / 2f, sin = MathF.Sin(half);
            return new Quaternion(axis.x * sin, axis.y * sin, axis.z * sin, MathF.Cos(half));
        }

        /// <summary>Looks along forward with Y up; a zero vector gives identity.</summary>
        public static Quaternion LookRotation(Vector3 forward) =>
            forward.magnitude == 0f ? identity
                : Euler(MathF.Atan2(-forward.y, MathF.Sqrt(forward.x * forward.x + forward.z * forward.z)) * Mathf.Rad2Deg,
                    MathF.Atan2(forward.x, forward.z) * Mathf.Rad2Deg, 0f);

        public static Quaternion Inverse(Quaternion q) => new(-q.x, -q.y, -q.z, q.w);

        /// <summary>The angles that Euler takes, each from 0 to 360.</summary>
        public Vector3 eulerAngles => new(
            Degrees(MathF.Asin(Mathf.Clamp(2f * (w * x - y * z), -1f, 1f))),
            Degrees(MathF.Atan2(2f * (x * z + w * y), 1f - 2f * (x * x + y * y))),
            Degrees(MathF.Atan2(2f * (x * y + w * z), 1f - 2f * (x * x + z * z))));

        static float Degrees(float radians) => (radians * Mathf.Rad2Deg + 360f) % 360f;

        public static Quaternion operator *(Quaternion a, Quaternion b) => new(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            var rotated = q * new Quaternion(v.x, v.y, v.z, 0f) * Inverse(q);
            return new Vector3(rotated.x, rotated.y, rotated.z);
        }
    }

    public static class Mathf
    {
        public const float Infinity = float.PositiveInfinity;
        public const float Deg2Rad = MathF.PI / 180f;
        public const float Rad2Deg = 180f / MathF.PI;

        /// <summary>
        /// Math.Clamp throws ArgumentException when min exceeds max, while Unity's Mathf.Clamp does
        /// not throw.
        /// </summary>
        public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
        public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp(t, 0f, 1f);
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction) => (this.origin, this.direction) = (origin, direction.normalized);
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1f) => (this.r, this.g, this.b, this.a) = (r, g, b, a);

        public static Color red => new(1f, 0f, 0f);
        public static Color yellow => new(1f, 0.92f, 0.016f);
        public static Color white => new(1f, 1f, 1f);

        public override string ToString() => FormattableString.Invariant($"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})");
    }
}
