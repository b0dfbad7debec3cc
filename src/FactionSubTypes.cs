/// <summary>
/// Lists faction subtypes, with NULL taking the default zero value.
/// </summary>
public enum FactionSubTypes
{
	NULL,
	GSO,
	GC,
	EXP,
	VEN,
	RR
}
