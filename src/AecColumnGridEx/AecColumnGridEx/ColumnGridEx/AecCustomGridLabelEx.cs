/*
 * Reads and writes the labels of column grid lines, which are held in multi-view block references
 * ("bubbles") anchored to grid nodes. The two commands pick a grid or its lines, open the grid in
 * one transaction, and then regenerate or relabel bubbles through the helpers below.
 * GetAllBubblesInfoOnGrid finds bubbles by scanning the current space for anchors that point at
 * the grid. AddBubbleOnNode and RemoveBubbleOnNode create and erase bubbles, and the label text
 * lives in the LABEL and PREFIX attributes. The helpers start their own transactions. These nest
 * inside the command's transaction, so aborting the command also undoes their changes.
 */
using System;
using System.Collections.Generic;
using Autodesk.Aec.Structural.DatabaseServices;
using Autodesk.Aec.DatabaseServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.ApplicationServices;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;


namespace Autodesk.Aec.ColumnGridEx
{
    public partial class AecCustomGridLabelEx
    {
        // a bubble shows its label, prefix included, and keeps the prefix apart
        private const String LabelTag = "LABEL";
        /// <summary>
        /// GetLabelFromMvBlockRef strips the PREFIX value off the front of the LABEL value to
        /// recover the bare label, and SetLabelToMvBlockRef writes both attributes.
        /// </summary>
        private const String PrefixTag = "PREFIX";

        // ADDGRIDLABELS: the label sequence on every line of a grid again
        protected internal static void ForceAddAllLabels()
        {
            ObjectId gridId = ObjectId.Null;
            // gridId starts null and is filled through the ref parameter. Any status other than OK
            // ends the command before a transaction exists, so nothing changes.
            if (Module1.PickGridIdRepeatedly(ref gridId) != PromptStatus.OK)
            {
                return;
            }

            Document doc = Application.DocumentManager.MdiActiveDocument;
            // A single transaction covers the whole regeneration. It is committed only when every
            // step succeeded, and otherwise the catch aborts it, undoing any bubbles already added
            // or erased.
            Transaction trans = doc.Database.TransactionManager.StartTransaction();
            try
            {
                ColumnGrid grid = (ColumnGrid)trans.GetObject(gridId, OpenMode.ForWrite);
                GridCustomColumnEx gridEx = GridCustomColumnEx.CreateFrom(grid);
                // Grids that carry this plug-in's XData settings are relabelled from their own
                // configuration. Other grids get bubbles placed with the system default label
                // extension.
                if (gridEx.IsEnhanced)
                {
                    RegenerateAllLabels(gridEx, gridEx.GetCustomSettings(), false, true, true, true);
                }
                else
                {
                    AddBubblesForNonEnhancedCustomColumnGrid(gridId, SystemDefaultGridLineSetting.LabelExtension);
                }
                trans.Commit();
            }
            catch (System.Exception ex)
            {
                // The abort comes before the message, so a half-finished relabel never stays in
                // the drawing; the user sees only the exception text.
                trans.Abort();
                doc.Editor.WriteMessage("\n" + ex.Message + "\n");
            }
        }

