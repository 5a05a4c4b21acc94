/*
 * Builds and runs a store screen from GUITexture objects already placed in the scene. Start looks
 * up each texture by name, sizes it to the current screen, queues staggered iTween fade and slide
 * animations, then calls checkLocks. checkLocks reads saved PlayerPrefs values to fade out and
 * flag items already owned. Update sends each left-button press to MovementControl, which tests
 * the press against the home, lock and mgames textures. The xval, xdashval, ydashval and zval
 * fields are shared scratch state: buttoncalculations rewrites them for one texture, and the
 * pixelInset line after it reads them before the next call.
 */
using UnityEngine;
using System;
using SmartLocalization;


public class Store : MonoBehaviour
{
	GUITexture frame;
	GUITexture background;

	/// <summary>
	/// Target positions as viewport fractions, where 0 is the left or bottom edge and 1 the right
	/// or top. Start tweens the x and y of the vectors in this first group, but only the y of
	/// _lvlconboxpos and of the group below.
	/// </summary>
	Vector3 _lvlcomtxtpos = new Vector3 (0.38f, 0.82f, 1);
	Vector3 _noadspos = new Vector3 (0.11f, 0.34f, 1);
	Vector3 _truckspos = new Vector3 (0.38f, 0.34f, 1);
	Vector3 _levelspos = new Vector3 (0.66f, 0.34f, 1);
	Vector3 _lock1pos = new Vector3 (0.17f, 0.24f, 2);
	Vector3 _lock2pos = new Vector3 (0.44f, 0.24f, 2);
	Vector3 _lock3pos = new Vector3 (0.73f, 0.24f, 1);
	Vector3 _homepos = new Vector3 (0.22f, 0.1f, 1);
	Vector3 _mgamespos = new Vector3 (0.55f, 0.1f, 1);
	Vector3 _titlePos = new Vector3 (0.38f, 0.82f, 1);
	Vector3 _lvlconboxpos = new Vector3 (0.01f, 0.079f, 1);
	Vector3 _nextpos = new Vector3 (0.44f, 0.075f, 1);

	Vector3 _fbpos = new Vector3 (0.15f, 0.06f, 1);
	Vector3 _lvltxtpos = new Vector3 (0.44f, 0.825f, 1);
	Vector3 _lboardpos = new Vector3 (0.01f, 0, 1);
	Vector3 _googlepos = new Vector3 (0.632f, 0.09f, 1);
	Vector3 _achpos = new Vector3 (0.1f, 0, 1);
	Vector3 _completetextpos = new Vector3 (0.2f, 0.2f, 1);
	GUITexture completetext;
	GUITexture lboard;
	GUITexture google;
	GUITexture achiev;
	GUITexture home, lvlcomtext, lvlcombox, next;

