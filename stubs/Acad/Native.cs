// Stand-in for AutoCAD Architecture: the native ObjectARX, ATL and C runtime types that the decompiled
// module names only as pointer or enum types. They carry no data; nothing here is ever called.
#pragma warning disable CS8981
public struct AcDbObject { }
/// <summary>
/// Each struct here is empty and only gives a type name, while the ObjectARX classes of the same
/// names (ids, entities, points, vectors, matrices) carry data and members.
/// </summary>
public struct AcDbObjectId { }
public struct AcDbEntity { }
public struct AcDbLine { }
public struct AcDbArc { }
public struct AcDbText { }
public struct AcDbAttribute { }
public struct AcDbDatabase { }
public struct AcDbStub { }
public struct AcDbHostApplicationServices { }
public struct AcGePoint2d { }
public struct AcGePoint3d { }
public struct AcGeVector2d { }
public struct AcGeVector3d { }
public struct AcGeMatrix3d { }
public struct AcGeScale3d { }
public struct AcGeTol { }
public struct AcGeCurve2d { }
public struct AcGeCurve3d { }
public struct AcGeLine3d { }
public struct AcGeLinearEnt3d { }
public struct AcGeLineSeg2d { }
public struct AcGeLineSeg3d { }
public struct AcGeCircArc2d { }
public struct AcGeCircArc3d { }
public struct AcGePointEnt3d { }
public struct AcGePointOnCurve3d { }
public struct AcGeEntity3d { }
public struct AcGiViewportDraw { }
public struct AcRxClass { }
public struct AcRxObject { }
public struct AcRxDictionary { }
public struct AcApDocument { }
public struct AcApDocManager { }
public struct AcEdInputPoint { }
public struct AcEdInputPointFilter { }
public struct AcEdInputPointFilterResult { }
public struct AecGeCustomGrid { }
public struct AecGeCustomGridSegment { }
public struct AecCustomGridNode { public enum NodeLocation { } }
public struct AecGeGridUV { public enum GridType { } }
public struct AecDbColumnGrid { }
public struct AecDbLayoutGrid2d { }
public struct AecDbMvBlockRef { }
public struct AecDbGeo { }
public struct AecDbAnchorEntToLayoutNode { }
public struct AecDbAnchorLeadEntToNode { }
public struct AecDbAnchorBubToColumnGrid { }
public struct AecMvBlockAttribute { }
public struct AecMvBlockViewInstance { }
public struct AecUiPr { public enum Status { } }
public struct AecUiPrBase { }
public struct AecUiPrEntitySet { }
public struct AecUiPrEntitySetSingle { }
public struct AecUiPrSubentity { }
public struct AecUiPromptDouble { public enum DoubleType { } }
public struct AecUiPromptDoubleDef { }
public struct AecUiPromptDist { public enum DistType { } }
public struct AecUiPromptDistDef { }
public struct AecUnit { public enum ErrorStatus { } public enum BuiltinUnits { } }
public struct AecUnitVar { }
public struct AecUnitType { }
public struct AecRegDefs { }
public struct AecRegDefsStandardObj { }
public struct AecKeywordArray { }
public struct AecAcadSelSet { public enum SelSetStatus { } }
public struct AecAppDbx { }
public struct AecBaseServices { }
public struct AecCoreServices { }
public struct AecDocumentDataAecCore { }
public struct AecObjRelGraph { }
public struct AecLayoutNode { }
public struct AecRxClassDecorator { }
public struct ValueArray { }
public struct IndexArray { }
public struct NodeArray { }
public struct ObjectIdArray { }
public struct PointerArray { }
public struct OsnapModeArray { }
public struct NestedIdArray { }
public struct AlignmentPathArray { }
public struct resbuf { }
public struct HINSTANCE__ { }
public struct _RTL_CRITICAL_SECTION { }
public struct _s__ThrowInfo { }
public struct _EXCEPTION_POINTERS { }
namespace Acad { public enum ErrorStatus { eOk } }
namespace AcDb { public enum OpenMode { kForRead, kForWrite } public enum OsnapMask { } }
namespace ATL { public struct NativeString { } }
namespace std
{
    public struct KeywordVector { }
    public struct _Container_base0 { }
    /// <summary>
    /// locale and its nested id have no members here, unlike the C++ standard library, where a
    /// locale holds facets and an id numbers a facet type.
    /// </summary>
    public struct locale { public struct id { } }
}
