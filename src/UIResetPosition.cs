/// <summary>
/// On button click, asks the game-mode manager to reset the player's position.
/// </summary>
public class UIResetPosition : UIHUDElement
{
    public void OnButtonClicked()
    {
        Singleton.Manager<ManGameMode>.inst.ResetPlayerPosition();
    }
}
