/*
 * Holds triangle corners as WPF 3D points in the order they were added. Create appends three
 * points, so after one call get_Vertex accepts indices 0 to 2.
 */
using System.Collections.Generic;
using System.Windows.Media.Media3D;

namespace Qualelio.Client.Revit.Common.Entities
{
    public class MeshTriangle
    {
        private readonly List<Point3D> _vertexList = new List<Point3D>();

        /// <summary>
        /// An index beyond the points added so far throws ArgumentOutOfRangeException.
        /// </summary>
        public Point3D get_Vertex(int i)
        {
            return _vertexList[i];
        }

        public void Create(Point3D p1, Point3D p2, Point3D p3)
        {
            _vertexList.Add(p1);
            _vertexList.Add(p2);
            _vertexList.Add(p3);
        }
    }
}
