/*
 * Binds the column-grid extension to its native helper library and keeps the module's load and
 * unload bookkeeping. Most members are P/Invoke declarations for AecColumnGridExNative.dll, all
 * cdecl with SetLastError on. Thin managed wrappers sit around them: they open database objects
 * with a class descriptor, free the heap block whose address sits in the first eight bytes of
 * native array structs, and forward command entry points to the ColumnGridEx classes. Start-up
 * runs through InitializeModule, which raises ModuleLoadCount and, on failure, reports the message
 * last stored in a GC handle by SetGcHandleTarget. Unloading goes through OnModuleUnloading or
 * DecrementAndUnload, which lower the same count and run exit callbacks, while the at-exit lists
 * are built only after AcquireRefAndCheck finds a lock object.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Security;
using System.Threading;
using CrtImplementationDetails;
using ATL;
internal partial class Module1 {
	/// <summary>
	/// FixedAddressValueType keeps this static at one address for its whole lifetime, so a pointer
	/// taken to it stays valid; ResetCurrentProgress sets it back to Uninitialized.
	/// </summary>
	[FixedAddressValueType]
	internal static Progress.State CurrentProgress;

	/// <summary>
	/// Set back to false by ResetExitFlag.
	/// </summary>
	[FixedAddressValueType]
	internal static bool ExitFlag;

	/// <summary>
	/// Returned to Uninitialized by ResetPendingProgress; it has the same fixed-address treatment
	/// as the other Progress.State fields.
	/// </summary>
	[FixedAddressValueType]
	internal static Progress.State PendingProgress;

	/// <summary>
	/// Returned to Uninitialized by ResetScanProgress.
	/// </summary>
	[FixedAddressValueType]
	internal static Progress.State ScanProgress;

	/// <summary>
	/// Zero until OnModuleUnloading swaps in 1 with Interlocked.Exchange. Only the caller that
	/// reads back the old 0 runs the unload path, so a second unloading event does nothing until
	/// ResetExitGuard writes 0 again.
	/// </summary>
	[FixedAddressValueType]
	internal static int ExitCallbackGuard;

	/// <summary>
	/// OnModuleUnloading does no work while this is 0, and it tests this before it touches the
	/// guard; ResetExitHandlerCount writes 0.
	/// </summary>
	[FixedAddressValueType]
	internal static int ExitHandlerCount;

	/// <summary>
	/// Returned to Uninitialized by ResetLoadProgress.
	/// </summary>
	[FixedAddressValueType]
	internal static Progress.State LoadProgress;

	/// <summary>
	/// Capacity of the app-domain exit list in entries. _initatexit_app_domain sets it to 32 for a
	/// 256-byte block, which is eight bytes per function pointer.
	/// </summary>
	[FixedAddressValueType]
	internal static ulong __exit_list_size_app_domain;

	/// <summary>
	/// Start of the app-domain exit list, stored only in EncodePointer form rather than as a raw
	/// address, so it has to go through DecodePointer before it is dereferenced.
	/// </summary>
	[FixedAddressValueType]
	internal static unsafe delegate*<void>* __onexitbegin_app_domain;

	/// <summary>
	/// Given the same encoded value as the begin pointer when the list is built; begin equal to end
	/// is the state of an empty list.
	/// </summary>
	[FixedAddressValueType]
	internal static unsafe delegate*<void>* __onexitend_app_domain;

	/// <summary>
	/// Number of EnterRefCount calls not yet matched by LeaveRefCount. EnterRefCount resets it to 0
	/// whenever it finds no lock object, and LeaveRefCount calls aan when the count drops to
	/// exactly 0.
	/// </summary>
	[FixedAddressValueType]
	internal static int InitRefCount;

	/// <summary>
	/// Raw GCHandle value that GetStoredValue turns back into a handle; null means there is no
	/// handle, and SetStoredValue clears it before it calls aal.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static void* StoredHandle;

	/// <summary>
	/// Windows API that reverses EncodePointer and turns a stored encoded value back into the real
	/// address. The reliability contract declares that it neither corrupts state nor fails, so it
	/// may be called inside constrained execution regions.
	/// </summary>
	[DllImport("KERNEL32.dll", EntryPoint = "DecodePointer", CallingConvention = CallingConvention.Winapi, CharSet = CharSet.Unicode, ExactSpelling = true, PreserveSig = true)]
[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
[SecurityCritical]
[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* DecodePointer(void* Ptr);

	/// <summary>
	/// Windows API that encodes a pointer with a per-process value; the two exit-list initializers
	/// store the start of each list only in this encoded form.
	/// </summary>
	[DllImport("KERNEL32.dll", EntryPoint = "EncodePointer", CallingConvention = CallingConvention.Winapi, CharSet = CharSet.Unicode, ExactSpelling = true, PreserveSig = true)]
[SuppressUnmanagedCodeSecurity]
[SecurityCritical]
[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	public unsafe static extern void* EncodePointer(void* Ptr);

	/// <summary>
	/// Common open call behind OpenDbMvBlockRef, OpenDbColumnGrid and OpenDbGeo. Each wrapper
	/// passes its out pointer as p0 and its class descriptor as p3, and the last bool is marshalled
	/// as a single byte (U1) instead of the four-byte Win32 BOOL.
	/// </summary>
	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern Acad.ErrorStatus acdbOpenAcDbObject(AcDbObject** p0, AcDbObjectId p1, AcDb.OpenMode p2, AcRxClass* p3, [MarshalAs(UnmanagedType.U1)] bool p4);

	/// <summary>
	/// None of the imports from AecColumnGridExNative.dll names an EntryPoint, so the runtime binds
	/// the export whose name matches the method name. SetLastError makes the runtime save the
	/// thread's last Win32 error after the call, where Marshal.GetLastWin32Error can read it.
	/// </summary>
	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern Acad.ErrorStatus CloseObject(AcDbObject* p0);

	/// <summary>
	/// Takes a caller-supplied AcDbObjectId buffer as p1 and returns a pointer of the same type, a
	/// shape that GetAnchorLayoutId, GetPromptObjectId and GetSelectedObjectId share.
	/// </summary>
	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern AcDbObjectId* GetObjectId(AcDbObject* p0, AcDbObjectId* p1);

	/// <summary>
	/// Returns a uint, the same type that GetSegmentById takes as its key.
	/// </summary>
	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern uint GetSegmentId(AecGeCustomGridSegment* p0);

	/// <summary>
	/// Takes the grid and an int position; GetSegmentCount returns an int for the same
	/// AecGeCustomGrid pointer type.
	/// </summary>
	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern AecGeCustomGridSegment* GetSegmentAt(AecGeCustomGrid* p0, int p1);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int GetSegmentCount(AecGeCustomGrid* p0);

	/// <summary>
	/// Construct imports take the storage to build into as p0 and return a pointer of the same
	/// type, so the caller provides the memory.
	/// </summary>
	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern AcGeMatrix3d* ConstructMatrix3d(AcGeMatrix3d* p0);

	/// <summary>
	/// The one-byte return marshalling (U1) reads back a single byte, whereas the default bool
	/// marshalling would read four.
	/// </summary>
	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool IsCustomColumnGrid(AecDbColumnGrid* p0);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern AcGePoint3d* ConstructPoint3dFrom2d(AcGePoint3d* p0, AcGePoint2d* p1);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void SetArrayRange(ValueArray* p0, double p1, double p2);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern AcGePoint2d* ConvertTo2d(AcGePoint2d* p0, AcGePoint3d* p1);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern AcGePoint3d* TransformPoint(AcGePoint3d* p0, AcGeMatrix3d* p1);

	/// <summary>
	/// GetNodeId and GetCustomNodeId return uint ids for two node types, AecLayoutNode and
	/// AecCustomGridNode; GetNodeById takes a uint key of the same type.
	/// </summary>
	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern uint GetNodeId(AecLayoutNode* p0);

	/// <summary>
	/// Takes an IndexArray pointer as p2 and returns a status; FreeIndexArray is the helper that
	/// releases the block such an array holds.
	/// </summary>
	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern Acad.ErrorStatus GetNodeSegments(AecGeCustomGrid* p0, uint p1, IndexArray* p2);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern AecGeCustomGridSegment* GetSegmentById(AecGeCustomGrid* p0, uint p1);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint GetCustomNodeId(AecCustomGridNode* p0);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern AecCustomGridNode.NodeLocation GetNodeLocation(AecCustomGridNode* p0);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern AecCustomGridNode* GetNodeById(AecGeCustomGrid* p0, uint p1);

	/// <summary>
	/// Takes a layout grid and returns the AecGeCustomGrid pointer type that the segment and node
	/// imports above take as p0.
	/// </summary>
	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern AecGeCustomGrid* GetCustomGrid(AecDbLayoutGrid2d* p0);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern AecGeGridUV.GridType GetGridType(AecDbLayoutGrid2d* p0);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void SetNewPoint(AcEdInputPointFilterResult* p0, AcGePoint3d* p1);

	/// <summary>
	/// Returns a uint, the same type SetAnchorNodeIndex takes for the anchor's node index.
	/// </summary>
	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern uint GetAnchorNodeIndex(AecDbAnchorEntToLayoutNode* p0);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern AcDbObjectId* GetAnchorLayoutId(AecDbAnchorEntToLayoutNode* p0, AcDbObjectId* p1);

	/// <summary>
	/// Returns an ObjectIdArray pointer, the struct whose first eight bytes FreeObjectIdArray
	/// releases.
	/// </summary>
	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern ObjectIdArray* GetPickedEntities(AcEdInputPoint* p0);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern AcApDocManager* acDocManagerPtr();

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void DestroyClassDecorator(AecRxClassDecorator* p0);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* @new(ulong p0);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern AcRxDictionary* acrxSysRegistry();

	/// <summary>
	/// AcGeTol is passed by pointer here and in NormalizeVector and GetClosestPointTo.
	/// </summary>
	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern double GetParamOf(AcGeCurve2d* p0, AcGePoint2d* p1, AcGeTol* p2);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern double GetParamAtLength(AcGeCurve2d* p0, double p1, double p2, double p3);

	/// <summary>
	/// Each *ClassDesc import returns an AcRxClass pointer. The Open* wrappers pass theirs straight
	/// to acdbOpenAcDbObject, and IsDerivedFrom and AddAllowedClass take the same type.
	/// </summary>
	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern AcRxClass* GetEntityClassDesc();

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern AcRxClass* GetColumnGridClassDesc();

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern AcRxClass* GetMvBlockRefClassDesc();

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern AcRxObject* CastObject(AcRxObject* p0);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern AcGePoint2d* EvalPoint(AcGeCurve2d* p0, AcGePoint2d* p1, double p2);

	/// <summary>
	/// Takes two class descriptors and returns a bool marshalled as one byte.
	/// </summary>
	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool IsDerivedFrom(AcRxClass* p0, AcRxClass* p1);

	/// <summary>
	/// Takes a ulong byte count; FreeBlock is the release that the Free* helpers below call.
	/// </summary>
	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void* AllocateBlock(ulong p0);

	/// <summary>
	/// Both sizes are ulong, in the argument order of the C runtime's memcpy_s: destination,
	/// destination size, source, count.
	/// </summary>
	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int memcpy_s(void* p0, ulong p1, void* p2, ulong p3);

	/// <summary>
	/// The Free* helpers give it the pointer they read from the first eight bytes of ValueArray,
	/// IndexArray, NativeRefHandle, PointerArray and ObjectIdArray structs, and only when that
	/// value is nonzero.
	/// </summary>
	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void FreeBlock(void* p0);

	/// <summary>
	/// Imported under the plain name delete; AllocateFilter calls it only when the filter was never
	/// built.
	/// </summary>
	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void delete(void* p0);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int CompareString(NativeRefCounted* p0, char* p1);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern AecCoreServices* GetCoreServices();

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern AecDocumentDataAecCore* GetDocumentData(AecCoreServices* p0, AcApDocument* p1);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern double AngleTo(AcGeVector3d* p0, AcGeVector3d* p1, AcGeVector3d* p2);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern NativeRefHandle* GetGsMarkers(AecUiPrSubentity* p0);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern AcGePoint3d* GetPickPoint(AecUiPrSubentity* p0, AcGePoint3d* p1, int p2);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern long GetGsMarker(AecUiPrSubentity* p0, int p1);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern AcDbObjectId* GetPromptObjectId(AecUiPrSubentity* p0, AcDbObjectId* p1);

	/// <summary>
	/// ConstructRmString is declared with four argument lists, all bound to the same export name;
	/// FreeRmString releases the resulting strings through ReleaseRefCounted.
	/// </summary>
	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern AecRmCString* ConstructRmString(AecRmCString* p0, char* p1, uint p2, int p3);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern char* GetKeyword(AecUiPrBase* p0);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int GetSubentityCount(AecUiPrSubentity* p0);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern Acad.ErrorStatus SetKeywordList(AecUiPrBase* p0, char* p1);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern Acad.ErrorStatus SetEntitySetOption(AecUiPrEntitySet* p0, int p1);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern Acad.ErrorStatus SetSubentityFlag(AecUiPrSubentity* p0, int p1);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern Acad.ErrorStatus SetSubentityOption(AecUiPrSubentity* p0, int p1);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern Acad.ErrorStatus AddAllowedClass(AecUiPrEntitySet* p0, AcRxClass* p1, int p2);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern AecAppDbx* GetAppDbx(char* p0);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern AcRxClass* GetLayoutGridClassDesc();

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern AecRmCString* ConstructRmString(AecRmCString* p0, char* p1);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern char* GetStringBuffer(ATL.NativeString* p0);

	/// <summary>
	/// FreeRmString passes an AecRmCString pointer here after casting it to NativeRefCounted.
	/// </summary>
	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ReleaseRefCounted(NativeRefCounted* p0);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern AecRmCString* ConstructRmString(AecRmCString* p0, AecRmCString* p1);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void DestroyPointOnCurve(AcGePointOnCurve3d* p0);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern Acad.ErrorStatus GetLayoutGridData(AecDbLayoutGrid2d* p0, AcDbObjectId* p1, double* p2, NodeArray* p3);

	/// <summary>
	/// ConstructSingleSelect, RunSingleSelect, GetSelectedObjectId and DestroySingleSelect all take
	/// the same AecUiPrEntitySetSingle pointer type.
	/// </summary>
	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern AcDbObjectId* GetSelectedObjectId(AecUiPrEntitySetSingle* p0, AcDbObjectId* p1);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern AecUiPr.Status RunSingleSelect(AecUiPrEntitySetSingle* p0);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroySingleSelect(AecUiPrEntitySetSingle* p0);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern AecUiPrEntitySetSingle* ConstructSingleSelect(AecUiPrEntitySetSingle* p0, char* p1);

	/// <summary>
	/// ConstructArc has three overloads, which build into p0 from a centre and normal, from a
	/// centre alone, or from no arguments.
	/// </summary>
	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern AcDbArc* ConstructArc(AcDbArc* p0, AcGePoint3d* p1, AcGeVector3d* p2, double p3, double p4, double p5);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern AcGeVector2d* GetRefVector(AcGeCircArc2d* p0, AcGeVector2d* p1);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern AcGeCircArc2d* ConstructCircArc2d(AcGeCircArc2d* p0, AcGePoint2d* p1, double p2, double p3, double p4, AcGeVector2d* p5, int p6);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void DestroyCircArc3d(AcGeCircArc3d* p0);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern AcGePoint3d* GetArcCenter(AcDbArc* p0, AcGePoint3d* p1);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern AcGeVector3d* GetArcNormal(AcDbArc* p0, AcGeVector3d* p1);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern double GetArcRadius(AcDbArc* p0);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern double GetArcStartAngle(AcDbArc* p0);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern double GetArcEndAngle(AcDbArc* p0);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern AcGeCircArc3d* ConstructCircArc3d(AcGeCircArc3d* p0, AcGePoint3d* p1, AcGeVector3d* p2, AcGeVector3d* p3, double p4, double p5, double p6);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern AcGePoint3d* GetLineStartPoint(AcDbLine* p0, AcGePoint3d* p1);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern double GetEqualPointTolerance();

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void SetCoordSystem(AcGeMatrix3d* p0, AcGePoint3d* p1, AcGeVector3d* p2, AcGeVector3d* p3, AcGeVector3d* p4);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern AcGePoint3d* GetLineEndPoint(AcDbLine* p0, AcGePoint3d* p1);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyLine(AcDbLine* p0);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern AcDbLine* ConstructLine(AcDbLine* p0, AcGePoint3d* p1, AcGePoint3d* p2);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern AcGeLineSeg3d* ConstructLineSeg3d(AcGeLineSeg3d* p0, AcGeLineSeg3d* p1);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern Acad.ErrorStatus TransformEntity(AcDbEntity* p0, AcGeMatrix3d* p1);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern double GetArcStartAngle2d(AcGeCircArc2d* p0);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern double GetArcEndAngle2d(AcGeCircArc2d* p0);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern AcDbArc* ConstructArc(AcDbArc* p0, AcGePoint3d* p1, double p2, double p3, double p4);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern AcGeMatrix3d* CopyMatrix(AcGeMatrix3d* p0, AcGeMatrix3d* p1);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern Acad.ErrorStatus SetLineStartPoint(AcDbLine* p0, AcGePoint3d* p1);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern Acad.ErrorStatus SetLineEndPoint(AcDbLine* p0, AcGePoint3d* p1);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern AcGeVector3d* NormalizeVector(AcGeVector3d* p0, AcGeTol* p1);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern AcGePoint3d* GetPointOfEntity(AcGePointEnt3d* p0, AcGePoint3d* p1);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void GetInfiniteLine(AcGeLinearEnt3d* p0, AcGeLine3d* p1);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyLine3d(AcGeLine3d* p0);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern AcGeLine3d* ConstructLine3d(AcGeLine3d* p0);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern AcGePoint3d* GetSegmentStartPoint(AcGeLineSeg3d* p0, AcGePoint3d* p1);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern AcGePoint3d* GetSegmentEndPoint(AcGeLineSeg3d* p0, AcGePoint3d* p1);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern AcGeLineSeg2d* ConstructLineSeg2d(AcGeLineSeg2d* p0, AcGePoint2d* p1, AcGePoint2d* p2);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern AecGeCustomGridSegment* ConstructGridSegment(AecGeCustomGridSegment* p0, AcGeCurve2d* p1);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern AcGePoint3d* GetPointOnCurve(AcGePointOnCurve3d* p0, AcGePoint3d* p1);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void GetClosestPointTo(AcGeCurve3d* p0, AcGePoint3d* p1, AcGePointOnCurve3d* p2, AcGeTol* p3);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern AcGePointOnCurve3d* ConstructPointOnCurve(AcGePointOnCurve3d* p0);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern AcGeEntity3d* TransformGeEntity(AcGeEntity3d* p0, AcGeMatrix3d* p1);

	/// <summary>
	/// The two ReadRegistryInt overloads differ only in the third argument, an int in one and a
	/// one-byte bool in the other.
	/// </summary>
	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int ReadRegistryInt(AecRegDefs* p0, char* p1, int p2);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int ReadRegistryInt(AecRegDefs* p0, char* p1, [MarshalAs(UnmanagedType.U1)] bool p2);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern AecUiPr.Status PromptInteger(char* p0, int* p1, int p2);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int WriteRegistryInt(AecRegDefs* p0, char* p1, int p2);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyRegDefs(AecRegDefsStandardObj* p0);

	/// <summary>
	/// Takes a database, an AecAppDbx such as GetAppDbx returns, a string and an int;
	/// DestroyRegDefs takes the same AecRegDefsStandardObj pointer type.
	/// </summary>
	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern AecRegDefsStandardObj* ConstructRegDefs(AecRegDefsStandardObj* p0, AcDbDatabase* p1, AecAppDbx* p2, char* p3, int p4);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern AecUiPr.Status RunPromptDouble(AecUiPromptDoubleDef* p0);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void SetDoubleRange(AecUiPromptDouble* p0, double p1, double p2);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void DestroyPromptDouble(AecUiPromptDoubleDef* p0);

	/// <summary>
	/// Builds into p0 with two strings, a DoubleType and a double; RunPromptDouble and
	/// DestroyPromptDouble take the same AecUiPromptDoubleDef type.
	/// </summary>
	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern AecUiPromptDoubleDef* ConstructPromptDouble(AecUiPromptDoubleDef* p0, char* p1, char* p2, AecUiPromptDouble.DoubleType p3, double p4);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern AecUiPr.Status RunPromptDist(AecUiPromptDistDef* p0);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyPromptDist(AecUiPromptDistDef* p0);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern AecUiPromptDistDef* ConstructPromptDist(AecUiPromptDistDef* p0, char* p1, char* p2, AecUiPromptDist.DistType p3, double p4);

	/// <summary>
	/// Returns AecUnit.ErrorStatus, an enum that is not the Acad.ErrorStatus most other imports
	/// return.
	/// </summary>
	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern AecUnit.ErrorStatus ConvertUnit(AecUnitVar* p0, AecUnitType* p1);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern AecUnitVar* CopyUnitVar(AecUnitVar* p0, AecUnitVar* p1);

	/// <summary>
	/// Takes an enum by value and no pointers, so it is declared without unsafe; the bool result is
	/// marshalled as one byte.
	/// </summary>
	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool IsImperialUnit(AecUnit.BuiltinUnits p0);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyUnitVar(AecUnitVar* p0);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyUnitType(AecUnitType* p0);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern AecUnitType* ConstructUnitType(AecUnitType* p0, AecUnit.BuiltinUnits p1, int p2);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern AecUnitVar* ConstructUnitVar(AecUnitVar* p0, double p1, AecUnitType* p2, int p3);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern AcDbHostApplicationServices* acdbHostApplicationServices();

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern AecUnit.BuiltinUnits GetDatabaseUnits(AcDbDatabase* p0);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern AcGeLineSeg3d* ConstructLineSeg3d(AcGeLineSeg3d* p0, AcGePoint3d* p1, AcGePoint3d* p2);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern AcGeLineSeg3d* AssignLineSeg3d(AcGeLineSeg3d* p0, AcGeLineSeg3d* p1);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern AcDbArc* ConstructArc(AcDbArc* p0);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern AcDbLine* ConstructLine(AcDbLine* p0);

	/// <summary>
	/// FreeMemory and AllocateMemory wrap FreeNative and AllocNative; FreeMemory skips the call
	/// when the pointer is null.
	/// </summary>
	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void FreeNative(void* p0);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void* AllocNative(ulong p0);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern AcGeLineSeg3d* ConstructLineSeg3d(AcGeLineSeg3d* p0);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void DestroyLineSeg3d(AcGeLineSeg3d* p0);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern AcRxClass* GetCurveClassDesc();

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int IsClockwise(AcGeCircArc2d* p0);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern double DistanceTo2d(AcGePoint2d* p0, AcGePoint2d* p1);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern double GetArcRadius3d(AcGeCircArc3d* p0);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern double GetArcRadius2d(AcGeCircArc2d* p0);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern AcGePoint2d* GetArcCenter2d(AcGeCircArc2d* p0, AcGePoint2d* p1);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern double GetVectorLength(AcGeVector3d* p0);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern double GetUnitValue(AecUnitVar* p0);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern AecRmCString* ConstructRmString(AecRmCString* p0);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern NativeRefCounted* AssignRefCounted(NativeRefCounted* p0, NativeRefCounted* p1);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool c5ObjIdIsEqualTo(AcDbStub* p0, AcDbStub* p1);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyContainer(std._Container_base0* p0);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void AddKeywordString(AecKeywordArray* p0, AecRmCString* p1);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void AddKeyword(AecKeywordArray* p0, AecRmCString* p1, AecRmCString* p2, AecRmCString* p3, int p4);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void SetDefaultKeyword(AecKeywordArray* p0, int p1);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void InsertKeywords(AecKeywordArray* p0, uint p1, char* p2, uint p3, int p4, int p5, std.KeywordVector* p6);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void DestroyKeywordArray(AecKeywordArray* p0);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern AecKeywordArray* ConstructKeywordArray(AecKeywordArray* p0, char* p1);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern AcDbAttribute* GetAttribute(AecMvBlockAttribute* p0);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern char* GetTextString(AcDbText* p0);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern Acad.ErrorStatus UpgradeOpen(AcDbObject* p0);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern double GetLeaderExtension(AecDbAnchorLeadEntToNode* p0);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern double GetLeaderOffset(AecDbAnchorLeadEntToNode* p0);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern AcDbAttribute* GetAttributeForWrite(AecMvBlockAttribute* p0);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern Acad.ErrorStatus SetTextString(AcDbText* p0, char* p1);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern AecMvBlockAttribute* GetAttributeAt(AecMvBlockViewInstance* p0, int p1);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int GetAttributeCount(AecMvBlockViewInstance* p0);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern AecMvBlockViewInstance* GetViewInstanceAt(AecDbMvBlockRef* p0, int p1);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int GetViewInstanceCount(AecDbMvBlockRef* p0);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern Acad.ErrorStatus SetLayer(AcDbEntity* p0, char* p1);

	/// <summary>
	/// Opens an MvBlockRef through a separate export that takes no class-descriptor argument,
	/// unlike OpenDbMvBlockRef.
	/// </summary>
	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern Acad.ErrorStatus OpenMvBlockRef(AecDbMvBlockRef** p0, AcDbObjectId p1, AcDb.OpenMode p2, [MarshalAs(UnmanagedType.U1)] bool p3);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern Acad.ErrorStatus DowngradeOpen(AcDbEntity* p0);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
	internal static extern double GetAnnotationScale();

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void CopyVector(AcGeVector3d* p0, AcGeVector3d* p1);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern AcGeVector3d* GetUcsXDirection(AcDbDatabase* p0, AcGeVector3d* p1);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern AcGeVector3d* CrossProduct(AcGeVector3d* p0, AcGeVector3d* p1, AcGeVector3d* p2);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern AcGeVector3d* GetUcsYDirection(AcDbDatabase* p0, AcGeVector3d* p1);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern Acad.ErrorStatus SetLeaderExtension(AecDbAnchorLeadEntToNode* p0, double p1);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern Acad.ErrorStatus SetLeaderOffset(AecDbAnchorLeadEntToNode* p0, double p1);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern Acad.ErrorStatus SetLeaderRotation(AecDbAnchorLeadEntToNode* p0, double p1);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern Acad.ErrorStatus SetAnchorFlag(AecDbAnchorEntToLayoutNode* p0, int p1);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern Acad.ErrorStatus SetAnchorNodeIndex(AecDbAnchorEntToLayoutNode* p0, uint p1);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern Acad.ErrorStatus SetAnchorLayoutId(AecDbAnchorEntToLayoutNode* p0, AcDbObjectId* p1);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern AecDbAnchorBubToColumnGrid* ConstructBubbleAnchor(AecDbAnchorBubToColumnGrid* p0);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool HasAnchor(AecDbMvBlockRef* p0);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern AcGeScale3d* ConstructScale3d(AcGeScale3d* p0, double p1, double p2, double p3);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern double GetStyleScale(AcDbObjectId* p0);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern AecDbMvBlockRef* ConstructMvBlockRef(AecDbMvBlockRef* p0);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern Acad.ErrorStatus CloseObjectWithFlag(AcDbObject* p0, int p1);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern AcDbDatabase* GetObjectDatabase(AcDbObject* p0);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern AecBaseServices* GetBaseServices();

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern AecObjRelGraph* GetRelationGraph(AecBaseServices* p0, AcDbDatabase* p1);

	/// <summary>
	/// Takes an ObjectIdArray and an IndexArray by pointer; the closing bool is marshalled as one
	/// byte.
	/// </summary>
	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void GetRelatedObjects(AecObjRelGraph* p0, AcDbObject* p1, ObjectIdArray* p2, IndexArray* p3, [MarshalAs(UnmanagedType.U1)] bool p4);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int FindString(AecRmCString* p0, AecRmCString* p1, uint p2);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroySubentityPrompt(AecUiPrSubentity* p0);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern AecUiPrSubentity* ConstructSubentityPrompt(AecUiPrSubentity* p0, char* p1, char* p2);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern AecRmCString* AppendString(AecRmCString* p0, char* p1);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool IsNullId(AcDbObjectId* p0);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern AcRxClass* GetGeoClassDesc();

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern Acad.ErrorStatus RemoveSegment(AecGeCustomGrid* p0, int p1);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern AcRxClass* GetAnchorClassDesc();

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern std.locale.id* ConstructLocaleId(std.locale.id* p0, ulong p1);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern NativeRefCounted* CopyRefCounted(NativeRefCounted* p0, NativeRefCounted* p1);

	/// <summary>
	/// Bound to AecColumnGridExNative.dll rather than KERNEL32, unlike DecodePointer and
	/// EncodePointer, so the call reaches whatever that DLL exports under this name;
	/// DeleteCriticalSection and Sleep below are bound the same way.
	/// </summary>
	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void* LocalFree(void* p0);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void DeleteCriticalSection(_RTL_CRITICAL_SECTION* p0);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* ResolveNativePointer(void* p0);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool IsStringEmpty(ATL.NativeString* p0);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int GetSubentityPick(AecUiPrSubentity* p0, resbuf* p1, int* p2, AcGePoint3d* p3, AcGeVector3d* p4);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern Acad.ErrorStatus GetObjectIdFromName(long* p0, AcDbObjectId* p1);

	/// <summary>
	/// acedSSName and acedSSNameXEx pass selection-set names as long pointers; GetSelectionSetName
	/// writes into a long pointer of the same kind.
	/// </summary>
	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int acedSSName(long* p0, int p1, long* p2);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int acedSSNameXEx(resbuf** p0, long* p1, int p2, uint p3);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void GetSelectionSetName(AecAcadSelSet* p0, long* p1);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int acutRelRb(resbuf* p0);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern Acad.ErrorStatus GetSysVarInt(char* p0, int* p1);

	/// <summary>
	/// SelectEntities has two overloads, one with a resbuf filter alone and one that also takes two
	/// strings.
	/// </summary>
	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern AecAcadSelSet.SelSetStatus SelectEntities(AecAcadSelSet* p0, resbuf* p1);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern AecAcadSelSet.SelSetStatus SelectEntities(AecAcadSelSet* p0, char* p1, char* p2, resbuf* p3);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern Acad.ErrorStatus SetSysVarInt(char* p0, int p1);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void DestroySelectionSet(AecAcadSelSet* p0);

	/// <summary>
	/// SetSelectionFlag, SetFilterFlag and SetSelectionOptions take their bools marshalled as
	/// single bytes.
	/// </summary>
	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void SetSelectionFlag(AecAcadSelSet* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void SetFilterFlag(AecAcadSelSet* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void SetSelectionOptions(AecAcadSelSet* p0, [MarshalAs(UnmanagedType.U1)] bool p1, [MarshalAs(UnmanagedType.U1)] bool p2);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void ClearEntitySet(AecUiPrEntitySet* p0);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ResetEntitySet(AecUiPrEntitySet* p0);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ReleaseEntitySet(AecUiPrEntitySet* p0);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void DestroyEntitySet(AecUiPrEntitySet* p0);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void DestroyString(ATL.NativeString* p0);

/// <summary>
/// Has no DllImport. The MethodImpl flags mark a native body inside this module itself, so nothing
/// is loaded from the helper DLL for it; RawDllMain, _getFiberPtrId and __security_init_cookie are
/// declared the same way.
/// </summary>
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static extern int InternalDllMain(HINSTANCE__* p0, uint p1, void* p2);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern int AfxIsModuleDll();

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern HINSTANCE__* AfxGetInstanceHandleHelper();

	/// <summary>
	/// Takes the DllMain argument shape of instance, reason and reserved. RunPostInit calls it with
	/// reason 1 and RunRawDllMainDetach with reason 0, the Windows values for process attach and
	/// detach.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int RawDllMain(HINSTANCE__* p0, uint p1, void* p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* _getFiberPtrId();

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void _amsg_exit(int p0);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void __security_init_cookie();

	/// <summary>
	/// Takes a uint count, as the Windows Sleep does in milliseconds, but it is bound to the helper
	/// DLL's export.
	/// </summary>
	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void Sleep(uint p0);

	/// <summary>
	/// ExitCallbackHandler calls it only when NativeStartedHere is set.
	/// </summary>
	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void _cexit();

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

	[DllImport("AecColumnGridExNative.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void terminate();

	/// <summary>
	/// Allocates 56 bytes with the imported new and passes the block to re, returning the result as
	/// an AcRxObject. The constructed flag is set before either return statement, so the finally
	/// block deletes the memory only when an exception escapes from re.
	/// </summary>
	internal unsafe static AcRxObject* AllocateFilter() {
		AecColumnGridExtensionPointFilter* memory;
		AecColumnGridExtensionPointFilter* filter;
		bool constructed;
		memory = ((AecColumnGridExtensionPointFilter*)@new(56uL));
		constructed = false;
		// try/finally rather than catch, so the cleanup runs and the exception still reaches the
		// caller.
		try
		{
			if (memory != null)
			{
				// If re throws here, constructed is still false, and the finally block frees the
				// 56-byte block before the exception propagates.
				filter = re(memory);
				constructed = true;
				return (AcRxObject*)filter;
			}
			// The allocation came back null, so there is nothing to free; setting constructed
			// keeps delete from being called on a null pointer, and the caller gets null.
			filter = null;
			constructed = true;
			return (AcRxObject*)filter;
		}
		finally
		{
			if (!constructed)
			{
				delete(memory);
			}
		}
	}

	/// <summary>
	/// Takes a filter pointer and returns at once, without freeing or reading it.
	/// </summary>
	internal unsafe static void ReleaseInputPointFilter(AcEdInputPointFilter* p) {
		return;
	}

	/// <summary>
	/// Casts the typed out pointer to AcDbObject**, supplies the MvBlockRef class descriptor and
	/// returns the open status unchanged.
	/// </summary>
	internal unsafe static Acad.ErrorStatus OpenDbMvBlockRef(AecDbMvBlockRef** pObj, AcDbObjectId id, AcDb.OpenMode mode, [MarshalAs(UnmanagedType.U1)] bool openErased) {
		return acdbOpenAcDbObject((AcDbObject**)pObj, id, mode, GetMvBlockRefClassDesc(), openErased);
	}

	/// <summary>
	/// Same shape as OpenDbMvBlockRef but with the column-grid descriptor; openErased reaches the
	/// native call as a one-byte bool.
	/// </summary>
	internal unsafe static Acad.ErrorStatus OpenDbColumnGrid(AecDbColumnGrid** pObj, AcDbObjectId id, AcDb.OpenMode mode, [MarshalAs(UnmanagedType.U1)] bool openErased) {
		return acdbOpenAcDbObject((AcDbObject**)pObj, id, mode, GetColumnGridClassDesc(), openErased);
	}

	/// <summary>
	/// Returns p unchanged and ignores revokedFilter, so any value passed there has no effect.
	/// </summary>
	internal unsafe static AcEdInputPointFilter* ReturnFilter(AcEdInputPointFilter* p, AcEdInputPointFilter* revokedFilter) {
		return p;
	}

	/// <summary>
	/// Returns eOk for every input and writes through none of the out pointers, such as
	/// changedPoint, newPoint and retry, so whatever the caller stored there before the call stays
	/// as it was.
	/// </summary>
	internal unsafe static Acad.ErrorStatus ProcessInputPoint(AcEdInputPointFilter* p, bool* changedPoint, AcGePoint3d* newPoint, bool* displayOsnapGlyph, bool* changedTooltipStr, char** newTooltipString, bool* retry, AcGiViewportDraw* drawContext, AcApDocument* document, [MarshalAs(UnmanagedType.U1)] bool pointComputed, int history, AcGePoint3d* lastPoint, AcGePoint3d* rawPoint, AcGePoint3d* grippedPoint, AcGePoint3d* cartesianSnappedPoint, AcGePoint3d* osnappedPoint, AcDb.OsnapMask osnapMask, OsnapModeArray* customOsnapModes, AcDb.OsnapMask osnapOverrides, OsnapModeArray* customOsnapOverrides, ObjectIdArray* pickedEntities, NestedIdArray* nestedPickedEntities, NativeRefHandle* gsSelectionMark, ObjectIdArray* keyPointEntities, NestedIdArray* nestedKeyPointEntities, NativeRefHandle* keyPointGsSelectionMark, AlignmentPathArray* alignmentPaths, AcGePoint3d* computedPoint, char* tooltipString) {
		return Acad.ErrorStatus.eOk;
	}

	/// <summary>
	/// Reads the first eight bytes of the array struct as the address of its heap block. A zero
	/// value means nothing was allocated, and FreeBlock is skipped; the struct itself is not freed.
	/// </summary>
	internal unsafe static void FreeValueArray(ValueArray* p) {
		ulong id;
		// Worked example: a first field holding 0 makes the call do nothing, while any nonzero
		// value is cast to a pointer and handed to FreeBlock.
		id = (ulong)(*(long*)p);
		if (id != 0) {
			FreeBlock((void*)id);
		}
	}

	/// <summary>
	/// Same release rule as FreeValueArray, here for the IndexArray type that GetNodeSegments and
	/// GetRelatedObjects take.
	/// </summary>
	internal unsafe static void FreeIndexArray(IndexArray* p) {
		ulong id;
		id = (ulong)(*(long*)p);
		if (id != 0) {
			FreeBlock((void*)id);
		}
	}

	/// <summary>
	/// Returns without using p; nothing is released.
	/// </summary>
	internal unsafe static void NoOpRelease(AcRxObject* p) {
		return;
	}

	/// <summary>
	/// Tries the implied grid first and prompts only when that gives ObjectId.Null. If an implied
	/// id is found, it returns OK with gridId set and no prompt; otherwise the result is whatever
	/// status PromptGridId returns.
	/// </summary>
	internal static Autodesk.AutoCAD.EditorInput.PromptStatus PickGridId(ref Autodesk.AutoCAD.DatabaseServices.ObjectId gridId, Autodesk.Aec.ColumnGridEx.GridSelectType selectType) {
		Autodesk.AutoCAD.DatabaseServices.ObjectId nullId;
		Autodesk.AutoCAD.DatabaseServices.ObjectId id;
		id = GetImpliedGridId(selectType);
		// gridId is overwritten even when the implied id is Null, so the caller's earlier value is
		// lost and PromptGridId receives Null in it.
		gridId = id;
		nullId = Autodesk.AutoCAD.DatabaseServices.ObjectId.Null;
		if (gridId == nullId) {
			return PromptGridId(ref gridId, selectType);
		}
		return Autodesk.AutoCAD.EditorInput.PromptStatus.OK;
	}

	/// <summary>
	/// Copies characters up to the first null terminator into a new managed string; a null pointer
	/// gives an empty string.
	/// </summary>
	internal unsafe static string WcharToString(char* value) {
		return new string(value);
	}

	/// <summary>
	/// Releases the string through the reference-counted base by reinterpreting the AecRmCString
	/// pointer as NativeRefCounted.
	/// </summary>
	internal unsafe static void FreeRmString(AecRmCString* p) {
		ReleaseRefCounted((NativeRefCounted*)p);
		return;
	}

	/// <summary>
	/// Command entry point that forwards to AecCustomGridAddEx.AddColumnGrid and keeps no state of
	/// its own; the six methods after it follow the same one-call pattern.
	/// </summary>
	internal static void AddColumnGridCommand() {
		Autodesk.Aec.ColumnGridEx.AecCustomGridAddEx.AddColumnGrid();
	}

	/// <summary>
	/// Forwards to ModifyColumnGrid on the same class as AddColumnGridCommand.
	/// </summary>
	internal static void ModifyColumnGridCommand() {
		Autodesk.Aec.ColumnGridEx.AecCustomGridAddEx.ModifyColumnGrid();
	}

	/// <summary>
	/// One of two dimension commands; both call into AecCustomGridDimensionAddEx.
	/// </summary>
	internal static void AddAllDimensionsCommand() {
		Autodesk.Aec.ColumnGridEx.AecCustomGridDimensionAddEx.AddAllDimensions();
	}

	/// <summary>
	/// Label commands go to AecCustomGridLabelEx, with CmdAddLabels and CmdEditLabels as separate
	/// entry points.
	/// </summary>
	internal static void AddLabelsCommand() {
		Autodesk.Aec.ColumnGridEx.AecCustomGridLabelEx.CmdAddLabels();
	}

	internal static void EditLabelsCommand() {
		Autodesk.Aec.ColumnGridEx.AecCustomGridLabelEx.CmdEditLabels();
	}

	/// <summary>
	/// Second dimension command, which calls AddDimensionLines instead of AddAllDimensions.
	/// </summary>
	internal static void AddDimensionLinesCommand() {
		Autodesk.Aec.ColumnGridEx.AecCustomGridDimensionAddEx.AddDimensionLines();
	}

	/// <summary>
	/// Unlike the other commands, calls AddGridLine on Module1 itself rather than on a ColumnGridEx
	/// class.
	/// </summary>
	internal static void AddGridLineCommand() {
		AddGridLine();
	}

	/// <summary>
	/// Rebuilds the bubble label on one segment from the grid's start-label setting. It picks the
	/// start text by axis, splits it on commas into an optional prefix and a label to parse, looks
	/// up the label style by name and passes everything to UpdateBubbleOnSingleSegment.
	/// </summary>
	internal unsafe static void UpdateSegmentLabel(Autodesk.Aec.ColumnGridEx.AecCustomGridAddLineEx* p, Autodesk.Aec.ColumnGridEx.GridCustomColumnEx gridEx, Autodesk.Aec.ColumnGridEx.GridCustomSegmentEx segmentex) {
		string[] parts;
		Autodesk.Aec.ColumnGridEx.LabelInfo labelInfo;
		Autodesk.Aec.ColumnGridEx.StandardLabelInfoCollection labelInfoCollection;
		string startLabel;
		int length;
		char[] separators;
		double labelExtension;
		Autodesk.AutoCAD.DatabaseServices.ObjectId labelStyleIdFrom;
		// X-axis segments read StartLabelStringY, and every other segment reads StartLabelStringX.
		if (segmentex.IsXAxis) {
			startLabel = gridEx.StartLabelStringY;
		}
		else {
			startLabel = gridEx.StartLabelStringX;
		}
		// isYAxis is true for every segment that is not on the X axis, and it chooses which label
		// collection CreateFrom builds.
		bool isYAxis = !segmentex.IsXAxis;
		labelInfoCollection = Autodesk.Aec.ColumnGridEx.AecCustomGridLabelEx.CreateFrom(gridEx, isYAxis);
		separators = new char[1];
		separators[0] = ',';
		// A null start label makes Split throw NullReferenceException before any label is parsed.
		parts = startLabel.Split(separators);
		length = parts.Length;
		// Worked example: "3" gives one part, so Parse("3") runs with no prefix. "A,3" gives two
		// parts, so Parse("3") runs and PrefixString becomes "A". "A,3,X" also parses "3" and
		// drops "X".
		if (length <= 1) {
			if (length <= 0) {
				labelInfo = labelInfoCollection.Parse(startLabel);
			}
			else {
				labelInfo = labelInfoCollection.Parse(parts[0]);
			}
		}
		else {
			// PrefixString is assigned after Parse, so the first comma part overwrites whatever
			// prefix the parsed result carried.
			labelInfo = labelInfoCollection.Parse(parts[1]);
			labelInfo.PrefixString = parts[0];
		}
		// The style id is looked up from the grid's LabelStyleName on each call; nothing is cached
		// here.
		labelStyleIdFrom = Autodesk.Aec.ColumnGridEx.AecCustomGridLabelEx.GetLabelStyleIdFrom(gridEx.LabelStyleName);
		labelExtension = gridEx.LabelExtension;
		// Only the given segment's bubble is updated; other segments keep theirs.
		Autodesk.Aec.ColumnGridEx.AecCustomGridLabelEx.UpdateBubbleOnSingleSegment(gridEx.Grid, segmentex.Segment, labelStyleIdFrom, labelInfo, labelExtension);
	}

	/// <summary>
	/// Same first-field release as FreeValueArray, applied to NativeRefHandle, the type
	/// GetGsMarkers returns.
	/// </summary>
	internal unsafe static void FreeRefHandle(NativeRefHandle* p) {
		ulong id;
		id = (ulong)(*(long*)p);
		if (id != 0) {
			FreeBlock((void*)id);
		}
	}

	/// <summary>
	/// Skips FreeNative for null, so callers may pass a pointer that was never allocated.
	/// </summary>
	internal unsafe static void FreeMemory(void* p) {
		if (p != null) {
			FreeNative(p);
		}
	}

	/// <summary>
	/// Passes size to AllocNative unchanged and returns its pointer, so a size of 0 goes through as
	/// is.
	/// </summary>
	internal unsafe static void* AllocateMemory(ulong size) {
		return AllocNative(size);
	}

	/// <summary>
	/// Treats the label-edit object as its AecUiPrSubentity part and hands it to
	/// DestroySubentityPrompt.
	/// </summary>
	internal unsafe static void DisposeLabelEdit(Autodesk.Aec.ColumnGridEx.AecCustomColumnGridLabelEditEx* p) {
		DestroySubentityPrompt((AecUiPrSubentity*)p);
	}

	/// <summary>
	/// Hands the vector to uq and returns.
	/// </summary>
	internal unsafe static void FreeKeywordVector(std.KeywordVector* p) {
		uq(p);
		return;
	}

	/// <summary>
	/// Same first-field release as the other Free* helpers, for PointerArray.
	/// </summary>
	internal unsafe static void FreePointerArray(PointerArray* p) {
		ulong id;
		id = (ulong)(*(long*)p);
		if (id != 0) {
			FreeBlock((void*)id);
		}
	}

	/// <summary>
	/// Same shape as the other Open* wrappers, with the descriptor from GetGeoClassDesc.
	/// </summary>
	internal unsafe static Acad.ErrorStatus OpenDbGeo(AecDbGeo** pObj, AcDbObjectId id, AcDb.OpenMode mode, [MarshalAs(UnmanagedType.U1)] bool openErased) {
		return acdbOpenAcDbObject((AcDbObject**)pObj, id, mode, GetGeoClassDesc(), openErased);
	}

	/// <summary>
	/// Same first-field release; ObjectIdArray is the type that GetPickedEntities returns and
	/// GetRelatedObjects takes.
	/// </summary>
	internal unsafe static void FreeObjectIdArray(ObjectIdArray* p) {
		ulong id;
		id = (ulong)(*(long*)p);
		if (id != 0) {
			FreeBlock((void*)id);
		}
	}

	/// <summary>
	/// Returns 0 without doing anything else.
	/// </summary>
	internal static int _AfxInitManaged() {
		return 0;
	}

	/// <summary>
	/// Passes the address of xe to _atexit_m and discards whatever that returns.
	/// </summary>
	internal unsafe static void RegisterAtExit() {
		_atexit_m(&xe);
		return;
	}

	/// <summary>
	/// Calls RawDllMain with reason 1, the Windows process-attach value, and null instance and
	/// reserved arguments. It then returns instance unchanged, so the call can stand where the
	/// object pointer is expected.
	/// </summary>
	internal unsafe static PostRawDllMain* RunPostInit(PostRawDllMain* instance) {
		RawDllMain(null, 1, null);
		return instance;
	}

	/// <summary>
	/// Reason 0 is the Windows process-detach value; this is the counterpart of RunPostInit.
	/// </summary>
	internal unsafe static void RunRawDllMainDetach() {
		RawDllMain(null, 0, null);
		return;
	}

	/// <summary>
	/// Reads __native_dllmain_reason. uint.MaxValue means no reason has been recorded and gives
	/// true; 1 or 0 gives false; any other value gives true. Worked example: 2 or 3, the Windows
	/// thread attach and detach values, return true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsProcessAttachPending() {
		bool reasonKnown;
		bool result;
		reasonKnown = false;
		if (__native_dllmain_reason != uint.MaxValue) {
			reasonKnown = true;
		}
		if (!reasonKnown) {
			return true;
		}
		if (__native_dllmain_reason != 1 && __native_dllmain_reason != 0) {
			result = true;
		}
		else {
			result = false;
		}
		return result;
	}

	/// <summary>
	/// Always throws, keeping both the original load failure and the exception raised while
	/// cleaning up after it.
	/// </summary>
	internal static void ThrowNestedLoadError(Exception innerException, Exception nestedException) {
		throw new ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
	}

	/// <summary>
	/// Always throws a ModuleLoadException carrying only the message.
	/// </summary>
	internal static void ThrowModuleLoadError(string errorMessage) {
		throw new ModuleLoadException(errorMessage);
	}

	/// <summary>
	/// Always throws, with innerException kept as the cause; InitializeModule uses this form with
	/// the text read from the GC handle.
	/// </summary>
	internal static void ThrowModuleLoadError(string errorMessage, Exception innerException) {
		throw new ModuleLoadException(errorMessage, innerException);
	}

	/// <summary>
	/// Hands the handler to ModuleUninitializer; RegisterUnloadEvents passes OnModuleUnloading
	/// through here.
	/// </summary>
	internal static void RegisterUninitializer(EventHandler handler) {
		ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
	}

	/// <summary>
	/// Ignores cookie and returns 0 for every input; GC.KeepAlive receives a boxed int.MaxValue.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static int KeepAliveCookie(void* cookie) {
		GC.KeepAlive(int.MaxValue);
		return 0;
	}

	/// <summary>
	/// Because &amp;&amp; binds tighter than ||, the test is (ze() and not PerProcessInitialized)
	/// or (zf() and not NativeInitialized and the startup state is uninitialized). Worked example:
	/// ze() true with PerProcessInitialized false returns true without calling zf. After
	/// ExitCallbackHandler clears those flags, a later call can return true again.
	/// </summary>
	[SecuritySafeCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool CanRunNativeStartup() {
		bool canRun;
		if (ze() && !PerProcessInitialized || zf() && !NativeInitialized && __native_startup_state == __enative_startup_state.__uninitialized) {
			canRun = true;
		}
		else {
			canRun = false;
		}
		return canRun;
	}

	/// <summary>
	/// Returns the NativeReady field as it stands.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNativeReady() {
		return NativeReady;
	}

	/// <summary>
	/// With the count at 0, OnModuleUnloading skips all of its work.
	/// </summary>
	internal static void ResetExitHandlerCount() {
		ExitHandlerCount = 0;
	}

	/// <summary>
	/// Writing 0 re-arms the one-shot guard in OnModuleUnloading, so the next unloading event can
	/// run the exit path again.
	/// </summary>
	internal static void ResetExitGuard() {
		ExitCallbackGuard = 0;
	}

	/// <summary>
	/// Plain assignment back to false; nothing else is reset.
	/// </summary>
	internal static void ResetExitFlag() {
		ExitFlag = false;
		return;
	}

	/// <summary>
	/// Each Reset*Progress method returns one Progress.State field to Uninitialized and leaves the
	/// other fields alone.
	/// </summary>
	internal static void ResetCurrentProgress() {
		CurrentProgress = Progress.State.Uninitialized;
		return;
	}

	internal static void ResetScanProgress() {
		ScanProgress = Progress.State.Uninitialized;
	}

	internal static void ResetLoadProgress() {
		LoadProgress = Progress.State.Uninitialized;
		return;
	}

	internal static void ResetPendingProgress() {
		PendingProgress = Progress.State.Uninitialized;
		return;
	}

	/// <summary>
	/// Stores the default-appdomain failure text in the handle before calling zi.
	/// GetGcHandleTarget, which InitializeModule uses for its error message, returns this text
	/// until the next SetGcHandleTarget.
	/// </summary>
	[SecurityCritical]
	internal unsafe static void SetLoadErrorDefault(LanguageSupport* p) {
		SetGcHandleTarget((GcHandleHolder*)p, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		zi();
	}

	/// <summary>
	/// Sets this stage's failure text first and then registers OnModuleUnloading, so if
	/// registration throws, the stored message already names the unload-event stage.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void RegisterUnloadEvents(LanguageSupport* p) {
		SetGcHandleTarget((GcHandleHolder*)p, "The C++ module failed to load during registration for the unload events.\n");
		RegisterUninitializer(OnModuleUnloading);
	}

	/// <summary>
	/// Shared by OnModuleUnloading and DecrementAndUnload, which call it on every decrement and not
	/// only the last one.
	/// </summary>
	[SecurityCritical]
	internal static void RunAppExitCallback() {
		_app_exit_callback();
	}

	/// <summary>
	/// Runs _exit_callback and then clears PerProcessInitialized and NativeInitialized. _cexit runs
	/// only when NativeStartedHere is set, and afterwards the startup state returns to
	/// uninitialized, so CanRunNativeStartup can pass again. Returns 0 on every path and never
	/// reads cookie.
	/// </summary>
	[SecurityCritical]
	internal unsafe static int ExitCallbackHandler(void* cookie) {
		_exit_callback();
		PerProcessInitialized = false;
		if (NativeStartedHere) {
			_cexit();
			// Reset after _cexit rather than before, so the state reads uninitialized only once
			// native teardown has returned.
			__native_startup_state = __enative_startup_state.__uninitialized;
			NativeStartedHere = false;
		}
		NativeInitialized = false;
		return 0;
	}

	/// <summary>
	/// Event handler registered by RegisterUnloadEvents. It acts only while ExitHandlerCount is
	/// nonzero, and the Exchange on ExitCallbackGuard lets one caller through. That caller lowers
	/// ModuleLoadCount, runs the app exit callback either way, and calls zz only when the count
	/// reaches 0. Worked example: after two loads the count goes from 2 to 1, the callback runs,
	/// and zz is skipped.
	/// </summary>
	[PrePrepareMethod]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	internal static void OnModuleUnloading(object source, EventArgs arguments) {
		bool isLast;
		// ExitHandlerCount is tested first, so while it is 0 the guard stays 0 and a later event
		// can still pass.
		if (ExitHandlerCount != 0 && Interlocked.Exchange(ref ExitCallbackGuard, 1) == 0) {
			isLast = Interlocked.Decrement(ref ModuleLoadCount) == 0;
			RunAppExitCallback();
			if (!isLast) {
				return;
			}
			zz();
		}
	}

	/// <summary>
	/// Undoes a raised load count for InitializeModule. It follows the same decrement-and-callback
	/// steps as OnModuleUnloading but without the guard, and any exception is rethrown through
	/// ThrowNestedLoadError together with innerException, the original load failure.
	/// </summary>
	[DebuggerStepThrough]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	internal unsafe static void DecrementAndUnload(LanguageSupport* p, Exception innerException) {
		bool isLast;
		try {
			isLast = Interlocked.Decrement(ref ModuleLoadCount) == 0;
			RunAppExitCallback();
			if (isLast) {
				zz();
			}
		}
		catch (Exception exception) {
			ThrowNestedLoadError(innerException, exception);
		}
	}

	/// <summary>
	/// Allocates the GC handle inside p and returns p, so the call can be used as an initializer
	/// expression.
	/// </summary>
	[SecurityCritical]
	internal unsafe static LanguageSupport* AllocHandleCaller(LanguageSupport* p) {
		AllocGcHandle((GcHandleHolder*)p);
		return p;
	}

	/// <summary>
	/// Frees the GC handle inside p; FreeGcHandle zeroes the stored value afterwards.
	/// </summary>
	[SecurityCritical]
	internal unsafe static void FreeHandle(LanguageSupport* p) {
		FreeGcHandle((GcHandleHolder*)p);
	}

	/// <summary>
	/// Counts the load and then runs zw. On failure it undoes the count and throws a
	/// ModuleLoadException whose message is the text last stored in the handle. The handle inside p
	/// must already be allocated, because SetGcHandleTarget and GetGcHandleTarget both read it.
	/// </summary>
	[DebuggerStepThrough]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	internal unsafe static void InitializeModule(LanguageSupport* p) {
		bool incremented = false;
		// PrepareConstrainedRegions marks the next try as a constrained execution region, so the
		// runtime prepares its handlers ahead of time.
		RuntimeHelpers.PrepareConstrainedRegions();
		try {
			SetGcHandleTarget((GcHandleHolder*)p, "The C++ module failed to load.\n");
			RuntimeHelpers.PrepareConstrainedRegions();
			// The try is empty and the work sits in the finally block, so a thread abort cannot
			// fall between the increment and the flag update, and incremented always shows whether
			// ModuleLoadCount was raised.
			try {
			}
			finally {
				Interlocked.Increment(ref ModuleLoadCount);
				incremented = true;
			}
			// Any exception from zw reaches the catch below with the count already raised.
			zw(p);
		}
		catch (Exception exception) {
			// Only a raised count is undone. An exception from the first SetGcHandleTarget happens
			// before the increment, so in that case nothing is decremented.
			if (incremented) {
				DecrementAndUnload(p, exception);
			}
			// If DecrementAndUnload throws, its nested error replaces this one and this line is
			// never reached.
			ThrowModuleLoadError(GetGcHandleTarget((GcHandleHolder*)p), exception);
		}
	}

	/// <summary>
	/// Allocates a normal GCHandle with a null target and writes its IntPtr value into the first
	/// eight bytes of p; SetGcHandleTarget fills in the target later.
	/// </summary>
	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal unsafe static GcHandleHolder* AllocGcHandle(GcHandleHolder* p) {
		IntPtr handle;
		handle = GCHandle.ToIntPtr(GCHandle.Alloc(null));
		*(long*)p = handle.ToInt64();
		return p;
	}

	/// <summary>
	/// Frees the handle and writes 0 back. A later Set or Get on the same holder then fails with
	/// InvalidOperationException when the zero value is turned back into a GCHandle.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeGcHandle(GcHandleHolder* p) {
		IntPtr handle = new IntPtr(*(long*)p);
		GCHandle gcHandle = (GCHandle)handle;
		gcHandle.Free();
		*(long*)p = 0;
	}

	/// <summary>
	/// Replaces the handle's target with t and returns p. Each load stage calls it, so the stored
	/// text names the stage in progress.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static GcHandleHolder* SetGcHandleTarget(GcHandleHolder* p, string t) {
		IntPtr handle = new IntPtr(*(long*)p);
		GCHandle gcHandle = (GCHandle)handle;
		gcHandle.Target = t;
		return p;
	}

	/// <summary>
	/// Casts the target to string, giving null if no text was ever set.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static string GetGcHandleTarget(GcHandleHolder* p) {
		IntPtr handle = new IntPtr(*(long*)p);
		GCHandle gcHandle = (GCHandle)handle;
		return (string)gcHandle.Target;
	}

	/// <summary>
	/// Returns the GCHandle itself, boxed as ValueType, rather than its target, and returns null
	/// when StoredHandle is null.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static ValueType GetStoredValue() {
		IntPtr handle;
		if (StoredHandle == null) {
			return null;
		}
		handle = new IntPtr(StoredHandle);
		return GCHandle.FromIntPtr(handle);
	}

	/// <summary>
	/// Clears StoredHandle first, so GetStoredValue returns null until StoredHandle is assigned
	/// again, and then passes value to aal.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void SetStoredValue(object value) {
		StoredHandle = null;
		aal(value);
	}

	/// <summary>
	/// True exactly when aam() returns non-null; EnterMonitor and ExitMonitor lock on that same
	/// object.
	/// </summary>
	[DebuggerStepThrough]
	[SecuritySafeCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool HasSyncLock() {
		bool hasLock;
		if (aam() == null) {
			hasLock = false;
		}
		else {
			hasLock = true;
		}
		return hasLock;
	}

	/// <summary>
	/// If no lock object exists, stores a fresh object through SetStoredValue and restarts the
	/// count at 0; in every case it then adds one. Worked example: a first call with no lock leaves
	/// InitRefCount at 1, and two more calls bring it to 3.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void EnterRefCount() {
		int count;
		if (!HasSyncLock()) {
			SetStoredValue(new object());
			InitRefCount = 0;
		}
		count = InitRefCount + 1;
		InitRefCount = count;
	}

	/// <summary>
	/// Subtracts one and calls aan only when the result is exactly 0; going from 0 to -1 does not
	/// call it.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void LeaveRefCount() {
		int count;
		count = InitRefCount - 1;
		InitRefCount = count;
		if (count == 0) {
			aan();
		}
	}

	/// <summary>
	/// Monitor.Enter throws ArgumentNullException when aam() returns null; TryEnterMonitor checks
	/// HasSyncLock first to avoid that.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void EnterMonitor() {
		Monitor.Enter(aam());
	}

	/// <summary>
	/// Has to follow an EnterMonitor on the same thread, because Monitor.Exit throws
	/// SynchronizationLockException otherwise.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void ExitMonitor() {
		Monitor.Exit(aam());
	}

	/// <summary>
	/// Returns whether the lock was taken, or false when no lock object exists; a true result
	/// should be paired with TryExitMonitor.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool TryEnterMonitor() {
		bool flag;
		flag = false;
		if (HasSyncLock()) {
			EnterMonitor();
			flag = true;
		}
		return flag;
	}

	/// <summary>
	/// Releases the lock only when a lock object exists and reports whether it did so.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool TryExitMonitor() {
		bool flag;
		flag = false;
		if (HasSyncLock()) {
			ExitMonitor();
			flag = true;
		}
		return flag;
	}

	/// <summary>
	/// Raises the count first, which may create the lock object, and then reports whether one
	/// exists; both exit-list initializers go ahead only on true.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool AcquireRefAndCheck() {
		EnterRefCount();
		return HasSyncLock();
	}

	/// <summary>
	/// Lowers the count taken by AcquireRefAndCheck, reaching aan when it hits 0.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void ReleaseRef() {
		LeaveRefCount();
	}

	/// <summary>
	/// Builds the managed exit list and returns 1 when AcquireRefAndCheck succeeds; otherwise it
	/// returns 0 and allocates nothing. AllocHGlobal throws OutOfMemoryException rather than
	/// returning zero when it fails.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static int _initatexit_m() {
		bool flag = true;
		int result = 0;
		if (AcquireRefAndCheck() == flag) {
			// At eight bytes per function pointer, 256 bytes holds 32 entries, the size stored a
			// few lines below.
			IntPtr memory = Marshal.AllocHGlobal(256);
			// Only the encoded form is kept, so readers must call DecodePointer before use.
			__onexitbegin_m = (delegate*<void>*)EncodePointer(memory.ToPointer());
			// End is set equal to begin, so the list starts empty.
			__onexitend_m = __onexitbegin_m;
			__exit_list_size_m = 32uL;
			result = 1;
		}
		return result;
	}

	/// <summary>
	/// Same setup for the app-domain list, except that it returns 1 whether or not the list was
	/// built.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static int _initatexit_app_domain() {
		bool flag = true;
		if (AcquireRefAndCheck() == flag) {
			IntPtr memory = Marshal.AllocHGlobal(256);
			__onexitbegin_app_domain = (delegate*<void>*)EncodePointer(memory.ToPointer());
			__onexitend_app_domain = __onexitbegin_app_domain;
			__exit_list_size_app_domain = 32uL;
		}
		return 1;
	}

	/// <summary>
	/// Handle of the module that defines ThisModule; ResolveMethodPointer resolves tokens against
	/// it.
	/// </summary>
	[DebuggerStepThrough]
	internal static ModuleHandle GetThisModuleHandle() {
		return typeof(ThisModule).Module.ModuleHandle;
	}

	/// <summary>
	/// Reads the pointer value as a metadata method token, resolves it in this module and returns
	/// the method's native entry address. The value is cast to int, so only its low 32 bits count,
	/// and a value that is not a method token of this module makes ResolveMethodHandle throw.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static delegate*<void*> ResolveMethodPointer(delegate*<void*> methodToken) {
		IntPtr functionPointer;
		RuntimeMethodHandle runtimeMethodHandle = GetThisModuleHandle().ResolveMethodHandle((int)(nint)methodToken);
		functionPointer = runtimeMethodHandle.GetFunctionPointer();
		return (delegate*<void*>)functionPointer.ToPointer();
	}
}
