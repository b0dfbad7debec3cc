/*
 * Declares a handler type taking a sender and command process event arguments.
 */
namespace UWK
{
	public delegate void CommandProcessEventHandler(object sender, CommandProcessEventArgs e);
}
