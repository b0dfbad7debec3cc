/*
 * In Awake, if no Localisation instance exists yet, initialises the one on this object and
 * switches it to m_Language.
 */
using UnityEngine;
using UnityEngine.UI;

public class UITestCanvas : MonoBehaviour
{
	public LocalisationEnums.Languages m_Language;

	public void InitLocalisation()
	{
		if (Localisation.inst == null)
		{
			Localisation component = GetComponent<Localisation>();
			component.InitInstance();
			component.ChangeLanguage(m_Language);
		}
	}
	
	private void Awake()
	{
		InitLocalisation();
	}
}