        // EDITGRIDLABELS: the lines from a first to a last picked line take a typed label and those after it
        public static void CmdEditLabels()
        {
            Document doc = Application.DocumentManager.MdiActiveDocument;
            ObjectId gridId = ObjectId.Null;
            GridCustomSegmentEx first, last;
            // The first pick has no line to be parallel to, and gridId is null, so any column grid
            // is accepted; that pick then fixes gridId for the second prompt.
            if (PickGridSegment("\nSelect the first grid line to relabel: ", ref gridId, null, out first) != PromptStatus.OK)
            {
                return;
            }
            // Passing first as parallelTo limits the second pick to the same grid and the same
            // direction. Pressing Enter (None) relabels the single first line.
            PromptStatus status = PickGridSegment("\nSelect the last grid line <same line>: ", ref gridId, first, out last);
            if (status == PromptStatus.None)
            {
                last = first;
            }
            else if (status != PromptStatus.OK)
            {
                return;
            }

            Transaction trans = doc.Database.TransactionManager.StartTransaction();
            try
            {
                GridCustomColumnEx gridEx = GridCustomColumnEx.CreateFrom((ColumnGrid)trans.GetObject(gridId, OpenMode.ForWrite));
                // The first line's current label becomes the prompt's default, so Enter keeps it.
                // When the line has no bubble there is no default.
                LabelInfo current = GetLabelOnSegment(gridEx, first);
                PromptStringOptions options = new PromptStringOptions("\nEnter the new label" + (null == current ? "" : " <" + current + ">") + ": ");
                options.DefaultValue = null == current ? "" : current.LabelString;
                options.UseDefaultValue = null != current;
                PromptResult text = doc.Editor.GetString(options);
                if (text.Status == PromptStatus.OK)
                {
                    // "P,K" gives the prefix P; a label without one keeps the line's prefix
                    LabelInfo label = CreateFrom(gridEx, first.IsYAxis).ParseWithPrefix(text.StringResult);
                    // With no comma the typed text carries no prefix, so the first line's prefix
                    // is kept. For example, typing "5" on a line labelled with prefix "G-" gives
                    // "G-5", while "Q,5" uses prefix Q.
                    if (null != current && text.StringResult.IndexOf(',') < 0)
                    {
                        label.PrefixString = current.PrefixString;
                    }
                    GridCustomSegmentEx[] segs = first.IsYAxis ? gridEx.GetSegmentsOfVerticalDirection() : gridEx.GetSegmentsOfPlaneDirection();
                    // The set of lines depends on the label kind: a sub label on lines ahead of
                    // the first main line uses getStartingSubSegmentsAfter's list, and every other
                    // case uses getSubSegmentsFrom's.
                    List<GridCustomSegmentEx> run = !label.IsMainLabel && isSegmentsBeforeFirstMain(segs, first, last)
                        ? getStartingSubSegmentsAfter(segs, first, last)
                        : getSubSegmentsFrom(segs, first, last);
                    RefreshBubbleOnSegments(gridEx, run, label, true, true);

                    // the sub lines right after the run follow the label of its last line
                    int lastIndex = Math.Max(first.Index, last.Index);
                    List<GridCustomSegmentEx> following = new List<GridCustomSegmentEx>();
                    // The loop collects sub lines up to the next main line or the end of the
                    // direction. For example, if indexes 5 and 6 are sub and 7 is main, following
                    // holds 5 and 6.
                    for (int i = lastIndex + 1; i < segs.Length && false == segs[i].IsMainSegment; i++)
                    {
                        following.Add(segs[i]);
                    }
                    LabelInfo lastLabel = GetLabelOnSegment(gridEx, segs[lastIndex]);
                    // The following lines are left unchanged when there are none or when the last
                    // relabelled line has no bubble to continue from.
                    if (following.Count > 0 && null != lastLabel)
                    {
                        // The sequence is seeded with the last line's label, one more label is
                        // appended, and that final entry is passed to UpdateBubbleOnSegments for
                        // the following lines.
                        StandardLabelInfoCollection labels = CreateFrom(gridEx, lastLabel, first.IsYAxis);
                        labels.Append(false);
                        UpdateBubbleOnSegments(gridEx, following, labels[labels.Count - 1]);
                    }
                }
                // The commit also runs when the string prompt was cancelled, in which case nothing
                // was changed.
                trans.Commit();
            }
            catch (System.Exception ex)
            {
                trans.Abort();
                doc.Editor.WriteMessage("\n" + ex.Message + "\n");
            }
        }

