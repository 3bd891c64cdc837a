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
	private long data;

	[SpecialName]
	public unsafe static void CopyFrom(AecRmCString* A_0, AecRmCString* A_1)
	{
		Module1.acr(A_0, A_1);
	}

	[SpecialName]
	public unsafe static void Release(AecRmCString* A_0)
	{
		Module1.adc((ATL.NativeRefCounted*)A_0);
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
		public unsafe static void CopyFrom(NativeRefCounted* A_0, NativeRefCounted* A_1)
		{
			Module1.aib(A_0, A_1);
		}

		[SpecialName]
		public unsafe static void Release(NativeRefCounted* A_0)
		{
			Module1.adc(A_0);
		}
	}
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
public struct NativeRefHandle
{
	private long pointer;

	[SpecialName]
	public unsafe static void CopyFrom(NativeRefHandle* A_0, NativeRefHandle* A_1)
	{
		Module1.ur(A_0, A_1);
	}

	[SpecialName]
	public unsafe static void Release(NativeRefHandle* A_0)
	{
		ulong num = (ulong)(*(long*)A_0);
		if (num != 0uL)
		{
			Module1.aci(num);
		}
	}
}
