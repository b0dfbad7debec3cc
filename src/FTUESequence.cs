/// <summary>
/// Names three sequences: Tutorial, Explainers and Controllers, numbered zero to two.
/// </summary>
public enum FTUESequence
{
	Tutorial,
	Explainers,
	Controllers
}
