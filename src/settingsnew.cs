/*
 * Lays out a settings screen in Start by sizing each named GUITexture's pixelInset from the
 * current screen size. Some elements keep their authored proportions, scaled from a
 * 1280-pixel-wide reference. Others take fixed fractions of the screen. After sizing, iTween fades
 * in the background and slides the title and buttons into place on staggered delays. After that,
 * Update only watches for a left click on the home button.
 */
using UnityEngine;

public class settingsnew : MonoBehaviour
{
	private GUITexture frame;
	private GUITexture promise;
	private Vector3 _titlePos = new Vector3 (0.04f, 0.12f, 1);
	private Vector3 _settingsTitlePos = new Vector3 (.32f, .73f, 1);
	private Vector3 _homepos = new Vector3 (.11f, .03f, 1);
	private Vector3 _mutepos = new Vector3 (.365f, .15f, 1);
	private Vector3 _mgamespos = new Vector3 (.627f, .03f, 1);
	private Vector3 _fbpos = new Vector3 (0.77f, .18f, 1);
	private Vector3 _googlepos = new Vector3 (0.86f, .18f, 1);
	private Vector3 _moreAtPos = new Vector3 (0.06f, .84f, 1);
	private Vector3 _lvlconboxpos = new Vector3 (0.01f, .05f, 1);
	private Vector3 _retrypos = new Vector3 (.23f, .12f, 1);
	private Vector3 _lvlcomtxtpos = new Vector3 (.26f, .3f, 1);
	private Vector3 _achpos = new Vector3 (.64f, .7f, 1);
	private Vector3 _lboardpos = new Vector3 (.88f, .7f, 1);
	private Vector3 _noadPos = new Vector3 (-.1f, .115f, 1);
	private Vector3 _timuzpos = new Vector3 (.64f, .35f, 1);
	private Vector3 _copypos = new Vector3 (.64f, .23f, 1);

	private GUITexture background;
	private GUITexture vehicle;
	private GUITexture lboard;
	private GUITexture google;
	private GUITexture achiev;
	private GUITexture home;
	private GUITexture facebook;
	private GUITexture lvlcomtext;
	private GUITexture lvlcombox;
	private GUITexture mute;
	private GUITexture title;
	private GUITexture mgames;

	private GUITexture setting;
	private GUITexture settingsTitle;
	private GUITexture googlePlusText;

	private GUITexture copyright;
	private GUITexture bribevia;
	private GUITexture moreAtBribevia;
	private float xval;
	private float xdashval;
	private float ydashval;
	private float zval;

	private bool mgamesclicked;



