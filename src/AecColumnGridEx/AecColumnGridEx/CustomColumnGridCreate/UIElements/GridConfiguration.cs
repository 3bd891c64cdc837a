/*
 * Holds what the grid dialog edits: the bays of each direction as spacing lists, the label
 * settings, the placing rotation and the per-line label collections. ReadFrom turns an existing
 * grid's line positions into spacings. UpdateGridLines turns the spacings back into positions and
 * fits the grid's segments to them, and UpdateGridAttributes copies the label settings onto the
 * grid. CreateColumnGridByConfiguration runs both update steps on a new grid. CustomSetting parses
 * the start-label texts into LabelInfo values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Aec.Structural.DatabaseServices;

namespace Autodesk.Aec.ColumnGridEx.CustomColumnGridCreate.UIElements
{
    // the labels of each line, edited with the grid
    public interface IGridEditable
    {
        ArbitraryLabelInfoCollection ArbitraryLabelsOfXDirection { get; set; }
        ArbitraryLabelInfoCollection ArbitraryLabelsOfYDirection { get; set; }
    }

    // what the configuration dialog sets: the bays of the grid and its label settings
    public class GridConfiguration : IGridEditable
    {
        /// <summary>
        /// three bays of 6000 give four vertical lines; two bays give three horizontal lines
        /// </summary>
        public List<double> XSpacings { get; set; } = new List<double> { 6000, 6000, 6000 };
        public List<double> YSpacings { get; set; } = new List<double> { 6000, 6000 };
        /// <summary>
        /// a start label may carry a prefix in the "P,A" form that ParseWithPrefix reads
        /// </summary>
        public String StartLabelX { get; set; } = "A";
        public String StartLabelY { get; set; } = "1";
        public double GridLineExtension { get; set; } = SystemDefaultGridLineSetting.GridLineExtension;
        public double LabelExtension { get; set; } = SystemDefaultGridLineSetting.LabelExtension;
        public bool AddLabelOnTop { get; set; } = true;
        public bool AddLabelOnBottom { get; set; } = true;
        public bool AddLabelOnLeft { get; set; } = true;
        public bool AddLabelOnRight { get; set; } = true;
        public String SkipCharacters { get; set; } = "I,O";
        public String SplitChar { get; set; } = ".";
        public bool IsMainBeforeSub { get; set; } = true;
        public LabelSortingStyle XSortStyle { get; set; } = LabelSortingStyle.Ascending;
        public LabelSortingStyle YSortStyle { get; set; } = LabelSortingStyle.Ascending;
        public String LabelStyleName { get; set; } = SystemDefaultGridLineSetting.LabelStyleName;

        // the angle in degrees the grids are placed at, kept from one placed grid to the next
        public double Rotation { get; set; }

        /// <summary>
        /// the form reads these in edit mode, so in that mode they must be set before the dialog is
        /// shown
        /// </summary>
        public ArbitraryLabelInfoCollection ArbitraryLabelsOfXDirection { get; set; }
        public ArbitraryLabelInfoCollection ArbitraryLabelsOfYDirection { get; set; }

        public CustomConfigure CustomSetting
        {
            get
            {
                // Parse and ParseWithPrefix do not use the sort style, so one collection built
                // with the X sort style can parse both start labels; for example, "P,A" gives main
                // label A with prefix P
                StandardLabelInfoCollection labels = new StandardLabelInfoCollection(IsMainBeforeSub,
                    StandardLabelInfoCollection.ToCharArray(SkipCharacters), SplitChar, XSortStyle);
                return new CustomConfigure
                {
                    LabelStyleName = LabelStyleName,
                    StartLabelX = labels.ParseWithPrefix(StartLabelX),
                    StartLabelY = labels.ParseWithPrefix(StartLabelY),
                    LabelExtension = LabelExtension,
                    GridLineExtension = GridLineExtension,
                    AddLabelOnTop = AddLabelOnTop,
                    AddLabelOnBottom = AddLabelOnBottom,
                    AddLabelOnLeft = AddLabelOnLeft,
                    AddLabelOnRight = AddLabelOnRight
                };
            }
        }

        // the grid's spacings and settings, the inverse of CreateColumnGridByConfiguration
        public static GridConfiguration ReadFrom(GridCustomColumnEx gridEx)
        {
            // positions are taken from the segments' start points, in the order the grid returns
            // them, and turned into spacings
            return new GridConfiguration
            {
                XSpacings = Spacings(gridEx.GetSegmentsOfVerticalDirection().Select(s => s.Segment.StartPoint.X).ToList()),
                YSpacings = Spacings(gridEx.GetSegmentsOfPlaneDirection().Select(s => s.Segment.StartPoint.Y).ToList()),
                StartLabelX = gridEx.StartLabelStringX,
                StartLabelY = gridEx.StartLabelStringY,
                GridLineExtension = gridEx.GridLineExtension,
                LabelExtension = gridEx.LabelExtension,
                AddLabelOnTop = gridEx.AddLabelOnTop,
                AddLabelOnBottom = gridEx.AddLabelOnBottom,
                AddLabelOnLeft = gridEx.AddLabelOnLeft,
                AddLabelOnRight = gridEx.AddLabelOnRight,
                SkipCharacters = gridEx.SkipCharacters,
                SplitChar = gridEx.SplitChar,
                IsMainBeforeSub = gridEx.IsMainBeforeSub,
                XSortStyle = gridEx.XLabelSortStyle,
                YSortStyle = gridEx.YLabelSortStyle,
                LabelStyleName = gridEx.LabelStyleName
            };
        }

        private static List<double> Spacings(List<double> positions)
        {
            // element i is position i+1 minus position i; for example, positions 0, 6000 and 13000
            // give 6000 and 7000, and one line or none gives an empty list
            return positions.Skip(1).Select((p, i) => p - positions[i]).ToList();
        }

        // a new grid, not yet in the drawing, with its lower-left crossing at the origin
        public ColumnGrid CreateColumnGridByConfiguration()
        {
            // the grid is not added to any database here; the jig adds it when a point is picked
            ColumnGrid grid = new ColumnGrid();
            GridCustomColumnEx gridEx = GridCustomColumnEx.CreateFrom(grid);
            UpdateGridLines(gridEx);
            UpdateGridAttributes(gridEx);
            return grid;
        }

        // moves, adds and removes the grid's lines to match the spacings, each line running past the outermost
        // crossing lines by the grid line extension; the first line of each direction stays where it is
        public void UpdateGridLines(GridCustomColumnEx gridEx)
        {
            GridCustomSegmentEx[] xLines = gridEx.GetSegmentsOfVerticalDirection();
            GridCustomSegmentEx[] yLines = gridEx.GetSegmentsOfPlaneDirection();
            // each direction starts at its existing first line, or at 0 for a grid without lines;
            // for example, a first line at 1000 with spacings 6000 and 6000 gives 1000, 7000 and
            // 13000
            List<double> xs = Positions(xLines.Length > 0 ? xLines[0].Segment.StartPoint.X : 0, XSpacings);
            List<double> ys = Positions(yLines.Length > 0 ? yLines[0].Segment.StartPoint.Y : 0, YSpacings);
            // with horizontal lines at 0 and 12000 and an extension of 1000, the vertical lines
            // run from -1000 to 13000; the horizontal lines use the x positions in the same way
            double bottom = ys[0] - GridLineExtension, top = ys[ys.Count - 1] + GridLineExtension;
            double left = xs[0] - GridLineExtension, right = xs[xs.Count - 1] + GridLineExtension;
            // the vertical lines are fitted to the new ends before the horizontal lines, and each
            // direction is fitted on its own
            FitLines(gridEx, xLines, xs.Select(x => new LineSegment3d(new Point3d(x, bottom, 0), new Point3d(x, top, 0))).ToList());
            FitLines(gridEx, yLines, ys.Select(y => new LineSegment3d(new Point3d(left, y, 0), new Point3d(right, y, 0))).ToList());
        }

        /// <summary>
        /// gives one more position than there are spacings, so an empty spacing list still gives a
        /// single line
        /// </summary>
        private static List<double> Positions(double first, List<double> spacings)
        {
            List<double> positions = new List<double> { first };
            foreach (double spacing in spacings)
            {
                positions.Add(positions[positions.Count - 1] + spacing);
            }
            return positions;
        }

        /// <summary>
        /// pairs existing lines with wanted lines by index: surplus lines are removed, missing ones
        /// are added, and the rest are moved to their new ends
        /// </summary>
        private static void FitLines(GridCustomColumnEx gridEx, GridCustomSegmentEx[] lines, List<LineSegment3d> wanted)
        {
            for (int i = 0; i < Math.Max(lines.Length, wanted.Count); i++)
            {
                if (i >= wanted.Count)
                {
                    // the bubbles on both end nodes are removed first, while the segment is still
                    // there to find its nodes by
                    AecCustomGridLabelEx.RemoveBubbleOnNode(gridEx.Grid, gridEx.GetStartNodeOnSegment(lines[i].Segment));
                    AecCustomGridLabelEx.RemoveBubbleOnNode(gridEx.Grid, gridEx.GetEndNodeOnSegment(lines[i].Segment));
                    gridEx.Grid.CustomGrid.RemoveSegment(lines[i].Segment.Id);
                }
                else if (i >= lines.Length)
                {
                    // this adds only the segment; no bubble is added for it here
                    gridEx.Grid.CustomGrid.AddSegment(wanted[i].StartPoint, wanted[i].EndPoint);
                }
                else
                {
                    // moving a kept segment keeps its identity, so what is attached to it stays
                    // with the same line
                    lines[i].Segment.StartPoint = wanted[i].StartPoint;
                    lines[i].Segment.EndPoint = wanted[i].EndPoint;
                }
            }
        }

        // stores the label settings with the grid
        public void UpdateGridAttributes(GridCustomColumnEx gridEx)
        {
            // copies each label setting onto the grid; the spacings and the rotation are not
            // stored here
            gridEx.LabelStyleName = LabelStyleName;
            gridEx.StartLabelStringX = StartLabelX;
            gridEx.StartLabelStringY = StartLabelY;
            gridEx.GridLineExtension = GridLineExtension;
            gridEx.LabelExtension = LabelExtension;
            gridEx.AddLabelOnTop = AddLabelOnTop;
            gridEx.AddLabelOnBottom = AddLabelOnBottom;
            gridEx.AddLabelOnLeft = AddLabelOnLeft;
            gridEx.AddLabelOnRight = AddLabelOnRight;
            gridEx.SkipCharacters = SkipCharacters;
            gridEx.SplitChar = SplitChar;
            gridEx.IsMainBeforeSub = IsMainBeforeSub;
            gridEx.XLabelSortStyle = XSortStyle;
            gridEx.YLabelSortStyle = YSortStyle;
        }
    }
}
