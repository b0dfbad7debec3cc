/*
 * Names two origins: PLUGIN at zero and PROCESS at one.
 */
namespace UWK
{
	public enum Source
	{
		PLUGIN,
		PROCESS
	}
}
