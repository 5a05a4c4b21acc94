/*
 * Sets up the main menu screen. Each GUITexture element is found by its scene object name and
 * resized from its authored pixel size against a 1280-pixel-wide reference. Staggered iTween
 * animations then slide, fade and scale the elements into place. Start writes default values for
 * any missing progress keys in PlayerPrefs, and a click on the play or settings button loads the
 * next scene. Sizing goes through buttoncalculations, which leaves its results in the shared
 * fields ydashval and zval, so each element's inset must be assigned right after its own call and
 * before the next call overwrites them.
 */
using UnityEngine;
using System.Collections;

public class menu : MonoBehaviour {
	GUITexture menuBg,
				title,
				playBtn,
				settingsBtn,
				rateUsBtn,
				BuyPro,
				lBoard,
				achivements,
				google,
				parking,
				dlogo,
				help,
				notSignedIn;
	public Texture2D GsignedIn;
	GUITexture moregames;
	private bool mgamesclicked = false;
	private bool rateUsclicked = false;
	
	/// <summary>
	/// Targets for the iTween moves in Start; GUITexture transforms live in viewport space, so x
	/// and y run from 0 at the bottom left to 1 at the top right.
	/// </summary>
	Vector3 _titlePos 			= new Vector3(0.02f,0.05f,1f),
			_achivementsPos 	= new Vector3(0.014f,0.027f,1f),
			_lBoardsPos 		= new Vector3(0.27f,0.03f,1f),
			_googlePos 			= new Vector3(0.08f,0.03f,1f),
			_playPos 			= new Vector3(0.61f,0.24f,2f),
			_settingsPos 		= new Vector3(0.485f,0.1f,0f),
			_rateUsPos 			= new Vector3(0.01f,0.86f,1f),
			_helpPos 			= new Vector3(0.22f,0.1f,1f),
			_noadPos 			= new Vector3(-0.1f,0.83f,1f),
			_parkPos 			= new Vector3(0.145875f,0.7f,1f),
			_dlogPos 			= new Vector3(0.145875f,0.8f,1f);
	
	Vector3 	_vehiclePos 	= new Vector3(0.15f,0.805f,1f),
				_carTextPos 	= new Vector3(0.198f,0.798f,1f),
				_threeDTextPos 	= new Vector3(0.53f,0.77f,1f),
				_moreGamesPos 	= new Vector3(0.75f,0.1f,1f),
				_stickPos 		= new Vector3(0.794f,0f,1f),
				BuyProPos 		= new Vector3(0.59f,0.54f,1f);
	
	GUITexture vehicle_gui,
			   carText_gui,
			   threeDtext_gui,
			   moreGames_gui,
			   stick_gui;
	/// <summary>
	/// Scratch results of buttoncalculations, valid only until the next element is sized.
	/// </summary>
	float xval,xdashval,ydashval,zval;
	float y;
	public Color selectedOverColor;
	public GUIStyle mgames;
	/// <summary>
	/// Static, so it survives scene loads and counts how many times the menu has started during the
	/// app session.
	/// </summary>
	public static int showedtimes=0;
	GameObject tweenObject;
	bool nowShowBtn;
	
