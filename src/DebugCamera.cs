/// <summary>
/// A free camera for looking around while debugging; while it is current the techs take no input.
/// </summary>
public class DebugCamera : Singleton.Manager<DebugCamera>
{
}
