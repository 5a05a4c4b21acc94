/*
 * Shows a pause menu whose GUITexture buttons are found by name in Start and hit-tested against
 * the mouse position on each left-button press in Update. Retry reloads the current level and home
 * loads the "Menu" scene. Close and mgames unpause in place: they clear JControlledCar.gamepause,
 * show multitouch.controls again and hide this menu.
 */
using UnityEngine;

public class pausescreen : MonoBehaviour
{
	private GUITexture menuBg;
	private GUITexture audioBtn;
	private Vector3 resetBtnpos = new Vector3 (190, 130);
	private GUITexture resetBtn;
	private GUITexture homeBtn;
	private GUITexture mGamesBtn;
	private GUITexture closeBtn;
	private GUITexture pauseText;
	private float xval;
	private float xdashval;
	private float ydashval;
	private float zval;
	public Color selectedOverColor;

	public string levelName;

	private bool mgamesclicked;


	// Use this for initialization
	private void Start ()
	{
		// The public levelName is overwritten with the scene now loaded, so retry always reloads
		// the level this menu sits in. Each Find must match an active object that has a
		// GUITexture, or the .guiTexture access throws.
		levelName = Application.loadedLevelName;
		pauseText = GameObject.Find ("pauseText").guiTexture;
		resetBtn = GameObject.Find ("retry").guiTexture;
		homeBtn = GameObject.Find ("home").guiTexture;
		audioBtn = GameObject.Find ("mute").guiTexture;
		mGamesBtn = GameObject.Find ("mgames").guiTexture;
		closeBtn = GameObject.Find ("close").guiTexture;
	}

	
	
	// Update is called once per frame
	private void Update ()
	{
		if (Input.GetMouseButtonDown (0)) {
			MovementControl (Input.mousePosition);
		}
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

	private void buttoncalculations (float buttonwidth, float buttonheight, float pageres, float minscreen)
	{
		xfun (buttonwidth, buttonheight);
		xdashfun (buttonwidth, pageres, minscreen);
		ydashfun (minscreen, xdashval);
		zfun ();
	}

	private void MovementControl (Vector2 position)
	{
		// The button tests are separate ifs, not else-ifs, so a click inside overlapping rects
		// runs every matching action. Input.mousePosition and GetScreenRect both use pixels from
		// the bottom-left corner.
		if (resetBtn.GetScreenRect().Contains(position)){
			JControlledCar.started = false;
			Application.LoadLevel(levelName);
			// Time.timeScale carries over across LoadLevel, so every exit path sets it back to 1.
			// Volume then follows the shared mute flag: 0 when mute1 is true, 1 otherwise.
			Time.timeScale = 1;
			if(!mute_sprite.mute1){
			AudioListener.volume = 1;}
			else
			{
				AudioListener.volume = 0;
			}
		}


		if (closeBtn.GetScreenRect().Contains(position)){
			JControlledCar.gamepause = false;
			multitouch.controls.SetActive(true);
			Time.timeScale = 1;
			// Deactivating this object stops its Update, so no more clicks are handled until
			// something enables it again.
			this.gameObject.SetActive(false);
			if(!mute_sprite.mute1){
				AudioListener.volume = 1;}
			else
			{
				AudioListener.volume = 0;
			}
		}
		
		
			if (mGamesBtn.GetScreenRect().Contains(position) && !mgamesclicked){
			JControlledCar.gamepause = false;
			multitouch.controls.SetActive(true);
			Time.timeScale = 1;
			this.gameObject.SetActive(false);
			if(!mute_sprite.mute1){
				AudioListener.volume = 1;}
			else
			{
				AudioListener.volume = 0;
			}
		}
		
		if (homeBtn.GetScreenRect().Contains(position)){
			Time.timeScale = 1;
			Application.LoadLevel("Menu");
			if(!mute_sprite.mute1){
			AudioListener.volume = 1;}
			else
			{
				AudioListener.volume = 0;
			}
		}
		
		if (audioBtn.GetScreenRect().Contains(position)){
		}
	}
}