	void Start () {
		
		// A negative timeout keeps the screen from dimming while the menu is open.
		Screen.sleepTimeout = -1;
		menuBg =GameObject.Find("MenuBg").guiTexture;
		// The background is stretched to the full screen in pixels instead of going through the
		// aspect-preserving sizing used for the other elements.
		menuBg.pixelInset = new Rect(0,0,Screen.width,Screen.height);
		//title text 
		title 	= GameObject.Find("Title").guiTexture;
		
		// Width and height come from the inset already set on the scene object, so the authored
		// size is the input; a 256x128 inset gives ydashval 5 and zval 10, which on a
		// 1920-pixel-wide screen yields a 384x192 rect.
		buttoncalculations(title.gameObject.guiTexture.pixelInset.width,title.gameObject.guiTexture.pixelInset.height,1280,480);
		// Both width and height divide Screen.width, so elements scale with screen width alone and
		// keep their authored aspect ratio whatever the screen height.
		title.pixelInset = new Rect(0,0,Screen.width/ydashval,Screen.width/zval);
		
		//car text on top left
		vehicle_gui = GameObject.Find("vehicle").guiTexture;
		buttoncalculations(vehicle_gui.gameObject.guiTexture.pixelInset.width,vehicle_gui.gameObject.guiTexture.pixelInset.height,1280,480);
		vehicle_gui.pixelInset = new Rect(0,0,Screen.width/ydashval,Screen.width/zval);
		
		//vehicle text GUI
		 carText_gui = GameObject.Find("carText").guiTexture;
		buttoncalculations(carText_gui.gameObject.guiTexture.pixelInset.width,carText_gui.gameObject.guiTexture.pixelInset.height,1280,480);
		carText_gui.pixelInset = new Rect(0,0,Screen.width/ydashval,Screen.width/zval);
		
		 threeDtext_gui = GameObject.Find("threeDText").guiTexture;
		buttoncalculations(threeDtext_gui.gameObject.guiTexture.pixelInset.width,threeDtext_gui.gameObject.guiTexture.pixelInset.height,1280,480);
		threeDtext_gui.pixelInset = new Rect(0,0,Screen.width/ydashval,Screen.width/zval);
		
		 stick_gui = GameObject.Find("stick").guiTexture;
		buttoncalculations(stick_gui.gameObject.guiTexture.pixelInset.width,stick_gui.gameObject.guiTexture.pixelInset.height,1280,480);
		stick_gui.pixelInset = new Rect(0,0,Screen.width/ydashval,Screen.width/zval);
		
		//play buttom
		playBtn =GameObject.Find("PlayBtn").guiTexture;
		buttoncalculations(playBtn.gameObject.guiTexture.pixelInset.width,playBtn.gameObject.guiTexture.pixelInset.height,1280,480);
		playBtn.pixelInset = new Rect(0,0,Screen.width/ydashval,Screen.width/zval);
		
		//setting buttom
		settingsBtn = GameObject.Find("SettingsBtn").guiTexture;
		buttoncalculations(settingsBtn.gameObject.guiTexture.pixelInset.width,settingsBtn.gameObject.guiTexture.pixelInset.height,1280,480);
		settingsBtn.pixelInset = new Rect(0,0,Screen.width/ydashval,Screen.width/zval);
		
		//More games Buttom
		 moregames = GameObject.Find("mgames").guiTexture;
		buttoncalculations(moregames.gameObject.guiTexture.pixelInset.width,moregames.gameObject.guiTexture.pixelInset.height,1280,480);
		moregames.pixelInset = new Rect(0,0,Screen.width/ydashval,Screen.width/zval);
		
		help = GameObject.Find("help").guiTexture;
		buttoncalculations(help.gameObject.guiTexture.pixelInset.width,help.gameObject.guiTexture.pixelInset.height,1280,480);
		help.pixelInset = new Rect(0,0,Screen.width/ydashval,Screen.width/zval);
		
		//leader board
		lBoard = GameObject.Find("lBoard").guiTexture;
		buttoncalculations(lBoard.gameObject.guiTexture.pixelInset.width,lBoard.gameObject.guiTexture.pixelInset.height,1280,480);
		lBoard.pixelInset = new Rect(0,0,Screen.width/ydashval,Screen.width/zval);
		
		achivements = GameObject.Find("Achivements").guiTexture;
		buttoncalculations(achivements.gameObject.guiTexture.pixelInset.width,achivements.gameObject.guiTexture.pixelInset.height,1280,480);
		achivements.pixelInset = new Rect(0,0,Screen.width/ydashval,Screen.width/zval);
		
		google = GameObject.Find("Google").guiTexture;
		buttoncalculations(google.gameObject.guiTexture.pixelInset.width,google.gameObject.guiTexture.pixelInset.height,1280,480);
		google.pixelInset = new Rect(0,0,Screen.width/ydashval,Screen.width/zval);
		
		// Returning to the menu clears the static started flag that gates the level countdown, and
		// the level-complete flag.
		JControlledCar.started=false;
		Levelcomplete.cameFromLevelCompeter = false;
		
		// Delays stagger the entrance: background first, then the title at 0.5 s, play and 3D text
		// around 1 s, the other buttons by 1.8 s and the small top buttons between 2.5 and 2.9 s.
		iTween.FadeTo(menuBg.gameObject,iTween.Hash("alpha",1,"time",0.5,"delay",0,"easetype","easeOutQuint"));
		iTween.FadeTo(title.gameObject,iTween.Hash("alpha",1,"time",0.3,"delay",0.5,"easetype","easeOutQuint"));
		iTween.ScaleTo(title.gameObject,iTween.Hash("x",0,"y",0,"time",0.3,"delay",0.5,"easetype","easeOutQuint"));
		iTween.MoveTo(title.gameObject,iTween.Hash("x",_titlePos.x,"y",_titlePos.y,"time",0.5,"delay",0.5,"easetype","spring"));
		iTween.MoveTo(threeDtext_gui.gameObject,iTween.Hash("x",_threeDTextPos.x,"y",_threeDTextPos.y,"time",0.6,"delay",1.1,"easetype","spring"));
		iTween.MoveTo(playBtn.gameObject,iTween.Hash("x",_playPos.x,"y",_playPos.y,"time",1,"delay",1,"easetype","spring"));
		iTween.MoveTo(settingsBtn.gameObject,iTween.Hash("x",_settingsPos.x,"y",_settingsPos.y,"time",1,"delay",1.2,"easetype","easeOutQuint"));
		iTween.MoveTo(moregames.gameObject,iTween.Hash("x",_moreGamesPos.x,"y",_moreGamesPos.y,"time",1,"delay",1.8,"easetype","easeOutQuint"));
		iTween.MoveTo(help.gameObject,iTween.Hash("x",_helpPos.x,"y",_helpPos.y,"time",1,"delay",1.4,"easetype","easeOutQuint"));
		iTween.MoveTo(lBoard.gameObject,iTween.Hash("x",_lBoardsPos.x,"y",_lBoardsPos.y,"time",0.4,"delay",2.5,"easetype","easeOutQuint"));
		iTween.MoveTo(google.gameObject,iTween.Hash("x",_googlePos.x,"y",_googlePos.y,"time",0.4,"delay",2.7,"easetype","easeOutQuint"));
		iTween.MoveTo(achivements.gameObject,iTween.Hash("x",_achivementsPos.x,"y",_achivementsPos.y,"time",0.4,"delay",2.9,"easetype","easeOutQuint"));
		
		// Each default is written only when its key is absent, so saved progress from earlier
		// sessions is kept; unlock flags are stored as the strings true and false rather than as
		// ints.
		if(!PlayerPrefs.HasKey(GameEnums.Truck2unlocked))
		{
			PlayerPrefs.SetString(GameEnums.Truck2unlocked,"false");
		}
		if(!PlayerPrefs.HasKey(GameEnums.Truck3unlocked))
		{
			PlayerPrefs.SetString(GameEnums.Truck3unlocked,"false");
		}
		if(!PlayerPrefs.HasKey(GameEnums.Truck4unlocked))
		{
			PlayerPrefs.SetString(GameEnums.Truck4unlocked,"false");
		}
		if(!PlayerPrefs.HasKey(GameEnums.Truck5unlocked))
		{
			PlayerPrefs.SetString(GameEnums.Truck5unlocked,"false");
		}
		if(!PlayerPrefs.HasKey(GameEnums.NoAdsDone))
		{
			PlayerPrefs.SetString(GameEnums.NoAdsDone,"false");
		}
				
		
		// A fresh install starts with one unlocked level and a score of zero.
		if(!PlayerPrefs.HasKey(GameEnums.TotalUnlockedLevs))
		{
			PlayerPrefs.SetInt(GameEnums.TotalUnlockedLevs,1);
		}
		if(!PlayerPrefs.HasKey(GameEnums.Score))
		{
			PlayerPrefs.SetInt(GameEnums.Score,0);
		}
		if(!PlayerPrefs.HasKey(GameEnums.gplusclicked))
		{
			PlayerPrefs.SetString(GameEnums.gplusclicked,"false");
		}
		
		showedtimes++;
}
	
