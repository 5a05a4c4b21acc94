/*
 * Runs the vehicle picker. Start sizes four GUITexture buttons to the screen width and tweens them
 * in. Update pages the Bikes row when a click's raycast hits an object named nxt or prev. Holding
 * the mouse over a button loads another scene. The page index is the static clickCount, which
 * Update and the OnGUI arrows share and which is bounded by totalBikes.
 */
using UnityEngine;

public class SelectCar : MonoBehaviour {

	Vector3  _homePos		= new Vector3(0.68f, 0.07f, 1.0f);
	Vector3	 startBtnpos		= new Vector3(0.78f, 0.06f, 1.0f);
	
	Vector3 _helpPos		= new Vector3(0.1f, 0.02f, 1.0f);
	
	GUITexture home,mGames,title,help;
	public static GUITexture startBtnNs = null;
	public GameObject Bikes;
	/// <summary>
	/// Static, so the page index keeps its value when a scene is loaded again.
	/// </summary>
	public static int clickCount;
	
	int increase=30;
	RaycastHit hit= new RaycastHit();
	Ray ray = new Ray();
	int totalBikes=5;
	
	float xval;
	float xdashval;
	float ydashval;
	float zval;
	
	float[] num = new float[4];
	public string selectedCar;
	public Color selectedOverColor;
	public GUIStyle prev,next;
	
	int[] numbers={1000,2000,3000,4000,5000,6000,7000,8000,9000,10000,12000,15000,20000};
	
	void Start(){
		
		
		
		mGames=GameObject.Find("mgames").guiTexture;
		mGames.pixelInset=new Rect(0,0,Screen.width/9,Screen.width/9);
		title=GameObject.Find ("title").guiTexture;
		// With the 1280 reference this gives an inset of Screen.width*w/1280 by
		// Screen.width*h/1280, which keeps the texture's aspect ratio.
		buttoncalculations(title.gameObject.guiTexture.pixelInset.width,title.gameObject.guiTexture.pixelInset.height,1280,480);
		title.pixelInset=new Rect(0,0,Screen.width/ydashval,Screen.width/zval);
		
		home=GameObject.Find("home").guiTexture;
		buttoncalculations(home.gameObject.guiTexture.pixelInset.width,home.gameObject.guiTexture.pixelInset.height,1280,480);
		home.pixelInset=new Rect(0,0,Screen.width/ydashval,Screen.width/zval);
		
		startBtnNs = GameObject.Find("PlayBtn").guiTexture;
		buttoncalculations(startBtnNs.gameObject.guiTexture.pixelInset.width,startBtnNs.gameObject.guiTexture.pixelInset.height,1280,480);
		startBtnNs.pixelInset=new Rect(0,0,Screen.width/ydashval,Screen.width/zval);
		
		help=GameObject.Find("help").guiTexture;
		buttoncalculations(help.gameObject.guiTexture.pixelInset.width,help.gameObject.guiTexture.pixelInset.height,1280,480);
		help.pixelInset=new Rect(0,0,Screen.width/ydashval,Screen.width/zval);
		
		// Delays stagger the entrance: title at 0.2 s, home at 0.8 s, help at 1 s; targets are
		// viewport fractions.
		iTween.MoveTo(help.gameObject, iTween.Hash("x", _helpPos.x, "y" , _helpPos.y,"time", 0.3, "delay", 1,"easetype", "easeOutQuint"));
		iTween.MoveTo(home.gameObject, iTween.Hash("x", _homePos.x,"time", 0.5, "delay", 0.8,"easetype", "easeOutQuint"));
	
		iTween.FadeTo(title.gameObject, iTween.Hash("alpha",1, "time", 0.3, "delay", 0.2, "easetype", "easeOutQuint"));
		iTween.ScaleTo(title.gameObject, iTween.Hash("x",0, "y", 0, "time", 0.3, "delay", 0.2, "easetype", "easeOutQuint"));
		
	}
	
