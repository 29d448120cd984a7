/*
 * Runs the level-complete screen. On start it looks up each panel and button by scene object name,
 * resizes it relative to screen width, moves most of them away from their resting positions and
 * tweens them back with staggered delays. It then advances Status.currentlevel, stores the
 * unlocked-mission and gun counts in PlayerPrefs, and schedules the rating and ad popups with
 * Invoke. Each left-button press is hit-tested against the button rectangles to load scenes or
 * call the ads manager, while OnGUI draws the score, bonus and head-shot totals. MovingControls
 * relies on the fields Start fills, which Unity guarantees by running Start before the first
 * Update.
 */
using UnityEngine;
using System.Collections;

public class LevelCompletPage : MonoBehaviour
{
	/// <summary>
	/// Start fills these by scene object name, so each named object must exist in the scene or
	/// reading guiTexture on the null lookup throws.
	/// </summary>
	GUITexture homeBtn;
	GUITexture moregameBtn;
	GUITexture retryBtn;
	GUITexture levelCompletBg;
	GUITexture mission;
	GUITexture complete;
	GUITexture faceBook;
	GUITexture whatsApp;
	GUITexture menuScreenButtonStrip;
	GUITexture whiteStrip;
	GUITexture downStrip;
	GUITexture boardBg;
	GUITexture nextLevelBtn;
	GUITexture headShotText;
	GUITexture missionRewardText;
	GUITexture star1;
	GUITexture star2;
	GUITexture star3;
	GUITexture bonusText;
	GUITexture gPlusBtn;
	GUITexture fbBtn;
	GUITexture congratestxt;
	GUITexture greatjobtxt;
	
	/// <summary>
	/// Resting positions captured before each element is moved; the tweens use them as targets so
	/// elements slide back to where the scene placed them.
	/// </summary>
	Vector3 _missionPos;
	Vector3 _bonusTextPos;
	Vector3 _missionRewardtTextPos;
	Vector3 _homePos;
	Vector3 _nextBtnPos;
	Vector3 _morePos;
	Vector3 _retryPos;
	Vector3 _CompletePos;
	Vector3 _Star1Pos;
	Vector3 _Star2Pos;
	Vector3 _Star3Pos;
	Vector3 _whatsAppPos;
	Vector3 _faceBookPos;
	/// <summary>
	/// Assigned in the Inspector rather than found by name; Start tweens their x and MovingControls
	/// hit-tests them.
	/// </summary>
	public GUITexture Btn_Watsaap;
	public GUITexture Btn_FBm;
	public GUITexture Btn_Twit;
	/// <summary>
	/// Style for the OnGUI labels; its font size and weight are overwritten on every OnGUI call.
	/// </summary>
	public GUIStyle guiStyle;
	bool  hidegui;


