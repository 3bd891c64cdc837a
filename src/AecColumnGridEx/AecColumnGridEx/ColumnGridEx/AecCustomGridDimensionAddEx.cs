/*
 * Adds rotated dimensions to a column grid in the current space. AddAllDimensions dimensions the
 * top end points of the grid's vertical lines and the left end points of its horizontal lines.
 * Each set gets a chain and an overall dimension further out. AddDimensionLines lets the user pick
 * lines one at a time and then a location, and it dimensions each picked line at its end nearer
 * that location. Both pass points in the grid's own coordinates to AddDimensionChain, which maps
 * them to world coordinates through the grid's Ecs and appends one dimension for each neighbouring
 * pair.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Aec.UiUtilities.Utilities;
using Autodesk.Aec.DatabaseServices;
using Autodesk.Aec.Structural.DatabaseServices;
using Autodesk.Aec.Geometry;
using Autodesk.Aec.ColumnGridEx;
using Autodesk.Aec.ColumnGridEx.CustomColumnGridCreate.UIElements;
using Autodesk.Aec;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace Autodesk.Aec.ColumnGridEx
{
    internal class AecCustomGridDimensionAddEx
    {
        // ADDGRIDDIMENSIONS: a chain of dimensions between the vertical lines above the grid and between the
        // horizontal lines left of it, each with an overall dimension further out, beyond the bubbles
        public static void AddAllDimensions()
        {
            ObjectId gridId = ObjectId.Null;
            // Cancelling the grid pick ends the command before any transaction is opened.
            if (Module1.PickGridIdRepeatedly(ref gridId) != PromptStatus.OK)
            {
                return;
            }
            Document doc = Application.DocumentManager.MdiActiveDocument;
            using (Transaction trans = doc.Database.TransactionManager.StartTransaction())
            {
                // The grid is only read; the new dimensions are separate entities appended to the
                // current space.
                ColumnGrid grid = (ColumnGrid)trans.GetObject(gridId, OpenMode.ForRead);
                GridCustomColumnEx gridEx = GridCustomColumnEx.CreateFrom(grid);
                // With a LabelExtension of 500, the chain sits 1000 above the highest top point
                // and the overall dimension sits 500 further out, at 1500.
                double offset = 2 * gridEx.LabelExtension;
                // Gives one point per vertical segment, at its top-extension edge node, in the
                // order the segments are returned; the chain dimensions those points pair by pair
                // in that order.
                List<Point3d> tops = gridEx.GetSegmentsOfVerticalDirection()
                    .Select(s => gridEx.GetEdgeNodeInPosition(s, TypeOfExtension.TopExtend).Point).ToList();
                List<Point3d> lefts = gridEx.GetSegmentsOfPlaneDirection()
                    .Select(s => gridEx.GetEdgeNodeInPosition(s, TypeOfExtension.LeftExtend).Point).ToList();
                // At least two points are needed; a single line produces no dimension.
                if (tops.Count > 1)
                {
                    // Only Y matters here, because AddDimensionChain projects each point onto the
                    // line through this point along X, so X = 0 is arbitrary.
                    Point3d above = new Point3d(0, tops.Max(p => p.Y) + offset, 0);
                    AddDimensionChain(trans, grid, tops, Vector3d.XAxis, above);
                    // The overall dimension joins the first and last points in list order.
                    AddDimensionChain(trans, grid, new List<Point3d> { tops[0], tops[tops.Count - 1] }, Vector3d.XAxis, above + Vector3d.YAxis * gridEx.LabelExtension);
                }
                if (lefts.Count > 1)
                {
                    // Mirrors the top case: the lowest X minus the offset fixes the dimension
                    // line, and Y is arbitrary.
                    Point3d left = new Point3d(lefts.Min(p => p.X) - offset, 0, 0);
                    AddDimensionChain(trans, grid, lefts, Vector3d.YAxis, left);
                    // The overall dimension is moved a further LabelExtension to the left of the
                    // chain.
                    AddDimensionChain(trans, grid, new List<Point3d> { lefts[0], lefts[lefts.Count - 1] }, Vector3d.YAxis, left - Vector3d.XAxis * gridEx.LabelExtension);
                }
                trans.Commit();
            }
        }

        // ADDGRIDDIMENSIONLINES: a chain of dimensions between picked parallel lines of a grid, on a line through a picked point
        public static void AddDimensionLines()
        {
            ObjectId gridId = ObjectId.Null;
            if (Module1.PickGridIdRepeatedly(ref gridId) != PromptStatus.OK)
            {
                return;
            }
            Document doc = Application.DocumentManager.MdiActiveDocument;
            List<GridCustomSegmentEx> picked = new List<GridCustomSegmentEx>();
            // Picking repeats until the prompt returns something other than OK: Cancel aborts the
            // whole command, while any other status, such as Enter at <done>, ends the picking.
            while (true)
            {
                GridCustomSegmentEx segment;
                PromptStatus status = AecCustomGridLabelEx.PickGridSegment("\nSelect a grid line to dimension <done>: ",
                    ref gridId, picked.FirstOrDefault(), out segment);
                if (status == PromptStatus.Cancel)
                {
                    return;
                }
                if (status != PromptStatus.OK)
                {
                    break;
                }
                // Segments are compared by id, so picking the same line twice adds it only once.
                if (!picked.Exists(s => s.Segment.Id == segment.Segment.Id))
                {
                    picked.Add(segment);
                }
            }
            // With fewer than two distinct lines there is nothing to measure between, so the
            // command stops with a message.
            if (picked.Count < 2)
            {
                doc.Editor.WriteMessage("\nSelect at least two grid lines to dimension.");
                return;
            }
            PromptPointResult location = doc.Editor.GetPoint(new PromptPointOptions("\nSpecify dimension line location: "));
            if (location.Status != PromptStatus.OK)
            {
                return;
            }
            // The chain follows the order given by sortSegmentByIndex, not the order in which the
            // lines were picked.
            picked.Sort(AecCustomGridLabelEx.sortSegmentByIndex);
            using (Transaction trans = doc.Database.TransactionManager.StartTransaction())
            {
                ColumnGrid grid = (ColumnGrid)trans.GetObject(gridId, OpenMode.ForRead);
                GridCustomColumnEx gridEx = GridCustomColumnEx.CreateFrom(grid);
                // The picked point is in the current UCS; the right-hand matrix maps it to world,
                // then the inverse Ecs maps it into grid coordinates, the same space as the node
                // points.
                Point3d onGrid = location.Value.TransformBy(grid.Ecs.Inverse() * doc.Editor.CurrentUserCoordinateSystem);
                // For each segment, the start or end node nearer the picked location is used; on a
                // tie the start node wins, because OrderBy is stable.
                List<Point3d> points = picked.Select(s => new[] { gridEx.GetStartNodeOnSegment(s.Segment), gridEx.GetEndNodeOnSegment(s.Segment) }
                    .OrderBy(n => n.Point.DistanceTo(onGrid)).First().Point).ToList();
                // The measuring direction comes from the first sorted segment alone: X if that
                // segment is a Y-axis line, otherwise Y.
                AddDimensionChain(trans, grid, points, picked[0].IsYAxis ? Vector3d.XAxis : Vector3d.YAxis, onGrid);
                trans.Commit();
            }
        }

        // rotated dimensions along the direction between each point and the next, on a dimension line through
        // linePoint; points, direction and linePoint are in the grid's own coordinates
        private static void AddDimensionChain(Transaction trans, ColumnGrid grid, List<Point3d> points, Vector3d direction, Point3d linePoint)
        {
            // The caller's transaction owns this write access and the new dimensions, and it is
            // the caller that commits them.
            BlockTableRecord space = (BlockTableRecord)trans.GetObject(grid.Database.CurrentSpaceId, OpenMode.ForWrite);
            Vector3d along = direction.TransformBy(grid.Ecs);
            // The angle is taken from the direction in world coordinates; with a grid rotated by
            // 30° and direction X, rotation is π/6.
            double rotation = Math.Atan2(along.Y, along.X);
            // n points give n − 1 dimensions, and fewer than two points give none.
            for (int i = 0; i + 1 < points.Count; i++)
            {
                // Projects points[i] onto the dimension line; for example, direction X, linePoint
                // (0,1000) and point (300,200) give (300,1000). This needs a unit direction, which
                // XAxis and YAxis are.
                Point3d onLine = linePoint + direction * (points[i] - linePoint).DotProduct(direction);
                // An empty text string makes the dimension show its measured value.
                RotatedDimension dimension = new RotatedDimension(rotation, points[i].TransformBy(grid.Ecs),
                    points[i + 1].TransformBy(grid.Ecs), onLine.TransformBy(grid.Ecs), "");
                space.AppendEntity(dimension);
                trans.AddNewlyCreatedDBObject(dimension, true);
            }
        }
    }
}
