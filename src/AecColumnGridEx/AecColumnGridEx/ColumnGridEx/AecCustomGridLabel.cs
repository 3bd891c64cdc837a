/*
 * Keeps the label bubbles (multi-view block references) on a custom column grid's edge nodes in
 * step with a running sequence of labels. Most paths read the bubbles already on the grid into a
 * map from node id to bubble list, then seed a StandardLabelInfoCollection from a starting label
 * using the grid's sort style, skip characters and split character. They walk the segments in
 * order, write the collection's last label to each segment's edge nodes and call Append to
 * advance, passing the next segment's main flag and existing label. Another path handles
 * per-segment "arbitrary" labels, with one sub-label for the left/top node and one for the
 * right/bottom node. Label styles are found by name in the drawing's multi-view block definition
 * dictionary.
 */
using System;
using System.Collections.Generic;
using Autodesk.Aec.Runtime;
using Autodesk.Aec.Structural.DatabaseServices;
using Autodesk.Aec.DatabaseServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Runtime;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using Autodesk.Aec.Buildings;


namespace Autodesk.Aec.ColumnGridEx
{
    public partial class AecCustomGridLabelEx
    {
        /// <summary>
        /// Shared label text of a single hyphen; the same hyphen is passed literally as the third
        /// constructor argument when the blank initial label is built in
        /// AddBubblesForNonEnhancedCustomColumnGrid.
        /// </summary>
        protected internal static String DefaultBlankLabelString = "-";


        /// <summary>
        /// Command entry point; it takes no input and hands all work to ForceAddAllLabels.
        /// </summary>
        public static void CmdAddLabels()
        {
            ForceAddAllLabels();
        }


        /// <summary>
        /// Replaces whatever bubbles sit on the node with one new bubble carrying the label; a null
        /// node is a no-op. Removal must come first, otherwise the node would keep its old bubbles
        /// next to the new one.
        /// </summary>
        protected internal static void UpdateBubbleOnNode(ColumnGrid grid, GridCustomNode node,
            ObjectId mvBlockDefId, LabelInfo label, double labelExtension, bool forEnhanced)
        {
            if (null != node)
            {
                // this mvblock is not the one in the node and may not registered in the AEC customnode
                // so the grouping doesn't includes it.
                RemoveBubbleOnNode(grid, node);

                AddBubbleOnNode(grid, node, mvBlockDefId, label, labelExtension, forEnhanced);
            }
        }

        /// <summary>
        /// Same replace-then-add as the overload above, always passing true for the enhanced-grid
        /// flag.
        /// </summary>
        protected internal static void UpdateBubbleOnNode(ColumnGrid grid, GridCustomNode node,
            ObjectId mvBlockDefId, LabelInfo label, double labelExtension)
        {
            if (null != node)
            {
                // this mvblock is not the one in the node and may not registered in the AEC customnode
                // so the grouping doesn't includes it.
                RemoveBubbleOnNode(grid, node);

                AddBubbleOnNode(grid, node, mvBlockDefId, label, labelExtension, true);
            }
        }

        /// <summary>
        /// Relabels bubbles that already exist on the start and end nodes of each segment in list
        /// order; it adds no new bubbles. The label sequence is seeded from initialLabel when one
        /// is given and the list is not empty. Otherwise it is seeded from the first bubble found
        /// on a node. Each step writes the collection's last label, then appends to advance.
        /// Without isUpdateAll, a non-main initial label in edit mode stops the walk once the
        /// sequence reaches a main label.
        /// </summary>
        protected internal static void RefreshBubbleOnSegments(GridCustomColumnEx gridEx, List<GridCustomSegmentEx> segmentsToRegenerate,
                                                    LabelInfo initialLabel, bool inEditMode, bool isUpdateAll)
        {
            // here must be the complete standardLabelInfoCollection
            Dictionary<int, List<LabelOnNodeInfo>> nodeIdTomvBlockRefMap = GetAllBubblesInfoOnGrid(gridEx.Grid);

            // label on main segments
            StandardLabelInfoCollection labels = null;
            // brokenCase stays true when no initial label is given, so the main-segment path below
            // is used and the early break can never fire.
            bool gotLabels = false, brokenCase = true;
            bool addToTop = false;

            if (null != initialLabel)
            {
                if (segmentsToRegenerate.Count > 0)
                {
                    // X-axis segments build the collection with isXLabels false, so they take
                    // YLabelSortStyle. For example, a first segment with IsXAxis true gives
                    // CreateFrom(..., false).
                    addToTop = segmentsToRegenerate[0].IsXAxis;
                    labels = CreateFrom(gridEx, initialLabel, !addToTop);   // x <-> top
                    gotLabels = true;
                    // A main initial label keeps brokenCase true; a sub label turns on the
                    // edit-mode path that appends non-main labels.
                    brokenCase = initialLabel.IsMainLabel;
                }
            }

            GridCustomNode startNode, endNode;
            for (int i = 0; i < segmentsToRegenerate.Count; i++)
            {
                LabelInfo prevLabel = null;
                if (gotLabels)
                {
                    // The collection's last entry is the label to write on this segment.
                    prevLabel = labels[labels.Count - 1];
                }

                // Reached only when brokenCase is false, which implies the labels were seeded
                // above, so prevLabel is set. The walk ends at the first main label unless
                // everything must be updated.
                if (false == isUpdateAll && false == brokenCase && prevLabel.IsMainLabel)
                {
                    break;
                }

                GridCustomSegmentEx gridSegEx = segmentsToRegenerate[i];
                // While continuing a sub-label run, every segment is demoted to non-main.
                if (inEditMode && false == brokenCase)
                {
                    gridSegEx.IsMainSegment = false;
                }

                // Starting from a main label in edit mode, only the first segment is promoted to
                // main.
                if (i == 0 && inEditMode && brokenCase)
                {
                    gridSegEx.IsMainSegment = true;
                }

                // Both lookups may return null; each node is checked before its map entry is used.
                startNode = gridEx.GetStartNodeOnSegment(gridSegEx.Segment);
                endNode = gridEx.GetEndNodeOnSegment(gridSegEx.Segment);

                // Only nodes that already carry bubbles in the snapshot taken at the start are
                // relabeled here.
                if (null != startNode && nodeIdTomvBlockRefMap.ContainsKey(startNode.NodeId))
                {
                    List<LabelOnNodeInfo> mlist_start = nodeIdTomvBlockRefMap[startNode.NodeId];
                    // With nothing seeded yet, the first bubble on the start node becomes the
                    // seed. Its segment's axis picks the sort style, in the same way as for the
                    // initial label.
                    if (false == gotLabels)
                    {
                        // get prevLabel from the begin nodes
                        ObjectId idMvBlockRef = mlist_start[0].mvBlockReference.ObjectId;
                        LabelInfo label = GetLabelFromMvBlockRef(gridEx, idMvBlockRef);

                        bool segmentAddToTop = gridSegEx.IsXAxis == true;
                        labels = CreateFrom(gridEx, label, !segmentAddToTop);
                        prevLabel = label;
                        gotLabels = true;
                    }

                    // Every bubble on the node receives the same label, not only the first one.
                    for (int j = 0; j < mlist_start.Count; j++)
                    {
                        SetLabelToMvBlockRef(mlist_start[j].mvBlockReference.ObjectId, prevLabel);
                    }
                }

                if (null != endNode && nodeIdTomvBlockRefMap.ContainsKey(endNode.NodeId))
                {
                    List<LabelOnNodeInfo> mlist_end = nodeIdTomvBlockRefMap[endNode.NodeId];
                    // The same seeding runs from the end node when the start node had no bubbles.
                    if (false == gotLabels)
                    {
                        // get prevLabel from the end nodes
                        ObjectId idMvBlockRef = mlist_end[0].mvBlockReference.ObjectId;
                        LabelInfo label = GetLabelFromMvBlockRef(gridEx, idMvBlockRef);

                        addToTop = gridSegEx.IsXAxis;
                        labels = CreateFrom(gridEx, label, !addToTop);
                        prevLabel = label;
                    }

                    for (int j = 0; j < mlist_end.Count; j++)
                    {
                        SetLabelToMvBlockRef(mlist_end[j].mvBlockReference.ObjectId, prevLabel);
                    }

                    // Set after relabeling so that later segments reuse the collection seeded
                    // here.
                    gotLabels = true;
                }

                if (inEditMode && false == brokenCase)
                {
                    // In sub-label editing, Append(false) derives the next non-main label from the
                    // current sequence.
                    labels.Append(false); // get next prefix/suffix from existing segment
                    gridSegEx.IsMainSegment = false;
                }
                else
                {
                    if (i < segmentsToRegenerate.Count - 1)
                    {
                        // Looks ahead to the next segment so that its existing label, or null, can
                        // steer Append. A fresh bubble map is read from the grid rather than
                        // reusing the snapshot.
                        GridCustomSegmentEx nextSegEx = segmentsToRegenerate[i + 1];
                        Dictionary<int, List<LabelOnNodeInfo>> dict = GetAllBubblesInfoOnGrid(gridEx.Grid);
                        LabelInfo nextLabel = GetLabelOnSegment(gridEx, nextSegEx, dict);

                        // labels is still null when no seed has been found yet; the walk then
                        // moves on and keeps looking for bubbles to seed from.
                        if (null != labels)
                        {
                            labels.Append(segmentsToRegenerate[i + 1].IsMainSegment, nextLabel);
                        }
                    }
                }
            }
        }

