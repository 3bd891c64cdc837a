using Autodesk.AutoCAD.Geometry;
using Autodesk.Aec.DatabaseServices;

namespace Autodesk.Aec.ColumnGridEx
{
    // the sides a grid line runs out to, on which its bubbles stand
    public enum TypeOfExtension
    {
        TopExtend,
        BottomExtend,
        LeftExtend,
        RightExtend,
        DoubleAllExtend,
        BothSideExtend,
        DoubleHExtend,
        RadialAllExtend
    }

    // a line of a custom grid: horizontal lines lie along the grid's X axis, vertical ones along its Y axis
    public class GridCustomSegmentEx
    {
        private readonly GridCustomColumnEx owner;

        /// <summary>
        /// A segment wrapped without its grid gets no owner and Index -1, which is no position
        /// among the grid's lines.
        /// </summary>
        public GridCustomSegmentEx(GridCustomSegment segment)
            : this(segment, null, -1)
        {
        }

        internal GridCustomSegmentEx(GridCustomSegment segment, GridCustomColumnEx owner, int index)
        {
            Segment = segment;
            this.owner = owner;
            Index = index;
        }

        public GridCustomSegment Segment { get; }

        // the position among the grid's lines of the same direction, from left or bottom
        public int Index { get; }

        public bool IsXAxis
        {
            // IsParallelTo also holds for opposite directions, so a line drawn right to left still
            // lies along X.
            get { return (Segment.EndPoint - Segment.StartPoint).IsParallelTo(Vector3d.XAxis); }
        }

        public bool IsYAxis
        {
            get { return (Segment.EndPoint - Segment.StartPoint).IsParallelTo(Vector3d.YAxis); }
        }

        public TypeOfExtension ExtendType
        {
            get
            {
                // Only three values come out: vertical lines give BothSideExtend, horizontal ones
                // DoubleHExtend, and any other angle RadialAllExtend.
                if (IsYAxis)
                {
                    return TypeOfExtension.BothSideExtend;
                }
                return IsXAxis ? TypeOfExtension.DoubleHExtend : TypeOfExtension.RadialAllExtend;
            }
        }

        public bool ExtendTypeMatched(TypeOfExtension side)
        {
            // Because ExtendType gives only those three values, top and bottom accept vertical
            // lines, left and right accept horizontal and slanted ones, and any other side needs
            // an exact match.
            switch (side)
            {
                case TypeOfExtension.TopExtend:
                case TypeOfExtension.BottomExtend:
                    return ExtendType == side || ExtendType == TypeOfExtension.DoubleAllExtend || ExtendType == TypeOfExtension.BothSideExtend;
                case TypeOfExtension.LeftExtend:
                case TypeOfExtension.RightExtend:
                    return ExtendType == side || ExtendType == TypeOfExtension.DoubleHExtend || ExtendType == TypeOfExtension.RadialAllExtend;
                default:
                    return ExtendType == side;
            }
        }

        // a sub line carries a sub label of the main line before it; the state is kept with the grid, so a line
        // made without its grid has nowhere to keep it and stays main
        public bool IsMainSegment
        {
            get { return null == owner || owner.IsMainSegment(Segment.Id); }
            set { owner?.SetMainSegment(Segment.Id, value); }
        }
    }
}
