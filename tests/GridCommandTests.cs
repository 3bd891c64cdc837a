/*
 * runs each command on a grid just placed by ADDCOLUMNGRID and checks what it leaves in the
 * drawing: bubble labels on each side, the grid's segments and layout nodes, and the measurements
 * and places of the dimensions made. Picks are world points on the grid's lines, such as 6000,2500
 * on the second vertical line. Several cases repeat them under the turned user coordinate system,
 * to show that typed points are converted before they are matched to lines.
 */
using System.Linq;
using System.Windows.Forms;
using Autodesk.Aec.DatabaseServices;
using Autodesk.Aec.Structural.DatabaseServices;
using Autodesk.AutoCAD.DatabaseServices;
using Xunit;
using static AecColumnGridEx.Tests.HostSession;

namespace AecColumnGridEx.Tests
{
    // the commands that work on a grid made by ADDCOLUMNGRID with X spacings 6000,6000,8000 and Y 5000,5000 at 0,0:
    // vertical lines at x = 0, 6000, 12000, 20000, horizontal ones at y = 0, 5000, 10000
    public class GridCommandTests
    {
        // a user coordinate system at 1000,0 turned by 90 degrees: the world point x,y is typed as y,1000-x
        private static readonly string[] UserCoordinates = { "UCS", "1000,0", "90" };

        /// <summary>
        /// queues a fill for the ADDCOLUMNGRID dialog only, so a dialog opened by the later lines
        /// is cancelled; the command-line output is returned for message checks.
        /// </summary>
        private static string RunOnGrid(params string[] lines)
        {
            FillDialogs(Grid("6000,6000,8000", "5000,5000"));
            return Run(AddGrid.Concat(lines).ToArray());
        }

        [Fact]
        public void ModifyAddsALineAndAppliesTheEditedLabels()
        {
            // two fills: the first for ADDCOLUMNGRID, the second for the dialog MODIFYCOLUMNGRID
            // opens after the pick at 6000,2500.
            FillDialogs(Grid("6000,6000,8000", "5000,5000"), form =>
            {
                // a fourth bay of 4000 adds a vertical line at x = 24000, labelled E by the
                // sequence.
                Find<TextBox>(form, "xSpacings").Text = "6000,6000,8000,4000";
                DataGridView xLabels = Find<DataGridView>(form, "xLabels");
                // row 1 is the second vertical line; the asserts show cell 1 feeding its top
                // bubble and cell 2, left blank, removing its bottom one.
                xLabels.Rows[1].Cells[1].Value = "B1";
                xLabels.Rows[1].Cells[2].Value = "";
                Click(form, "ok");
            });
            Run(AddGrid.Concat(new[] { "MODIFYCOLUMNGRID", "6000,2500" }).ToArray());

            Assert.Equal("A B1 C D E", TopLabels());
            Assert.Equal("A C D E", BottomLabels());
            Assert.Equal("1 2 3", LeftLabels());
            // the horizontal lines now reach x = 25000, so their right bubbles lie beyond it.
            Assert.Equal("1 2 3", Labels(p => p.X > 25000, p => p.Y));
            Assert.Equal(24000, Entities<MultiViewBlockReference>().Where(b => b.GetAttributeValue("LABEL") == "E").Select(b => b.Location.X).Distinct().Single());

            // another application's XData after the plug-in's settings is passed over
            FillDialogs(Grid("6000,6000,8000", "5000,5000"), form =>
            {
                ColumnGrid grid = Entities<ColumnGrid>().Single();
                grid.XData = new ResultBuffer(grid.XData.AsArray().Concat(new[] { new TypedValue(1001, "OTHERAPP"),
                    new TypedValue(1000, "no setting"), new TypedValue(1040, 2.5) }).ToArray());
                Find<TextBox>(form, "xSpacings").Text = "6000";
                Click(form, "ok");
            });
            Run(AddGrid.Concat(new[] { "MODIFYCOLUMNGRID", "6000,2500" }).ToArray());
            // with one 6000 bay the right bubbles of the three horizontal lines stand at x = 8000,
            // and they keep the labels 1 2 3 although another group follows the settings in the
            // XData.
            Assert.Equal("1 2 3", Labels(p => p.X == 8000, p => p.Y));
        }

