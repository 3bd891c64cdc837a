/*
 * Declares opaque structs with no fields, used only as pointer types, along with Module1's
 * fixed-address static state and its native entry points. It also provides the managed helpers
 * that pick a column grid and add a grid line. The grid-picking helpers read the pickfirst set,
 * prompt for one entity, or repeat a pick until it succeeds or is cancelled. IsColumnGrid opens a
 * short transaction of its own to test an object's type. AddGridLine picks a grid and two points,
 * maps the points into grid coordinates, adds a segment and labels it, all in one transaction.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Aec.ColumnGridEx;
using Autodesk.Aec.Structural.DatabaseServices;
using ATL;
using CrtImplementationDetails;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;

// the module's own native classes, named only as pointers
[StructLayout(LayoutKind.Sequential, Size = 56)]
[NativeCppClass]
public struct AecColumnGridExtensionPointFilter { }

namespace Autodesk.Aec.ColumnGridEx
{
	[NativeCppClass]
	public struct AecCustomGridAddLineEx { }

	[NativeCppClass]
	public struct AecCustomColumnGridLabelEditEx { }
}

internal partial class Module1 {
	/// <summary>
	/// FixedAddressValueType keeps this static at one address for the whole process, so pointers to
	/// it stay valid; the fields below have the same attribute.
	/// </summary>
	[FixedAddressValueType]
	internal static bool PerProcessInitialized;

	[FixedAddressValueType]
	internal static bool NativeInitialized;

	[FixedAddressValueType]
	internal static bool NativeStartedHere;

	[FixedAddressValueType]
	internal static bool NativeReady;

	[FixedAddressValueType]
	internal static int ModuleLoadCount;

	[FixedAddressValueType]
	internal static unsafe delegate*<void>* __onexitbegin_m;

	[FixedAddressValueType]
	internal static unsafe delegate*<void>* __onexitend_m;

	[FixedAddressValueType]
	internal static ulong __exit_list_size_m;

	/// <summary>
	/// This is the only field here with an initialiser; the others start at their default values.
	/// </summary>
	[FixedAddressValueType]
	internal static uint __native_dllmain_reason = uint.MaxValue;

	[FixedAddressValueType]
	internal static __enative_startup_state __native_startup_state;

	/// <summary>
	/// Every entry point below is declared in the same way: cdecl, Unicode strings, last error
	/// recorded, and SuppressUnmanagedCodeSecurity, which skips the per-call security stack walk.
	/// </summary>
	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void acr(AecRmCString* p0, AecRmCString* p1);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void adc(NativeRefCounted* p0);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void aib(NativeRefCounted* p0, NativeRefCounted* p1);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void ur(NativeRefHandle* p0, NativeRefHandle* p1);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void aci(ulong p0);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern AecColumnGridExtensionPointFilter* re(AecColumnGridExtensionPointFilter* p0);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void uq(std.KeywordVector* p0);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void zz();

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void zw(LanguageSupport* p0);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void zi();

	/// <summary>
	/// The native result is read as a single byte rather than as the default four-byte BOOL; the
	/// next entry point does the same.
	/// </summary>
	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool ze();

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool zf();

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void aal(object p0);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern object aam();

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void aan();

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void xe();

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int _atexit_m(delegate*<void> p0);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void _exit_callback();

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void _app_exit_callback();

	// the column grid of the pickfirst selection, or ObjectId.Null
	internal static ObjectId GetImpliedGridId(GridSelectType selectType) {
		// SelectImplied returns the pickfirst set, so a grid that is already selected can be used
		// without prompting.
		PromptSelectionResult selection = Application.DocumentManager.MdiActiveDocument.Editor.SelectImplied();
		if (selection.Status == PromptStatus.OK) {
			// The first column grid in selection order wins, and entities that are not grids are
			// skipped; each check opens its own transaction.
			foreach (ObjectId id in selection.Value.GetObjectIds()) {
				if (IsColumnGrid(id)) {
					return id;
				}
			}
		}
		// This is returned when there is no pickfirst set or when it holds no column grid.
		return ObjectId.Null;
	}

	internal static PromptStatus PromptGridId(ref ObjectId gridId, GridSelectType selectType) {
		Editor editor = Application.DocumentManager.MdiActiveDocument.Editor;
		PromptEntityResult result = editor.GetEntity(new PromptEntityOptions("\nSelect a column grid: "));
		// Cancel, None and other failed statuses are passed through unchanged, and gridId is left
		// as it was.
		if (result.Status != PromptStatus.OK) {
			return result.Status;
		}
		if (!IsColumnGrid(result.ObjectId)) {
			editor.WriteMessage("\nThe selected object is not a column grid.");
			// A pick that is not a grid reports Error and leaves gridId untouched.
			return PromptStatus.Error;
		}
		gridId = result.ObjectId;
		return PromptStatus.OK;
	}

	internal static bool IsColumnGrid(ObjectId id) {
		bool isGrid;
		using (Transaction transaction = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction()) {
			// The object is only opened for reading to test its type, and the transaction is
			// committed straight after.
			isGrid = transaction.GetObject(id, OpenMode.ForRead) is ColumnGrid;
			transaction.Commit();
		}
		return isGrid;
	}

	// asks again until a grid is picked or the command is cancelled
	internal static PromptStatus PickGridIdRepeatedly(ref ObjectId gridId) {
		PromptStatus status;
		do {
			// Any status other than OK or Cancel, such as Error or None, starts another pick.
			status = PickGridId(ref gridId, GridSelectType.TopLevel);
		}
		while (status != PromptStatus.OK && status != PromptStatus.Cancel);
		return status;
	}

	// ADDGRIDLINE: a new line of a grid between two picked points, labelled with the grid's start label
	internal unsafe static void AddGridLine() {
		ObjectId gridId = ObjectId.Null;
		if (PickGridIdRepeatedly(ref gridId) != PromptStatus.OK) {
			return;
		}
		Editor editor = Application.DocumentManager.MdiActiveDocument.Editor;
		// Both points are returned in the current UCS; a status other than OK at either prompt
		// ends the command before any transaction is opened.
		PromptPointResult start = editor.GetPoint(new PromptPointOptions("\nSpecify start point of the grid line: "));
		if (start.Status != PromptStatus.OK) {
			return;
		}
		PromptPointResult end = editor.GetPoint(new PromptPointOptions("\nSpecify end point of the grid line: "));
		if (end.Status != PromptStatus.OK) {
			return;
		}
		using (Transaction transaction = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction()) {
			ColumnGrid grid = (ColumnGrid)transaction.GetObject(gridId, OpenMode.ForWrite);
			// Maps UCS to world and then world to grid coordinates; for example, with an identity
			// UCS and a grid Ecs translated by (1000,0,0), a pick at (1500,200) becomes (500,200).
			Matrix3d toGrid = grid.Ecs.Inverse() * editor.CurrentUserCoordinateSystem;
			// AddSegment returns the new segment's id, which is used to look the segment up again
			// below.
			int segmentId = grid.CustomGrid.AddSegment(start.Value.TransformBy(toGrid), end.Value.TransformBy(toGrid));
			// The wrapper is built after AddSegment and is then asked for the new segment by its
			// id.
			GridCustomColumnEx gridEx = GridCustomColumnEx.CreateFrom(grid);
			// The first argument is passed as null.
			UpdateSegmentLabel(null, gridEx, new GridCustomSegmentEx(gridEx.GetSegmentFromId(segmentId)));
			transaction.Commit();
		}
	}
}
