/*
 * Runs a vehicle selection screen. A mouse click raycasts into the scene, and a hit on an unlocked
 * truck stores its name in selectedbike and loads the next scene. Every frame,
 * SelectCar.clickCount picks which truck slides to the front with iTween, while the other four
 * move to x 80. Start caches the trucks, sizes the fbshare button from a 1280 by 480 reference and
 * hides the locks of trucks whose PlayerPrefs conditions hold. The share button opens an external
 * store page and hides itself three seconds later.
 */
using UnityEngine;
using System.Collections;

public class selectedBikeData : MonoBehaviour
{
   
	static public string selectedbike;
	
	private RaycastHit hit = new RaycastHit();
	private Ray ray = new Ray();
    GameObject newtruck1, newtruck2, newtruck3, newtruck4, newtruck5;	
	static GameObject fbShareButton;
	GameObject fiveUnlock,sevenUnlock,eightUnlock,nineUnlock;
	GameObject lockTex2;

	float xval;
	float xdashval;
	float ydashval;
	float zval;

	int bikesUnlocked;

	public static bool cameFromLevelCompeter;//to set if it has come from level competer
	
	/// <summary>
	/// Holds the instance whose Start ran last, so other code can reach it, for example to call
	/// checkBikesLockStatus.
	/// </summary>
	public static selectedBikeData mee ;
	 
	void Start() 
	{
		 newtruck1 = GameObject.Find("truck1");
		 newtruck2 = GameObject.Find("truck2");
		 newtruck3 = GameObject.Find("truck3");
		 newtruck4 = GameObject.Find("truck4");
		 newtruck5 = GameObject.Find("truck5");

		mee = this;

	 	fiveUnlock = GameObject.Find("5Unlock");
		sevenUnlock = GameObject.Find("7Unlock");
	 	eightUnlock = GameObject.Find("8Unlock");
		nineUnlock = GameObject.Find("9Unlock");
		
	    fbShareButton = GameObject.Find("fbshare");
		// For an inset of 128x64: xval = 2, xdashval = 128*480/1280 = 48, ydashval = 10 and zval =
		// 20. The button therefore becomes Screen.width/10 by Screen.width/20, keeping 2:1 and
		// taking the same share of the screen width as 128 is of 1280.
		buttoncalculations(fbShareButton.gameObject.guiTexture.pixelInset.width,fbShareButton.gameObject.guiTexture.pixelInset.height,1280,480);
		fbShareButton.guiTexture.pixelInset = new Rect(0,0,Screen.width/ydashval,Screen.width/zval);
		
		checkBikesLockStatus();
	}

	void xfun(float buttonwidth , float buttonheight )
	{
		xval = buttonwidth/buttonheight ;
	} 
	void xdashfun(float buttonwidth , float pageres , float minscreen)
	{
		xdashval = ((buttonwidth * minscreen)/pageres);
	}
	void ydashfun(float  minscreen , float xdashval)
	{
		ydashval = (minscreen / xdashval);
	}
	void zfun()
	{
		zval = xval*ydashval;
	}
	/// <summary>
	/// The order matters: ydashfun needs xdashval, and zfun needs both xval and ydashval.
	/// </summary>
	void buttoncalculations(float buttonwidth ,  float buttonheight , float pageres , float minscreen)
	{
		xfun(buttonwidth,buttonheight);
		xdashfun(buttonwidth,pageres,minscreen);
		ydashfun(minscreen,xdashval);
		zfun();
	}

