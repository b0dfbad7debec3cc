/// <summary>
/// Names object categories, with Null taking the default zero value.
/// </summary>
public enum ObjectTypes
{
	Null,
	Vehicle,
	Block,
	Scenery,
	Chunk,
	Waypoint,
	StaticObject,
	ReplacableStatic
}