        // asks for a point on a line of a column grid (of gridId when it is set) until a line is picked that
        // is parallel to the given one, or Enter or Cancel
        internal static PromptStatus PickGridSegment(String message, ref ObjectId gridId, GridCustomSegmentEx parallelTo, out GridCustomSegmentEx segment)
        {
            Document doc = Application.DocumentManager.MdiActiveDocument;
            // The loop ends only on OK, Enter (None) or Cancel. Any other prompt status, or a
            // rejected pick, asks again.
            while (true)
            {
                // The segment is reset every round, so a rejected pick never returns an earlier
                // result and the out parameter is set on every return.
                segment = null;
                PromptEntityResult result = doc.Editor.GetEntity(new PromptEntityOptions(message));
                if (result.Status == PromptStatus.Cancel || result.Status == PromptStatus.None)
                {
                    return result.Status;
                }
                if (result.Status != PromptStatus.OK)
                {
                    continue;
                }
                using (Transaction trans = doc.Database.TransactionManager.StartTransaction())
                {
                    ColumnGrid grid = trans.GetObject(result.ObjectId, OpenMode.ForRead) as ColumnGrid;
                    // The cast gives null for an entity that is not a column grid. Once gridId is
                    // set, lines of any other grid are rejected too.
                    if (null != grid && (gridId.IsNull || gridId == grid.ObjectId))
                    {
                        // PickedPoint is in UCS coordinates, so it is moved to world coordinates
                        // here; GetNearestSegment then maps it into the grid's own coordinate
                        // system.
                        segment = GridCustomColumnEx.CreateFrom(grid).GetNearestSegment(result.PickedPoint.TransformBy(doc.Editor.CurrentUserCoordinateSystem));
                    }
                    trans.Commit();
                }
                if (null == segment)
                {
                    doc.Editor.WriteMessage("\nThat is not a line of " + (gridId.IsNull ? "a" : "the") + " column grid.");
                }
                else if (null != parallelTo && segment.IsXAxis != parallelTo.IsXAxis)
                {
                    doc.Editor.WriteMessage("\nThat grid line is not parallel to the first one.");
                }
                else
                {
                    // gridId is set only on success, so a later call with the same variable stays
                    // on this grid.
                    gridId = result.ObjectId;
                    return PromptStatus.OK;
                }
            }
        }

        // regenerates the labels of the vertical and/or horizontal lines from the configuration's start labels;
        // forceRegenerateAll first removes their bubbles, keepLabelExtension leaves the grid's label extension
        protected internal static void RegenerateAllLabels(GridCustomColumnEx gridEx, CustomConfigure customConfig,
            bool updateFirstFromExisting, bool updateXSegments,
            bool updateYSegments, bool forceRegenerateAll, bool keepLabelExtension)
        {
            // A negative value means keep. SetLabelToMvBlockRef moves a bubble only for an
            // extension of 0 or more, such as a configured 1.5.
            double labelExtension = keepLabelExtension ? -1.0f : customConfig.LabelExtension;
            if (updateXSegments)
            {
                // X labels belong to the vertical lines, so the vertical segments are passed with
                // isXLabel set to true.
                RegenerateLabelsOfDirection(gridEx, gridEx.GetSegmentsOfVerticalDirection(), true, updateFirstFromExisting, forceRegenerateAll, labelExtension);
            }
            if (updateYSegments)
            {
                RegenerateLabelsOfDirection(gridEx, gridEx.GetSegmentsOfPlaneDirection(), false, updateFirstFromExisting, forceRegenerateAll, labelExtension);
            }
        }

        private static void RegenerateLabelsOfDirection(GridCustomColumnEx gridEx, GridCustomSegmentEx[] segments, bool isXLabel,
            bool updateFirstFromExisting, bool forceRegenerateAll, double labelExtension)
        {
            if (forceRegenerateAll)
            {
                foreach (GridCustomSegmentEx segEx in segments)
                {
                    RemoveBubbleOnNode(gridEx.Grid, gridEx.GetStartNodeOnSegment(segEx.Segment));
                    RemoveBubbleOnNode(gridEx.Grid, gridEx.GetEndNodeOnSegment(segEx.Segment));
                }
            }
            // The bubble map is read only after any removal, so a forced regeneration no longer
            // sees the bubbles it just erased.
            RegenerateAllLabels(segments, gridEx, GetAllBubblesInfoOnGrid(gridEx.Grid), isXLabel, updateFirstFromExisting, labelExtension);
        }

