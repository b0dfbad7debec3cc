/*
 * Button click handler popping the current ManUI screen, forwarding m_ShowPrev.
 */
using UnityEngine;

public class UIButtonGoBack : MonoBehaviour
{
	public bool m_ShowPrev;

	public void OnButtonClicked()
	{
		Singleton.Manager<ManUI>.inst.PopScreen(m_ShowPrev);
	}
}
