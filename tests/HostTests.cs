/*
 * checks that the host loads the plug-in, and checks the grid pick the commands share. LIST must
 * show the seven commands and an empty drawing; a pick in empty space or on an object that is not
 * a grid must prompt again until a cancel; a grid already in the implied selection must be
 * returned with no prompt.
 */
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.Aec.ColumnGridEx;
using Autodesk.Aec.Structural.DatabaseServices;
using Xunit;
using static AecColumnGridEx.Tests.HostSession;
using AcadApplication = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace AecColumnGridEx.Tests
{
    public class HostTests
    {
        [Fact]
        public void HostLoadsThePluginAndRegistersAllSevenCommands()
        {
            string output = Run("LIST");

            foreach (string command in new[] { "ADDCOLUMNGRID", "MODIFYCOLUMNGRID", "ADDGRIDLABELS", "EDITGRIDLABELS",
                "ADDGRIDLINE", "ADDGRIDDIMENSIONS", "ADDGRIDDIMENSIONLINES" })
                Assert.Contains(command, output.Split('\n')[0]);
            Assert.Contains("The drawing is empty.", output);
        }

        [Fact]
        public void PickingAGridAsksAgainAfterEmptySpaceOrAnotherObjectUntilCancel()
        {
            FillDialogs(Grid("6000,6000,8000", "5000,5000"));
            // 3000,2500 lies inside a bay and 0,12000 hits an object that is not a grid.
            string output = Run(AddGrid.Concat(new[] { "MODIFYCOLUMNGRID", "3000,2500", "0,12000", "*Cancel*", "LIST" }).ToArray());

            string modify = output.Substring(output.LastIndexOf("Command: \nSelect a column grid"));
            Assert.Contains("Nothing selected.", modify);
            Assert.Contains("The selected object is not a column grid.", modify);
            // three prompts: the first one, then one after each refused pick.
            Assert.Equal(3, modify.Split(new[] { "Select a column grid:" }, System.StringSplitOptions.None).Length - 1);
        }

        [Fact]
        public void APreselectedGridIsTakenWithoutAsking()
        {
            FillDialogs(Grid("6000,6000,8000", "5000,5000"));
            Run(AddGrid);
            ObjectId grid = Entities<ColumnGrid>().Single().ObjectId;
            AcadApplication.DocumentManager.MdiActiveDocument.Editor.SetImpliedSelection(new[] { grid });

            ObjectId picked = ObjectId.Null;
            // called outside Run, with no typed input, so only the implied selection can supply
            // the grid.
            Assert.Equal(PromptStatus.OK, Module1.PickGridId(ref picked, GridSelectType.TopLevel));
            Assert.Equal(grid, picked);
        }
    }
}
