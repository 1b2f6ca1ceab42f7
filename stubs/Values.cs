// Stands in for the Unity engine: its value types and Mathf, with only what the game calls.
using System;
using static System.FormattableString;

namespace UnityEngine
{
    public record struct Vector2(float x, float y)
    {
        public static Vector2 zero => default;

        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);

        public override string ToString() => Invariant($"({x:0.##}, {y:0.##})");
    }

    public record struct Vector3(float x, float y, float z)
    {
        public static Vector3 zero => default;
        public static Vector3 one => new Vector3(1, 1, 1);
        public float magnitude => MathF.Sqrt(x * x + y * y + z * z);

        public override string ToString() => Invariant($"({x:0.##}, {y:0.##}, {z:0.##})");
    }

    /// <summary>Held as its Euler angles in degrees, which is all the game sets and reads.</summary>
    public struct Quaternion
    {
        public Vector3 eulerAngles;

        public static Quaternion identity => default;

        public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };

        public override string ToString() => eulerAngles.ToString();
    }

    public struct Matrix4x4
    {
        /// <summary>Row by row; a matrix never set is all zeros, as in the engine.</summary>
        private readonly float[] m;

        private Matrix4x4(params float[] m) => this.m = m;

        public float this[int row, int column] => m == null ? 0 : m[row * 4 + column];

        public static Matrix4x4 identity => new Matrix4x4(1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1);

        public static Matrix4x4 operator *(Matrix4x4 a, Matrix4x4 b)
        {
            var product = new float[16];
            for (int i = 0; i < 16; i++)
                for (int k = 0; k < 4; k++) product[i] += a[i / 4, k] * b[k, i % 4];
            return new Matrix4x4(product);
        }

        public Vector3 MultiplyPoint3x4(Vector3 p) => new Vector3(Row(0, p), Row(1, p), Row(2, p));

        private float Row(int i, Vector3 p) => this[i, 0] * p.x + this[i, 1] * p.y + this[i, 2] * p.z + this[i, 3];

        /// <summary>Scales, turns about z, then x, then y, as the engine does, then moves.</summary>
        public static Matrix4x4 TRS(Vector3 position, Quaternion rotation, Vector3 scale)
        {
            var angles = rotation.eulerAngles;
            var move = new Matrix4x4(1, 0, 0, position.x, 0, 1, 0, position.y, 0, 0, 1, position.z, 0, 0, 0, 1);
            var size = new Matrix4x4(scale.x, 0, 0, 0, 0, scale.y, 0, 0, 0, 0, scale.z, 0, 0, 0, 0, 1);
            return move * Turn(2, 0, angles.y) * Turn(1, 2, angles.x) * Turn(0, 1, angles.z) * size;
        }

        /// <summary>A turn by degrees in the plane of axes i and j.</summary>
        private static Matrix4x4 Turn(int i, int j, float degrees)
        {
            var turn = identity;
            float cos = MathF.Cos(degrees * MathF.PI / 180), sin = MathF.Sin(degrees * MathF.PI / 180);
            turn.m[i * 5] = cos;
            turn.m[j * 5] = cos;
            turn.m[i * 4 + j] = -sin;
            turn.m[j * 4 + i] = sin;
            return turn;
        }
    }

    public record struct Rect(float x, float y, float width, float height)
    {
        public bool Contains(Vector2 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;

        public override string ToString() => Invariant($"({x:0.#}, {y:0.#}, {width:0.#} x {height:0.#})");
    }

    public record struct Color(float a);

    public static class Mathf
    {
        public const float Rad2Deg = 57.29578f;

        public static float Abs(float f) => Math.Abs(f);

        public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);

        public static int Min(int a, int b) => Math.Min(a, b);

        /// <summary>A half goes to the even number, as in the engine.</summary>
        public static float Round(float f) => MathF.Round(f);

        public static int Clamp(int value, int min, int max) => Math.Clamp(value, min, max);

        public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);

        public static float MoveTowards(float current, float target, float maxDelta) =>
            Math.Abs(target - current) <= maxDelta ? target : current + Math.Sign(target - current) * maxDelta;

        public static float Atan2(float y, float x) => MathF.Atan2(y, x);
    }
}
