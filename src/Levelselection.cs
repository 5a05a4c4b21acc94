/*
 * Runs a level-select screen. Start looks up ten level objects, paints level 1 with the unlock
 * texture and the others with the lock texture, then repaints every level whose number is within
 * the saved unlocked-level count. Each frame, a left click is raycast from the main camera. A hit
 * on a level whose number is at or below that count stores its name in the static selectedLevel
 * and opens the Loading scene. The static cameFromLevelCompeter flag makes the next selection skip
 * the scene change once, and Start must run first because the other methods use the objects it
 * finds.
 */
using UnityEngine;

public class Levelselection : MonoBehaviour
{
	/// <summary>
	/// Static, so it keeps its value across scene loads; after a click it holds "LEVEL1" through
	/// "LEVEL10".
	/// </summary>
	public static string selectedLevel;
	
	private GameObject f1btns;
	private GameObject f2btns;
   
   private Shader shader1;
   /// <summary>
   /// before holds the "lock" texture and after holds the "unlock" texture, both loaded from
   /// Resources in Start and reused for every level object.
   /// </summary>
   private Texture2D before;
   private Texture2D after;
   
   private GameObject level1 ;
   private GameObject level2 ;
   private GameObject level3 ;
   private GameObject level4 ;
   private GameObject level5 ;
   private GameObject level6 ;
   private GameObject level7 ;
   private GameObject level8 ;
   private GameObject level9 ;
   private GameObject level10 ;
   
   /// <summary>
   /// Static so the static unlockShareBike can reach it; it stays null until Start has run in this
   /// scene.
   /// </summary>
   private static GameObject fbShareButton ;
   
   private GameObject fiveUnlock ;
   private GameObject sevenUnlock ;
   private GameObject eightUnlock ;
   private GameObject nineUnlock ;
   
   
    private RaycastHit hit = new RaycastHit();
    private Ray ray=new Ray();
	
	private int bikesUnlocked;
	
	/// <summary>
	/// While true, the next accepted level click clears it and stays on this screen instead of
	/// loading.
	/// </summary>
	public static bool cameFromLevelCompeter;
	public static selectedBikeData mee;
	
	private GameObject lockTex2;
	
	 void Start()
	 {
	 	
	 	// Resets a counter on SelectCar each time this scene starts.
	 	SelectCar.clickCount = 0;
	 	
	 	
	 	// Resources.Load with "as Texture2D" gives null if the asset is missing or is not a
	 	// texture, which would leave the level objects untextured.
	 	before = Resources.Load("lock") as Texture2D;
		after = Resources.Load("unlock") as Texture2D;
	 	 // GameObject.Find returns null when no active object has this name, so the texture
	 	 // assignment on the next line would throw.
	 	 level1 = GameObject.Find("Level1");
		 level1.transform.renderer.material.mainTexture = after;
		 
		 
		 level2 = GameObject.Find("Level2");
		 level2.transform.renderer.material.mainTexture = before;
		
		
		 level3 = GameObject.Find("Level3");
		 level3.transform.renderer.material.mainTexture = before;
		 
		 level4 = GameObject.Find("Level4");
		 level4.transform.renderer.material.mainTexture = before;

		 level5 = GameObject.Find("Level5");
		 level5.transform.renderer.material.mainTexture = before;
		 
		 level6 = GameObject.Find("Level6");
		 level6.transform.renderer.material.mainTexture = before;
		 
		 
		 level7 = GameObject.Find("Level7");
		 level7.transform.renderer.material.mainTexture = before;
		 
		 level8 = GameObject.Find("Level8");
		 level8.transform.renderer.material.mainTexture = before;
		
		 level9 = GameObject.Find("Level9");
		 level9.transform.renderer.material.mainTexture = before;
		 
		 
		 level10 = GameObject.Find("Level10");
		 level10.transform.renderer.material.mainTexture = before;
		 
		  fiveUnlock = GameObject.Find("5Unlock");
		  sevenUnlock = GameObject.Find("7Unlock");
		  eightUnlock = GameObject.Find("8Unlock");
		  nineUnlock = GameObject.Find("9Unlock");
		  fbShareButton = GameObject.Find("fbshare");
		  
		  // Must come after the lookups and texture loads above, because it repaints the level
		  // fields.
		  checkBikesLockStatus();
	 }
 
 
 void move(Vector2 position)
 {
	
	
 }
 
