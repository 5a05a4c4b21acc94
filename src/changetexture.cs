/*
 * Drives a two-position gear lever. A vertical swipe over the gearset texture moves the gear image
 * between an "Up" spot high in the slot and a "Down" spot low in it, with both images loaded from
 * Resources. Update reads each touch, while OnMouseDown and OnMouseUp record the same start and
 * end points for the mouse. The static swipegear is true in the down position and false in the up
 * one; Start clears it and park.
 */
using UnityEngine;

public class changetexture : MonoBehaviour {

	public GameObject gear ;

	public GUITexture gearset ;
	bool isclicked ;
	private Vector2 pos1 ;
	private Vector2 pos2 ;
	private bool isdown;
	private bool isright;
	private bool isup;

	private float xval;
	private float xdashval;
	private float ydashval;
	private float zval;

	public static bool swipegear;
	public static bool park;
	void Start () {

		pos1 = new Vector2(0,0);
		pos2 = new Vector2 (0, 0);
	
		Input.multiTouchEnabled = true;
		gearset.guiTexture.pixelInset = new Rect(0,0,Screen.width/12,Screen.width/4);
		gear.AddComponent<GUITexture>().texture = Resources.Load("Up") as Texture2D;
		// The up spot is the slot height over 1.7, about 188 for a 320-pixel slot; at 1280 wide
		// the gear is 75 by 85 pixels.
		gear.guiTexture.pixelInset = new Rect(gear.guiTexture.pixelInset.x+12,gearset.guiTexture.pixelInset.height/(1.7f),Screen.width/17,Screen.width/15);
		swipegear = false;
		park = false;
	}
	void xfun(float buttonwidth,float buttonheight){										 			
		xval = buttonwidth/buttonheight;		
	}																		
	void xdashfun(float buttonwidth,float pageres,float minscreen){											
		xdashval = (buttonwidth*minscreen/pageres);											
	}																		
	void ydashfun(float minscreen,float xdashval){											
		ydashval = minscreen/xdashval;											
			
	}														
	void zfun(){																
		zval = xval*ydashval;
	}
	/// <summary>
	/// The steps must run in this order, since each reads fields set by the step before. The result
	/// reduces to pageres/buttonheight: inputs 100, 50, 1000 and 500 give xval 2, xdashval 50,
	/// ydashval 10 and zval 20.
	/// </summary>
	void buttoncalculations(float buttonwidth,float buttonheight,float pageres,float minscreen){
		xfun(buttonwidth,buttonheight);
		xdashfun(buttonwidth,pageres,minscreen);
		ydashfun(minscreen,xdashval);
		zfun();
	}
	// Update is called once per frame
	void Update () {

			// This is the mouse-sized swipe of more than 80 pixels. pos1 and pos2 keep their
			// values, so it matches every frame until a new press resets both.
			if(pos1.y-pos2.y > 80 && !isright)
			{
				print("down swipe");
			
				gear.guiTexture.texture = Resources.Load("Down") as Texture2D;
				gear.guiTexture.pixelInset = new Rect(gear.guiTexture.pixelInset.x,gearset.guiTexture.pixelInset.height/(6),Screen.width/17,Screen.width/15);

				isdown = true;
				isup = false;
				swipegear = true;
			}
			if((pos1.y-pos2.y < -80) && !isright )
			{
			gear.guiTexture.texture = Resources.Load("Up") as Texture2D;
				gear.guiTexture.pixelInset = new Rect(gear.guiTexture.pixelInset.x,gearset.guiTexture.pixelInset.height/(1.7f),Screen.width/17,Screen.width/15);
				isup = true;
				isdown = false;
				swipegear = false;
			}
		for (int i = 0; i < Input.touchCount; i++) {
			if(gearset.HitTest(Input.GetTouch(i).position)){
                       		// A touch that begins inside the slot resets both points, so the drag
                       		// is measured from there.
                       		if (Input.GetTouch(i).phase == TouchPhase.Began)
                        	{			
                               		pos1 = Input.GetTouch(i).position;
                               		pos2 = Input.GetTouch(i).position;
                        	}

               			if (Input.GetTouch(i).phase == TouchPhase.Moved)
               			{
                               		pos2 = Input.GetTouch(i).position;

					// Screen y grows upward, so a finger that has dropped more than 3 pixels below
					// its start selects down.
					if (pos1.y - pos2.y > 3) {
						print ("down swipe");
						gear.guiTexture.texture = Resources.Load ("Down") as Texture2D;
						gear.guiTexture.pixelInset = new Rect (gear.guiTexture.pixelInset.x, gearset.guiTexture.pixelInset.height / 6, Screen.width / 17, Screen.width / 15);

				isdown = true;
				isup = false;
				swipegear = true;
					}
					if((pos1.y - pos2.y < -3)){
						gear.guiTexture.texture = Resources.Load("Up") as Texture2D;
							gear.guiTexture.pixelInset = new Rect(gear.guiTexture.pixelInset.x,gearset.guiTexture.pixelInset.height/(1.7f),Screen.width/17,Screen.width/15);
						isup = true;
				isdown = false;
						swipegear = false;
					}
               			}
			}
		}
	}

	void OnMouseDown(){
		isclicked = true;
		pos1 = Input.mousePosition;
		pos2 = Input.mousePosition;
	}

	void OnMouseUp(){
		isclicked = false;
		pos2 = Input.mousePosition;
	}
}