	// Use this for initialization
	private void Start ()
	{

		background = GameObject.Find ("BG").guiTexture;
		// The background is stretched to the full screen in pixels, ignoring the aspect ratio of
		// its texture.
		background.pixelInset = new Rect (0, 0, Screen.width, Screen.height);
		frame = GameObject.Find ("frame").guiTexture;
		// For example, an authored inset of 256x128 on a 1920-pixel-wide screen gives xval 2,
		// xdashval 96, ydashval 5 and zval 10. The element then becomes 1920/5 = 384 by 1920/10 =
		// 192, which is 1.5 times its size with the same 2:1 shape.
		buttoncalculations (frame.gameObject.guiTexture.pixelInset.width, frame.gameObject.guiTexture.pixelInset.height, 1280, 480);
		// Frame and promise run the calculation but take their size from fixed screen fractions.
		// They therefore stretch with the aspect ratio, unlike the elements sized from ydashval
		// and zval.
		frame.pixelInset = new Rect (0f, 0f, Screen.width / 1.2f, Screen.height/ 1.2f);
		
		promise = GameObject.Find ("ixlevexblack").guiTexture;
		buttoncalculations (promise.gameObject.guiTexture.pixelInset.width, promise.gameObject.guiTexture.pixelInset.height, 1280, 480);
		promise.pixelInset = new Rect (0f, 0f, Screen.width / 2, Screen.height / 3);
		
		settingsTitle = GameObject.Find ("settingsTitle").guiTexture;
		buttoncalculations (settingsTitle.gameObject.guiTexture.pixelInset.width, settingsTitle.gameObject.guiTexture.pixelInset.height, 1280, 480);
		// The authored inset is read by buttoncalculations before this line replaces it. Because
		// ydashval and zval are shared fields, each call must come directly before the Rect that
		// uses its results.
		settingsTitle.pixelInset = new Rect (0, 0, Screen.width / (ydashval), Screen.width / (zval));
		
		home = GameObject.Find ("home").guiTexture;
		buttoncalculations (home.gameObject.guiTexture.pixelInset.width, home.gameObject.guiTexture.pixelInset.height, 1280, 480);
		home.pixelInset = new Rect (0, 0, Screen.width / (ydashval), Screen.width / (zval));
		
		mute = GameObject.Find ("mute").guiTexture;
		buttoncalculations (mute.gameObject.guiTexture.pixelInset.width, mute.gameObject.guiTexture.pixelInset.height, 1280, 480);
		mute.pixelInset = new Rect (0, 0, Screen.width / (ydashval), Screen.width / (zval));
		
		mgames = GameObject.Find ("mgames").guiTexture;
		buttoncalculations (mgames.gameObject.guiTexture.pixelInset.width, mgames.gameObject.guiTexture.pixelInset.height, 1280, 480);
		mgames.pixelInset = new Rect (0, 0, (Screen.width / (ydashval)), Screen.width / (zval));
		
		googlePlusText = GameObject.Find ("gplus").guiTexture;
		buttoncalculations (googlePlusText.gameObject.guiTexture.pixelInset.width, googlePlusText.gameObject.guiTexture.pixelInset.height, 1280, 480);
		googlePlusText.pixelInset = new Rect (0, 0, Screen.width / (ydashval), Screen.width / (zval));
		
		setting = GameObject.Find ("setting").guiTexture;
		buttoncalculations (setting.gameObject.guiTexture.pixelInset.width, setting.gameObject.guiTexture.pixelInset.height, 1280, 480);
		setting.pixelInset = new Rect (0, 0, Screen.width / (ydashval), Screen.width / (zval));
		
		vehicle = GameObject.Find ("vehicle").guiTexture;
		vehicle.pixelInset = new Rect (0f, 0f, Screen.width / 2, Screen.height / 1.3f);
		
		google = GameObject.Find ("google").guiTexture;
		google.pixelInset = new Rect (0f, 0f, Screen.width / 5, Screen.height / 12);
		
		lvlcombox = GameObject.Find ("innerbox").guiTexture;
		lvlcombox.pixelInset = new Rect (0f, 0f, Screen.width / 1.35f, Screen.height / 1.1f);
		
		lboard = GameObject.Find ("lBorad").guiTexture;
		// Width comes from the screen width and height from the screen height, so these icons
		// change shape with the aspect ratio.
		lboard.pixelInset = new Rect (0, 0, Screen.width / (9.5f), Screen.height / (4));
		
		achiev = GameObject.Find ("Achievements").guiTexture;
		achiev.pixelInset = new Rect (0, 0, Screen.width / (9.5f), Screen.height / (4));
		
		
		
		copyright = GameObject.Find ("copyright").guiTexture;
		copyright.pixelInset = new Rect (0f, 0f, Screen.width / 2, Screen.width / 24);
		
		bribevia = GameObject.Find ("webaddress").guiTexture;
		bribevia.pixelInset = new Rect (0f, 0f, Screen.width / 4, Screen.width / 12);
		
		/*////////////////////////////////////////////////////////////  Animations   ////////////////////////////////////////////*/
		iTween.FadeTo (background.gameObject, iTween.Hash ("alpha", 1, "time", 0.5, "delay", 0.5, "easetype", "easeincubic"));

		// The animation timeline starts with the background fade at 0.5 s. The title follows at
		// 0.8 s, home and mgames at 1 s, and mute at 1.5 s. The x and y targets are viewport
		// fractions from 0 to 1, as GUITexture transforms use.
		iTween.MoveTo (settingsTitle.gameObject, iTween.Hash ("x", _settingsTitlePos.x, "y", _settingsTitlePos.y, "time", 0.2, "delay", 0.8, "easetype", "easeOutQuint"));
		iTween.FadeTo (settingsTitle.gameObject, iTween.Hash ("alpha", 1, "time", 0.5, "delay", 0.8, "easetype", "easeOutQuint"));
		// A GUITexture's drawn size is its pixelInset plus localScale times the screen size.
		// Scaling to zero leaves only the pixel inset computed above.
		iTween.ScaleTo (settingsTitle.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 0.6, "delay", 0.8, "easetype", "easeOutQuint"));
		
		iTween.MoveTo (home.gameObject, iTween.Hash ("x", _homepos.x, "y", _homepos.y, "time", 0.5, "delay", 1, "easetype", "easeOutQuint"));
		
		iTween.MoveTo (mute.gameObject, iTween.Hash ("x", _mutepos.x, "y", _mutepos.y, "time", 0.5, "delay", 1.5, "easetype", "easeOutQuint"));
		
		iTween.MoveTo (mgames.gameObject, iTween.Hash ("x", _mgamespos.x, "y", _mgamespos.y, "time", 0.5, "delay", 1, "easetype", "easeOutQuint"));
	}
	private void fbShareSuccess ()
	{
		Debug.Log ("Shared Successfully");
	}

	private void xfun (float buttonwidth, float buttonheight)
	{
		xval = (buttonwidth) / (buttonheight);
	}
	private void xdashfun (float buttonwidth, float pageres, float minscreen)
	{
		xdashval = (buttonwidth) * (minscreen) / (pageres);
	}
	private void ydashfun (float minscreen, float xdashval)
	{
		ydashval = minscreen / xdashval;
	}
	private void zfun ()
	{
		zval = xval * ydashval;
	}
	
	/// <summary>
	/// The four steps must run in this order, because each reads fields set by the step before it.
	/// Algebraically ydashval = pageres / buttonwidth and zval = pageres / buttonheight, with
	/// minscreen cancelling out. A zero width or height therefore gives infinite or NaN results.
	/// </summary>
	private void buttoncalculations (float buttonwidth, float buttonheight, float pageres, float minscreen)
	{
		xfun (buttonwidth, buttonheight);
		xdashfun (buttonwidth, pageres, minscreen);
		ydashfun (minscreen, xdashval);
		zfun ();
	}

	
	// Update is called once per frame
	private void Update ()
	{
		if (Input.GetMouseButtonDown (0)) {
			MovementControl (Input.mousePosition);
		}
	}

	private void MovementControl (Vector2 position)
	{
		// Home is the only button handled here; clicking it loads the "Menu" scene.
		if (home.GetScreenRect ().Contains (position)) {
			Application.LoadLevel ("Menu");
		}
	}
	
	
}
