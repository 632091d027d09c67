/*
 * Stands in for the Unity engine so that the game's scripts run outside it: the value types and
 * maths that the scripts use.
 */
using System;
using System.Globalization;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 zero => new Vector2(0, 0);
    }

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
        public static Vector3 left => new Vector3(-1, 0, 0);
        public static Vector3 right => new Vector3(1, 0, 0);
        public static Vector3 up => new Vector3(0, 1, 0);
        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator *(float d, Vector3 a) => a * d;
        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white => new Color(1, 1, 1);
        public static Color red => new Color(1, 0, 0);
        public static Color green => new Color(0, 1, 0);
        public static Color yellow => new Color(1, 0.92f, 0.016f);

        public static Color Lerp(Color a, Color b, float t)
        {
            t = Mathf.Clamp01(t);
            return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
        }

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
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
        public const float PI = (float)Math.PI;

        public static float Clamp01(float value) => value < 0 ? 0 : value > 1 ? 1 : value;

        // t is clamped to 0..1.
        public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);

        public static float Sin(float f) => (float)Math.Sin(f);
    }

    public static class Random
    {
        static readonly System.Random source = new System.Random();

        // The int form excludes max, the float form includes it.
        public static int Range(int min, int max) => max <= min ? min : source.Next(min, max);

        public static float Range(float min, float max) => min + (float)source.NextDouble() * (max - min);
    }

    public struct GradientColorKey
    {
        public Color color;
        public float time;

        public GradientColorKey(Color col, float time)
        {
            color = col;
            this.time = time;
        }
    }

    /// <summary>
    /// Here both colour and alpha come from colorKeys, alpha blended from each key's own colour;
    /// Unity's Gradient ignores the alpha of its colour keys and takes alpha from separate
    /// alphaKeys, which this stub lacks.
    /// </summary>
    public class Gradient
    {
        // Sorted by time.
        public GradientColorKey[] colorKeys = { new GradientColorKey(Color.white, 0) };

        // Blends the two keys around the time; before the first or after the last key, its colour.
        public Color Evaluate(float time)
        {
            GradientColorKey previous = colorKeys[0];
            foreach (GradientColorKey key in colorKeys)
            {
                if (time <= key.time)
                {
                    return key.time <= previous.time ? key.color
                        : Color.Lerp(previous.color, key.color, (time - previous.time) / (key.time - previous.time));
                }
                previous = key;
            }
            return previous.color;
        }
    }
}
