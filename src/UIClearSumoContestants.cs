/*
 * Button click handler that calls ClearOnShow on ManUI's SumoVersus screen.
 */
using UnityEngine;

public class UIClearSumoContestants : MonoBehaviour
{
	public void OnButtonClicked()
	{
		(Singleton.Manager<ManUI>.inst.GetScreen(ManUI.ScreenType.SumoVersus) as UIScreenSumoVersus).ClearOnShow();
	}
}
