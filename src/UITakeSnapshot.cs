/// <summary>
/// On button click, asks the screenshot manager to save the current tank.
/// </summary>
public class UITakeSnapshot : UIHUDElement
{
    public void OnButtonClicked()
    {
        Singleton.Manager<ManScreenshot>.inst.SaveCurrentTank();
    }
}
