/*
 * Declares a Cdecl callback type that receives a raw native pointer.
 */
using System;
using System.Runtime.InteropServices;

namespace UWK
{
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	public delegate void PROCESSCB(IntPtr pcmd);
}
