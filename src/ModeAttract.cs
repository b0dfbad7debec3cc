/// <summary>
/// The attract mode that plays behind the title.
/// </summary>
public class ModeAttract : ManGameMode.Mode<ModeAttract>
{
    public override ManGameMode.GameType GetGameType()
    {
        return ManGameMode.GameType.Attract;
    }
}
