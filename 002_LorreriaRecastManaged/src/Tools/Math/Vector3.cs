using System.Globalization;
using System.Runtime.InteropServices;

namespace Lorreria.Tools.Math
{
    /// <summary>
    /// A point or direction in 3D space. The wrappers read and write it through pointers as three
    /// consecutive floats, so X, Y and Z must stay the only fields, in this order.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct Vector3
    {
        public float X;
        public float Y;
        public float Z;

        public Vector3(float x, float y, float z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0}, {1}, {2})", X, Y, Z);
        }
    }
}