	void Update() 
	{
		if(Input.GetMouseButtonDown(0))
		{
			
			// The share button is checked before the raycast, so one click can act on both.
			movementcontrol(Input.mousePosition);
			ray= Camera.main.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray,out hit,100f))
			{
				if(hit.transform.name == "truck1")
				{
				   selectedbike = "truck1" ;
					print(selectedbike + "got selected");
					goToOtherLevel();
				}
				if(hit.transform.name == "truck2")
				{
				   
					selectedbike = "truck2" ;
					goToOtherLevel();
				}
				// The third truck is matched by its collider name truck3Col. Trucks 3, 4 and 5
				// need more than 3, 5 or 7 unlocked levels, or their PlayerPrefs flag set to the
				// string "true". Trucks 1 and 2 have no check.
				if(hit.transform.name == "truck3Col")
				{
					if(PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs) > 3 || PlayerPrefs.GetString(GameEnums.Truck3unlocked) == "true") 
					{
				 		selectedbike = "truck3" ;
						goToOtherLevel();
					}
				}
				if(hit.transform.name == "truck4")
				{
					if(PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs) > 5 || PlayerPrefs.GetString(GameEnums.Truck4unlocked) == "true")
					{
				 		selectedbike = "truck4" ;
						goToOtherLevel();
					}
				}
				if(hit.transform.name == "truck5")
				{
					if(PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs) > 7 || PlayerPrefs.GetString(GameEnums.Truck5unlocked) == "true")
					{
				   		selectedbike = "truck5" ;
						goToOtherLevel();
					}
				}
			}
		}
		
		// Each clickCount from 0 to 4 brings one truck to an x between 33 and 39 and sends the
		// rest to x 80, over 2 seconds; for example, 2 brings truck3 forward. Any other value
		// starts no move.
		if(SelectCar.clickCount == 0)
		{
			iTween.MoveTo(newtruck2, iTween.Hash("x" , 80 , "time" , 2));
		}
		if(SelectCar.clickCount == 0)
		{
			iTween.MoveTo(newtruck3, iTween.Hash("x" , 80 , "time" , 2));
		}
		if(SelectCar.clickCount == 0)
		{
			iTween.MoveTo(newtruck4, iTween.Hash("x" , 80 , "time" , 2));
		}
		if(SelectCar.clickCount == 0)
		{
			iTween.MoveTo(newtruck5, iTween.Hash("x" , 80 , "time" , 2));
		}
		if(SelectCar.clickCount == 0)
		{
			iTween.MoveTo(newtruck1, iTween.Hash("x" , 37f , "time" , 2));
			print("hi ...............1");
		}
		if(SelectCar.clickCount == 1)
		{
			iTween.MoveTo(newtruck1, iTween.Hash("x" , 80 , "time" , 2));
			
		}
		if(SelectCar.clickCount == 1)
		{
			iTween.MoveTo(newtruck3, iTween.Hash("x" , 80 , "time" , 2));
		}
		if(SelectCar.clickCount == 1)
		{
			iTween.MoveTo(newtruck4, iTween.Hash("x" , 80 , "time" , 2));
		}
		if(SelectCar.clickCount == 1)
		{
			iTween.MoveTo(newtruck5, iTween.Hash("x" , 80 , "time" , 2));
		}
		if(SelectCar.clickCount == 1)
		{
			iTween.MoveTo(newtruck2, iTween.Hash("x" , 39f , "time" , 2));
			print("hi ...............2");
		}
		if(SelectCar.clickCount == 2)
		{
			iTween.MoveTo(newtruck1, iTween.Hash("x" , 80 , "time" , 2));
			
		}
		if(SelectCar.clickCount == 2)
		{
			iTween.MoveTo(newtruck2, iTween.Hash("x" , 80 , "time" , 2));
		}
		
		if(SelectCar.clickCount == 2)
		{
			iTween.MoveTo(newtruck4, iTween.Hash("x" , 80 , "time" , 2));
		}
		if(SelectCar.clickCount == 2)
		{
			iTween.MoveTo(newtruck5, iTween.Hash("x" , 80 , "time" , 2));
		}
		if(SelectCar.clickCount == 2)
		{
			iTween.MoveTo(newtruck3, iTween.Hash("x" , 39f , "time" , 2));
			print("hi ...............3");
		}
		if(SelectCar.clickCount == 3)
		{
			iTween.MoveTo(newtruck1, iTween.Hash("x" , 80 , "time" , 2));
			
		}
		if(SelectCar.clickCount == 3)
		{
			iTween.MoveTo(newtruck2, iTween.Hash("x" , 80 , "time" , 2));
		}
		
		if(SelectCar.clickCount == 3)
		{
			iTween.MoveTo(newtruck3, iTween.Hash("x" , 80 , "time" , 2));
		}
		
		if(SelectCar.clickCount == 3)
		{
			iTween.MoveTo(newtruck5, iTween.Hash("x" , 80 , "time" , 2));
		}
		if(SelectCar.clickCount == 3)
		{
			iTween.MoveTo(newtruck4, iTween.Hash("x" , 33f, "time" , 2));
			print("hi ...............4");
		}
		if(SelectCar.clickCount == 4)
		{
			iTween.MoveTo(newtruck1, iTween.Hash("x" , 80 , "time" , 2));
		}
		
		if(SelectCar.clickCount == 4)
		{
			iTween.MoveTo(newtruck2, iTween.Hash("x" , 80 , "time" , 2));
			
		}
		
		if(SelectCar.clickCount == 4)
		{
			iTween.MoveTo(newtruck3, iTween.Hash("x" , 80 , "time" , 2));
		}
		
		if(SelectCar.clickCount == 4)
		{
			iTween.MoveTo(newtruck4, iTween.Hash("x" , 80 , "time" , 2));
		}
		if(SelectCar.clickCount == 4)
		{
			iTween.MoveTo(newtruck5, iTween.Hash("x" , 36, "time" , 2));
			print("hi ...............5");
	}
	}
	void movementcontrol(Vector2 position)
	{
		if(fbShareButton.guiTexture.GetScreenRect().Contains(position))
  		{
				Application.OpenURL("market://details?id=com.example.busgame");
				StartCoroutine(waitforgpclicked());
		}
		
	}
	
	IEnumerator waitforgpclicked()
	{
		// The coroutine runs on this component, so the button is hidden only if this object is
		// still active after the three seconds.
		yield return new WaitForSeconds(3);
		fbShareButton.gameObject.SetActive(false);
	}
	
	void goToOtherLevel()
	{
		// Coming from level completion, this loads LEVEL plus the next level number and clears the
		// flag so that later choices take the normal route. Otherwise it sets Loading.levelName to
		// world1 and loads Loading.
		if(Levelcomplete.cameFromLevelCompeter)//if has come from level coompeter, to sleect bike scene
		{
			Application.LoadLevel("LEVEL" + Levelcomplete.nextlevel);  //goes  to next level
			Levelcomplete.cameFromLevelCompeter = false;
		}
		else
		{
			Loading.levelName = "world1";
			Application.LoadLevel("Loading");
		}

	}
	public void checkBikesLockStatus()
	{
		// Truck 2 has no lock of its own: lockTex2 is the fbshare object, which is hidden once
		// Truck2unlocked is "true". Trucks 3 to 5 use the same conditions as the click handling in
		// Update.
		lockTex2 = GameObject.Find("fbshare");
		GameObject lockTex3 = GameObject.Find("lock3");
		GameObject lockTex4 = GameObject.Find("lock4");
		GameObject lockTex5 = GameObject.Find("lock5");

	  	if(PlayerPrefs.GetString(GameEnums.Truck2unlocked) == "true")
			{
				if(lockTex2.gameObject.activeInHierarchy)
				fbShareButton.SetActive(false);
			}
	  	if(PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs) > 3 || PlayerPrefs.GetString(GameEnums.Truck3unlocked) == "true")
			{
				if(lockTex3.gameObject.activeInHierarchy)
				lockTex3.gameObject.SetActive(false);
			}
		if(PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs) > 5 || PlayerPrefs.GetString(GameEnums.Truck4unlocked) == "true")
			{
				if(lockTex4.gameObject.activeInHierarchy)
				lockTex4.gameObject.SetActive(false);
			}
		if(PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs) > 7 || PlayerPrefs.GetString(GameEnums.Truck5unlocked) == "true")
			{
				if(lockTex5.gameObject.activeInHierarchy)
				lockTex5.gameObject.SetActive(false);
			}
		
		print("Status" + GameEnums.Truck2unlocked + GameEnums.Truck3unlocked + GameEnums.Truck3unlocked + GameEnums.Truck4unlocked);
	 
	}
	
	/// <summary>
	/// Uses the static button found in Start, so Start must have run in the current scene first.
	/// </summary>
	public static void unlockShareBike()
	{
		
		GameObject lockTex2 = GameObject.Find("lock2");
		fbShareButton.SetActive(false);
	}
	
 }