        // a bubble of the label style standing off the node by the label extension, beyond the end of its line
        protected internal static void AddBubbleOnNode(ColumnGrid grid, GridCustomNode node, ObjectId mvBlockDefId,
            LabelInfo label, double labelExtension, bool forEnhanced)
        {
            // With no style given, the hard-wired bubble is used. Its style name comes from the
            // grid's LabelStyleName setting for enhanced grids, and from the system default
            // otherwise.
            if (mvBlockDefId.IsNull)
            {
                String styleName = forEnhanced ? GridCustomColumnEx.CreateFrom(grid).LabelStyleName : SystemDefaultGridLineSetting.LabelStyleName;
                mvBlockDefId = SystemDefaultGridLineSetting.GetHardWireGridBubble(styleName);
            }
            MultiViewBlockReference bubble = new MultiViewBlockReference();
            bubble.StyleId = mvBlockDefId;
            // The anchor ties the bubble to this grid and node. It is the only link
            // GetAllBubblesInfoOnGrid and SetLabelToMvBlockRef use to find the bubble again.
            bubble.Anchor = new AnchorBubbleToColumnGrid { GridId = grid.ObjectId, NodeId = node.NodeId };
            using (Transaction trans = grid.Database.TransactionManager.StartTransaction())
            {
                // The bubble goes into the current space, which is also the only space
                // GetAllBubblesInfoOnGrid scans.
                BlockTableRecord space = (BlockTableRecord)trans.GetObject(grid.Database.CurrentSpaceId, OpenMode.ForWrite);
                space.AppendEntity(bubble);
                trans.AddNewlyCreatedDBObject(bubble, true);
                trans.Commit();
            }
            // This runs after the append, so the bubble has an ObjectId and a database for
            // SetLabelToMvBlockRef to open it by.
            SetLabelToMvBlockRef(bubble.ObjectId, label, labelExtension);
        }

        protected internal static void RemoveBubbleOnNode(ColumnGrid grid, GridCustomNode node)
        {
            List<LabelOnNodeInfo> bubbles;
            // Nothing happens for a missing end node or a node without bubbles. Otherwise every
            // bubble anchored to the node is erased, not just one.
            if (null == node || !GetAllBubblesInfoOnGrid(grid).TryGetValue(node.NodeId, out bubbles))
            {
                return;
            }
            using (Transaction trans = grid.Database.TransactionManager.StartTransaction())
            {
                foreach (LabelOnNodeInfo bubble in bubbles)
                {
                    trans.GetObject(bubble.mvBlockReference.ObjectId, OpenMode.ForWrite).Erase();
                }
                trans.Commit();
            }
        }

        // node id -> the bubbles anchored to that node of the grid
        protected internal static Dictionary<int, List<LabelOnNodeInfo>> GetAllBubblesInfoOnGrid(ColumnGrid grid)
        {
            Dictionary<int, List<LabelOnNodeInfo>> bubbles = new Dictionary<int, List<LabelOnNodeInfo>>();
            // A grid that is not in a database cannot have anchored bubbles, so the map comes back
            // empty.
            if (null == grid.Database)
            {
                return bubbles;
            }
            using (Transaction trans = grid.Database.TransactionManager.StartTransaction())
            {
                BlockTableRecord space = (BlockTableRecord)trans.GetObject(grid.Database.CurrentSpaceId, OpenMode.ForRead);
                // Every entity in the current space is opened. RemoveBubbleOnNode repeats this
                // scan on each call, so the cost grows with the size of the space.
                foreach (ObjectId id in space)
                {
                    MultiViewBlockReference bubble = trans.GetObject(id, OpenMode.ForRead) as MultiViewBlockReference;
                    if (null == bubble || null == bubble.Anchor || bubble.Anchor.GridId != grid.ObjectId)
                    {
                        continue;
                    }
                    List<LabelOnNodeInfo> onNode;
                    if (!bubbles.TryGetValue(bubble.Anchor.NodeId, out onNode))
                    {
                        bubbles[bubble.Anchor.NodeId] = onNode = new List<LabelOnNodeInfo>();
                    }
                    onNode.Add(new LabelOnNodeInfo { mvBlockReference = bubble, LabelExtension = bubble.Anchor.LeaderExtension });
                }
                trans.Commit();
            }
            return bubbles;
        }

