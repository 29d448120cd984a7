/// <summary>
/// PlayerPrefs key names.
/// </summary>
public class GameEnums {

	public static string TotalUnlockedMissions = LevelsCheckUnlock.levelsUnlocked;
	public static string unlockdGuns = "UnlockdGuns";
}

public enum GameState { LEVEL_COMPLETE, LEVEL_FAIL }
