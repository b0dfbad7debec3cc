using UnityEngine;

/// <summary>
/// A generic debug GUI static class. 
/// </summary>
public class DebugGui
{
    /// <summary>
    /// Generic draw function for labels. Do not use without wrapping it in OnGUI!
    /// </summary>
	public static void Label(string text, Color textColor, Vector3 position)
    {
		// Squared distance, so the 10000 below means 100 units.
		float dist = (position - Camera.main.transform.position).sqrMagnitude;

        // Taken from http://answers.unity3d.com/questions/33141/onguilabel-length-based-on-text-length.html
        GUIStyle labelStyle = new GUIStyle(GUI.skin.box);
        labelStyle.fontSize = 10;
        labelStyle.alignment = TextAnchor.MiddleCenter;
		// The direction isn't normalised, so this skips points less than 0.1 units ahead of the
		// camera.
		if (Vector3.Dot(Camera.main.transform.forward, (position - Camera.main.transform.position)) < 0.1f || dist > 10000)
			return;

		GUIStyle whiteLabelStyle = new GUIStyle(GUI.skin.label);
		whiteLabelStyle.fontSize = 10;
		whiteLabelStyle.alignment = TextAnchor.MiddleCenter;
		// 6 px padding around the measured text.
		float widthOfText = whiteLabelStyle.CalcSize(new GUIContent(text)).x + 6;


        Vector3 canvasPos = Camera.main.WorldToScreenPoint(position);
        // Screen y is flipped because WorldToScreenPoint starts bottom-left and GUI top-left. The
        // -8 centres the 16 px rect.
        Rect debugPropRect = new Rect(canvasPos.x - widthOfText / 2, Screen.height - canvasPos.y - 8, widthOfText, 16);

        labelStyle.normal.textColor = Color.black;
        GUI.Box(debugPropRect, text, labelStyle);
        // The coloured text is drawn 1 px up-left of the black box text, which shows as a shadow.
        debugPropRect.center -= new Vector2(1, 1);
		
        // Actual text
		whiteLabelStyle.normal.textColor = textColor;
		GUI.Label(debugPropRect, text, whiteLabelStyle);
    }
}
