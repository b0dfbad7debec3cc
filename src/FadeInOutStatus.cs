/// <summary>
/// Names fade modes for in, out or both, some tied to collisions.
/// </summary>
public enum FadeInOutStatus
{
	In,
	Out,
	InOut,
	In_OutAfterCollision,
	InAfterCollision,
	OutAfterCollision,
	InOutAfterCollision
}
