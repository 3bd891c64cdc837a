/*
 * drives ADDCOLUMNGRID through the host's command line, with its dialog filled ahead by a timer,
 * then reads the drawing back: the world ends of each grid line, the labels of the bubbles on each
 * side and the count of bubble blocks. It also checks that the configuration dialog refuses bad
 * spacings and a negative label extension while staying open, and that cancelling it adds no grid.
 */
using System.Linq;
using System.Windows.Forms;
using Autodesk.Aec.ColumnGridEx.CustomColumnGridCreate.UIElements;
using Autodesk.Aec.DatabaseServices;
using Autodesk.Aec.Structural.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Xunit;
using static AecColumnGridEx.Tests.HostSession;

namespace AecColumnGridEx.Tests
{
    public class AddColumnGridTests
    {
        /// <summary>
        /// each segment of the grid's custom grid in SegmentIds order, its start and end moved from
        /// the grid's own coordinates to world ones by Ecs, written as start-end pairs joined by
        /// spaces.
        /// </summary>
        private static string Lines(ColumnGrid grid)
        {
            return string.Join(" ", grid.CustomGrid.SegmentIds.Select(grid.CustomGrid.CustomGridSegment)
                .Select(s => s.StartPoint.TransformBy(grid.Ecs) + "-" + s.EndPoint.TransformBy(grid.Ecs)));
        }

        [Fact]
        public void PlacesALabelledGridAtEachPickedPointUntilEnter()
        {
            FillDialogs(Grid("6000,6000,8000", "5000,5000"));
            // two picks, the second far to the right at 50000,0, and the empty answer ends the
            // command.
            Run("ADDCOLUMNGRID", "100,200", "50000,0", "");

            var grids = Entities<ColumnGrid>();
            Assert.Equal(2, grids.Count);
            // at 100,200 the lines reach 1000 past the outer lines: vertical ones at x = 100,
            // 6100, 12100, 20100 run from y 200-1000 = -800 to 200+10000+1000 = 11200, horizontal
            // ones at y = 200, 5200, 10200 run from x -900 to 21100.
            Assert.Equal("(100,-800,0)-(100,11200,0) (6100,-800,0)-(6100,11200,0) (12100,-800,0)-(12100,11200,0) " +
                "(20100,-800,0)-(20100,11200,0) (-900,200,0)-(21100,200,0) (-900,5200,0)-(21100,5200,0) (-900,10200,0)-(21100,10200,0)",
                Lines(grids[0]));
            // x < 30000 keeps to the grid at 100,200, since the second one lies from x = 50000 on.
            Assert.Equal("A B C D", Labels(p => p.Y > 11200 && p.X < 30000, p => p.X));
            Assert.Equal("A B C D", Labels(p => p.Y < -800 && p.X < 30000, p => p.X));
            Assert.Equal("1 2 3", Labels(p => p.X < -900, p => p.Y));
            Assert.Equal("1 2 3", Labels(p => p.X > 21100 && p.X < 30000, p => p.Y));
            // 14 bubbles per grid, one at each end of its 4 vertical and 3 horizontal lines, so 28
            // for the two.
            Assert.Equal(28, Entities<MultiViewBlockReference>().Count);
        }

        [Fact]
        public void RotateTurnsTheGridAboutThePickedPoint()
        {
            FillDialogs(Grid("6000", "5000"));
            Run("ADDCOLUMNGRID", "r", "90", "10,10", "");

            // the grid's own line x = 0 runs from y -1000 to 6000; turned by 90 degrees it goes
            // from x 1000 to -6000, and the pick 10,10 moves it to (1010,10)-(-5990,10);
            // StartsWith leaves the second horizontal line out.
            Assert.StartsWith("(1010,10,0)-(-5990,10,0) (1010,6010,0)-(-5990,6010,0) (10,-990,0)-(10,7010,0)", Lines(Entities<ColumnGrid>().Single()));
        }

        [Fact]
        public void BadInputIsRefusedWithAMessageAndCancelAddsNoGrid()
        {
            string[] messages = new string[2];
            bool stayedOpen = true;
            FillDialogs(form =>
            {
                Find<TextBox>(form, "xSpacings").Text = "6000,,x";
                Click(form, "ok");
                messages[0] = Find<Label>(form, "message").Text;
                Find<TextBox>(form, "xSpacings").Text = "6000";
                Find<TextBox>(form, "labelExtension").Text = "-1";
                Click(form, "ok");
                messages[1] = Find<Label>(form, "message").Text;
                // after two refused OKs the form must still be shown with no dialog result set.
                stayedOpen = form.Visible && form.DialogResult == DialogResult.None;
                Click(form, "cancel");
            });
            Run("ADDCOLUMNGRID", "0,0", "");

            Assert.True(stayedOpen);
            Assert.Contains("is not a spacing", messages[0]);
            Assert.Contains("label extension", messages[1]);
            Assert.Empty(Entities<ColumnGrid>());
        }
    }
}