        // regenerate all labels on grid
        protected internal static void RegenerateAllLabels(GridCustomColumnEx gridEx, 
            ArbitraryLabelInfoCollection arbitraryLabels, bool isXLabels)
        {
            // For X labels the vertical-direction segments are used with top (positive) and bottom
            // (negative) nodes; otherwise the plane-direction segments are used with left and
            // right nodes.
            GridCustomSegmentEx[] segments;
            TypeOfExtension pExtend;
            TypeOfExtension nExtend;

            // Yields ObjectId.Null when the grid's style name matches no definition record.
            ObjectId id = GetLabelStyleIdFrom(gridEx.LabelStyleName);

            if (isXLabels)
            {
                segments = gridEx.GetSegmentsOfVerticalDirection();
                pExtend = TypeOfExtension.TopExtend;
                nExtend = TypeOfExtension.BottomExtend;
            }
            else
            {
                segments = gridEx.GetSegmentsOfPlaneDirection();
                pExtend = TypeOfExtension.LeftExtend;
                nExtend = TypeOfExtension.RightExtend;
            }

            int count = segments.Length;
            // arbitraryLabels is paired with segments by position, so the counts must be equal;
            // any mismatch throws before anything is changed.
            if (arbitraryLabels.Count != count)
            {
                throw new System.InvalidProgramException("invalid labels count.");
            }
            GridCustomSegmentEx segEx;
            ArbitraryLabelInfo label;

            GridCustomNode pNode;
            GridCustomNode nNode;
            for (int i = 0; i < segments.Length; i++)
            {
                segEx = segments[i];
                label = arbitraryLabels[i];
                // Either edge node may be null. UpdateBubbleOnNode then does nothing.
                pNode = gridEx.GetEdgeNodeInPosition(segEx, pExtend);
                nNode = gridEx.GetEdgeNodeInPosition(segEx, nExtend);

                // A bubble is kept only when the sub-label both has a label and is set to show; in
                // every other case the node's bubbles are removed.
                if (label.SubLabelP.HasLabel && label.SubLabelP.ShowLabel)
                {
                    double extension = label.SubLabelP.LabelExtension;
                    LabelInfo l = label.SubLabelP.Label;
                    UpdateBubbleOnNode(gridEx.Grid, pNode, id, l, extension, true);
                }
                else
                {
                    RemoveBubbleOnNode(gridEx.Grid, pNode);
                }

                if (label.SubLabelN.HasLabel && label.SubLabelN.ShowLabel)
                {
                    double extension = label.SubLabelN.LabelExtension;
                    LabelInfo l = label.SubLabelN.Label;
                    UpdateBubbleOnNode(gridEx.Grid, nNode, id, l, extension, true);
                }
                else
                {
                    RemoveBubbleOnNode(gridEx.Grid, nNode);
                }
            }  /* for all segments */
        }

