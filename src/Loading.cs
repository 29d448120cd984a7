using UnityEngine;

/// <summary>
/// Script of the "Loading" scene: opens the scene named by levelName.
/// </summary>
public class Loading : MonoBehaviour {

	public static string levelName;

	void Start () {
		Application.LoadLevel (levelName);
	}
}
