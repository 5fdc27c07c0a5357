// Stand-in for the Unity engine (not Unity's code): vectors, rotations, time, screen and input.
using System;
using System.Globalization;
using Num = System.Numerics;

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
        public static Vector3 left => new Vector3(-1, 0, 0);
        internal Num.Vector3 N => new Num.Vector3(x, y, z);
        internal static Vector3 Of(Num.Vector3 v) => new Vector3(v.X, v.Y, v.Z);

        public static Vector3 operator +(Vector3 a, Vector3 b) => Of(a.N + b.N);
        public static Vector3 operator -(Vector3 a, Vector3 b) => Of(a.N - b.N);
        public static Vector3 operator *(Vector3 a, float d) => Of(a.N * d);

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => Of(Num.Vector3.Lerp(a.N, b.N, Math.Clamp(t, 0, 1)));

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            var gap = target.N - current.N;
            float length = gap.Length();
            return length <= maxDistanceDelta ? target : Of(current.N + gap / length * maxDistanceDelta);
        }

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public static Quaternion identity => Of(Num.Quaternion.Identity);
        internal Num.Quaternion N => new Num.Quaternion(x, y, z, w);
        internal static Quaternion Of(Num.Quaternion q) => new Quaternion { x = q.X, y = q.Y, z = q.Z, w = q.W };

        // Z first, then X, then Y, as Unity turns.
        public static Quaternion Euler(Vector3 euler) => Of(Num.Quaternion.CreateFromYawPitchRoll(euler.y * Deg, euler.x * Deg, euler.z * Deg));

        public Vector3 eulerAngles => new Vector3(
            Angle(MathF.Asin(Math.Clamp(2 * (w * x - y * z), -1, 1))),
            Angle(MathF.Atan2(2 * (w * y + x * z), 1 - 2 * (x * x + y * y))),
            Angle(MathF.Atan2(2 * (w * z + x * y), 1 - 2 * (x * x + z * z))));

        const float Deg = MathF.PI / 180;
        static float Angle(float radians) => (radians / Deg + 360) % 360;
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public static class Mathf
    {
        public static float Abs(float f) => Math.Abs(f);
    }

    public static class Random
    {
        internal static System.Random source = new System.Random();

        public static void InitState(int seed) => source = new System.Random(seed);

        public static int Range(int min, int max) => max <= min ? min : source.Next(min, max);

        // Both ends included.
        public static float Range(float min, float max) => min + (max - min) * source.Next(0x1000001) / 0x1000000;
    }

    public static class Time
    {
        /// <summary>
        /// deltaTime and smoothDeltaTime both give the fixed Host.Step here. In Unity, deltaTime is
        /// the measured time of the last frame and smoothDeltaTime is a smoothed version of it.
        /// </summary>
        public static float deltaTime => (float)Host.Step;
        public static float smoothDeltaTime => (float)Host.Step;
        public static float timeSinceLevelLoad => (float)((Host.frame - Host.levelFrame) * Host.Step);
    }

    public static class Screen
    {
        public static int width { get; internal set; }
        public static int height { get; internal set; }
    }

    public static class Input
    {
        public static Vector3 mousePosition { get; internal set; }
    }
}