        protected internal static void RegenerateAllLabels(GridCustomSegmentEx[] segments,
            GridCustomColumnEx gridEx, Dictionary<int, List<LabelOnNodeInfo>> idMvBlockRefsMap,
            bool isXLabel, bool updateFirstFromExisting, double labelExtension)
        {
            // Settings supply the style name, the start labels for X and Y, the extensions and the
            // per-side add flags used below.
            CustomConfigure customConfig = gridEx.GetCustomSettings();
            ObjectId id = GetLabelStyleIdFrom(customConfig.LabelStyleName);
            LabelInfo iniLabel = null;
            // get the initial label from the node 0 if there is already an existing one
            if (segments.Length > 0)
            {
                LabelInfo l = GetLabelOnSegment(gridEx, segments[0], idMvBlockRefsMap);
                // An existing bubble label on the first segment is used only when
                // updateFirstFromExisting is set; otherwise the configured start label is used.
                if ((l != null) && updateFirstFromExisting)
                {
                    iniLabel = l;
                }
                else
                {
                    // A main first segment starts directly from the configured start label for its
                    // axis.
                    if (segments[0].IsMainSegment)
                    {
                        if (isXLabel)
                        {
                            iniLabel = customConfig.StartLabelX;
                        }
                        else
                        {
                            iniLabel = customConfig.StartLabelY;
                        }
                    }
                    else
                    {
                        StandardLabelInfoCollection allInLabels;
                        if (isXLabel)
                        {
                            // In both branches the flag passed equals isXLabel, so the sort style
                            // follows the axis being regenerated.
                            allInLabels = CreateFrom(gridEx, customConfig.StartLabelX, isXLabel);
                        }
                        else
                        {
                            // there will be no prefix/suffix for the start segmentEx when regenerate all labels
                            allInLabels = CreateFrom(gridEx, customConfig.StartLabelY, false);
                        }

                        // manually append a 0 
                        allInLabels.Insert(0, false);
                        // Insert with position 0 and a false main flag; the label then at index 0
                        // becomes the start for a non-main first segment.
                        iniLabel = allInLabels[0];
                    }
                }
            }

            if (segments.Length > 0)
            {
                TypeOfExtension sideExtend;
                TypeOfExtension nSideExtend;

                if (isXLabel)
                {
                    sideExtend = TypeOfExtension.TopExtend;
                    nSideExtend = TypeOfExtension.BottomExtend;
                }
                else
                {
                    sideExtend = TypeOfExtension.LeftExtend;
                    nSideExtend = TypeOfExtension.RightExtend;
                }

                // A single collection carries the sequence across all segments. It is replaced
                // only when an existing label is written out below.
                StandardLabelInfoCollection labels=CreateFrom(gridEx, iniLabel, isXLabel);

                for (int i = 0; i < segments.Length; i++)
                {
                    GridCustomSegmentEx gridSegEx = segments[i];

                    double extension;
                    // A negative extension means "use the configured one". For example, the -1
                    // from the shorter overload picks customConfig.LabelExtension. A non-negative
                    // value is used and also stored on the grid.
                    if (labelExtension < 0.0f)
                    {
                        extension = customConfig.LabelExtension;
                    }
                    else
                    {
                        extension = labelExtension;
                        gridEx.LabelExtension = labelExtension;
                    }

                    // Radial segments add the grid line extension. For example, label extension 3
                    // and grid line extension 5 give 8.
                    if (gridSegEx.ExtendType == TypeOfExtension.RadialAllExtend)
                    {
                        extension = customConfig.GridLineExtension + extension;
                    }

                    GridCustomNode sideNode = gridEx.GetEdgeNodeInPosition(gridSegEx, sideExtend);
                    GridCustomNode nSideNode = gridEx.GetEdgeNodeInPosition(gridSegEx, nSideExtend);

                    // The current segment is read from the caller's map, while the next segment
                    // (below) is read from a fresh one.
                    LabelInfo label = GetLabelOnSegment(gridEx, gridSegEx,idMvBlockRefsMap);
                    // Becomes true only when the existing label was written to at least one side.
                    bool before = false;
                    if (label == null)
                    {
                        // With no existing label, the sequence's current label goes on each side
                        // that the settings and the segment's extension type allow.
                        if (isAddNodeOnSide(customConfig, sideExtend, gridSegEx.ExtendType))
                        {
                            LabelInfo l = labels[labels.Count - 1];
                            UpdateBubbleOnNode(gridEx.Grid, sideNode, id, l, extension, true);
                        }

                        if (isAddNodeOnSide(customConfig, nSideExtend, gridSegEx.ExtendType))
                        {
                            LabelInfo l = labels[labels.Count - 1];
                            UpdateBubbleOnNode(gridEx.Grid, nSideNode, id, l, extension, true);
                        }
                    }
                    else
                    {
                        // base the current displayed label on the existing label.
                        if (isAddNodeOnSide(customConfig, sideExtend, gridSegEx.ExtendType))
                        {
                            UpdateBubbleOnNode(gridEx.Grid, sideNode, id, label, extension, true);
                            before = true;
                        }

                        if (isAddNodeOnSide(customConfig, nSideExtend, gridSegEx.ExtendType))
                        {
                            UpdateBubbleOnNode(gridEx.Grid, nSideNode, id, label, extension, true);
                            before = true;
                        }

                        if (before)
                        {
                            // Restarting the collection from the label just written makes
                            // numbering continue from it.
                            labels = CreateFrom(gridEx, label, isXLabel);    // get prefix/suffix from existing segment
                        }
                    }

                    if (i < segments.Length - 1)
                    {
                        GridCustomSegmentEx nextSegEx = segments[i + 1];
                        Dictionary<int, List<LabelOnNodeInfo>> dict = GetAllBubblesInfoOnGrid(gridEx.Grid);
                        LabelInfo nextLabel = GetLabelOnSegment(gridEx, nextSegEx, dict);
                        
                        // Advances the sequence using the next segment's main flag and its
                        // existing label, if any.
                        labels.Append(segments[i + 1].IsMainSegment, nextLabel);
                    }
                }
            }   // end if all segments
        }

        protected internal static void RegenerateAllLabels(GridCustomSegmentEx[] segments,
            GridCustomColumnEx gridEx, Dictionary<int, List<LabelOnNodeInfo>> idMvBlockRefsMap,
            bool isXLabel, bool updateFirstFromExisting)
        {
            // Passes -1 so that the configured label extension is used and the grid's stored
            // extension is left unchanged.
            RegenerateAllLabels(segments, gridEx, idMvBlockRefsMap, isXLabel, updateFirstFromExisting, -1.0f);
        }

