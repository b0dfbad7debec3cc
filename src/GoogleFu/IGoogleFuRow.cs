/*
 * Declares a row whose string data is read by column identifier.
 */
namespace GoogleFu
{
	public interface IGoogleFuRow
	{
		string GetStringData(string in_colID);
	}
}
