/*
 * Declares a lookup that returns a row object for a row string.
 */
namespace GoogleFu
{
	public interface IGoogleFuDB
	{
		IGoogleFuRow GetGenRow(string in_rowString);
	}
}