        protected internal static void RegenerateAllLabels(GridCustomColumnEx gridEx, CustomConfigure customConfig,
            bool updateFirstFromExisting, bool updateXSegments, 
            bool updateYSegments, bool forceRegenerateAll)
        {
            // Forwards with false for the final flag of the longer overload.
            RegenerateAllLabels(gridEx, customConfig, updateFirstFromExisting, updateXSegments, 
                        updateYSegments, forceRegenerateAll, false);
        }

        protected internal static void UpdateBubbleOnSingleSegment(ColumnGrid grid, GridCustomSegment segment,
            ObjectId mvBlockDefId, LabelInfo label, double labelExtension)
        {
            // Wraps the raw grid and segment so that node lookup and per-side settings are
            // available.
            GridCustomColumnEx gridEx = GridCustomColumnEx.CreateFrom(grid);
            GridCustomSegmentEx gridSegEx = new GridCustomSegmentEx(segment);

            // label extension
            double extension = labelExtension;

            ObjectId id = GetLabelStyleIdFrom(gridEx.LabelStyleName);

            GridCustomNode startNode = gridEx.GetStartNodeOnSegment(gridSegEx.Segment);
            GridCustomNode endNode = gridEx.GetEndNodeOnSegment(gridSegEx.Segment);

            // Radial segments add the grid line extension to the given label extension; other
            // segments use it as passed.
            if (gridSegEx.ExtendType == TypeOfExtension.RadialAllExtend)
            {
                extension = gridEx.GridLineExtension + labelExtension;
            }
                      
            // The same label goes on the start and end nodes, each only when the settings allow
            // that side. A disallowed side is left untouched.
            if (gridEx.CanConfigAddLabelOnNode(gridSegEx, true))
            {
                UpdateBubbleOnNode(gridEx.Grid, startNode, id, label, extension, true);
            }
            if (gridEx.CanConfigAddLabelOnNode(gridSegEx, false))
            {
                UpdateBubbleOnNode(gridEx.Grid, endNode, id, label, extension, true);
            }

        }


        /// <summary>
        /// Writes a label sequence seeded from initialLabel over the segments in order. Nodes
        /// without bubbles get a new one when their side is allowed; nodes with bubbles are
        /// relabeled whether or not their side is allowed. The bubble snapshot is taken once at the
        /// start, so bubbles added during the loop are not in it.
        /// </summary>
        protected internal static void UpdateBubbleOnSegments(GridCustomColumnEx gridEx, 
            List<GridCustomSegmentEx> segmentsToRegenerate, LabelInfo initialLabel)
        {
            // here must be the complete standardLabelInfoCollection

            Dictionary<int, List<LabelOnNodeInfo>> nodeIdTomvBlockRefMap = GetAllBubblesInfoOnGrid(gridEx.Grid);
    
            // The first segment's axis picks the sort style, X axis giving the Y style. An empty
            // list gives false.
            StandardLabelInfoCollection labels =   /* label on main segments */
                CreateFrom(gridEx, initialLabel, segmentsToRegenerate.Count>0 ? segmentsToRegenerate[0].IsXAxis == false : false);

            ObjectId idLabelStyle = GetLabelStyleIdFrom(gridEx.LabelStyleName);


            for (int i = 0; i < segmentsToRegenerate.Count; i++)
            {
                GridCustomSegmentEx gridSegEx = segmentsToRegenerate[i];
                GridCustomNode startNode = gridEx.GetStartNodeOnSegment(gridSegEx.Segment);
                GridCustomNode endNode = gridEx.GetEndNodeOnSegment(gridSegEx.Segment);

                // The current label is always the collection's last entry.
                LabelInfo thisLabel = labels[labels.Count - 1];

                CustomConfigure customConfig = gridEx.GetCustomSettings();
                // Settings are read again on each iteration; radial segments add the grid line
                // extension, as in the other paths.
                double labelExtension = customConfig.LabelExtension;

                if (gridSegEx.ExtendType == TypeOfExtension.RadialAllExtend)
                {
                    labelExtension = customConfig.GridLineExtension + labelExtension;
                }
                

                bool changed = false;
                // Allowed side: add a bubble if the node had none, otherwise relabel all of its
                // bubbles.
                if (gridEx.CanConfigAddLabelOnNode(gridSegEx, true))
                {
                    if (false == nodeIdTomvBlockRefMap.ContainsKey(startNode.NodeId))
                    {
                        AddBubbleOnNode(gridEx.Grid, startNode, idLabelStyle, thisLabel, labelExtension, true);
                    }
                    else
                    {
                        List<LabelOnNodeInfo> mlist_start = nodeIdTomvBlockRefMap[startNode.NodeId];
                        for (int n = 0; n < mlist_start.Count; n++)
                        {
                            SetLabelToMvBlockRef(mlist_start[n].mvBlockReference.ObjectId, thisLabel);
                        }
                    }
                    changed = true;
                }
                else
                {
                    // Disallowed side: existing bubbles are still relabeled, but none is added.
                    if (nodeIdTomvBlockRefMap.ContainsKey(startNode.NodeId))
                    {
                        List<LabelOnNodeInfo> mlist_start = nodeIdTomvBlockRefMap[startNode.NodeId];
                        for (int n = 0; n < mlist_start.Count; n++)
                        {
                            SetLabelToMvBlockRef(mlist_start[n].mvBlockReference.ObjectId, thisLabel);
                        }
                        changed = true;
                    }
                }


                if (gridEx.CanConfigAddLabelOnNode(gridSegEx, false))
                {
                    if (false == nodeIdTomvBlockRefMap.ContainsKey(endNode.NodeId))
                    {
                        AddBubbleOnNode(gridEx.Grid, endNode, idLabelStyle, thisLabel, labelExtension, true);

                    }
                    else
                    {
                        List<LabelOnNodeInfo> mlist_end = nodeIdTomvBlockRefMap[endNode.NodeId];
                        for (int j = 0; j < mlist_end.Count; j++)
                        {
                            SetLabelToMvBlockRef(mlist_end[j].mvBlockReference.ObjectId, thisLabel);
                        }
                    }
                    changed = true;
                }
                else
                {
                    if (nodeIdTomvBlockRefMap.ContainsKey(endNode.NodeId))
                    {
                        List<LabelOnNodeInfo> mlist_end = nodeIdTomvBlockRefMap[endNode.NodeId];
                        for (int j = 0; j < mlist_end.Count; j++)
                        {
                            SetLabelToMvBlockRef(mlist_end[j].mvBlockReference.ObjectId, thisLabel);
                        }
                        changed = true;
                    }
                }

                // The sequence advances only when a node on this segment was touched. A segment
                // with no bubbles and no allowed side passes the same label on to the next one.
                if( i<segmentsToRegenerate.Count-1 && null != labels && true == changed)
                {
                    GridCustomSegmentEx nextSegEx = segmentsToRegenerate[i + 1];
                    Dictionary<int, List<LabelOnNodeInfo>> dict = GetAllBubblesInfoOnGrid(gridEx.Grid);
                    LabelInfo nextLabel = GetLabelOnSegment(gridEx, nextSegEx, dict);

                    labels.Append(segmentsToRegenerate[i + 1].IsMainSegment, nextLabel);
                    
                }

            }
        }