	void Update() {
	
		if(Input.GetMouseButtonDown(0))
		 {
			ray=Camera.main.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray, out hit)) {
				if(hit.transform.name=="nxt")
				{
					if(clickCount<totalBikes)
					{
					clickCount++;
						// A row still at x 0 has not been paged, so the count restarts at 1
						// whatever it held.
						if(Bikes.transform.position.x==0)
						{
							clickCount=1;
						}
					if(Bikes.transform.position.x>-(300))
					{
					// Time 0 jumps at once; for example, clickCount 3 puts the row at x -90. The
					// row stops moving once x reaches -300.
					iTween.MoveTo(Bikes,iTween.Hash("x",(clickCount*-increase),"time",0));
					}
					else
					{
					}
					}
				}
				if(hit.transform.name=="prev")
				{
					if(Bikes.transform.position.x!=0)
					{
						clickCount--;
						// At 0 the row returns to x 0 (0*increase); otherwise it shifts 30 right
						// of its current x.
						if(clickCount<1)
						{
							iTween.MoveTo(Bikes,iTween.Hash("x",(clickCount*increase),"time",0));
						}
						else
						{
						iTween.MoveTo(Bikes,iTween.Hash("x",Bikes.transform.position.x+increase,"time",0));
						}
					}
					else
					{
					}
				}
			}
		}
		// Checked every frame while held, so a press that started elsewhere loads a scene once the
		// pointer is over a button.
		if(Input.GetMouseButton(0))
		{
			MovementControl(Input.mousePosition);
		}
	
	}
	
	void MovementControl(Vector2 position)
	{
		if(home.GetScreenRect().Contains(position))
			Application.LoadLevel("Menu");
		if(startBtnNs.GetScreenRect().Contains(position))
		 {
			// Set before the load, so the static value is in place when the Loading scene starts.
			Loading.levelName ="world1";
			Application.LoadLevel("Loading");
			print("ppppppppppppppppppppppp");
		}
		if(mGames.GetScreenRect().Contains(position))
		{
		}
		if(help.GetScreenRect().Contains(position))
			Application.LoadLevel("Store");
	}
	
	void xfun(float buttonwidth,float buttonheight)
	{
		xval = (buttonwidth/buttonheight);
	}
	
	void xdashfun(float buttonwidth,float pageres,float minscreen)
	{
		xdashval =  (buttonwidth*minscreen)/pageres;
	}
	
	void ydashfun(float minscreen,float xdashval)
	{
		ydashval =  (minscreen/xdashval);
	}
	
	void zfun()
	{
		zval = (xval*ydashval);
	}
	
	/// <summary>
	/// The steps must run in this order, because each reads fields set by the one before. Callers
	/// use only ydashval = pageres/buttonwidth and zval = pageres/buttonheight, since minscreen
	/// cancels out. For example, a 256x128 inset on a 1920-wide screen becomes 1920/5 = 384 by
	/// 1920/10 = 192.
	/// </summary>
	void buttoncalculations(float buttonwidth,float buttonheight,float pageres,float minscreen)
	{
		xfun(buttonwidth,buttonheight);
		xdashfun(buttonwidth,pageres,minscreen);
		ydashfun(minscreen,xdashval);
		zfun();
	}
	
	void OnGUI() 
	{
		
		// The next arrow shows only up to the second-to-last page; like Update's nxt, it changes
		// clickCount and moves the row.
		if(clickCount<totalBikes-1)
		{
			if(GUI.Button(new Rect(Screen.width/1.15f,Screen.height/2.5f,Screen.width/15,Screen.width/15),"",next))
			{
			clickCount++;
				if(Bikes.transform.position.x==0)
				{
					clickCount=1;
				}
				if(Bikes.transform.position.x!=-(300))
				{
				print("...............");
				iTween.MoveTo(Bikes,iTween.Hash("x",(clickCount*-increase),"time",0));
				}
				else
				{
				}
			}
		}
		
		
		 // The prev arrow shows once clickCount is above 0 and, like Update's prev, moves the row back.
		 if(clickCount >0)
		{
			if(GUI.Button(new Rect(Screen.width/13,Screen.height/2.5f,Screen.width/15,Screen.width/15),"	",prev)){
			
				if(Bikes.transform.position.x!=0)
				{
					clickCount--;
					if(clickCount<1)
					{
						print("_______________");
						iTween.MoveTo(Bikes,iTween.Hash("x",(clickCount*increase),"time",0));
					}
					else 
					{
						print(clickCount);
						print("/////////////////");
						iTween.MoveTo(Bikes,iTween.Hash("x",Bikes.transform.position.x+increase,"time",0));
					}
				}
				else
				{
				}
			}
		}
		
	}
}
