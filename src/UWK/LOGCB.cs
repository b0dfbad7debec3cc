/*
 * Declares a callback type that receives a single message string.
 */
namespace UWK
{
	public delegate void LOGCB(string message);
}
