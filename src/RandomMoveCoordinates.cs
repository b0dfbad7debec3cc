/// <summary>
/// Selects no axes or a combination of the X, Y and Z axes.
/// </summary>
public enum RandomMoveCoordinates
{
	None,
	XY,
	XZ,
	YZ,
	XYZ
}
