/// <summary>
/// Names scenery kinds, numbered from ConeTree at zero upward.
/// </summary>
public enum SceneryTypes
{
	ConeTree,
	ShroomTree,
	SmokerRock,
	DesertRock,
	SapphireCrystal,
	SapphireShard,
	CoalSeam,
	OilSpring,
	AlamantiaSeam,
	EmeraldShard,
	RubyShard,
	TitusSeam,
	ChristmasTree
}