        [Fact]
        public void ModifyRemovesLinesWithTheirBubblesAndCancelLeavesTheGrid()
        {
            // three fills: the grid, a first modify down to one 6000 bay, and a second modify
            // cancelled after typing three bays.
            FillDialogs(Grid("6000,6000,8000", "5000,5000"), Grid("6000", "5000,5000"), form =>
            {
                Find<TextBox>(form, "xSpacings").Text = "1000,1000,1000";
                Click(form, "cancel");
            });
            Run(AddGrid.Concat(new[] { "MODIFYCOLUMNGRID", "6000,2500", "MODIFYCOLUMNGRID", "6000,2500" }).ToArray());

            // 5 segments are the 2 vertical and 3 horizontal lines left by the first modify, and
            // the cancelled 1000,1000,1000 changed nothing.
            Assert.Equal(5, Entities<ColumnGrid>().Single().CustomGrid.SegmentIds.Count);
            Assert.Equal("A B", TopLabels());
            // with one 6000 bay the right bubbles lie beyond x = 7000.
            Assert.Equal("1 2 3", Labels(p => p.X > 7000, p => p.Y));
        }

        [Fact]
        public void EditRelabelsTheRunFromTheTypedLabelAndRefusesACrossingLine()
        {
            // picks the line at x = 6000, then the horizontal line at y = 5000, which is refused,
            // then the line at x = 20000, and types K: the lines from 6000 to 20000 become K L M
            // at both ends while the horizontal labels stay.
            string output = RunOnGrid("EDITGRIDLABELS", "6000,2500", "3000,5000", "20000,2500", "K");

            Assert.Contains("not parallel to the first one", output);
            Assert.Equal("A K L M", TopLabels());
            Assert.Equal("A K L M", BottomLabels());
            Assert.Equal("1 2 3", LeftLabels());

            // under the UCS, 2500,-5000 is world 6000,2500 and 2500,-19000 is world 20000,2500, so
            // the same lines are relabelled.
            RunOnGrid(UserCoordinates.Concat(new[] { "EDITGRIDLABELS", "2500,-5000", "2500,-19000", "K" }).ToArray());
            Assert.Equal("A K L M", TopLabels());
        }

        [Fact]
        public void ATypedSubLabelMakesASubLineThatLaterLabelsFollowAndKeep()
        {
            // the empty answer ends the picks after one line; typing B.1 for the line at 12000
            // makes it a sub line of B, and relabelling B as K carries it along as K.1 while D
            // after it stays.
            RunOnGrid("EDITGRIDLABELS", "12000,2500", "", "B.1", "EDITGRIDLABELS", "6000,2500", "", "K");
            Assert.Equal("A K K.1 D", TopLabels());

            // ADDGRIDLABELS renumbers the standard run but keeps the sub line, so the line at
            // 20000 turns from D back to C.
            RunOnGrid("EDITGRIDLABELS", "12000,2500", "", "B.1", "ADDGRIDLABELS", "6000,2500");
            Assert.Equal("A B B.1 C", TopLabels());
            Assert.Equal("A B B.1 C", BottomLabels());
        }

        [Fact]
        public void AddLabelsPutsTheSequenceBackOncePerLineEnd()
        {
            // the pick at 3000,2500 lies inside a bay, and that command is cancelled; the last
            // ADDGRIDLABELS puts K L M back to B C D.
            RunOnGrid("EDITGRIDLABELS", "6000,2500", "20000,2500", "K", "ADDGRIDLABELS", "3000,2500", "*Cancel*",
                "ADDGRIDLABELS", "6000,2500");

            Assert.Equal("A B C D", TopLabels());
            Assert.Equal("A B C D", BottomLabels());
            Assert.Equal("1 2 3", LeftLabels());
            Assert.Equal("1 2 3", RightLabels());
            // 14 bubbles, one per end of the 7 lines, so adding the labels again placed no second
            // bubble on any end.
            Assert.Equal(14, Entities<MultiViewBlockReference>().Count);
        }

