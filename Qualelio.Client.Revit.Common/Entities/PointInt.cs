/*
 * Turns WPF 3D points into integer coordinates and gives each distinct integer point a sequential
 * index, so points that round to the same integers share one index. PointInt multiplies each
 * coordinate by 304800 and rounds it. VertexLookupInt keys a dictionary on those integers through
 * a comparer whose equality matches CompareTo and whose hash is built from the same three values.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media.Media3D;

namespace Qualelio.Client.Revit.Common.Entities
{
    public class PointInt : IComparable<PointInt>
    {
        private const double FeetToMm = 12 * 25.4 * 1000;
        public int X { get; set; }
        public int Y { get; set; }
        public int Z { get; set; }

        public PointInt(Point3D p)
        {
            X = ConvertFeetToMm(p.X);
            Y = ConvertFeetToMm(p.Y);
            Z = ConvertFeetToMm(p.Z);
        }

        public int CompareTo(PointInt a)
        {
            var d = X - a.X;

            if (d == 0)
            {
                d = Y - a.Y;

                if (d == 0)
                {
                    d = Z - a.Z;
                }
            }
            return d;
        }
        private static int ConvertFeetToMm(double d)
        {
            // Adding 0.5 before the truncating cast rounds positive products to the nearest
            // integer: 0.001 gives 304.8 + 0.5 = 305.3, stored as 305.
            return (int) (FeetToMm*d + 0.5);
        }
    }
    public class VertexLookupInt : Dictionary<PointInt, int>
    {
        public VertexLookupInt()
            : base(new PointIntEqualityComparer())
        {
        }

        public int AddVertex(PointInt p)
        {
            // A known point keeps its stored index. A new point is stored with the current Count,
            // so adding A, B and then A again returns 0, 1 and 0.
            return ContainsKey(p) ? this[p] : (this[p] = Count);
        }

        private class PointIntEqualityComparer : IEqualityComparer<PointInt>
        {
            public bool Equals(PointInt p, PointInt q)
            {
                return p.CompareTo(q) == 0;
            }

            public int GetHashCode(PointInt p)
            {
                return (p.X + "," + p.Y + "," + p.Z).GetHashCode();
            }
        }
    }
}
