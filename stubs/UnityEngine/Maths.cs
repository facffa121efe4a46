/*
 * Stand-in for the engine's maths types: Mathf, Vector2, Vector3, Color and a Quaternion, with the
 * members the scripts use.
 */
using System;

namespace UnityEngine
{
    public static class Mathf
    {
        public static float Abs(float f)
        {
            return Math.Abs(f);
        }

        public static int Abs(int i)
        {
            return Math.Abs(i);
        }

        public static float Clamp(float value, float min, float max)
        {
            return value < min ? min : value > max ? max : value;
        }

        public static int Clamp(int value, int min, int max)
        {
            return value < min ? min : value > max ? max : value;
        }

        // 1 for zero, as in the engine.
        public static float Sign(float f)
        {
            return f >= 0f ? 1f : -1f;
        }

        public static float Floor(float f)
        {
            return (float)Math.Floor(f);
        }

        public static float Sin(float f)
        {
            return (float)Math.Sin(f);
        }

        public static float Cos(float f)
        {
            return (float)Math.Cos(f);
        }

        public static float Pow(float f, float p)
        {
            return (float)Math.Pow(f, p);
        }
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 zero
        {
            get { return new Vector2(0, 0); }
        }

        public static Vector2 right
        {
            get { return new Vector2(1, 0); }
        }

        public float sqrMagnitude
        {
            get { return x * x + y * y; }
        }

        public static Vector2 operator +(Vector2 a, Vector2 b)
        {
            return new Vector2(a.x + b.x, a.y + b.y);
        }

        public static Vector2 operator -(Vector2 a, Vector2 b)
        {
            return new Vector2(a.x - b.x, a.y - b.y);
        }

        public static Vector2 operator *(Vector2 a, float d)
        {
            return new Vector2(a.x * d, a.y * d);
        }

        /// <summary>
        /// Compares exactly, so vectors that differ only by rounding count as unequal; Unity's
        /// operator treats vectors whose difference has a squared length below about 1e-10 as
        /// equal.
        /// </summary>
        public static bool operator ==(Vector2 a, Vector2 b)
        {
            return a.x == b.x && a.y == b.y;
        }

        public static bool operator !=(Vector2 a, Vector2 b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Vector2 v && this == v;
        }

        public override int GetHashCode()
        {
            return x.GetHashCode() ^ y.GetHashCode();
        }

        /// <summary>
        /// Drops trailing zeros, giving (1, 0.5), where Unity prints a fixed number of decimals.
        /// </summary>
        public override string ToString()
        {
            return FormattableString.Invariant($"({x:0.##}, {y:0.##})");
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

        public static Vector3 up
        {
            get { return new Vector3(0, 1, 0); }
        }

        public static Vector3 operator *(Vector3 a, float d)
        {
            return new Vector3(a.x * d, a.y * d, a.z * d);
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white
        {
            get { return new Color(1, 1, 1, 1); }
        }

        public static Color operator +(Color x, Color y)
        {
            return new Color(x.r + y.r, x.g + y.g, x.b + y.b, x.a + y.a);
        }

        public static Color operator -(Color x, Color y)
        {
            return new Color(x.r - y.r, x.g - y.g, x.b - y.b, x.a - y.a);
        }

        /// <summary>
        /// Gives (1, 1, 1, 1) with no prefix and trimmed decimals, where Unity writes RGBA( with
        /// three decimals for each channel.
        /// </summary>
        public override string ToString()
        {
            return FormattableString.Invariant($"({r:0.##}, {g:0.##}, {b:0.##}, {a:0.##})");
        }
    }

    // Turns about the y axis are all the scripts make; x and z are kept at zero.
    public struct Quaternion
    {
        public float y;
        public float w;

        public static Quaternion identity
        {
            get { return new Quaternion { w = 1 }; }
        }

        /// <summary>
        /// Only the y angle is used and x and z are ignored here, while Unity's Euler turns about
        /// all three axes.
        /// </summary>
        public static Quaternion Euler(float x, float y, float z)
        {
            double half = y * Math.PI / 360;
            return new Quaternion { y = (float)Math.Sin(half), w = (float)Math.Cos(half) };
        }

        // The turn about y in degrees, from 0 to 360.
        public Vector3 eulerAngles
        {
            get { return new Vector3(0, (float)((Math.Atan2(y, w) * 360 / Math.PI + 360) % 360), 0); }
        }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion { y = a.w * b.y + a.y * b.w, w = a.w * b.w - a.y * b.y };
        }
    }
}