        [Fact]
        public void AddGridLineAddsALabelledLineThatTheGridCountsAsItsOwn()
        {
            // the first ADDGRIDLINE ends at the empty answer; the second draws a line from
            // 3000,-1000 to 3000,11000 in the grid at 0,0, where grid and world coordinates agree.
            RunOnGrid("ADDGRIDLINE", "6000,2500", "", "ADDGRIDLINE", "6000,2500", "3000,-1000", "3000,11000");
            ColumnGrid grid = Entities<ColumnGrid>().Single();
            GridCustomSegment line = grid.CustomGrid.CustomGridSegment(grid.CustomGrid.SegmentIds.Last());
            Assert.Equal("(3000,-1000,0) (3000,11000,0)", line.StartPoint + " " + line.EndPoint);
            // the new segment gets a layout node at each end, 2 in all, and both of its bubbles
            // show A.
            Assert.Equal(2, grid.CustomGrid.LayoutNodeIds.Count(id => grid.CustomGrid.CustomGridNode(id).SegmentId == line.Id));
            Assert.Equal("A A", Labels(p => p.X == 3000, p => p.Y));

            RunOnGrid("ADDGRIDLINE", "6000,2500", "3000,-1000", "3000,11000", "ADDGRIDLABELS", "6000,2500");
            // after ADDGRIDLABELS the line at 3000 is sorted in as the second of five vertical
            // lines.
            Assert.Equal("A B C D E", TopLabels());

            RunOnGrid(UserCoordinates.Concat(new[] { "ADDGRIDLINE", "2500,-5000", "0,0", "10000,0" }).ToArray());
            grid = Entities<ColumnGrid>().Single();
            line = grid.CustomGrid.CustomGridSegment(grid.CustomGrid.SegmentIds.Last());
            // the typed 0,0 and 10000,0 are world 1000,0 and 1000,10000 under the UCS.
            Assert.Equal("(1000,0,0) (1000,10000,0)", line.StartPoint + " " + line.EndPoint);
        }

        [Fact]
        public void AddGridDimensionsMeasuresEveryBayAboveAndLeftOfTheGrid()
        {
            RunOnGrid("ADDGRIDDIMENSIONS", "6000,2500");
            var dimensions = Entities<RotatedDimension>();

            // the bays 6000, 6000, 8000 and the overall 20000 above the grid; 5000, 5000 and the
            // overall 10000 to its left; 7 in all.
            Assert.Equal(new double[] { 6000, 6000, 8000, 20000 }, dimensions.Where(d => d.DimLinePoint.Y > 12000).Select(d => d.Measurement));
            Assert.Equal(new double[] { 5000, 5000, 10000 }, dimensions.Where(d => d.DimLinePoint.X < -2000).Select(d => d.Measurement));
            Assert.Equal(7, dimensions.Count);
        }

        [Fact]
        public void AddGridDimensionLinesMeasuresBetweenThePickedLines()
        {
            // the first run picks only the line at x = 0 before the empty answer and gets the
            // message; the second picks the lines at 0, 12000 and 20000 and places the dimension
            // line through 0,-3000, giving one dimension per gap: 12000 and 8000.
            string output = RunOnGrid("ADDGRIDDIMENSIONLINES", "6000,2500", "0,2500", "",
                "ADDGRIDDIMENSIONLINES", "6000,2500", "0,2500", "12000,2500", "20000,2500", "", "0,-3000");
            var dimensions = Entities<RotatedDimension>();

            Assert.Contains("Select at least two grid lines", output);
            Assert.Equal(new double[] { 12000, 8000 }, dimensions.Select(d => d.Measurement));
            Assert.All(dimensions, d => Assert.Equal(-3000, d.DimLinePoint.Y));

            // after the grid pick, 2500,-5000 and 2500,-19000 are the lines at world x = 6000 and
            // 20000, and -3000,-8000 is world 9000,-3000, giving one dimension of 14000 at y =
            // -3000.
            RunOnGrid(UserCoordinates.Concat(new[] { "ADDGRIDDIMENSIONLINES", "2500,-5000", "2500,-5000", "2500,-19000", "", "-3000,-8000" }).ToArray());
            Assert.Equal("14000 -3000", string.Join(" ", Entities<RotatedDimension>().Select(d => d.Measurement + " " + d.DimLinePoint.Y)));
        }
    }
}