        protected internal static void AddBubbleOnNode(ColumnGrid grid, GridCustomNode node, ObjectId mvBlockDefId,
            LabelInfo label, double labelExtension)
        {
            // Shortcut that always passes true for the enhanced-grid flag.
            AddBubbleOnNode(grid, node, mvBlockDefId, label, labelExtension, true);
        }

        protected internal static void SetLabelToMvBlockRef(ObjectId mvBlockRefId, LabelInfo label)
        {
            // Passes -1 as the third argument.
            SetLabelToMvBlockRef(mvBlockRefId, label, -1);
        }

        protected internal static LabelInfo GetLabelOnSegment(GridCustomColumnEx gridEx, GridCustomSegmentEx segmentEx)
        {
            // Builds a full bubble map from the grid on every call, so loops that call this
            // repeatedly rescan the grid each time.
            Dictionary<int, List<LabelOnNodeInfo>> dict = GetAllBubblesInfoOnGrid(gridEx.Grid);
            return GetLabelOnSegment(gridEx, segmentEx, dict);
        }

        protected internal static LabelInfo GetLabelOnSegment(GridCustomColumnEx gridEx, 
            GridCustomSegmentEx segmentEx, Dictionary<int, List<LabelOnNodeInfo>> dict)
        {
            // Candidate nodes are collected per axis: left then right for X-axis segments, top
            // then bottom for Y-axis segments. Each edge counts only when the segment's extension
            // type matches it and the node exists.
            List<GridCustomNode> nodes = new List<GridCustomNode>();

            if (segmentEx.IsXAxis)
            {
                if (segmentEx.ExtendTypeMatched(TypeOfExtension.LeftExtend))
                {
                    GridCustomNode leftNode = gridEx.GetEdgeNodeInPosition(segmentEx, 
                        TypeOfExtension.LeftExtend);
                    if (null != leftNode)
                    {
                        nodes.Add(leftNode);
                    }
                }

                if (segmentEx.ExtendTypeMatched(TypeOfExtension.RightExtend))
                {
                    GridCustomNode rightNode = gridEx.GetEdgeNodeInPosition(segmentEx, 
                        TypeOfExtension.RightExtend);
                    if (null != rightNode)
                    {
                        nodes.Add(rightNode);
                    }
                }
            }

            if (segmentEx.IsYAxis)
            {

                if (segmentEx.ExtendTypeMatched(TypeOfExtension.TopExtend))
                {
                    GridCustomNode topNode = gridEx.GetEdgeNodeInPosition(segmentEx,
                        TypeOfExtension.TopExtend);
                    if (null != topNode)
                    {
                        nodes.Add(topNode);
                    }
                }

                if (segmentEx.ExtendTypeMatched(TypeOfExtension.BottomExtend))
                {
                    GridCustomNode bottomNode = gridEx.GetEdgeNodeInPosition(segmentEx,
                        TypeOfExtension.BottomExtend);
                    if (null != bottomNode)
                    {
                        nodes.Add(bottomNode);
                    }
                }
            }

            if (0 == nodes.Count)
            {
                return null;
            }

            List<LabelOnNodeInfo> label = null;
            // The first candidate with an entry in the map wins. For example, if only the right
            // node of an X-axis segment has bubbles, its first bubble is read.
            for (int i = 0; i < nodes.Count; i++)
            {
                GridCustomNode gridNode = nodes[i];
                if (dict.TryGetValue(gridNode.NodeId, out label))
                {
                    break;
                }
            }

            // TryGetValue leaves label null on a miss, so null here means no candidate node
            // carries a bubble.
            if (null == label)
            {
                return null;
            }

            // get value from the first MvBlockReference
            ObjectId mvblkref = label[0].mvBlockReference.ObjectId;

            return GetLabelFromMvBlockRef(gridEx, mvblkref);
        }

        protected internal static ArbitraryLabelInfo GetArbitraryLabelOnSegment(GridCustomColumnEx gridEx, 
            GridCustomSegmentEx segmentEx, Dictionary<int, 
            List<LabelOnNodeInfo>> nodeIdMvBlockrefListMap)
        {
            // Left or top nodes become the positive sub-label and right or bottom nodes the
            // negative one. When a segment reports both axes, the Y-axis nodes overwrite the
            // X-axis ones.
            ArbitraryLabelInfo aLabel = new ArbitraryLabelInfo();
            GridCustomNode positive = null, negative = null;

            GridCustomNode leftNode = null, rightNode = null, topNode = null, bottomNode = null;

            if (segmentEx.IsXAxis)
            {
                if (segmentEx.ExtendTypeMatched(TypeOfExtension.LeftExtend))
                {
                    leftNode = gridEx.GetEdgeNodeInPosition(segmentEx,
                        TypeOfExtension.LeftExtend);
                    if (null != leftNode)
                    {
                        positive = leftNode;
                    }

                }

                if (segmentEx.ExtendTypeMatched(TypeOfExtension.RightExtend))
                {
                    rightNode = gridEx.GetEdgeNodeInPosition(segmentEx,
                        TypeOfExtension.RightExtend);
                    if (null != rightNode)
                    {
                        negative = rightNode;
                    }
                }
            }

            if (segmentEx.IsYAxis)
            {

                if (segmentEx.ExtendTypeMatched(TypeOfExtension.TopExtend))
                {
                    topNode = gridEx.GetEdgeNodeInPosition(segmentEx,
                        TypeOfExtension.TopExtend);

                    if (null != topNode)
                    {
                        positive = topNode;
                    }
                }

                if (segmentEx.ExtendTypeMatched(TypeOfExtension.BottomExtend))
                {
                    bottomNode = gridEx.GetEdgeNodeInPosition(segmentEx,
                        TypeOfExtension.BottomExtend);

                    if (null != bottomNode)
                    {
                        negative = bottomNode;
                    }
                }
            }

            List<LabelOnNodeInfo> llist = null;
            // A missing node or a node without bubbles gives a null sub-label, and its
            // LabelExtension is left at its initial value.
            if (null == positive)
            {
                aLabel.SubLabelP.Label = null;
            }
            else
            {
                // there may be two or more labels on one node
                if (nodeIdMvBlockrefListMap.TryGetValue(positive.NodeId, out llist))
                {
                    // Both the extension and the label come from the first bubble on the node,
                    // even when it has several.
                    aLabel.SubLabelP.LabelExtension = llist[0].LabelExtension;
                    ObjectId mvblkref = llist[0].mvBlockReference.ObjectId;
                    // get label from the first mvblock
                    aLabel.SubLabelP.Label = GetLabelFromMvBlockRef(gridEx, mvblkref);
                }
                else
                {
                    // label may be removed.
                    aLabel.SubLabelP.Label = null;
                }
            }

            if (null == negative)
            {
                aLabel.SubLabelN.Label = null;
            }
            else
            {
                if (nodeIdMvBlockrefListMap.TryGetValue(negative.NodeId, out llist))
                {
                    aLabel.SubLabelN.LabelExtension = llist[0].LabelExtension;
                    ObjectId mvblkref = llist[0].mvBlockReference.ObjectId;
                    // get label from the first mvblock
                    aLabel.SubLabelN.Label = GetLabelFromMvBlockRef(gridEx, mvblkref);
                }
                else
                {
                    aLabel.SubLabelN.Label = null;
                }
            }

            return aLabel;
        }

