/*
 * Opens whatever URL string the clicking button passes in, using Unity's Application.OpenURL.
 */
using UnityEngine;

public class UIOpenURL : UIHUDElement
{
    public void OnButtonClicked(string URL)
    {
        Application.OpenURL(URL);
    }
}
