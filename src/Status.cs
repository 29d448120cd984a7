using UnityEngine;

/// <summary>
/// Holds static mission data shared across scenes.
/// </summary>
public class Status : MonoBehaviour {

	public static int currentlevel;
	public static int pointsScore;
	public static int bonus;
	public static int headShotsScore;
}
