/*
 * Declares a handler type taking a sender and bridge event arguments.
 */
namespace UWK
{
	public delegate void BridgeEventHandler(object sender, BridgeEventArgs e);
}
