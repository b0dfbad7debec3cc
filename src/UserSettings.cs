/*
 * Defaults held in an asset for hiding the GUI, time scale, camera spin sensitivity and saving
 * screenshots.
 */
using UnityEngine;

public class UserSettings : ScriptableObject
{
	public bool     hideGUI					= false;
	public float    timeScale				= 1.0f;
	public float    spinCameraSensitivity	= 1.0f;
	public string 	screenShotPath			= string.Empty;
	public string   screenshotFileStub		= "screen";
}
