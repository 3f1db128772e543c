// Stand-in for the Unity engine's value types Vector3, Quaternion and Color: the members and
// operators that the game's scripts and the stand-in Transform use.
using System;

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
        public static Vector3 right => new Vector3(1, 0, 0);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        /// <summary>
        /// Components are compared exactly in this stub, unlike Unity, whose == also counts two
        /// vectors as equal when they lie within a tiny distance of each other.
        /// </summary>
        public static bool operator ==(Vector3 a, Vector3 b) => a.x == b.x && a.y == b.y && a.z == b.z;
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
        public override bool Equals(object other) => other is Vector3 v && this == v;
        public override int GetHashCode() => (x, y, z).GetHashCode();
        public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
    }

    // A rotation; Euler angles in degrees, applied about Z, then X, then Y, as in the engine.
    public struct Quaternion
    {
        public float x, y, z, w;

        public static Quaternion Euler(float x, float y, float z)
        {
            double h = Math.PI / 360;
            double cx = Math.Cos(x * h), sx = Math.Sin(x * h), cy = Math.Cos(y * h), sy = Math.Sin(y * h);
            double cz = Math.Cos(z * h), sz = Math.Sin(z * h);
            return new Quaternion
            {
                x = (float)(cy * sx * cz + sy * cx * sz),
                y = (float)(sy * cx * cz - cy * sx * sz),
                z = (float)(cy * cx * sz - sy * sx * cz),
                w = (float)(cy * cx * cz + sy * sx * sz),
            };
        }

        /// <summary>
        /// Angles here can come out negative: x runs from -90 to 90, and y and z run from -180 to
        /// 180. Unity instead gives each angle in the range 0 to 360.
        /// </summary>
        public Vector3 eulerAngles
        {
            get
            {
                double d = 180 / Math.PI, sinX = Math.Clamp(2 * (w * x - y * z), -1, 1);
                return new Vector3((float)(Math.Asin(sinX) * d),
                    (float)(Math.Atan2(2 * (w * y + x * z), 1 - 2 * (x * x + y * y)) * d),
                    (float)(Math.Atan2(2 * (w * z + x * y), 1 - 2 * (x * x + z * z)) * d));
            }
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            a = 1;
        }
    }
}
