/*
 * Wraps a ColumnGrid and keeps this plug-in's label settings as "key=value" strings in the grid's
 * XData under its own application name. Each typed property reads through GetSetting, which parses
 * the whole XData block again and falls back to GridConfiguration defaults for missing keys. Each
 * write goes through SetSetting, which rebuilds the block from the current settings. The class
 * also orders a grid's lines per direction, numbers them by position, and finds their end nodes
 * and edges. Label code such as CmdEditLabels relies on this ordering and numbering.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Aec.ColumnGridEx.CustomColumnGridCreate.UIElements;
using Autodesk.Aec.DatabaseServices;
using Autodesk.Aec.Structural.DatabaseServices;

namespace Autodesk.Aec.ColumnGridEx
{
    public enum GridSelectType
    {
        TopLevel
    }

    // a column grid with the label settings this plug-in keeps in its XData
    public class GridCustomColumnEx
    {
        /// <summary>
        /// This is the application name that leads this plug-in's XData block. ReadSettings reads
        /// only the entries after it, and SetSetting writes it first.
        /// </summary>
        private const String AppName = "AecColumnGridEx";
        /// <summary>
        /// Supplies every fallback value when a key is missing from the XData.
        /// </summary>
        private static readonly GridConfiguration Defaults = new GridConfiguration();

        protected internal GridCustomColumnEx(ColumnGrid grid)
        {
            Grid = grid;
        }

        public static GridCustomColumnEx CreateFrom(ColumnGrid grid)
        {
            // A grid counts as radial when any of its layout nodes is a Center node.
            bool radial = grid.CustomGrid.LayoutNodeIds.Any(id => grid.CustomGrid.CustomGridNode(id).NodeLocation == NodeLocationType.Center);
            return radial ? new GridCustomColumnRadialEx(grid) : new GridCustomColumnEx(grid);
        }

        public ColumnGrid Grid { get; }

        // whether the grid was made by this plug-in and carries its settings
        public bool IsEnhanced
        {
            // Any stored key counts. For example, a grid whose only setting is the SubSegments
            // list written by SetMainSegment is enhanced.
            get { return ReadSettings().Count > 0; }
        }

        public String LabelStyleName
        {
            get { return GetSetting("LabelStyleName", Defaults.LabelStyleName); }
            set { SetSetting("LabelStyleName", value); }
        }

        public double LabelExtension
        {
            get { return GetNumber("LabelExtension", Defaults.LabelExtension); }
            // Numbers are stored with the round-trip format in the invariant culture, so 1.5 is
            // stored as "1.5" on every machine and GetNumber reads back the same double.
            set { SetSetting("LabelExtension", Format(value)); }
        }

        public double GridLineExtension
        {
            get { return GetNumber("GridLineExtension", Defaults.GridLineExtension); }
            set { SetSetting("GridLineExtension", Format(value)); }
        }

        public LabelSortingStyle XLabelSortStyle
        {
            get { return GetSortStyle("XLabelSortStyle", Defaults.XSortStyle); }
            // The enum is stored by name and read back with Enum.Parse.
            set { SetSetting("XLabelSortStyle", value.ToString()); }
        }

        public LabelSortingStyle YLabelSortStyle
        {
            get { return GetSortStyle("YLabelSortStyle", Defaults.YSortStyle); }
            set { SetSetting("YLabelSortStyle", value.ToString()); }
        }

        public bool IsMainBeforeSub
        {
            get { return GetFlag("IsMainBeforeSub", Defaults.IsMainBeforeSub); }
            // Flags are stored as "True" or "False" and read back with Boolean.Parse.
            set { SetSetting("IsMainBeforeSub", value.ToString()); }
        }

        public String SkipCharacters
        {
            get { return GetSetting("SkipCharacters", Defaults.SkipCharacters); }
            set { SetSetting("SkipCharacters", value); }
        }

        public String SplitChar
        {
            get { return GetSetting("SplitChar", Defaults.SplitChar); }
            set { SetSetting("SplitChar", value); }
        }

        // the start labels as typed, prefix before a comma: "P,A"
        public String StartLabelStringX
        {
            get { return GetSetting("StartLabelX", Defaults.StartLabelX); }
            set { SetSetting("StartLabelX", value); }
        }

        public String StartLabelStringY
        {
            get { return GetSetting("StartLabelY", Defaults.StartLabelY); }
            set { SetSetting("StartLabelY", value); }
        }

        public bool AddLabelOnTop
        {
            get { return GetFlag("AddLabelOnTop", Defaults.AddLabelOnTop); }
            set { SetSetting("AddLabelOnTop", value.ToString()); }
        }

        public bool AddLabelOnBottom
        {
            get { return GetFlag("AddLabelOnBottom", Defaults.AddLabelOnBottom); }
            set { SetSetting("AddLabelOnBottom", value.ToString()); }
        }

        public bool AddLabelOnLeft
        {
            get { return GetFlag("AddLabelOnLeft", Defaults.AddLabelOnLeft); }
            set { SetSetting("AddLabelOnLeft", value.ToString()); }
        }

        public bool AddLabelOnRight
        {
            get { return GetFlag("AddLabelOnRight", Defaults.AddLabelOnRight); }
            set { SetSetting("AddLabelOnRight", value.ToString()); }
        }

        public CustomConfigure GetCustomSettings()
        {
            return GridConfiguration.ReadFrom(this).CustomSetting;
        }

        internal bool IsMainSegment(int segmentId)
        {
            return !SubSegmentIds().Contains(segmentId.ToString());
        }

        internal void SetMainSegment(int segmentId, bool isMain)
        {
            // The id is removed first, so re-marking a line never duplicates it, and marking a
            // line main simply leaves it out.
            List<String> ids = SubSegmentIds().Where(id => id != segmentId.ToString()).ToList();
            if (!isMain)
            {
                ids.Add(segmentId.ToString());
            }
            SetSetting("SubSegments", String.Join(",", ids));
        }

        private String[] SubSegmentIds()
        {
            // A missing key gives an empty list, so every line is main.
            return GetSetting("SubSegments", "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
        }

        // vertical lines, left to right
        public GridCustomSegmentEx[] GetSegmentsOfVerticalDirection()
        {
            // IsYAxis lines run vertically and are ordered by the X of their start points. The
            // resulting index is what CmdEditLabels uses to step through neighbouring lines.
            return GetSegments(s => s.IsYAxis, p => p.X);
        }

        // horizontal lines, bottom to top
        public GridCustomSegmentEx[] GetSegmentsOfPlaneDirection()
        {
            return GetSegments(s => s.IsXAxis, p => p.Y);
        }

        private GridCustomSegmentEx[] GetSegments(Func<GridCustomSegmentEx, bool> inDirection, Func<Point3d, double> position)
        {
            // Lines are first wrapped without the grid only to filter and sort them, then wrapped
            // again with this grid and their position index. OrderBy is stable, so lines at equal
            // positions keep the grid's own order.
            return Grid.CustomGrid.SegmentIds.Select(id => new GridCustomSegmentEx(GetSegmentFromId(id)))
                .Where(inDirection).OrderBy(s => position(s.Segment.StartPoint))
                .Select((s, i) => new GridCustomSegmentEx(s.Segment, this, i)).ToArray();
        }

        // the horizontal or vertical line nearest to a point of the drawing
        public GridCustomSegmentEx GetNearestSegment(Point3d point)
        {
            // Segment points are in grid coordinates, so the world point is mapped in by the
            // inverse ECS. The nearest bounded segment of either direction wins, and a grid with
            // no lines gives null.
            Point3d onGrid = point.TransformBy(Grid.Ecs.Inverse());
            return GetSegmentsOfVerticalDirection().Concat(GetSegmentsOfPlaneDirection())
                .OrderBy(s => new LineSegment3d(s.Segment.StartPoint, s.Segment.EndPoint).GetDistanceTo(onGrid)).FirstOrDefault();
        }

        public GridCustomSegment GetSegmentFromId(int id)
        {
            return Grid.CustomGrid.CustomGridSegment(id);
        }

        private IEnumerable<GridCustomNode> GetNodesOnSegment(GridCustomSegment segment)
        {
            // Each call scans every layout node of the grid.
            return Grid.CustomGrid.LayoutNodeIds.Select(id => Grid.CustomGrid.CustomGridNode(id)).Where(n => n.SegmentId == segment.Id);
        }

        public GridCustomNode GetStartNodeOnSegment(GridCustomSegment segment)
        {
            // Any node that is not an End node counts as the start node, and the result is null
            // when the line has none.
            return GetNodesOnSegment(segment).FirstOrDefault(n => n.NodeLocation != NodeLocationType.End);
        }

        public GridCustomNode GetEndNodeOnSegment(GridCustomSegment segment)
        {
            return GetNodesOnSegment(segment).FirstOrDefault(n => n.NodeLocation == NodeLocationType.End);
        }

        // the end node of a line that lies on the given side of the grid
        public GridCustomNode GetEdgeNodeInPosition(GridCustomSegmentEx segmentEx, TypeOfExtension position)
        {
            // Edges are found from coordinates: top is the largest Y and left the smallest X. An
            // empty line or an unlisted side gives null.
            List<GridCustomNode> nodes = GetNodesOnSegment(segmentEx.Segment).ToList();
            switch (position)
            {
                case TypeOfExtension.TopExtend:
                    return nodes.OrderBy(n => n.Point.Y).LastOrDefault();
                case TypeOfExtension.BottomExtend:
                    return nodes.OrderBy(n => n.Point.Y).FirstOrDefault();
                case TypeOfExtension.LeftExtend:
                    return nodes.OrderBy(n => n.Point.X).FirstOrDefault();
                case TypeOfExtension.RightExtend:
                    return nodes.OrderBy(n => n.Point.X).LastOrDefault();
                default:
                    return null;
            }
        }

        // whether the grid's settings put a bubble on the start (or end) node of a line
        public bool CanConfigAddLabelOnNode(GridCustomSegmentEx segmentEx, bool isStartNode)
        {
            GridCustomNode node = isStartNode ? GetStartNodeOnSegment(segmentEx.Segment) : GetEndNodeOnSegment(segmentEx.Segment);
            TypeOfExtension side;
            if (segmentEx.IsYAxis)
            {
                // On a vertical line the topmost node is the top side and any other node the
                // bottom side; horizontal lines use left and right the same way.
                side = node == GetEdgeNodeInPosition(segmentEx, TypeOfExtension.TopExtend) ? TypeOfExtension.TopExtend : TypeOfExtension.BottomExtend;
            }
            else
            {
                side = node == GetEdgeNodeInPosition(segmentEx, TypeOfExtension.LeftExtend) ? TypeOfExtension.LeftExtend : TypeOfExtension.RightExtend;
            }
            // The decision itself comes from the grid's custom settings together with the line's
            // ExtendType.
            return AecCustomGridLabelEx.isAddNodeOnSide(GetCustomSettings(), side, segmentEx.ExtendType);
        }

        private static String Format(double value)
        {
            return value.ToString("R", CultureInfo.InvariantCulture);
        }

        private double GetNumber(String key, double defaultValue)
        {
            // The stored text is parsed in the invariant culture to match Format.
            return Double.Parse(GetSetting(key, Format(defaultValue)), CultureInfo.InvariantCulture);
        }

        private bool GetFlag(String key, bool defaultValue)
        {
            return Boolean.Parse(GetSetting(key, defaultValue.ToString()));
        }

        private LabelSortingStyle GetSortStyle(String key, LabelSortingStyle defaultValue)
        {
            return (LabelSortingStyle)Enum.Parse(typeof(LabelSortingStyle), GetSetting(key, defaultValue.ToString()));
        }

        private Dictionary<String, String> ReadSettings()
        {
            var settings = new Dictionary<String, String>();
            // A grid without XData has no settings, so every getter returns its default.
            TypedValue[] values = null == Grid.XData ? new TypedValue[0] : Grid.XData.AsArray();
            // the XData holds one block for each application, each led by its name: read this plug-in's alone
            String app = null;
            foreach (TypedValue value in values)
            {
                // An application name entry starts a new block, and the values after it belong to
                // that application until the next name.
                if (value.TypeCode == (int)DxfCode.ExtendedDataRegAppName)
                {
                    app = (String)value.Value;
                }
                else if (AppName.Equals(app))
                {
                    String setting = (String)value.Value;
                    // The entry is split at the first '=', so a value may itself contain '='. For
                    // example, "SplitChar==" gives the value "=". A later duplicate key overwrites
                    // an earlier one.
                    int at = setting.IndexOf('=');
                    settings[setting.Substring(0, at)] = setting.Substring(at + 1);
                }
            }
            return settings;
        }

        private String GetSetting(String key, String defaultValue)
        {
            String value;
            // Every getter reads and parses the XData again, so it always sees the latest write.
            return ReadSettings().TryGetValue(key, out value) ? value : defaultValue;
        }

        private void SetSetting(String key, String value)
        {
            // This is a read-modify-write: the whole block is rebuilt from the stored settings
            // plus the changed key.
            Dictionary<String, String> settings = ReadSettings();
            settings[key] = value;
            var values = new List<TypedValue> { new TypedValue((int)DxfCode.ExtendedDataRegAppName, AppName) };
            values.AddRange(settings.Select(s => new TypedValue((int)DxfCode.ExtendedDataAsciiString, s.Key + "=" + s.Value)));
            // Assigning XData needs the grid opened for write, as ForceAddAllLabels and
            // CmdEditLabels open it.
            Grid.XData = new ResultBuffer(values.ToArray());
        }
    }

    // a grid with a radial centre node
    public class GridCustomColumnRadialEx : GridCustomColumnEx
    {
        protected internal GridCustomColumnRadialEx(ColumnGrid grid)
            : base(grid)
        {
        }
    }
}
