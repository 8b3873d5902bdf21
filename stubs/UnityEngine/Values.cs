// Stand-in for the Unity engine: vectors, colours, randomness, the log and the input that the host presses.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static readonly Vector2 up = new Vector2(0, 1);
        public static readonly Vector2 right = new Vector2(1, 0);

        public static Vector2 operator +(Vector2 a, Vector2 b)
        {
            return new Vector2(a.x + b.x, a.y + b.y);
        }

        public static Vector2 operator *(Vector2 a, float d)
        {
            return new Vector2(a.x * d, a.y * d);
        }

        public static implicit operator Vector3(Vector2 v)
        {
            return new Vector3(v.x, v.y, 0);
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public override string ToString()
        {
            return $"({x:F2}, {y:F2}, {z:F2})";
        }
    }

    public struct Quaternion
    {
        public static Quaternion identity;
    }

    /// <summary>
    /// This Color has no alpha channel, unlike Unity's four-component Color.
    /// </summary>
    public struct Color
    {
        public float r;
        public float g;
        public float b;

        public Color(float r, float g, float b)
        {
            this.r = r;
            this.g = g;
            this.b = b;
        }

        public static readonly Color cyan = new Color(0, 1, 1);
        public static readonly Color yellow = new Color(1, 1, 0);
        public static readonly Color red = new Color(1, 0, 0);

        public static Color Lerp(Color a, Color b, float t)
        {
            t = Math.Clamp(t, 0, 1);
            return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t);
        }

        public override string ToString()
        {
            return $"RGB({r:F2}, {g:F2}, {b:F2})";
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int minInclusive, int maxExclusive)
        {
            return random.Next(minInclusive, maxExclusive);
        }

        /// <summary>
        /// NextSingle stays below 1, so the maximum is never returned here, unlike Unity, where the
        /// float Range includes both ends.
        /// </summary>
        public static float Range(float minInclusive, float maxInclusive)
        {
            return minInclusive + (maxInclusive - minInclusive) * random.NextSingle();
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public enum TouchPhase
    {
        Began
    }

    public struct Touch
    {
        public TouchPhase phase;
    }

    public static class Input
    {
        static readonly HashSet<string> keys = new HashSet<string>();

        public static Touch[] touches = new Touch[0];

        public static bool GetKeyDown(string name)
        {
            return keys.Contains(name);
        }

        public static void PressKey(string name)
        {
            keys.Add(name);
        }

        public static void BeginTouch()
        {
            touches = new[] { new Touch { phase = TouchPhase.Began } };
        }

        internal static void Clear()
        {
            keys.Clear();
            touches = new Touch[0];
        }
    }
}