        protected internal static void SetArbitraryLabelOnSegment(GridCustomColumnEx gridEx,
            GridCustomSegmentEx segmentEx, ArbitraryLabelInfo label)
        {
            // Nodes are mapped to positive and negative sides exactly as in
            // GetArbitraryLabelOnSegment, so a read followed by a write hits the same nodes.
            GridCustomNode positive = null, negative = null;

            GridCustomNode leftNode = null, rightNode = null, topNode = null, bottomNode = null;

            if (segmentEx.IsXAxis)
            {
                if (segmentEx.ExtendTypeMatched(TypeOfExtension.LeftExtend))
                {
                    leftNode = gridEx.GetEdgeNodeInPosition(segmentEx,
                        TypeOfExtension.LeftExtend);
                    if (null != leftNode)
                    {
                        positive = leftNode;
                    }

                }

                if (segmentEx.ExtendTypeMatched(TypeOfExtension.RightExtend))
                {
                    rightNode = gridEx.GetEdgeNodeInPosition(segmentEx,
                        TypeOfExtension.RightExtend);
                    if (null != rightNode)
                    {
                        negative = rightNode;
                    }
                }
            }

            if (segmentEx.IsYAxis)
            {

                if (segmentEx.ExtendTypeMatched(TypeOfExtension.TopExtend))
                {
                    topNode = gridEx.GetEdgeNodeInPosition(segmentEx,
                        TypeOfExtension.TopExtend);

                    if (null != topNode)
                    {
                        positive = topNode;
                    }
                }

                if (segmentEx.ExtendTypeMatched(TypeOfExtension.BottomExtend))
                {
                    bottomNode = gridEx.GetEdgeNodeInPosition(segmentEx,
                        TypeOfExtension.BottomExtend);

                    if (null != bottomNode)
                    {
                        negative = bottomNode;
                    }
                }
            }
            ObjectId id = GetLabelStyleIdFrom(gridEx.LabelStyleName);

            // Unlike the collection-based regeneration, ShowLabel is not consulted here; HasLabel
            // alone decides between replacing and removing.
            if (label.SubLabelP.HasLabel)
            {
                double extension = label.SubLabelP.LabelExtension;
                LabelInfo l = label.SubLabelP.Label;
                UpdateBubbleOnNode(gridEx.Grid, positive, id, l, extension, true);
            }
            else
            {
                RemoveBubbleOnNode(gridEx.Grid, positive);
            }

            if (label.SubLabelN.HasLabel)
            {
                double extension = label.SubLabelN.LabelExtension;
                LabelInfo l = label.SubLabelN.Label;
                UpdateBubbleOnNode(gridEx.Grid, negative, id, l, extension, true);
            }
            else
            {
                RemoveBubbleOnNode(gridEx.Grid, negative);
            }
        }

        protected internal static ArbitraryLabelInfoCollection 
            GetArbitraryLabelOnHorizontalSegments(GridCustomColumnEx gridEx, Dictionary<int, List<LabelOnNodeInfo>> nodeIdMvBlockrefListMap)
        {   
            // Horizontal labels use the plane-direction segments and the Y sort style (isXLabels
            // false).
            StandardLabelInfoCollection labels = CreateFrom(gridEx, false);

            // the actual visible extension
            double extension;
            // Radial grids report the visible extension as label plus grid line extension. For
            // example, 2 + 4 gives 6.
            if (gridEx is GridCustomColumnRadialEx == true)
            {
                extension = gridEx.LabelExtension + gridEx.GridLineExtension;
            }
            else
            {
                extension = gridEx.LabelExtension;
            }
            // RawList receives one entry per segment in GetSegmentsOfPlaneDirection order, the
            // same order and count that RegenerateAllLabels expects when isXLabels is false.
            ArbitraryLabelInfoCollection aLabels = new ArbitraryLabelInfoCollection(null, labels, false, extension);

            GridCustomSegmentEx[] segments = gridEx.GetSegmentsOfPlaneDirection();
            for (int i = 0; i < segments.Length; i++)
            {
                ArbitraryLabelInfo aLabel = GetArbitraryLabelOnSegment(gridEx, segments[i], nodeIdMvBlockrefListMap);
                aLabels.RawList.Add(aLabel);
            }

            return aLabels;
        }

        protected internal static ArbitraryLabelInfoCollection
            GetArbitraryLabelOnVerticalSegments(GridCustomColumnEx gridEx, Dictionary<int, List<LabelOnNodeInfo>> nodeIdMvBlockrefListMap)
        {
            // Vertical labels use the X sort style. The grid's label extension is used as is, with
            // no radial grid line addition.
            StandardLabelInfoCollection labels = CreateFrom(gridEx, true);
            ArbitraryLabelInfoCollection aLabels = new ArbitraryLabelInfoCollection(null, labels, true, gridEx.LabelExtension);

            GridCustomSegmentEx[] segments = gridEx.GetSegmentsOfVerticalDirection();
            for (int i = 0; i < segments.Length; i++)
            {
                ArbitraryLabelInfo aLabel = GetArbitraryLabelOnSegment(gridEx, segments[i], nodeIdMvBlockrefListMap);
                aLabels.RawList.Add(aLabel);
            }

            return aLabels;
        }

