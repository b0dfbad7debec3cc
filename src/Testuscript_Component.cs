/*
 * A Unity component that owns one Testuscript instance and forwards each lifecycle call to it.
 * Awake gives the graph this GameObject as parent, which the graph's Start relies on.
 */
using UnityEngine;
[AddComponentMenu("uScript/Graphs/Testuscript")]
public class Testuscript_Component : uScriptCode {
    public Testuscript ExposedVariables = new Testuscript();
    /// <summary>
    /// These properties read and write the graph's exposed preset fields, so presets assigned here
    /// reach the spawn nodes.
    /// </summary>
    public TankPreset Enemy_tank_1 { get { return ExposedVariables.Enemy_tank_1; } set { ExposedVariables.Enemy_tank_1 = value; } }
    public TankPreset Enemy_tank_2 { get { return ExposedVariables.Enemy_tank_2; } set { ExposedVariables.Enemy_tank_2 = value; } }
    public TankPreset Enemy_Tank_3 { get { return ExposedVariables.Enemy_Tank_3; } set { ExposedVariables.Enemy_Tank_3 = value; } }
    private void Awake() {
        useGUILayout=false;
        ExposedVariables.Awake();
        // Runs in Awake so the parent is set before Unity calls OnEnable and Start.
        ExposedVariables.SetParent(gameObject);
        // Compares the runtime version with the fixed string; on a mismatch it logs an error,
        // drops the graph and pauses the editor through Debug.Break.
        if ( "1.CMR" != uScript_MasterComponent.Version) {
            uScriptDebug.Log("The generated code is not compatible with your current uScript Runtime " + uScript_MasterComponent.Version, uScriptDebug.Type.Error);
            ExposedVariables = null;
            Debug.Break();
        }
    }
    private void Start() {
        ExposedVariables.Start();
    }
    private void OnEnable() {
        ExposedVariables.OnEnable();
    }
    private void OnDisable() {
        ExposedVariables.OnDisable();
    }
    private void Update() {
        ExposedVariables.Update();
    }
    private void OnDestroy() {
        ExposedVariables.OnDestroy();
    }
}