	/// <summary>
	/// Overwrites every progress key with the same values Start uses as defaults, whatever is
	/// stored.
	/// </summary>
	void ResetAllPLayerPrefs()
	{
		PlayerPrefs.SetString(GameEnums.Truck2unlocked,"false");
		PlayerPrefs.SetString(GameEnums.Truck3unlocked,"false");
		PlayerPrefs.SetString(GameEnums.Truck4unlocked,"false");
		PlayerPrefs.SetString(GameEnums.Truck5unlocked,"false");
		PlayerPrefs.SetString(GameEnums.gplusclicked,"false");
		PlayerPrefs.SetString(GameEnums.NoAdsDone,"false");
		PlayerPrefs.SetInt(GameEnums.TotalUnlockedLevs,1);
		PlayerPrefs.SetInt(GameEnums.Score,0);
		print("reset done now");
		
 	}
	/// <summary>
	/// Sets every unlock flag to true, ten unlocked levels and a score of 100, overwriting stored
	/// progress.
	/// </summary>
	void UnlockAllPlayerPrefs()
	{
		PlayerPrefs.SetString(GameEnums.Truck2unlocked,"true");
		PlayerPrefs.SetString(GameEnums.Truck3unlocked,"true");
		PlayerPrefs.SetString(GameEnums.Truck4unlocked,"true");
		PlayerPrefs.SetString(GameEnums.Truck5unlocked,"true");
		PlayerPrefs.SetString(GameEnums.gplusclicked,"true");
		PlayerPrefs.SetString(GameEnums.NoAdsDone,"true");
		PlayerPrefs.SetInt(GameEnums.TotalUnlockedLevs,10);
		PlayerPrefs.SetInt(GameEnums.Score,100);
	}
	