        protected internal static ObjectId GetLabelStyleIdFrom(String styleName)
        {
            // Always reads the active document's database, whatever drawing the grid belongs to.
            Document doc = Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            Transaction trans = db.TransactionManager.StartTransaction();
            ObjectId id = ObjectId.Null;
            try
            {

                Autodesk.Aec.DatabaseServices.DictionaryMultiViewBlockDefinition mvblkDict =
                    new Autodesk.Aec.DatabaseServices.DictionaryMultiViewBlockDefinition(db);

                // Scans every multi-view block definition record and compares names with exact,
                // case-sensitive string equality. With several matches the last one wins.
                for (int i = 0; i < mvblkDict.Records.Count; i++)
                {
                    ObjectId idRecord = mvblkDict.Records[i];
                    DictionaryRecord rec = (DictionaryRecord)trans.GetObject(idRecord, OpenMode.ForRead);
                    if (styleName == rec.Name)
                    {
                        id = idRecord;
                    }
                }
                trans.Commit();
            }
            catch (System.Exception ex)
            {
                // On any exception the message goes to the command line and ObjectId.Null, or the
                // id found before the failure, is returned.
                doc.Editor.WriteMessage(ex.Message + "\n");
            }
            return id;
        }

        protected internal static StandardLabelInfoCollection CreateFrom(GridCustomColumnEx gridEx, LabelInfo iniLabel, bool isXLabels)
        {
            // A null grid gives null. Callers that index or Append on the result must have a grid.
            if (null == gridEx)
            {
                return null;
            }

            LabelSortingStyle sortingStyle;
            if (isXLabels)
            {
                sortingStyle = gridEx.XLabelSortStyle;
            }
            else
            {
                sortingStyle = gridEx.YLabelSortStyle;
            }

            // The collection is configured from the grid: main-before-sub order, skip characters
            // converted to a char array, split character and the axis sort style. It is then
            // seeded with the initial label.
            StandardLabelInfoCollection labels = new StandardLabelInfoCollection(gridEx.IsMainBeforeSub,
                StandardLabelInfoCollection.ToCharArray(gridEx.SkipCharacters), gridEx.SplitChar, sortingStyle);
            labels.SetInitialLabel(iniLabel);
            return labels;
        }

        protected internal static StandardLabelInfoCollection CreateFrom(GridCustomColumnEx gridEx, bool isXLabels)
        {
            // Same configuration as the overload above, but left unseeded for callers that fill it
            // themselves.
            if (null == gridEx)
            {
                return null;
            }

            LabelSortingStyle sortingStyle;
            if (isXLabels)
            {
                sortingStyle = gridEx.XLabelSortStyle;
            }
            else
            {
                sortingStyle = gridEx.YLabelSortStyle;
            }

            StandardLabelInfoCollection labels = new StandardLabelInfoCollection(gridEx.IsMainBeforeSub,
                StandardLabelInfoCollection.ToCharArray(gridEx.SkipCharacters), gridEx.SplitChar, sortingStyle);

            return labels;
        }

        protected internal static void AddBubblesForNonEnhancedCustomColumnGrid(ObjectId grid, double labelExtension)
        {
            // Opens the grid for write in its own transaction on the active document. Failures are
            // only reported on the command line, and the transaction is not committed.
            Document doc = Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;

            Transaction tr = db.TransactionManager.StartTransaction();
            try
            {
                ColumnGrid colGrid = tr.GetObject(grid, OpenMode.ForWrite) as ColumnGrid;

                GridCustomColumnEx gridEx = GridCustomColumnEx.CreateFrom(colGrid);

                // add initial label
                String iniLabelString = "";
                // Blank starting label for nodes whose segment has no bubble yet.
                LabelInfo iniLabel = new LabelInfo(null, iniLabelString, "-",iniLabelString);
                

                // notice the count of node involved is different for many reasons and NO enhanced CustomGrid has RadialCenter, so
                // to totally iterate all nodes, using CustomGrid instead of Enhanced CustomGrid here

                IntegerCollection nodeIds = colGrid.CustomGrid.LayoutNodeIds;

                // Every bubble uses the hard-wired bubble definition for the system default label
                // style, not the grid's own style.
                ObjectId idMvBlockDef = SystemDefaultGridLineSetting.GetHardWireGridBubble(SystemDefaultGridLineSetting.LabelStyleName);

                for (int i = 0; i < nodeIds.Count; i++)
                {
                    int nodeId = nodeIds[i];

                    GridCustomNode node = colGrid.CustomGrid.CustomGridNode(nodeId);

                    // Each node's label is looked up from its segment's bubbles through a fresh
                    // bubble map.
                    GridCustomSegment gridSeg = gridEx.GetSegmentFromId(node.SegmentId);

                    LabelInfo label = GetLabelOnSegment(gridEx, new GridCustomSegmentEx(gridSeg));
                    // Center nodes never get a bubble; every other node's bubbles are replaced,
                    // passing false for the enhanced-grid flag.
                    if (node.NodeLocation != NodeLocationType.Center)
                    {
                        if (null == label)
                        {
                            UpdateBubbleOnNode(colGrid, node, idMvBlockDef, iniLabel, labelExtension, false);
                        }
                        else
                        {
                            UpdateBubbleOnNode(colGrid, node, idMvBlockDef, label, labelExtension, false);
                        }
                    }
                }
                tr.Commit();
            }
            catch (System.Exception ex)
            {
                doc.Editor.WriteMessage(ex.Message + "\n");
            }
        }

        /// <summary>
        /// Ascending comparer on Index for List.Sort; equal indexes compare as 0.
        /// </summary>
        protected internal static int sortSegmentByIndex(GridCustomSegmentEx segment1, GridCustomSegmentEx segment2)
        {
            if (segment1.Index < segment2.Index)
            {
                return -1;
            }
            else if (segment1.Index == segment2.Index)
            {
                return 0;
            }
            else
            {
                return 1;
            }
        }