 void Update()
{
	if (Input.GetMouseButtonDown(0))
	{
		move(Input.mousePosition);
		
		   ray = Camera.main.ScreenPointToRay(Input.mousePosition);
   	   // Only colliders within 100 units of the camera along the ray can be hit.
   	   if (Physics.Raycast(ray, out hit, 100))
   	   {	
   	   	// Level 1 has no unlock check, so it can always be chosen.
   	   	if(hit.transform.name == "Level1"){
   	   	   		selectedLevel = "LEVEL1";
   	   	   		print(selectedLevel + "got selected");
   	   	   		goToOtherLevel();
   	   	   	}
   	   	   
   	   	  // PlayerPrefs.GetInt returns 0 for an absent key, so on a fresh save only level 1 opens.
   	   	  // For example, with a stored count of 3, clicks on Level2 and Level3 load those levels,
   	   	  // and a click on Level4 does nothing.
   	   	  if(hit.transform.name=="Level2" && PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs) >= 2){
   	   	   		level2.transform.renderer.material.mainTexture = after;
   	   	   		selectedLevel= "LEVEL2";
   	   	   goToOtherLevel();
   	   	   		
   	   	   		}
   	   	   if(hit.transform.name=="Level3" && PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs) >= 3){
   	   	   		level3.transform.renderer.material.mainTexture = after;
   	   	   	   	selectedLevel= "LEVEL3";
   	   	   	goToOtherLevel();
   	   	   	}
   	   	   if(hit.transform.name=="Level4" && PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs) >= 4){
   	   	   			level4.transform.renderer.material.mainTexture = after;
   	   	   			selectedLevel= "LEVEL4";
   	   	   			goToOtherLevel();
   	   	   			}
   	   	   if(hit.transform.name=="Level5" && PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs) >= 5){
   	   	   			 level5.transform.renderer.material.mainTexture = after;
   	   	   			 selectedLevel= "LEVEL5";
   	   	   			 goToOtherLevel();
   	   	   			 }
   	   	   if(hit.transform.name=="Level6" && PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs) >= 6){
   	   	   			 level6.transform.renderer.material.mainTexture = after;
   	   	   			 selectedLevel= "LEVEL6";
   	   	   goToOtherLevel();
   	   	   			 }
   	   	   if(hit.transform.name=="Level7" && PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs) >= 7){
   	   	   			level7.transform.renderer.material.mainTexture = after;
   	   	   			selectedLevel= "LEVEL7";
   	   								goToOtherLevel();
   	   	   			}
   	   	   if(hit.transform.name=="Level8" && PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs) >= 8){
   	   	   			level8.transform.renderer.material.mainTexture = after;
   	   	   			 selectedLevel= "LEVEL8";
   	   	  			 goToOtherLevel();
   	   	   		 }
   	   	   if(hit.transform.name=="Level9" && PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs) >= 9){
   	   	   		level9.transform.renderer.material.mainTexture = after;
   	   	   		 selectedLevel= "LEVEL9";
   	   	   		goToOtherLevel();
   	   	   		}
   	   	   if(hit.transform.name=="Level10" && PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs) >= 10){
   	   	   		level10.transform.renderer.material.mainTexture = after;
   	   	   		 selectedLevel = "LEVEL10";
   	   	   		 goToOtherLevel();
   	   	   		 }
   	 }
   }
}

void goToOtherLevel(){
	// Swallows exactly one selection: the flag is cleared and no scene loads, so the next valid
	// click does load.
	if(cameFromLevelCompeter){
		cameFromLevelCompeter=false;
	}else{
				// Loading.levelName is set before the Loading scene starts, so that scene can read
				// which level was chosen.
				Loading.levelName = selectedLevel;
	 	 Application.LoadLevel("Loading");
	}

}

public void checkBikesLockStatus(){
	lockTex2 = GameObject.Find("fbshare");
	
	 	GameObject lockTex3 = GameObject.Find("lock3");
		GameObject lockTex4 = GameObject.Find("lock4");
		GameObject lockTex5 = GameObject.Find("lock5");
		
		// Each check sits inside the previous one, so the count is read again only while it keeps
		// passing. With a count of 5, levels 2 to 5 get the unlock texture, and levels 6 to 10
		// keep the lock texture set in Start.
		if(PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs) >= 2){
			level2.transform.renderer.material.mainTexture = after;
			
			if(PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs) >= 3){
				level3.transform.renderer.material.mainTexture = after;
				
				if(PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs) >= 4){
					level4.transform.renderer.material.mainTexture = after;
					
					if(PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs) >= 5){
						level5.transform.renderer.material.mainTexture = after;
						
						if(PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs) >= 6){
							level6.transform.renderer.material.mainTexture = after;
							
							if(PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs) >= 7){
							level7.transform.renderer.material.mainTexture = after;
							
							if(PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs) >= 8){
							level8.transform.renderer.material.mainTexture = after;
							
							if(PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs) >= 9){
							level9.transform.renderer.material.mainTexture = after;
							
							if(PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs) >= 10){
							level10.transform.renderer.material.mainTexture = after;
							
							}}}}
							}
					}
				}
			}
		}
	
}

/// <summary>
/// Hides the share button found in Start; if Start has not run yet in this scene, fbShareButton is
/// null and SetActive throws.
/// </summary>
public static void unlockShareBike(){
	GameObject lockTex2 = GameObject.Find("lock2");
	fbShareButton.SetActive(false);
}



}
