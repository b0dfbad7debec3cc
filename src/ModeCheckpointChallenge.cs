/// <summary>
/// The checkpoint race challenge.
/// </summary>
public class ModeCheckpointChallenge : ManGameMode.Mode<ModeCheckpointChallenge>
{
    public override ManGameMode.GameType GetGameType()
    {
        return ManGameMode.GameType.Challenge;
    }
}