        protected internal unsafe static int setLabelToMvBlockAttributes(AcDbObjectId* mvBlkRefId,
                                                        AecRmCString* label, AecRmCString* prefix,
                                                        AecRmCString* labelStringDisplay)
        {
            // Forwards the native pointers unchanged, with -1.0f as the extra argument.
            return setLabelToMvBlockAttributes(mvBlkRefId, label, prefix, labelStringDisplay, -1.0f);
           
        }

        protected internal static List<GridCustomSegmentEx> getSubSegmentsFrom(GridCustomSegmentEx[] segs,
                                        GridCustomSegmentEx startSegment, GridCustomSegmentEx endSegment)
        {
            List<GridCustomSegmentEx> subSegs = new List<GridCustomSegmentEx>();
            GridCustomSegmentEx seg;

            int startIdx, endIdx;

            // The bounds are the smaller and larger of the two indexes, so the arguments may be
            // given in either order.
            if(startSegment.Index<endSegment.Index)
            {
                startIdx = startSegment.Index;
            }
            else 
            {
                startIdx = endSegment.Index;
            }
            if( startSegment.Index > endSegment.Index )
            {
                endIdx = startSegment.Index;
            }
            else
            {
                endIdx = endSegment.Index;
            }

            // The range is inclusive at both ends. Segments are matched by Index, not by their
            // position in the array.
            for (int i = 0; i < segs.Length; i++)
            {
                seg = segs[i];
                if (seg.Index >= startIdx && seg.Index <= endIdx)
                {
                    subSegs.Add(seg);
                }
            }

            subSegs.Sort(sortSegmentByIndex);
            // Reversing when start lies after end keeps the list running from start to end. For
            // example, start 5 and end 2 give 2,3,4,5 after sorting, then 5,4,3,2.
            if (startSegment.Index > endSegment.Index)
            {
                subSegs.Reverse();
            }

            return subSegs;
        }

        protected internal static bool isSegmentsBeforeFirstMain(GridCustomSegmentEx[] segs,
                                        GridCustomSegmentEx startSegment, GridCustomSegmentEx endSegment)
        {
            for (int i = 0; i < segs.Length; i++)
            {
                GridCustomSegmentEx seg = segs[i];
                // The two conditions joined by OR amount to Index <= max(start, end). For example,
                // start 3, end 1 and a main segment at index 2 return false.
                if ((seg.Index<=startSegment.Index || seg.Index <= endSegment.Index) && true == seg.IsMainSegment)
                {
                    return false;
                }
            }
            return true;
        }

        protected internal static List<GridCustomSegmentEx> getStartingSubSegmentsAfter(GridCustomSegmentEx[] segs,
                                        GridCustomSegmentEx startSegment, GridCustomSegmentEx endSegment)
        {
            // Only the smaller index bounds the result; endSegment plays no other part.
            int startIdx;

            if (startSegment.Index < endSegment.Index)
            {
                startIdx = startSegment.Index;
            }
            else
            {
                startIdx = endSegment.Index;
            }

            List<GridCustomSegmentEx> subSegs = new List<GridCustomSegmentEx>();
            GridCustomSegmentEx seg;
            // Walks the array in its given order and stops at the first main segment, which is
            // left out. It keeps every earlier segment with Index >= startIdx, in array order and
            // unsorted.
            for (int i = 0; i < segs.Length; i++)
            {
                seg = segs[i];
                if (true==seg.IsMainSegment)
                {
                    break;
                }
                if (seg.Index >= startIdx )
                {
                    subSegs.Add(seg);
                }
            }
            return subSegs;
        }


        protected internal static bool isAddNodeOnSide(CustomConfigure customConfig, TypeOfExtension side, TypeOfExtension segmentExtend)
        {
            // Each enabled side flag defines a group of extension types. The result is true when
            // both the segment's extension and the requested side fall in the same group. For
            // example, with only AddLabelOnTop set, a DoubleAllExtend segment allows side
            // TopExtend but not BottomExtend.
            if( true==customConfig.AddLabelOnTop )
            {
                switch(segmentExtend)
                {
                    case TypeOfExtension.TopExtend:
                    case TypeOfExtension.DoubleAllExtend:
                    case TypeOfExtension.BothSideExtend:
                    switch(side)
                    {
                        case TypeOfExtension.TopExtend:
                        case TypeOfExtension.DoubleAllExtend:
                        case TypeOfExtension.BothSideExtend:
                            return true;
                        default:
                            break;
                    }

                        break;
                    default:
                        break;
                }
            }

            
            if (true == customConfig.AddLabelOnBottom)
            {
                switch (segmentExtend)
                {
                    case TypeOfExtension.BottomExtend:
                    case TypeOfExtension.DoubleAllExtend:
                    case TypeOfExtension.BothSideExtend:
                        switch (side)
                        {
                            case TypeOfExtension.BottomExtend:
                            case TypeOfExtension.DoubleAllExtend:
                            case TypeOfExtension.BothSideExtend:
                                return true;
                            default:
                                break;
                        }

                        break;
                    default:
                        break;
                }
            }

            // Left and right groups cover the horizontal and radial extensions. For example, with
            // AddLabelOnLeft set, a RadialAllExtend segment allows side LeftExtend but not
            // TopExtend.
            if (true == customConfig.AddLabelOnLeft)
            {
                switch (segmentExtend)
                {
                    case TypeOfExtension.LeftExtend:
                    case TypeOfExtension.DoubleHExtend:
                    case TypeOfExtension.RadialAllExtend:
                        switch (side)
                        {
                            case TypeOfExtension.LeftExtend:
                            case TypeOfExtension.DoubleHExtend:
                            case TypeOfExtension.RadialAllExtend:
                                return true;
                            default:
                                break;
                        }

                        break;
                    default:
                        break;
                }
            }
            if (true == customConfig.AddLabelOnRight)
            {
                switch (segmentExtend)
                {
                    case TypeOfExtension.RightExtend:
                    case TypeOfExtension.DoubleHExtend:
                    case TypeOfExtension.RadialAllExtend:
                        switch (side)
                        {
                            case TypeOfExtension.RightExtend:
                            case TypeOfExtension.DoubleHExtend:
                            case TypeOfExtension.RadialAllExtend:
                                return true;
                            default:
                                break;
                        }

                        break;
                    default:
                        break;
                }
            }
            // No enabled flag matched both the segment extension and the side, so no bubble goes
            // on that side.
            return false;
         }
    }
}