	// Use this for initialization
	void Start () {

		mission = GameObject.Find("Mission").guiTexture;
		_missionPos = mission.transform.position;
		// GUITexture positions are in viewport units (0 to 1), so adding 1 to y starts the element
		// one screen height above its resting spot, off screen, until its tween brings it down.
		mission.transform.position = new Vector3(_missionPos.x , _missionPos.y+1, _missionPos.z);

		// The same sizing pattern repeats for each element: the call gets the texture's authored
		// inset width and height plus 1280 and 480, then the new inset divides Screen.width by
		// guiControl.ydashval and zval, so both width and height follow screen width only.
		guiControl.buttoncalculations (mission.gameObject.guiTexture.pixelInset.width, mission.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		mission.pixelInset = new Rect(0, 0, Screen.width/guiControl.ydashval, Screen.width/guiControl.zval);

		complete = GameObject.Find("Complete").guiTexture;
		_CompletePos = complete.transform.position;
		// An x of -1 parks the element one screen width left of the viewport; the tween later
		// restores the saved x.
		complete.transform.position = new Vector3(-1 , _CompletePos.y,_CompletePos.z);

		guiControl.buttoncalculations (complete.gameObject.guiTexture.pixelInset.width, complete.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		complete.pixelInset = new Rect(0, 0, Screen.width/guiControl.ydashval, Screen.width/guiControl.zval);
		//mission reward txt
		missionRewardText = GameObject.Find("MissionRewardText").guiTexture;
		_missionRewardtTextPos = missionRewardText.transform.position;
		// Reassigns the same position, so this element does not slide in; only its size changes.
		missionRewardText.transform.position = new Vector3(_missionRewardtTextPos.x ,_missionRewardtTextPos.y,_missionRewardtTextPos.z);

		guiControl.buttoncalculations (missionRewardText.gameObject.guiTexture.pixelInset.width, missionRewardText.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		missionRewardText.pixelInset = new Rect(0, 0, Screen.width/guiControl.ydashval, Screen.width/guiControl.zval);


		bonusText = GameObject.Find("BonusText").guiTexture;
		// Position is saved but not moved here, so its tween starts and ends at the same spot.
		_bonusTextPos = bonusText.transform.position;

		guiControl.buttoncalculations (bonusText.gameObject.guiTexture.pixelInset.width, bonusText.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		bonusText.pixelInset = new Rect(0, 0, Screen.width/guiControl.ydashval, Screen.width/guiControl.zval);

		
		headShotText = GameObject.Find("HeadShotText").guiTexture;
		guiControl.buttoncalculations (headShotText.gameObject.guiTexture.pixelInset.width, headShotText.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		headShotText.pixelInset = new Rect(0, 0, Screen.width/guiControl.ydashval, Screen.width/guiControl.zval);

		
		whiteStrip = GameObject.Find("whiteStrip").guiTexture;
		guiControl.buttoncalculations (whiteStrip.gameObject.guiTexture.pixelInset.width, whiteStrip.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		whiteStrip.pixelInset = new Rect(0, 0, Screen.width/guiControl.ydashval, Screen.width/guiControl.zval);

		menuScreenButtonStrip = GameObject.Find("menuButtonStrip").guiTexture;
		guiControl.buttoncalculations (menuScreenButtonStrip.gameObject.guiTexture.pixelInset.width, menuScreenButtonStrip.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		menuScreenButtonStrip.pixelInset = new Rect(0, 0, Screen.width/guiControl.ydashval, Screen.width/guiControl.zval);
		
		downStrip = GameObject.Find("downStrip").guiTexture;
		guiControl.buttoncalculations (downStrip.gameObject.guiTexture.pixelInset.width, downStrip.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		downStrip.pixelInset = new Rect(0, 0, Screen.width/guiControl.ydashval, Screen.width/guiControl.zval);

		faceBook = GameObject.Find("FaceBook").guiTexture;
		_faceBookPos = faceBook.transform.position;
		faceBook.transform.position = new Vector3(_faceBookPos.x , _faceBookPos.y,_faceBookPos.z);


		guiControl.buttoncalculations (faceBook.gameObject.guiTexture.pixelInset.width, faceBook.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		faceBook.pixelInset = new Rect(0, 0, Screen.width/guiControl.ydashval, Screen.width/guiControl.zval);

		//homeBtn 
		homeBtn =  GameObject.Find("HomeBtn").guiTexture;
		_homePos = homeBtn.transform.position;
		// Home and retry are parked off screen to the left but tween to the fixed x values 0.1 and
		// 0.14, not to their saved x.
		homeBtn.transform.position = new Vector3(-1 , _homePos.y,_homePos.z);

		guiControl.buttoncalculations (homeBtn.gameObject.guiTexture.pixelInset.width, homeBtn.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		homeBtn.pixelInset = new Rect(0, 0, Screen.width/guiControl.ydashval, Screen.width/guiControl.zval);

		//more games
		moregameBtn =  GameObject.Find("MoreGameBtn").guiTexture;
		_morePos = moregameBtn.transform.position;
		moregameBtn.transform.position = new Vector3(_morePos.x , _morePos.y+1,_morePos.z);

		guiControl.buttoncalculations (moregameBtn.gameObject.guiTexture.pixelInset.width, moregameBtn.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		moregameBtn.pixelInset = new Rect(0, 0, Screen.width/guiControl.ydashval, Screen.width/guiControl.zval);

		//retry Btn 
		retryBtn = GameObject.Find("RetryBtn").guiTexture;
		_retryPos = retryBtn.transform.position;
		retryBtn.transform.position = new Vector3(-1 , _retryPos.y,_retryPos.z);

		guiControl.buttoncalculations (retryBtn.gameObject.guiTexture.pixelInset.width, retryBtn.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		retryBtn.pixelInset = new Rect(0, 0, Screen.width/guiControl.ydashval, Screen.width/guiControl.zval);


		//nextBtn

		nextLevelBtn = GameObject.Find("NextLevelBtn").guiTexture;
		_nextBtnPos = nextLevelBtn.transform.position;
		// Moved one screen width right so the button enters from the right edge.
		nextLevelBtn.transform.position = new Vector3(_nextBtnPos.x+1 , _nextBtnPos.y,_nextBtnPos.z);

		guiControl.buttoncalculations (nextLevelBtn.gameObject.guiTexture.pixelInset.width, nextLevelBtn.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		nextLevelBtn.pixelInset = new Rect(0, 0, Screen.width/guiControl.ydashval, Screen.width/guiControl.zval);

		//star1 
		star1 = GameObject.Find("Star1").guiTexture;
		_Star1Pos = star1.transform.position;
		// The three stars come in from the left, the top and the right, and all tween back after a
		// 1.2 second delay, after the buttons.
		star1.transform.position = new Vector3(_Star1Pos.x - 1 , _Star1Pos.y,_Star1Pos.z);

		guiControl.buttoncalculations (star1.gameObject.guiTexture.pixelInset.width, star1.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		star1.pixelInset = new Rect(0, 0, Screen.width/guiControl.ydashval, Screen.width/guiControl.zval);



		star2 =GameObject.Find("Star2").guiTexture;
		_Star2Pos = star2.transform.position;
		star2.transform.position = new Vector3(_Star2Pos.x , _Star2Pos.y+1,_Star2Pos.z);

		guiControl.buttoncalculations (star2.gameObject.guiTexture.pixelInset.width, star2.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		star2.pixelInset = new Rect(0, 0, Screen.width/guiControl.ydashval, Screen.width/guiControl.zval);

		star3 = GameObject.Find("Star3").guiTexture;
		_Star3Pos = star3.transform.position;
		star3.transform.position = new Vector3(_Star3Pos.x + 1 , _Star3Pos.y,_Star3Pos.z);

		guiControl.buttoncalculations (star3.gameObject.guiTexture.pixelInset.width, star3.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		star3.pixelInset = new Rect(0, 0, Screen.width/guiControl.ydashval, Screen.width/guiControl.zval);
		//moeAnimation
		iTween.MoveTo (bonusText.gameObject, iTween.Hash("x",_bonusTextPos.x,"y",_bonusTextPos.y,"time",0.4,"delay",0.8,"easetype","easeOutQuint"));
		iTween.MoveTo (mission.gameObject, iTween.Hash("x",_missionPos.x,"y",_missionPos.y,"time",0.4,"delay",0.5,"easetype","easeOutQuint"));
		iTween.MoveTo (complete.gameObject, iTween.Hash("x",_CompletePos.x,"y",_CompletePos.y,"time",0.4,"delay",0.5,"easetype","easeOutQuint"));
		iTween.MoveTo (homeBtn.gameObject, iTween.Hash("x",0.1,"y",_homePos.y,"time",0.4,"delay",1,"easetype","easeOutQuint"));
		iTween.MoveTo (moregameBtn.gameObject, iTween.Hash("x",_morePos.x,"y",_morePos.y,"time",0.4,"delay",1.1,"easetype","easeOutQuint"));
		iTween.MoveTo (retryBtn.gameObject, iTween.Hash("x",0.14,"y",_retryPos.y,"time",0.4,"delay",0.9,"easetype","easeOutQuint"));
		iTween.MoveTo (nextLevelBtn.gameObject, iTween.Hash("x",_nextBtnPos.x,"y",_nextBtnPos.y,"time",0.5,"delay",0.8,"easetype","easeOutQuint"));
		iTween.MoveTo (star1.gameObject, iTween.Hash("x",_Star1Pos.x,"y",_Star1Pos.y,"time",0.4,"delay",1.2,"easetype","easeOutQuint"));
		iTween.MoveTo (star2.gameObject, iTween.Hash("x",_Star2Pos.x,"y",_Star2Pos.y,"time",0.4,"delay",1.2,"easetype","easeOutQuint"));
		iTween.MoveTo (star3.gameObject, iTween.Hash("x",_Star3Pos.x,"y",_Star3Pos.y,"time",0.4,"delay",1.2,"easetype","easeOutQuint"));

		// Only x is given, so y stays wherever the scene placed it.
		iTween.MoveTo (faceBook.gameObject, 
		               iTween.Hash ("x", 0.72, "time", 0.4, "delay", 0.5, "easetype", "easeOutQuint"));
		iTween.MoveTo (Btn_Watsaap.gameObject, 
		               iTween.Hash ("x", 0.8568166, "time", 0.4, "delay", 0.5, "easetype", "easeOutQuint"));
		iTween.MoveTo (Btn_FBm.gameObject, 
		               iTween.Hash ("x", 0.7868166, "time", 0.4, "delay", 0.5, "easetype", "easeOutQuint"));
		iTween.MoveTo (Btn_Twit.gameObject, 
		               iTween.Hash ("x", 0.9268166, "time", 0.4, "delay", 0.5, "easetype", "easeOutQuint"));



		// Advances to the next level index; retry in MovingControls therefore treats the finished
		// level as currentlevel - 1.
		Status.currentlevel ++;
	
		// Only raises the stored count. Example: finishing level 3 makes currentlevel 4, and with
		// 3 stored, 4 is saved; replaying level 1 gives 2 and leaves the 4 in place.
		if (Status.currentlevel > PlayerPrefs.GetInt (GameEnums.TotalUnlockedMissions)) {
			PlayerPrefs.SetInt(GameEnums.TotalUnlockedMissions, Status.currentlevel);
		}
		// The gun count is raised at levels 4, 7, 9 and 11 to 2, 3, 4 and 5, and the <= check
		// keeps a higher stored count from being lowered. Example: reaching level 7 with 2 stored
		// saves 3, but with 4 stored nothing changes.
		if (Status.currentlevel == 4 && PlayerPrefs.GetInt (GameEnums.unlockdGuns) <= 2) {
			PlayerPrefs.SetInt(GameEnums.unlockdGuns, 2);
		}
		else if (Status.currentlevel == 7 && PlayerPrefs.GetInt (GameEnums.unlockdGuns) <= 3) {
			PlayerPrefs.SetInt(GameEnums.unlockdGuns, 3);
		} 
		else if (Status.currentlevel == 9 && PlayerPrefs.GetInt (GameEnums.unlockdGuns) <= 4) {
			PlayerPrefs.SetInt(GameEnums.unlockdGuns, 4);
		} 
		else if (Status.currentlevel == 11 && PlayerPrefs.GetInt (GameEnums.unlockdGuns) <= 5) {
			PlayerPrefs.SetInt(GameEnums.unlockdGuns, 5);
		} 

		// A rating prompt is scheduled one second after reaching levels 3, 6 and 8.
		if (Status.currentlevel == 3) 
		{
			Invoke ("Rate_Check",1);
		}
		if (Status.currentlevel == 6) 
		{
			Invoke ("Rate_Check",1);
		}
		if (Status.currentlevel == 8) 
		{
			Invoke ("Rate_Check",1);
		}
		// Invoke finds methods by name, so renaming Ad_LevelComp_Calling or Rate_Check means
		// updating these strings too.
		Invoke ("Ad_LevelComp_Calling",1.5f);

	}
	
	// Update is called once per frame
	void Update () {

		
		// Only the frame in which the left button goes down triggers hit testing, so holding the
		// button fires one action.
		if(Input.GetMouseButtonDown(0))
		{
			
			MovingControls(Input.mousePosition);
			
			
		}

			
	}
	void Ad_LevelComp_Calling()
	{
		// Ads are shown only on Android; other platforms just log a message.
		if(Application.platform == RuntimePlatform.Android)
		{
			// Both the popup and the regular ad are requested for the level-complete state.
			IntegerAdsManager.Instance.ShowPopupAd(GameState.LEVEL_COMPLETE);
			IntegerAdsManager.Instance.ShowAd(GameState.LEVEL_COMPLETE);
		}
		else
			print("Ad_LevelComp is Calling In PC");
		
		
	}
	void Rate_Check()
	{
		IntegerAdsManager.Instance.ShowRatePopup();
	}
	


void MovingControls(Vector2 position)
	{
			// The tests are separate ifs, not else-if, so overlapping rectangles would fire more
			// than one action per click. GetScreenRect and Input.mousePosition both use screen
			// pixels with a bottom-left origin, so they compare directly.
			if (nextLevelBtn.GetScreenRect().Contains(position))
			{
					// Next stores the target scene name in Loading.levelName and then opens the
					// Loading scene, aiming at UpgradePage rather than the next level.
					Loading.levelName = "UpgradePage";
					Application.LoadLevel("Loading");
		}
			if (retryBtn.GetScreenRect().Contains(position))
			{
			// Subtracting 1 undoes the increment in Start to get the finished level. Example:
			// after level 5, currentlevel is 6, which gives level5.
			Loading.levelName = "level"+ (Status.currentlevel-1);
			Application.LoadLevel("Loading");

		}
			if (homeBtn.GetScreenRect().Contains(position))
			{
			// Home loads the menu directly, without going through the Loading scene.
			Application.LoadLevel("MenuPage");
		}
		if (moregameBtn.GetScreenRect().Contains(position))
		{
			IntegerAdsManager.Instance.ShowMoreGames();
		}
		if (faceBook.GetScreenRect ().Contains (position)) 
		{
			IntegerAdsManager.Instance.Share();  
		}
		
		if (Btn_Watsaap.GetScreenRect ().Contains (position)) 
		{
		}
		if (Btn_FBm.GetScreenRect ().Contains (position)) 
		{
		     }
		if (Btn_Twit.GetScreenRect ().Contains (position)) 
		{
		     }
	}
	void OnGUI()
	{
		// The labels sit at fixed fractions of the screen in one column. Example: at 1280x720, x
		// is about 753 and y is about 409, 447 and 493 for score, bonus and head shots.
		guiStyle.fontSize = 16;
		guiStyle.fontStyle = FontStyle.Bold;
		// GUI rects use a top-left origin, unlike the GUITexture rects hit-tested above; the 1000
		// by 1000 size only bounds the label.
		GUI.Label (new Rect (Screen.width / 1.7f, Screen.height / 1.76f, 1000, 1000), Status.pointsScore.ToString (), guiStyle);
		GUI.Label (new Rect (Screen.width / 1.7f, Screen.height / 1.61f, 1000, 1000),Status.bonus.ToString (), guiStyle);
		GUI.Label (new Rect (Screen.width / 1.7f, Screen.height / 1.46f, 1000, 1000), Status.headShotsScore.ToString (), guiStyle);
	}

	IEnumerator wait()
	{
		// Coroutine that sets GUI.contentColor to white, waits five seconds, then sets hidegui.
		GUI.contentColor = Color.white;
		yield return new WaitForSeconds(5);
		hidegui = true;
	}
	
}
