/*
 * Static level-unlock state: an int array and a key name string.
 */
using UnityEngine;

public class LevelsCheckUnlock : MonoBehaviour {


	public static int[] unlocksLevels ;
	public static   string levelsUnlocked = "LevelsUnlocked";




}