	GUITexture title, mgames;
	GUITexture fb;
	GUITexture lvltext;
	GUITexture noads, trucks, levels;
	GUITexture lockTex1, lockTex2, lockTex3;
	/// <summary>
	/// Scratch results of buttoncalculations, valid only for the texture most recently passed to
	/// it.
	/// </summary>
	float xval, xdashval, ydashval, zval;
	int nextlevel; //for unlocking the next level
	bool isnoads; //checks if noads unlocked or not
	bool islevelsunlocked; // checks if levels unlocked or not
	bool isbussunloak; // check if 5 buses unlock or not
	/// <summary>
	/// Starts false and gates the mgames tap in MovementControl.
	/// </summary>
	bool mgamesclicked;
	static string[]	skus = { "com.example.bussimulatorschool.noads",
		"com.example.bussimulatorschool.unlockalltrucks"};
	// Use this for initialization
	void Start ()
	{
		
		// The background is stretched to the full pixel size of the screen. The other insets start
		// at (0,0), so each texture's transform position alone places it.
		background = GameObject.Find ("BG").guiTexture;
		background.pixelInset = new Rect (0, 0, Screen.width, Screen.height);
		lvlcomtext = GameObject.Find ("lvltext").guiTexture;
		// buttoncalculations must read the texture's current pixelInset before the next line
		// overwrites it. The 1280 and 480 arguments feed the scaling worked through at
		// buttoncalculations.
		buttoncalculations (lvlcomtext.gameObject.guiTexture.pixelInset.width, lvlcomtext.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		lvlcomtext.pixelInset = new Rect (0, 0, Screen.width / ydashval, Screen.width / zval);
		frame = GameObject.Find ("frame").guiTexture;
		buttoncalculations (frame.gameObject.guiTexture.pixelInset.width, frame.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		// The frame, like the textures from completetext onward, takes fixed fractions of the
		// screen, so its shape follows the screen's aspect ratio rather than its own.
		frame.pixelInset = new Rect (0, 0, (Screen.width / 1.5f), (Screen.height / 1.1f));

		noads = GameObject.Find ("Noads").guiTexture;
		buttoncalculations (noads.gameObject.guiTexture.pixelInset.width, noads.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		noads.pixelInset = new Rect (0, 0, Screen.width / ydashval, Screen.width / zval);
		trucks = GameObject.Find ("trucks").guiTexture;
		buttoncalculations (trucks.gameObject.guiTexture.pixelInset.width, trucks.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		trucks.pixelInset = new Rect (0, 0, Screen.width / ydashval, Screen.width / zval);
		levels = GameObject.Find ("levels").guiTexture;
		buttoncalculations (levels.gameObject.guiTexture.pixelInset.width, levels.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		levels.pixelInset = new Rect (0, 0, Screen.width / ydashval, Screen.width / zval);

		lockTex1 = GameObject.Find ("lock1").guiTexture;
		buttoncalculations (lockTex1.gameObject.guiTexture.pixelInset.width, lockTex1.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		lockTex1.pixelInset = new Rect (0, 0, Screen.width / ydashval, Screen.width / zval);
		lockTex2 = GameObject.Find ("lock2").guiTexture;
		buttoncalculations (lockTex2.gameObject.guiTexture.pixelInset.width, lockTex2.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		lockTex2.pixelInset = new Rect (0, 0, Screen.width / ydashval, Screen.width / zval);
		lockTex3 = GameObject.Find ("lock3").guiTexture;
		buttoncalculations (lockTex3.gameObject.guiTexture.pixelInset.width, lockTex3.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		lockTex3.pixelInset = new Rect (0, 0, Screen.width / ydashval, Screen.width / zval);
		home = GameObject.Find ("home").guiTexture;
		buttoncalculations (home.gameObject.guiTexture.pixelInset.width, home.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		home.pixelInset = new Rect (0, 0, Screen.width / ydashval, Screen.width / zval);
		mgames = GameObject.Find ("mgames").guiTexture;
		buttoncalculations (mgames.gameObject.guiTexture.pixelInset.width, mgames.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		mgames.pixelInset = new Rect (0, 0, Screen.width / ydashval, Screen.width / zval);
		completetext = GameObject.Find ("completetext").guiTexture;
		completetext.pixelInset = new Rect (0, 0, (Screen.width / 1.75f), (Screen.height / 2));
	
		title = GameObject.Find ("title").guiTexture;
		title.pixelInset = new Rect (0f, 0, (Screen.width / 4), (Screen.height / 10));
		fb = GameObject.Find ("facebook").guiTexture;
		fb.pixelInset = new Rect (0, 0, (Screen.width / 5), (Screen.height / 8));
		lvlcombox = GameObject.Find ("innerbox").guiTexture;
		lvlcombox.pixelInset = new Rect (0, 0, (Screen.width / 1.35f), (Screen.height / 1.1f));
		lvltext = GameObject.Find ("leveltext").guiTexture;
		lvltext.pixelInset = new Rect (0, 0, Screen.width / 9f, Screen.height / 19f);
		lboard = GameObject.Find ("lBorad").guiTexture;
		// lboard and achiev take both sides from Screen.width, so they keep their shape at any
		// aspect ratio. At 1280 wide they are about 98 by 171 pixels.
		lboard.pixelInset = new Rect (0, 0, (Screen.width / 13), (Screen.width) / 7.5f);
		google = GameObject.Find ("google").guiTexture;
		google.pixelInset = new Rect (0, 0, (Screen.width / 5), (Screen.width / 12));
		achiev = GameObject.Find ("Achievements").guiTexture;
		achiev.pixelInset = new Rect (0, 0, (Screen.width / 13), (Screen.width) / 7.5f);
		// The delays stagger the entrance. The background fades in at once and the three item
		// buttons slide in at 0.7, 0.9 and 1.2 seconds. Their locks follow at 1.4 to 1.8, and home
		// and mgames arrive last at 2.0 and 2.2.
		iTween.FadeTo (lvlcomtext.gameObject, iTween.Hash ("alpha", 1, "time", 0.3, "delay", 0.3, "easetype", "easeOutQuint"));
		iTween.ScaleTo (lvlcomtext.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 0.4, "delay", 0.3, "easetype", "easeOutQuint"));
		iTween.MoveTo (noads.gameObject, iTween.Hash ("x", _noadspos.x, "y", _noadspos.y, "time", 0.7, "delay", 0.7, "easetype", "easeOutQuint"));
		iTween.MoveTo (lockTex1.gameObject, iTween.Hash ("x", _lock1pos.x, "y", _lock1pos.y, "time", 0.7, "delay", 1.4, "easetype", "easeOutQuint"));
		iTween.MoveTo (trucks.gameObject, iTween.Hash ("x", _truckspos.x, "y", _truckspos.y, "time", 0.7, "delay", 0.9, "easetype", "easeOutQuint"));
		iTween.MoveTo (lockTex2.gameObject, iTween.Hash ("x", _lock2pos.x, "y", _lock2pos.y, "time", 0.7, "delay", 1.6, "easetype", "easeOutQuint"));
		iTween.MoveTo (levels.gameObject, iTween.Hash ("x", _levelspos.x, "y", _levelspos.y, "time", 0.7, "delay", 1.2, "easetype", "easeOutQuint"));
		iTween.MoveTo (lockTex3.gameObject, iTween.Hash ("x", _lock3pos.x, "y", _lock3pos.y, "time", 0.7, "delay", 1.8, "easetype", "easeOutQuint"));
		iTween.MoveTo (home.gameObject, iTween.Hash ("x", _homepos.x, "y", _homepos.y, "time", 0.4, "delay", 2, "easetype", "easeOutQuint"));
		iTween.MoveTo (mgames.gameObject, iTween.Hash ("x", _mgamespos.x, "y", _mgamespos.y, "time", 0.4, "delay", 2.2, "easetype", "easeOutQuint"));
		iTween.FadeTo (background.gameObject, iTween.Hash ("alpha", 1, "time", 0.5, "delay", 0, "easetype", "easeincubic"));
		// This group tweens only y, so each object keeps the x it already has in the scene, and
		// all of them start moving together after one second.
		iTween.MoveTo (lvlcombox.gameObject, iTween.Hash ("y", _lvlconboxpos.y, "time", 0.5, "delay", 1, "easetype", "easeOutQuint"));
		iTween.MoveTo (fb.gameObject, iTween.Hash ("y", _fbpos.y, "time", 0.5, "delay", 1, "easetype", "easeOutQuint"));
		iTween.MoveTo (lvltext.gameObject, iTween.Hash ("y", _lvltxtpos.y, "time", 0.5, "delay", 1, "easetype", "easeOutQuint"));
		iTween.MoveTo (lboard.gameObject, iTween.Hash ("y", _lboardpos.y, "time", 0.5, "delay", 1, "easetype", "easeOutQuint"));
		iTween.MoveTo (google.gameObject, iTween.Hash ("y", _googlepos.y, "time", 0.5, "delay", 1, "easetype", "easeOutQuint"));
		iTween.MoveTo (achiev.gameObject, iTween.Hash ("y", _achpos.y, "time", 0.5, "delay", 1, "easetype", "easeOutQuint"));
		iTween.MoveTo (completetext.gameObject, iTween.Hash ("y", _completetextpos.y, "time", 0.5, "delay", 1, "easetype", "easeOutQuint"));
		string key = "YOUR_STORE_PUBLIC_KEY";
		// Runs last in Start, once every texture it fades has been found and sized.
		checkLocks ();
	}

	// Update is called once per frame
	void Update ()
	{
		// GetMouseButtonDown is true only on the frame the press begins, so a held button gives
		// one hit test. Input.mousePosition is in pixels from the bottom-left, the same space
		// GetScreenRect uses.
		if (Input.GetMouseButtonDown (0)) {          
			MovementControl (Input.mousePosition);
		}
	}

	/// <summary>
	/// Aspect ratio of the texture's original inset.
	/// </summary>
	void xfun (float buttonwidth, float buttonheight)
	{
		xval = (buttonwidth / buttonheight);
	}
	
	/// <summary>
	/// The button width rescaled from the pageres design width to minscreen.
	/// </summary>
	void xdashfun (float buttonwidth, float pageres, float minscreen)
	{
		xdashval = (buttonwidth * minscreen / pageres);
	}

	void ydashfun (float minscreen, float xdashval)
	{
		ydashval = minscreen / xdashval;
	}

	void zfun ()
	{
		zval = xval * ydashval;
	}

	/// <summary>
	/// Turns a texture's original inset size into two divisors of Screen.width. For a 200 by 100
	/// inset with 1280 and 480: xval = 2, xdashval = 200 * 480 / 1280 = 75, ydashval = 480 / 75 =
	/// 6.4 and zval = 2 * 6.4 = 12.8. Screen.width / 6.4 and Screen.width / 12.8 then give 200 by
	/// 100 on a 1280-wide screen and 100 by 50 on a 640-wide one. The size therefore scales with
	/// screen width and keeps its aspect ratio, and minscreen cancels out. A zero width or height
	/// raises no exception, because float division yields infinity or NaN instead.
	/// </summary>
	void buttoncalculations (float buttonwidth, float buttonheight, float pageres, float minscreen)
	{
		xfun (buttonwidth, buttonheight);                                                  
		// The calls must run in this order: ydashfun reads the xdashval just written, and zfun
		// reads both xval and ydashval.
		xdashfun (buttonwidth, pageres, minscreen);                                                                                                                                  
		ydashfun (minscreen, xdashval);   
		zfun ();
	}

	void MovementControl (Vector2 position)
	{                    
		// Loading the Menu scene does not end this method, so the checks below still run for the
		// same press.
		if (home.GetScreenRect ().Contains (position)) {            
			Application.LoadLevel ("Menu");
		}
		Debug.Log ("locktext1...." + lockTex1.gameObject.activeInHierarchy);
		Debug.Log ("locktext2...." + lockTex2.gameObject.activeInHierarchy);
		Debug.Log ("locktext3...." + lockTex3.gameObject.activeInHierarchy);
		// Each lock reacts only while its object is active in the hierarchy, so a deactivated lock
		// lets taps fall through. These branches only log.
		if (lockTex1.GetScreenRect ().Contains (position) && lockTex1.gameObject.activeInHierarchy) {           
			Debug.Log ("in Nnoads");
		}
		if (lockTex2.GetScreenRect ().Contains (position) && lockTex2.gameObject.activeInHierarchy) {           
			Debug.Log ("in unlock buses");
		}
		if (lockTex3.GetScreenRect ().Contains (position) && lockTex3.gameObject.activeInHierarchy) {           
			Debug.Log ("in unlock buses and levels");
		}
		// The mgames tap counts only while mgamesclicked is false.
		if (mgames.GetScreenRect ().Contains (position) && !mgamesclicked) { //restore button
			Debug.Log ("in  Restore");
		}
	}

	void checkLocks ()
	{
	
		// Only the exact saved text "true" marks an item as owned. Any other value, or a missing
		// key, leaves it locked.
		if (PlayerPrefs.GetString (GameEnums.NoAdsDone) == "true") {    
			isnoads = true;
			// Fades the object found by this name to alpha 0 over one second. The same line sets
			// isnoads, so later code can read ownership without reading PlayerPrefs again.
			iTween.FadeTo (GameObject.Find ("noads").gameObject, iTween.Hash ("alpha", 0f, "time", 1.0f, "dealy", 0.01f, "easetype", "easeOutExpo"));       
		}
	
		// GetInt returns 0 for a missing key, so a fresh install stays below the threshold. A
		// count of 9 stays locked, while 10 or more fades the object and sets islevelsunlocked.
		if (PlayerPrefs.GetInt (GameEnums.TotalUnlockedLevs) >= 10) {           
			iTween.FadeTo (GameObject.Find ("trucks").gameObject, iTween.Hash ("alpha", 0f, "time", 1.0f, "dealy", 0.01f, "easetype", "easeOutExpo"));       
			islevelsunlocked = true;
		}
		

		// All four truck flags must read "true". If any one is missing or different, this item
		// stays locked and isbussunloak stays false.
		if (PlayerPrefs.GetString (GameEnums.Truck2unlocked) == "true" && PlayerPrefs.GetString (GameEnums.Truck3unlocked) == "true" && PlayerPrefs.GetString (GameEnums.Truck4unlocked) == "true" && PlayerPrefs.GetString (GameEnums.Truck5unlocked) == "true") {                           
			iTween.FadeTo (GameObject.Find ("levels").gameObject, iTween.Hash ("alpha", 0f, "time", 1.0f, "dealy", 0.01f, "easetype", "easeOutExpo"));           
			isbussunloak = true;        
		}
	}

}
