/*
 * Sets the button's object active or hidden when enabled, based on SKU.Demo; demo builds also set
 * whether the button can be clicked.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetUIButtonDemoState : MonoBehaviour
{
    public bool m_Visible = true;

    public bool m_Interactable;

    public bool m_VisibleInBeta;

    private void OnEnable()
    {
        if (SKU.Demo)
        {
            GetComponent<Button>().interactable = m_Interactable;
            base.gameObject.SetActive(m_Visible);
        }
        else
        {
            base.gameObject.SetActive(m_VisibleInBeta);
        }
    }
}
