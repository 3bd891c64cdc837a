// Stand-in for AutoCAD Architecture: its column grid, custom grid geometry, multi-view blocks and dialog helper.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Aec.DatabaseServices;
using Autodesk.Aec.Geometry;

namespace Autodesk.Aec.DatabaseServices
{
    public enum NodeLocationType { Start, End, Center }

    // a line of a custom grid, in the grid's own coordinates
    public sealed class GridCustomSegment
    {
        internal GridCustomSegment(int id, Point3d start, Point3d end)
        {
            Id = id;
            StartPoint = start;
            EndPoint = end;
        }

        public int Id { get; }
        public Point3d StartPoint { get; set; }
        public Point3d EndPoint { get; set; }
    }

    // a layout node of a custom grid: an end of one of its lines
    public sealed class GridCustomNode
    {
        private readonly GridCustomSegment segment;

        internal GridCustomNode(int id, GridCustomSegment segment, NodeLocationType location)
        {
            NodeId = id;
            this.segment = segment;
            NodeLocation = location;
        }

        public int NodeId { get; }
        public int SegmentId => segment.Id;
        public NodeLocationType NodeLocation { get; }
        public Point3d Point => NodeLocation == NodeLocationType.End ? segment.EndPoint : segment.StartPoint;
    }

    public class DictionaryRecord : DBObject
    {
        public string Name { get; internal set; }
    }

    public class MultiViewBlockDefinition : DictionaryRecord { }

    public sealed class DictionaryMultiViewBlockDefinition
    {
        private readonly Database database;

        public DictionaryMultiViewBlockDefinition(Database database)
        {
            this.database = database;
        }

        public ObjectIdCollection Records
        {
            get
            {
                var records = new ObjectIdCollection();
                foreach (DBObject record in database.MultiViewBlockDefinitions.Where(r => !r.IsErased))
                    records.Add(record.ObjectId);
                return records;
            }
        }

        public ObjectId AddNewRecord(string name, DictionaryRecord record)
        {
            record.Name = name;
            database.MultiViewBlockDefinitions.Add(record);
            return database.Add(record);
        }
    }

    // ties a bubble to a layout node of a column grid, standing off the node by the leader extension
    public sealed class AnchorBubbleToColumnGrid
    {
        public ObjectId GridId { get; set; }
        public int NodeId { get; set; }
        public double LeaderExtension { get; set; }
    }

    public sealed class MultiViewBlockReference : Entity
    {
        private readonly Dictionary<string, string> attributes = new Dictionary<string, string>();

        public ObjectId StyleId { get; set; }
        public Point3d Location { get; set; }
        public AnchorBubbleToColumnGrid Anchor { get; set; }

        public string GetAttributeValue(string tag)
        {
            return attributes.TryGetValue(tag, out string value) ? value : "";
        }

        public void SetAttributeValue(string tag, string value)
        {
            attributes[tag] = value;
        }

        internal override double PickDistance(Point3d point) => point.DistanceTo(Location);

        internal override void List(TextWriter writer)
        {
            writer.WriteLine("  style {0}, location {1}", StyleId.IsNull ? "" : ((DictionaryRecord)StyleId.Object).Name, Location);
            if (Anchor != null)
                writer.WriteLine("  anchored to grid {0:X} node {1}, leader extension {2:0.####}", Anchor.GridId.Handle, Anchor.NodeId, Anchor.LeaderExtension);
            writer.WriteLine("  attributes {0}", string.Join(" ", attributes.Select(a => a.Key + "=" + a.Value)));
        }
    }
}

namespace Autodesk.Aec.Geometry
{
    // the lines and layout nodes of a custom grid
    public sealed class CustomGrid
    {
        private readonly List<GridCustomSegment> segments = new List<GridCustomSegment>();
        private readonly List<GridCustomNode> nodes = new List<GridCustomNode>();
        private int nextId = 1;

        public IntegerCollection SegmentIds => Collect(segments.Select(s => s.Id));

        public IntegerCollection LayoutNodeIds => Collect(nodes.Select(n => n.NodeId));

        private static IntegerCollection Collect(IEnumerable<int> ids)
        {
            var collection = new IntegerCollection();
            foreach (int id in ids)
                collection.Add(id);
            return collection;
        }

        public GridCustomSegment CustomGridSegment(int id) => segments.FirstOrDefault(s => s.Id == id);

        public GridCustomNode CustomGridNode(int id) => nodes.FirstOrDefault(n => n.NodeId == id);

        // adds a line with a layout node at each end and returns its id
        public int AddSegment(Point3d start, Point3d end)
        {
            var segment = new GridCustomSegment(nextId++, start, end);
            segments.Add(segment);
            nodes.Add(new GridCustomNode(nextId++, segment, NodeLocationType.Start));
            nodes.Add(new GridCustomNode(nextId++, segment, NodeLocationType.End));
            return segment.Id;
        }

        public void RemoveSegment(int id)
        {
            segments.RemoveAll(s => s.Id == id);
            nodes.RemoveAll(n => n.SegmentId == id);
        }
    }
}

namespace Autodesk.Aec.Structural.DatabaseServices
{
    public sealed class ColumnGrid : Entity
    {
        public CustomGrid CustomGrid { get; } = new CustomGrid();

        // from the grid's own coordinates to the drawing's
        public Matrix3d Ecs { get; private set; } = Matrix3d.Identity;

        public void TransformBy(Matrix3d transform)
        {
            Ecs = transform * Ecs;
        }

        private IEnumerable<GridCustomSegment> Segments => CustomGrid.SegmentIds.Select(CustomGrid.CustomGridSegment);

        internal override double PickDistance(Point3d point)
        {
            return Segments.Select(s => new LineSegment3d(s.StartPoint.TransformBy(Ecs), s.EndPoint.TransformBy(Ecs)).GetDistanceTo(point))
                .DefaultIfEmpty(double.MaxValue).Min();
        }

        internal override void List(TextWriter writer)
        {
            foreach (GridCustomSegment s in Segments)
                writer.WriteLine("  line {0}: {1} to {2}", s.Id, s.StartPoint.TransformBy(Ecs), s.EndPoint.TransformBy(Ecs));
            foreach (GridCustomNode n in CustomGrid.LayoutNodeIds.Select(CustomGrid.CustomGridNode))
                writer.WriteLine("  node {0}: line {1}, {2}, {3}", n.NodeId, n.SegmentId, n.NodeLocation, n.Point.TransformBy(Ecs));
        }
    }
}

namespace Autodesk.Aec.UiUtilities.Utilities
{
    public static class FormExtensions
    {
        // shows a dialog modally over the host's window
        public static DialogResult ShowDialogAcad(this Form form)
        {
            return form.ShowDialog();
        }
    }
}
