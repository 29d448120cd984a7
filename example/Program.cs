// Plays the host's part, as no engine runs here: builds a page's scene, runs its frames, then taps a
// button.  dotnet run -- PAGE LEVEL [NAME] [android]    PAGE: complete or fail
using System;
using System.Linq;
using UnityEngine;

public class Program {

	public static void Main (string[] args) {
		Screen.width = 800;
		Screen.height = 480;
		Status.currentlevel = int.Parse (args [1]);
		// Scores of the mission just played, as the gameplay scene leaves them.
		Status.pointsScore = 1500;
		Status.bonus = 300;
		Status.headShotsScore = 4;
		if (args.Contains ("android"))
			Application.platform = RuntimePlatform.Android;
		if (args [0] == "complete")
			CompleteScene ();
		else
			FailScene ();
		Application.Run (2f);
		foreach (GameObject o in GameObject.scene.Where (o => o.guiTexture != null))
			Console.WriteLine (o.name + " " + o.guiTexture.GetScreenRect ());
		foreach (var label in GUI.labels)
			Console.WriteLine ("Label " + label.Value + " " + label.Key);
		if (args.Length > 2 && args [2] != "android")
			Tap (args [2]);
		Console.WriteLine ("currentlevel " + Status.currentlevel + ", " + GameEnums.TotalUnlockedMissions + " " + PlayerPrefs.GetInt (GameEnums.TotalUnlockedMissions) + ", " + GameEnums.unlockdGuns + " " + PlayerPrefs.GetInt (GameEnums.unlockdGuns));
	}

	// Taps the centre of the named object and runs a frame; a scene load through Loading runs on to
	// the scene that Loading opens.
	public static void Tap (string name) {
		Rect r = GameObject.Find (name).guiTexture.GetScreenRect ();
		Input.Tap (new Vector2 (r.x + r.width / 2, r.y + r.height / 2));
		Application.Run (Time.deltaTime);
		if (Application.loadedLevelName == "Loading") {
			new GameObject ("Loading").AddComponent<Loading> ();
			Application.Run (Time.deltaTime);
		}
	}

	// Rest positions in viewport units, insets at the 1280 wide reference.
	public static LevelCompletPage CompleteScene () {
		Application.LoadLevel ("LevelComplete");
		Add ("Mission", 0.3f, 0.85f, 256, 64);
		Add ("Complete", 0.5f, 0.85f, 256, 64);
		Add ("MissionRewardText", 0.3f, 0.41f, 256, 48);
		Add ("BonusText", 0.3f, 0.35f, 256, 48);
		Add ("HeadShotText", 0.3f, 0.29f, 256, 48);
		Add ("whiteStrip", 0, 0.8f, 1280, 96);
		Add ("menuButtonStrip", 0, 0, 1280, 128);
		Add ("downStrip", 0, 0, 1280, 32);
		Add ("FaceBook", 1.1f, 0.9f, 64, 64);
		Add ("HomeBtn", 0.1f, 0.05f, 128, 64);
		Add ("MoreGameBtn", 0.45f, 0.05f, 128, 64);
		Add ("RetryBtn", 0.14f, 0.2f, 128, 64);
		Add ("NextLevelBtn", 0.8f, 0.05f, 128, 64);
		Add ("Star1", 0.4f, 0.65f, 64, 64);
		Add ("Star2", 0.47f, 0.65f, 64, 64);
		Add ("Star3", 0.54f, 0.65f, 64, 64);
		LevelCompletPage page = new GameObject ("LevelCompletPage").AddComponent<LevelCompletPage> ();
		// Set in the inspector: these keep their insets in screen pixels.
		page.Btn_Watsaap = Add ("Btn_Watsaap", 1.1f, 0.9f, 40, 40).guiTexture;
		page.Btn_FBm = Add ("Btn_FBm", 1.1f, 0.9f, 40, 40).guiTexture;
		page.Btn_Twit = Add ("Btn_Twit", 1.1f, 0.9f, 40, 40).guiTexture;
		page.guiStyle = new GUIStyle ();
		return page;
	}

	public static LevelFailPage FailScene () {
		Application.LoadLevel ("LevelFail");
		Add ("HomeBtn", 0.1f, 0.05f, 128, 64);
		Add ("Text", 0.3f, 0.5f, 512, 128);
		Add ("MoreGameBtn", 0.45f, 0.05f, 128, 64);
		Add ("whiteStrip", 0, 0.8f, 1280, 96);
		Add ("RetryBtn", 0.8f, 0.05f, 128, 64);
		Add ("menuButtonStrip", 0, 0, 1280, 128);
		Add ("downStrip", 0, 0, 1280, 32);
		Add ("borderBg", 0.2f, 0.3f, 768, 256);
		return new GameObject ("LevelFailPage").AddComponent<LevelFailPage> ();
	}

	static GameObject Add (string name, float x, float y, float width, float height) {
		GameObject o = new GameObject (name);
		o.transform.position = new Vector3 (x, y, 0);
		o.AddComponent<GUITexture> ().pixelInset = new Rect (0, 0, width, height);
		return o;
	}
}