        protected internal static LabelInfo GetLabelFromMvBlockRef(GridCustomColumnEx gridEx, ObjectId mvBlockRefId)
        {
            using (Transaction trans = gridEx.Grid.Database.TransactionManager.StartTransaction())
            {
                MultiViewBlockReference bubble = (MultiViewBlockReference)trans.GetObject(mvBlockRefId, OpenMode.ForRead);
                String text = bubble.GetAttributeValue(LabelTag);
                String prefix = bubble.GetAttributeValue(PrefixTag);
                // The comparison is ordinal. For example, LABEL "G-3" with PREFIX "G-" parses "3"
                // and then restores prefix "G-". A LABEL that does not start with the prefix is
                // parsed whole.
                LabelInfo label = CreateFrom(gridEx, true).Parse(text.StartsWith(prefix, StringComparison.Ordinal) ? text.Substring(prefix.Length) : text);
                label.PrefixString = prefix;
                trans.Commit();
                return label;
            }
        }

        // writes the label into the bubble; a label extension of 0 or more also moves it to that distance
        protected internal static void SetLabelToMvBlockRef(ObjectId mvBlockRefId, LabelInfo label, double labelExtension)
        {
            using (Transaction trans = mvBlockRefId.Database.TransactionManager.StartTransaction())
            {
                MultiViewBlockReference bubble = (MultiViewBlockReference)trans.GetObject(mvBlockRefId, OpenMode.ForWrite);
                bubble.SetAttributeValue(LabelTag, label.ToString());
                bubble.SetAttributeValue(PrefixTag, label.PrefixString);
                if (labelExtension >= 0.0)
                {
                    ColumnGrid grid = (ColumnGrid)trans.GetObject(bubble.Anchor.GridId, OpenMode.ForRead);
                    GridCustomNode node = grid.CustomGrid.CustomGridNode(bubble.Anchor.NodeId);
                    GridCustomSegment segment = grid.CustomGrid.CustomGridSegment(node.SegmentId);
                    // The offset points away from the line past the node. For example, on a
                    // segment from (0,0) to (0,10), the End node at (0,10) with extension 2 places
                    // the bubble at (0,12) in grid coordinates.
                    Vector3d outward = node.NodeLocation == NodeLocationType.End
                        ? segment.EndPoint - segment.StartPoint : segment.StartPoint - segment.EndPoint;
                    bubble.Anchor.LeaderExtension = labelExtension;
                    // The node point is in the grid's own coordinates, so the new location is
                    // transformed by the grid's ECS into world coordinates.
                    bubble.Location = (node.Point + outward.GetNormal() * labelExtension).TransformBy(grid.Ecs);
                }
                trans.Commit();
            }
        }

        // the native path: the first attribute of each view shows the label, the second holds its prefix; the
        // leader extension stays as it is, as no native entry point of the module reaches the bubble's anchor
        protected internal unsafe static int setLabelToMvBlockAttributes(AcDbObjectId* mvBlkRefId,
                                                        AecRmCString* label, AecRmCString* prefix,
                                                        AecRmCString* labelStringDisplay, double labelExtension)
        {
            AecDbMvBlockRef* mvBlkRef = null;
            // If the bubble cannot be opened for write, 0 is returned and nothing is written.
            if (Module1.OpenMvBlockRef(&mvBlkRef, *mvBlkRefId, AcDb.OpenMode.kForWrite, false) != Acad.ErrorStatus.eOk)
            {
                return 0;
            }
            int count = 0;
            for (int i = 0; i < Module1.GetViewInstanceCount(mvBlkRef); i++)
            {
                AecMvBlockViewInstance* view = Module1.GetViewInstanceAt(mvBlkRef, i);
                // At most two attributes per view are written: index 0 gets the display string
                // when one is given, otherwise the label, and index 1 gets the prefix.
                for (int j = 0; j < Module1.GetAttributeCount(view) && j < 2; j++)
                {
                    AecRmCString* text = j == 1 ? prefix : (null == labelStringDisplay ? label : labelStringDisplay);
                    AcDbAttribute* attribute = Module1.GetAttributeForWrite(Module1.GetAttributeAt(view, j));
                    Module1.SetTextString((AcDbText*)attribute, Module1.GetStringBuffer((ATL.NativeString*)text));
                    count++;
                }
            }
            Module1.CloseObject((AcDbObject*)mvBlkRef);
            // The count is the number of attributes written, for example 6 for three views with
            // two attributes each; the bubble is closed before returning.
            return count;
        }
    }
}
