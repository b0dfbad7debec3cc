/*
 * On button click, saves the main mode, despawning scenery or not according to the inspector flag.
 */
using UnityEngine;

public class UISaveGame : MonoBehaviour
{
    public bool m_DespawnScenery;

    public void OnButtonClicked()
    {
        ManGameMode.Mode<ModeMain>.inst.Save(this.m_DespawnScenery);
    }
}
