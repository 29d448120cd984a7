using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// One class, as the pages share the engine's static state: its tests run one after another.
public class PagesTests {

	StringWriter output = new StringWriter ();

	public PagesTests () {
		Console.SetOut (output);
		// Also deletes PlayerPrefs.txt in the working directory, so progress saved by an earlier
		// test or by the example cannot change the unlock checks.
		PlayerPrefs.DeleteAll ();
		Screen.width = 800;
		Screen.height = 480;
		Application.platform = RuntimePlatform.LinuxPlayer;
	}

	static Vector3 At (string name) {
		return GameObject.Find (name).transform.position;
	}

	// Builds the scene at that level, lets it settle, taps the named object and returns the scene
	// opened.
	static string Tap (Func<MonoBehaviour> scene, int level, string name) {
		Status.currentlevel = level;
		scene ();
		Application.Run (2f);
		Program.Tap (name);
		return Application.loadedLevelName;
	}

	[Fact]
	public void CompletePageLaysOutAndSlidesIn () {
		Screen.height = 600;
		Status.currentlevel = 3;
		Program.CompleteScene ();
		Application.Run (Time.deltaTime);
		// One frame in, Complete is expected at x -1, though Add placed it at 0.5.
		Assert.Equal (-1, At ("Complete").x, 3);
		Application.Run (2f);
		// 256x64 at the 1280 reference on an 800 wide screen, whatever its height.
		Rect mission = GameObject.Find ("Mission").guiTexture.pixelInset;
		// 256 * 800 / 1280 = 160 and 64 * 800 / 1280 = 40; the height of 600 set above plays no
		// part.
		Assert.Equal (160, mission.width, 3);
		Assert.Equal (40, mission.height, 3);
		Assert.Equal (0.85f, At ("Mission").y, 3);
		Assert.Equal (0.5f, At ("Complete").x, 3);
		Assert.Equal (0.1f, At ("HomeBtn").x, 3);
		Assert.Equal (0.8f, At ("NextLevelBtn").x, 3);
		Assert.Equal (0.4f, At ("Star1").x, 3);
		// FaceBook was added at 1.1 and is expected to end at 0.72.
		Assert.Equal (0.72f, At ("FaceBook").x, 3);
	}

	[Theory]
	[InlineData (3, 2)]
	[InlineData (6, 3)]
	[InlineData (8, 4)]
	[InlineData (10, 5)]
	[InlineData (4, 0)]
	public void CompletePageRecordsProgress (int finished, int guns) {
		// Each case pairs a finished level with the gun count expected in prefs, such as 8 giving
		// 4 and 4 giving 0.
		Status.currentlevel = finished;
		Program.CompleteScene ();
		Application.Run (Time.deltaTime);
		Assert.Equal (finished + 1, Status.currentlevel);
		Assert.Equal (finished + 1, PlayerPrefs.GetInt (LevelsCheckUnlock.levelsUnlocked));
		Assert.Equal (guns, PlayerPrefs.GetInt (GameEnums.unlockdGuns));
	}

	[Fact]
	public void CompletePageNeverLowersProgress () {
		// Stored values above what finishing level 3 would give must stay as they are.
		PlayerPrefs.SetInt (GameEnums.TotalUnlockedMissions, 9);
		PlayerPrefs.SetInt (GameEnums.unlockdGuns, 5);
		Status.currentlevel = 3;
		Program.CompleteScene ();
		Application.Run (Time.deltaTime);
		Assert.Equal (9, PlayerPrefs.GetInt (GameEnums.TotalUnlockedMissions));
		Assert.Equal (5, PlayerPrefs.GetInt (GameEnums.unlockdGuns));
	}

	[Fact]
	public void CompletePageTaps () {
		Assert.Equal ("UpgradePage", Tap (Program.CompleteScene, 3, "NextLevelBtn"));
		Assert.Equal ("UpgradePage", Loading.levelName);
		Assert.Equal ("level3", Tap (Program.CompleteScene, 3, "RetryBtn"));
		Assert.Equal ("MenuPage", Tap (Program.CompleteScene, 3, "HomeBtn"));
		Tap (Program.CompleteScene, 3, "MoreGameBtn");
		Assert.Contains ("Ads: more games", output.ToString ());
		Tap (Program.CompleteScene, 3, "FaceBook");
		Assert.Contains ("Ads: share", output.ToString ());
	}

	[Theory]
	[InlineData (2, true)]
	[InlineData (5, true)]
	[InlineData (7, true)]
	[InlineData (3, false)]
	public void CompletePageAsksRatingAndShowsAdsOnAndroid (int finished, bool rate) {
		Application.platform = RuntimePlatform.Android;
		Status.currentlevel = finished;
		Program.CompleteScene ();
		// At 60 frames a second, 0.9 s is 54 frames and the next 0.2 s brings the total to 66
		// frames. The rate popup must appear in that window, and the completion ads only by 1.6 s.
		Application.Run (0.9f);
		Assert.DoesNotContain ("Ads:", output.ToString ());
		Application.Run (0.2f);
		Assert.Equal (rate, output.ToString ().Contains ("Ads: rate popup"));
		Assert.DoesNotContain ("LEVEL_COMPLETE", output.ToString ());
		Application.Run (0.5f);
		Assert.Contains ("Ads: popup ad for LEVEL_COMPLETE", output.ToString ());
		Assert.Contains ("Ads: ad for LEVEL_COMPLETE", output.ToString ());
	}

	[Fact]
	public void CompletePageOnlyPrintsAdsOffAndroid () {
		Status.currentlevel = 4;
		Program.CompleteScene ();
		Application.Run (2f);
		Assert.Contains ("Ad_LevelComp is Calling In PC", output.ToString ());
		Assert.DoesNotContain ("Ads:", output.ToString ());
	}

	[Fact]
	public void CompletePageDrawsScores () {
		Status.currentlevel = 3;
		Status.pointsScore = 1500;
		Status.bonus = 300;
		Status.headShotsScore = 4;
		Program.CompleteScene ();
		Application.Run (Time.deltaTime);
		// Labels come in the order points, bonus, head shots, each at a larger y than the one
		// before.
		Assert.Equal (new[] { "1500", "300", "4" }, GUI.labels.Select (l => l.Value));
		Assert.True (GUI.labels [0].Key.y < GUI.labels [1].Key.y && GUI.labels [1].Key.y < GUI.labels [2].Key.y);
	}

	[Fact]
	public void FailPageShowsAdsAndTaps () {
		Application.platform = RuntimePlatform.Android;
		Status.currentlevel = 5;
		Program.FailScene ();
		// 1.4 s is 84 frames with no ads, and the ads for LEVEL_FAIL must have appeared by 2 s.
		Application.Run (1.4f);
		Assert.DoesNotContain ("Ads:", output.ToString ());
		Application.Run (0.6f);
		Assert.Contains ("Ads: popup ad for LEVEL_FAIL", output.ToString ());
		Assert.Contains ("Ads: ad for LEVEL_FAIL", output.ToString ());
		Program.Tap ("RetryBtn");
		Assert.Equal ("level5", Loading.levelName);
		Assert.Equal ("level5", Application.loadedLevelName);
		Assert.Equal ("MenuPage", Tap (Program.FailScene, 5, "HomeBtn"));
	}
}