	void xfun(float buttonwidth, float buttonheight)
	{
		xval = buttonwidth/buttonheight;
	}
	//offsetting the width of the screeen
	void xdashfun(float buttonwidth,float pageres, float minscreen)
	{
		xdashval =   buttonwidth * minscreen/pageres;
	}
	// offsetting ther height of the screen
	void ydashfun(float minscreen,float xdashval)
	{
		ydashval = minscreen/xdashval;
	}
	
	void zfun()
	{
		zval = xval* ydashval;
	}
	/// <summary>
	/// Four steps whose order matters because each reads the previous field. Traced through,
	/// minscreen cancels out: ydashval = pageres / buttonwidth and zval = pageres / buttonheight,
	/// so each axis ends as Screen.width * size / 1280. A zero width or height gives non-finite
	/// sizes from the float division.
	/// </summary>
	void buttoncalculations(float buttonwidth,float buttonheight,float pageres , float minscreen)
	{
		xfun(buttonwidth,buttonheight);
		xdashfun(buttonwidth, pageres, minscreen);
		ydashfun(minscreen,xdashval);
		zfun();
	}
	void Update () {
		// Hit testing happens only on the frame the button goes down, so a press that drags onto a
		// button does nothing.
		if(Input.GetMouseButtonDown(0)){
			MovementControl(Input.mousePosition);
        }
		
		
		y = settingsBtn.gameObject.transform.position.y;
		
	}
	
	/// <summary>
	/// Position is in screen pixels with the origin at the bottom left, the same space
	/// GetScreenRect returns.
	/// </summary>
	void MovementControl(Vector2 position)
	{
		//play button
		if (playBtn.GetScreenRect().Contains(position)) 
		{
			// The scene to open after loading is handed over through the static Loading.levelName,
			// so it is set before the Loading scene is requested.
			Loading.levelName="TruckSelection";
			Application.LoadLevel("Loading");
		}
		
		//setting button
		if (settingsBtn.GetScreenRect().Contains(position)) 
		{
			Application.LoadLevel("settingsnew");
		}
		
	}
	
	/// <summary>
	/// OnGUI can run several times per frame, and each call starts another showBtn coroutine.
	/// </summary>
	void OnGUI () {
		
		StartCoroutine(showBtn());
		
	}
	IEnumerator showBtn()
	{
		yield return new WaitForSeconds(1.5f);
		nowShowBtn=true;
		
	}
	
}
