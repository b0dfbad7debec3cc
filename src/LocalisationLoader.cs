/*
 * Holds path, file-name and prefix constants for loading localisation and saving generated enum
 * code.
 */
using GoogleFu;
using UnityEngine;

public static class LocalisationLoader
{
	/// <summary>
	/// Relative path, one directory up.
	/// </summary>
	public const string LOAD_PATH = "../Docs/";

	public const string SAVE_CODE_PATH = "/Scripts/Localisation/";

	public const string SAVE_CODE_FILENAME = "LocalisationEnums.cs";

	public const string SAVE_LOCALISATION_PATH = "/Resources/Localisation/";

	public const string LOCALISATION_PREFIX = "LOC_";
}
