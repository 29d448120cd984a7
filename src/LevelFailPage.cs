/*
 * Shows the level-failed screen and handles its buttons. Start finds each GUITexture by object
 * name, sizes it from values that guiControl exposes after each buttoncalculations call, pushes
 * the home, retry, more-games and text pieces off their scene positions, and tweens them back in.
 * An ad request follows once the tweens have finished. Each left click afterwards is tested
 * against the retry and home buttons to pick the next scene.
 */
using UnityEngine;

public class LevelFailPage : MonoBehaviour {

	GUITexture homeBtn;
	GUITexture moregameBtn;
	GUITexture whiteStrip;
	GUITexture retryBtn;
	GUITexture menuScreenButtonStrip;
	GUITexture downStrip;
	GUITexture title;
	GUITexture boardBg;
	GUITexture mainBg;
	GUITexture text;

	bool levelFailBool;

	 /// <summary>
	 /// Scene positions captured in Start and used as the targets for the slide-in tweens.
	 /// </summary>
	 Vector3 _homePos;
	 Vector3 _quitPos;
	 Vector3 _retryPos;
	 Vector3 _morePos;
	 Vector3 _borderBg;
	 /// <summary>
	 /// This starting value is replaced in Start by the text object's scene position before any
	 /// tween reads it.
	 /// </summary>
	 Vector3 _textPos=new Vector3(0.3f,0.47f,3f);

	void Start () {


		homeBtn= GameObject.Find ("HomeBtn").guiTexture;
		_homePos = homeBtn.transform.position;
		// Offsetting y by 1 in viewport units moves the button a full screen height above its
		// place, so the tween below can slide it back in.
		homeBtn.transform.position = new Vector3 (_homePos.x, _homePos.y+1f, _homePos.z);
		// buttoncalculations is passed the texture's current inset size plus 1280 by 480 and must
		// run first, because the next line reads ydashval and zval right after it.
		guiControl.buttoncalculations (homeBtn.gameObject.guiTexture.pixelInset.width, homeBtn.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		// Both inset sides are divided from Screen.width, so each piece keeps its proportions when
		// the screen width changes.
		homeBtn.pixelInset = new Rect (0f,0f,Screen.width/guiControl.ydashval,Screen.width/guiControl.zval);

		text= GameObject.Find ("Text").guiTexture;
		_textPos = text.transform.position;
		text.transform.position = new Vector3 (_textPos.x, _textPos.y+1f, _textPos.z);
		guiControl.buttoncalculations (text.gameObject.guiTexture.pixelInset.width, text.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		text.pixelInset = new Rect (0f,0f,Screen.width/guiControl.ydashval,Screen.width/guiControl.zval);

		moregameBtn= GameObject.Find ("MoreGameBtn").guiTexture;
		_morePos = moregameBtn.transform.position;
		moregameBtn.transform.position = new Vector3 (_morePos.x, _morePos.y-1f, _morePos.z);
		guiControl.buttoncalculations (moregameBtn.gameObject.guiTexture.pixelInset.width, moregameBtn.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		moregameBtn.pixelInset = new Rect (0f,0f,Screen.width/guiControl.ydashval,Screen.width/guiControl.zval);

		whiteStrip= GameObject.Find ("whiteStrip").guiTexture;
		guiControl.buttoncalculations (whiteStrip.gameObject.guiTexture.pixelInset.width, whiteStrip.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		whiteStrip.pixelInset = new Rect (0f,0f,Screen.width/guiControl.ydashval,Screen.width/guiControl.zval);

		retryBtn= GameObject.Find ("RetryBtn").guiTexture;
		_retryPos=retryBtn.transform.position;
		retryBtn.transform.position = new Vector3(_retryPos.x,_retryPos.y-2f,_retryPos.z);
		guiControl.buttoncalculations (retryBtn.gameObject.guiTexture.pixelInset.width, retryBtn.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		retryBtn.pixelInset = new Rect (0f,0f,Screen.width/guiControl.ydashval,Screen.width/guiControl.zval);

		menuScreenButtonStrip= GameObject.Find ("menuButtonStrip").guiTexture;
		guiControl.buttoncalculations (menuScreenButtonStrip.gameObject.guiTexture.pixelInset.width, menuScreenButtonStrip.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		menuScreenButtonStrip.pixelInset = new Rect (0f,0f,Screen.width/guiControl.ydashval,Screen.width/guiControl.zval);

		downStrip= GameObject.Find ("downStrip").guiTexture;
		guiControl.buttoncalculations (downStrip.gameObject.guiTexture.pixelInset.width, downStrip.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		downStrip.pixelInset = new Rect (0f,0f,Screen.width/guiControl.ydashval,Screen.width/guiControl.zval);

		boardBg = GameObject.Find ("borderBg").guiTexture;
		guiControl.buttoncalculations (boardBg.gameObject.guiTexture.pixelInset.width, boardBg.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		boardBg.pixelInset = new Rect (0f,0f,Screen.width/guiControl.ydashval,Screen.width/guiControl.zval);

		// Unlike the other tweens, this one sends the home button to x 0.1 instead of its saved x,
		// and it starts 0.1 s later than the rest.
		iTween.MoveTo (homeBtn.gameObject, iTween.Hash ("x", 0.1,"y",_homePos.y,"time",0.4,"delay",1,"easetype", "easeOutQuint"));
		iTween.MoveTo (retryBtn.gameObject, iTween.Hash ("x", _retryPos.x,"y",_retryPos.y, "time",0.4, "delay",0.9,"easetype", "easeOutQuint"));
		iTween.MoveTo (moregameBtn.gameObject, iTween.Hash ("x", _morePos.x ,"y",_morePos.y,"time",0.4,"delay",0.9, "easetype", "easeOutQuint"));
		iTween.MoveTo (text.gameObject, iTween.Hash ("x", _textPos.x,"y",_textPos.y,"time",0.4,"delay",0.9,"easetype", "easeOutQuint"));

		// The longest tween finishes at 1.0 s delay plus 0.4 s, which is 1.4 s, so the ad call at
		// 1.5 s comes after all pieces have settled.
		Invoke ("Ad_LevelFail_Calling", 1.5f);
	}

	void Ad_LevelFail_Calling ()
	{
		// Ads are requested only on Android. Other platforms just log a message.
		if (Application.platform == RuntimePlatform.Android) {
			IntegerAdsManager.Instance.ShowPopupAd (GameState.LEVEL_FAIL);
			IntegerAdsManager.Instance.ShowAd (GameState.LEVEL_FAIL);
				}
		else {
					print ("Ad_LevelFail is Calling In PC");}
	}



	void Update () {
		if (Input.GetMouseButtonDown(0)) 
		{
			MovingControls(Input.mousePosition);
		}
	}

	void bgVisible ()
	{
	}

	/// <summary>
	/// Input.mousePosition and GetScreenRect are both in screen pixels, so the click can be
	/// hit-tested directly.
	/// </summary>
	void MovingControls (Vector2 position)
	{
		if (retryBtn.GetScreenRect().Contains(position)) 
		{
			levelFailBool=true;
		}
		// The flag is set and cleared in the same call. A retry goes through the Loading scene,
		// which reads levelName, for example "level3" when Status.currentlevel is 3.
		if (levelFailBool) {
			levelFailBool=false;
			Loading.levelName="level"+Status.currentlevel;
			Application.LoadLevel("Loading");
		}
		if (homeBtn.GetScreenRect().Contains(position)) 
		{
			Application.LoadLevel("MenuPage");
		}
		if (moregameBtn.GetScreenRect().Contains(position)) 
		{
				}
	}
}
