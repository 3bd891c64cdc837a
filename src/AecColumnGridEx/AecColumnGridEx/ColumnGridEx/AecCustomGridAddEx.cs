/*
 * Runs two interactive column grid commands. AddColumnGrid shows the configuration dialog once and
 * then loops. Each pass builds a grid from the current configuration, lets the user place it
 * through a keyword jig, and regenerates its labels in a transaction of its own. ModifyColumnGrid
 * picks an existing grid and rebuilds a configuration and its arbitrary labels from it. It then
 * shows the edit dialog and writes lines, attributes and labels back in one transaction. In both
 * methods an exception aborts the transaction and its message is written to the command line.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Aec.ColumnGridEx;
using Autodesk.Aec.ColumnGridEx.CustomColumnGridCreate.UIElements;
using Autodesk.Aec.UiUtilities.Utilities;
using Autodesk.Aec.DatabaseServices;
using Autodesk.Aec.Structural.DatabaseServices;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace Autodesk.Aec.ColumnGridEx
{
    internal class AecCustomGridAddEx
    {
        public static void AddColumnGrid()
        {
            var form1 = new GridConfigureForm(false);
            // Cancelling the dialog ends the command before any grid is built or placed.
            if (form1.ShowDialogAcad() != DialogResult.OK)
                return;
            ColumnGrid grid;
            PromptStatus status;
            CustomColumnGridCreateEx jig;
            // Each pass places one more grid with the same configuration; the loop only ends when
            // the jig returns a status other than OK.
            while (true)
            {
                // A new grid is built on every pass, so earlier placed grids are left as they are.
                grid = form1.CurrentConfig.CreateColumnGridByConfiguration();
                jig = new CustomColumnGridCreateEx(grid, form1.CurrentConfig);
                status = CustomColumnGridCreateEx.DoItWithKeyWord(jig);

                // A non-OK status from the jig ends the loop before the label transaction, so that
                // grid gets no label regeneration here.
                if (status != PromptStatus.OK)
                    break;
                using(var tr = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
                {
                    try
                    {
                        var gridId = grid.ObjectId;
                        // The grid is reopened by the ObjectId of the placed object so that it is
                        // write-enabled inside this transaction.
                        grid = (ColumnGrid)tr.GetObject(gridId, OpenMode.ForWrite);
                        var customGrid = GridCustomColumnEx.CreateFrom(grid);
                        AecCustomGridLabelEx.RegenerateAllLabels(customGrid, form1.CurrentConfig.CustomSetting, false, true, true, false);
                        tr.Commit();
                    }
                    catch(System.Exception ex)
                    {
                        // A failure only discards this grid's label changes; the catch does not
                        // break, so the loop goes on to the next placement.
                        tr.Abort();
                        Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage("\n" + ex.Message + "\n");
                    }
                }
            }
        }

        public static void ModifyColumnGrid()
        {
            ObjectId id = default(ObjectId);
            var selectresult = Module1.PickGridId(ref id, GridSelectType.TopLevel);
            // Any status other than OK or Cancel, for example Error after picking something that
            // is not a grid, repeats the pick.
            while(selectresult != PromptStatus.OK)
            {
                if (selectresult == PromptStatus.Cancel)
                {
                    return;
                }
                selectresult = Module1.PickGridId(ref id, GridSelectType.TopLevel);
            }

            // One transaction spans reading the grid, the dialog and the update, so an exception
            // anywhere undoes every partial change.
            var trans1 = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction();
            try
            {
                var grid = (ColumnGrid)trans1.GetObject(id, OpenMode.ForWrite, false);
                var customGrid = GridCustomColumnEx.CreateFrom(grid);
                var configForm = new GridConfigureForm(true);
                GridConfiguration oriConfig = configForm.GetConfigFrom(grid, true);
                // Only configurations implementing IGridEditable are edited; any other
                // configuration is committed with no dialog and no change.
                var EditOriConfig = oriConfig as IGridEditable;
                // Bubble information is collected once and shared by both direction queries below.
                Dictionary<int, List<LabelOnNodeInfo>> AllBubblesInfo = AecCustomGridLabelEx.GetAllBubblesInfoOnGrid(customGrid.Grid);
                if (EditOriConfig != null)
                {
                    EditOriConfig.ArbitraryLabelsOfXDirection = AecCustomGridLabelEx.GetArbitraryLabelOnVerticalSegments(customGrid, AllBubblesInfo);
                    EditOriConfig.ArbitraryLabelsOfYDirection = AecCustomGridLabelEx.GetArbitraryLabelOnHorizontalSegments(customGrid, AllBubblesInfo);
                    // A cancelled dialog still reaches the commit, with nothing changed by this
                    // method.
                    if (configForm.ShowEdit(oriConfig) == DialogResult.OK)
                    {
                        oriConfig.UpdateGridLines(customGrid);
                        oriConfig.UpdateGridAttributes(customGrid);
                        // Lines and attributes are updated first; then labels are regenerated with
                        // true for the X-direction labels and false for the Y-direction ones.
                        AecCustomGridLabelEx.RegenerateAllLabels(customGrid, EditOriConfig.ArbitraryLabelsOfXDirection, true);
                        AecCustomGridLabelEx.RegenerateAllLabels(customGrid, EditOriConfig.ArbitraryLabelsOfYDirection, false);
                    }
                }
                trans1.Commit();
            }
            catch (System.Exception ex)
            {
                trans1.Abort();
                Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage("\n" + ex.Message + "\n");
            }
        }
    }
}
