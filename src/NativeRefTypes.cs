/*
 * Declares fixed-size opaque structs whose sizes match native layouts. Each struct has static
 * CopyFrom and Release helpers that pass its pointers straight to Module1's native entry points.
 * NativeRefHandle.Release first reads its first eight bytes and skips the native call when they
 * are zero.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Aec.ColumnGridEx;

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
public struct AecRmCString
{
	/// <summary>
	/// The eight bytes are opaque and are only handled through pointers.
	/// </summary>
	private long data;

	[SpecialName]
	public unsafe static void CopyFrom(AecRmCString* target, AecRmCString* source)
	{
		Module1.acr(target, source);
	}

	[SpecialName]
	public unsafe static void Release(AecRmCString* value)
	{
		// The pointer is cast to NativeRefCounted*, also eight bytes in size, and is passed to the
		// same entry point that NativeRefCounted.Release uses.
		Module1.adc((ATL.NativeRefCounted*)value);
	}
}

namespace ATL
{
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct NativeRefCounted
	{
		private long data;

		[SpecialName]
		public unsafe static void CopyFrom(NativeRefCounted* target, NativeRefCounted* source)
		{
			Module1.aib(target, source);
		}

		[SpecialName]
		public unsafe static void Release(NativeRefCounted* value)
		{
			Module1.adc(value);
		}
	}
}

/// <summary>
/// The struct is 24 bytes, but only the first eight are declared; StructLayout's Size reserves the
/// rest.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
public struct NativeRefHandle
{
	private long pointer;

	[SpecialName]
	public unsafe static void CopyFrom(NativeRefHandle* target, NativeRefHandle* source)
	{
		Module1.ur(target, source);
	}

	[SpecialName]
	public unsafe static void Release(NativeRefHandle* value)
	{
		// Reads the first eight bytes as a handle; a default, all-zero struct makes no native
		// call.
		ulong handle = (ulong)(*(long*)value);
		if (handle != 0uL)
		{
			Module1.aci(handle);
		}
	}
}
