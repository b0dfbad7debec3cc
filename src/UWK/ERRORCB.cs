/*
 * Declares a Cdecl callback type, passable to native code, taking a Command by reference.
 */
using System.Runtime.InteropServices;

namespace UWK
{
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	public delegate void ERRORCB(ref Command cmd);
}
