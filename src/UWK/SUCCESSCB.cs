/*
 * Declares a Cdecl callback type that, like ERRORCB, takes a Command by reference.
 */
using System.Runtime.InteropServices;

namespace UWK
{
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	public delegate void SUCCESSCB(ref Command cmd);
}
