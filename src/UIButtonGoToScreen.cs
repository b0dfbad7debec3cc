/*
 * Button click handler sending ManUI to the screen set in m_ScreenType.
 */
using UnityEngine;

public class UIButtonGoToScreen : MonoBehaviour
{
	public ManUI.ScreenType m_ScreenType;

	public void OnButtonClicked()
	{
		Singleton.Manager<ManUI>.inst.GoToScreen(m_ScreenType);
	}
}
