// Stand-in for AutoCAD Architecture: the geometry types of the host's managed API (rigid transforms only).
using System;
using System.Globalization;

namespace Autodesk.AutoCAD.Geometry
{
    /// <summary>
    /// Points and vectors are bare value structs with exact arithmetic, and no Tolerance type or
    /// overload taking one exists here, unlike AutoCAD's geometry library.
    /// </summary>
    public struct Point3d
    {
        public Point3d(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; }
        public double Y { get; }
        public double Z { get; }

        public static Point3d Origin => new Point3d(0, 0, 0);

        public static Point3d operator +(Point3d p, Vector3d v) => new Point3d(p.X + v.X, p.Y + v.Y, p.Z + v.Z);
        public static Point3d operator -(Point3d p, Vector3d v) => new Point3d(p.X - v.X, p.Y - v.Y, p.Z - v.Z);
        public static Vector3d operator -(Point3d p, Point3d q) => new Vector3d(p.X - q.X, p.Y - q.Y, p.Z - q.Z);

        public double DistanceTo(Point3d point) => (point - this).Length;

        public Point3d TransformBy(Matrix3d m) => Origin + m.Apply(this - Origin) + m.Translation;

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:0.####},{1:0.####},{2:0.####})", X, Y, Z);
        }
    }

    public struct Vector3d
    {
        public Vector3d(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; }
        public double Y { get; }
        public double Z { get; }

        public static Vector3d XAxis => new Vector3d(1, 0, 0);
        public static Vector3d YAxis => new Vector3d(0, 1, 0);
        public static Vector3d ZAxis => new Vector3d(0, 0, 1);

        public double Length => Math.Sqrt(DotProduct(this));

        public static Vector3d operator +(Vector3d a, Vector3d b) => new Vector3d(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
        public static Vector3d operator -(Vector3d a, Vector3d b) => new Vector3d(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        public static Vector3d operator -(Vector3d a) => new Vector3d(-a.X, -a.Y, -a.Z);
        public static Vector3d operator *(double d, Vector3d a) => new Vector3d(d * a.X, d * a.Y, d * a.Z);
        public static Vector3d operator *(Vector3d a, double d) => d * a;

        public double DotProduct(Vector3d v) => X * v.X + Y * v.Y + Z * v.Z;

        public Vector3d CrossProduct(Vector3d v) => new Vector3d(Y * v.Z - Z * v.Y, Z * v.X - X * v.Z, X * v.Y - Y * v.X);

        public Vector3d GetNormal() => Length == 0 ? this : (1 / Length) * this;

        /// <summary>
        /// Parallelism is tested with a fixed 1e-9 bound on the cross product of the unit vectors,
        /// whereas AutoCAD compares against Tolerance.Global.
        /// </summary>
        public bool IsParallelTo(Vector3d v) => GetNormal().CrossProduct(v.GetNormal()).Length < 1e-9;

        public Vector3d TransformBy(Matrix3d m) => m.Apply(this);
    }

    // a rotation followed by a displacement
    public struct Matrix3d
    {
        private readonly Vector3d c0, c1, c2;   // the columns of the rotation

        private Matrix3d(Vector3d col0, Vector3d col1, Vector3d col2, Vector3d translation)
        {
            c0 = col0;
            c1 = col1;
            c2 = col2;
            Translation = translation;
        }

        /// <summary>
        /// Translation is internal here, so plug-in code cannot read it, unlike AutoCAD's public
        /// Matrix3d.Translation.
        /// </summary>
        internal Vector3d Translation { get; }

        public static Matrix3d Identity => new Matrix3d(Vector3d.XAxis, Vector3d.YAxis, Vector3d.ZAxis, new Vector3d());

        public static Matrix3d Displacement(Vector3d v) => new Matrix3d(Vector3d.XAxis, Vector3d.YAxis, Vector3d.ZAxis, v);

        public static Matrix3d Rotation(double angle, Vector3d axis, Point3d center)
        {
            Vector3d k = axis.GetNormal();
            double cos = Math.Cos(angle), sin = Math.Sin(angle);
            Func<Vector3d, Vector3d> rotate = v => cos * v + sin * k.CrossProduct(v) + (1 - cos) * k.DotProduct(v) * k;
            Vector3d c = center - Point3d.Origin;
            return new Matrix3d(rotate(Vector3d.XAxis), rotate(Vector3d.YAxis), rotate(Vector3d.ZAxis), c - rotate(c));
        }

        internal Vector3d Apply(Vector3d v) => v.X * c0 + v.Y * c1 + v.Z * c2;

        public Matrix3d Inverse()
        {
            // the transpose of a rotation is its inverse
            var transpose = new Matrix3d(new Vector3d(c0.X, c1.X, c2.X), new Vector3d(c0.Y, c1.Y, c2.Y),
                new Vector3d(c0.Z, c1.Z, c2.Z), new Vector3d());
            return new Matrix3d(transpose.c0, transpose.c1, transpose.c2, -transpose.Apply(Translation));
        }

        public static Matrix3d operator *(Matrix3d a, Matrix3d b)
        {
            return new Matrix3d(a.Apply(b.c0), a.Apply(b.c1), a.Apply(b.c2), a.Apply(b.Translation) + a.Translation);
        }
    }

    public class LineSegment3d
    {
        public LineSegment3d(Point3d start, Point3d end)
        {
            StartPoint = start;
            EndPoint = end;
        }

        public Point3d StartPoint { get; }
        public Point3d EndPoint { get; }
        public Vector3d Direction => (EndPoint - StartPoint).GetNormal();

        public double GetDistanceTo(Point3d point)
        {
            Vector3d d = EndPoint - StartPoint;
            double t = d.Length == 0 ? 0 : Math.Max(0, Math.Min(1, (point - StartPoint).DotProduct(d) / d.DotProduct(d)));
            return point.DistanceTo(StartPoint + t * d);
        }
    }
}
