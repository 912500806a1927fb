// A stand-in for the Unity engine, written from this project's calls: vectors, colors, math, time,
// random numbers and keys.
using System.Collections.Generic;

namespace UnityEngine {

    public struct Vector2 {
        public float x, y;

        public Vector2(float _x, float _y) { x = _x; y = _y; }

        public static Vector2 right => new Vector2(1, 0);

        public Vector2 normalized => ((Vector3)this).normalized;

        public static Vector2 operator +(Vector2 _a, Vector2 _b) { return new Vector2(_a.x + _b.x, _a.y + _b.y); }
        public static Vector2 operator -(Vector2 _a, Vector2 _b) { return new Vector2(_a.x - _b.x, _a.y - _b.y); }
        public static Vector2 operator *(Vector2 _a, float _f) { return new Vector2(_a.x * _f, _a.y * _f); }
        public static implicit operator Vector3(Vector2 _v) { return new Vector3(_v.x, _v.y, 0); }
        public static implicit operator Vector2(Vector3 _v) { return new Vector2(_v.x, _v.y); }

        public override string ToString() { return $"({x:0.00}, {y:0.00})"; }
    }

    public struct Vector3 {
        public float x, y, z;

        public Vector3(float _x, float _y, float _z) { x = _x; y = _y; z = _z; }

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 right => new Vector3(1, 0, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);

        public float magnitude => Mathf.Sqrt(x * x + y * y + z * z);

        /// <summary>
        /// A zero vector stays zero.
        /// </summary>
        public Vector3 normalized => magnitude > 1e-5f ? this * (1 / magnitude) : zero;

        public static Vector3 operator +(Vector3 _a, Vector3 _b) { return new Vector3(_a.x + _b.x, _a.y + _b.y, _a.z + _b.z); }
        public static Vector3 operator -(Vector3 _a, Vector3 _b) { return new Vector3(_a.x - _b.x, _a.y - _b.y, _a.z - _b.z); }
        public static Vector3 operator *(Vector3 _a, float _f) { return new Vector3(_a.x * _f, _a.y * _f, _a.z * _f); }

        public override string ToString() { return $"({x:0.00}, {y:0.00}, {z:0.00})"; }
    }

    /// <summary>
    /// Holds only Euler angles: the scene is flat.
    /// </summary>
    public struct Quaternion {
        public Vector3 eulerAngles;
    }

    public struct Color {
        public float r, g, b, a;

        public Color(float _r, float _g, float _b, float _a = 1) { r = _r; g = _g; b = _b; a = _a; }

        public override string ToString() { return $"RGBA({r:0.00}, {g:0.00}, {b:0.00}, {a:0.00})"; }
    }

    public static class Mathf {
        public const float PI = (float)System.Math.PI;

        public static float Sin(float _f) { return (float)System.Math.Sin(_f); }
        public static float Cos(float _f) { return (float)System.Math.Cos(_f); }
        public static float Atan(float _f) { return (float)System.Math.Atan(_f); }
        public static float Sqrt(float _f) { return (float)System.Math.Sqrt(_f); }
        public static float Abs(float _f) { return System.Math.Abs(_f); }

        /// <summary>
        /// 1 for zero and above, -1 below.
        /// </summary>
        public static float Sign(float _f) { return _f >= 0 ? 1 : -1; }

        public static int RoundToInt(float _f) { return (int)System.Math.Round(_f); }

        /// <summary>
        /// System.Math.Clamp throws when _min exceeds _max, unlike Unity, which returns a value
        /// without checking.
        /// </summary>
        public static float Clamp(float _value, float _min, float _max) { return System.Math.Clamp(_value, _min, _max); }
    }

    public static class Random {
        static readonly System.Random mRandom = new System.Random();

        /// <summary>
        /// From 0 to 1.
        /// </summary>
        public static float value => (float)mRandom.NextDouble();

        public static float Range(float _min, float _max) { return _min + (_max - _min) * value; }

        /// <summary>
        /// The upper bound is left out.
        /// </summary>
        public static int Range(int _min, int _max) { return mRandom.Next(_min, _max); }
    }

    /// <summary>
    /// Each frame lasts 0.02 seconds.
    /// </summary>
    public static class Time {
        public static float time { get; internal set; }
        /// <summary>
        /// This is fixed here, unlike Unity, where it follows each frame's real length.
        /// </summary>
        public static float deltaTime => 0.02f;
    }

    public static class Input {
        internal static HashSet<KeyCode> down = new HashSet<KeyCode>(), next = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode _key) { return down.Contains(_key); }
    }

    public enum KeyCode {
        None, Escape, Return, Space, UpArrow, DownArrow, LeftArrow, RightArrow,
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9
    }
}
