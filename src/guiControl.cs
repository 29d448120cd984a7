using UnityEngine;

/// <summary>
/// Scales GUI textures made for a reference screen to the current screen width.
/// </summary>
public class guiControl : MonoBehaviour {

	public static float ydashval;
	public static float zval;

	public static void buttoncalculations (float width, float height, float refWidth, float refHeight) {
		ydashval = refWidth / width;
		zval = refWidth / height;
	}
}
