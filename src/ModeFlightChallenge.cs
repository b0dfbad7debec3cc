/// <summary>
/// The flight (rocket) challenge.
/// </summary>
public class ModeFlightChallenge : ManGameMode.Mode<ModeFlightChallenge>
{
    public override ManGameMode.GameType GetGameType()
    {
        return ManGameMode.GameType.Challenge;
    }
}
