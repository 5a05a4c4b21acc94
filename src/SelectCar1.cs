/*
 * Slides a row of vehicles left and right in 50-unit steps with iTween. It responds both to
 * on-screen GUI arrows and to taps that raycast onto objects named "nxt" and "prev". Both paths
 * share the static clickCount, which counts how many steps the row has moved left and decides
 * which arrows are drawn. Start sizes the home and title GUI textures from the screen width.
 */
using UnityEngine;
using System;

public class SelectCar1 : MonoBehaviour {
	
	private GUITexture home,mGames,title;
	private Transform bg1;
	public GameObject Bikes;
	public string selectedCar;
	public Color selectedOverColor;
	/// <summary>
	/// Distance the row moves per step; the target x is -clickCount*increase, so step 2 puts the
	/// row at -100.
	/// </summary>
	private int increase=50;
	private RaycastHit hit;
	private Ray ray;
	public int totalBikes=5 ; 
	float[] num = new float[4];  
	public GUIStyle prev ,next ;
	int[] numbers =  {1000,2000,3000,4000,5000,6000,7000,8000,9000,10000,12000,15000,20000};
	
	/// <summary>
	/// Static, so every instance shares the step count and it lasts across scene loads.
	/// </summary>
	public static int clickCount = 0 ;

	// Use this for initialization
	void Start () {
		home=GameObject.Find("home").guiTexture;
		
		home.pixelInset = new Rect(0,0,Screen.width/10,Screen.width/12);
		
		title = GameObject.Find("title").guiTexture;
		title.pixelInset = new Rect(0,0,Screen.width/3,Screen.width/12);
	}
	
	void Update()
	{
		if(Input.GetMouseButtonDown(0))
		{
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray, out hit))
			{
				if(hit.transform.name == "nxt" && clickCount<totalBikes ){

					clickCount++;
					// A row still at x 0 counts as step one whatever clickCount held, so the first
					// move always goes to -50.
					if(Bikes.transform.position.x ==0){
						clickCount =1;
					}
					if(Bikes.transform.position.x >-300)
					{
					
						iTween.MoveTo(Bikes,iTween.Hash("x",clickCount*-increase,"time",0.1));
					}

				}
				if(hit.transform.name == "prev"){
					if (Bikes.transform.position.x != 0) {
						clickCount--;
						// Stepping back to 0 sends the row to x 0; otherwise to that step's x, even
						// while a slide is still running.
						if (clickCount < 1) {
								iTween.MoveTo (Bikes, iTween.Hash ("x", clickCount * increase, "time", 0.1));
						} else {
							iTween.MoveTo (Bikes, iTween.Hash ("x", clickCount * -increase, "time", 0.1));
						}
					}
				}
			}
		}
		if(Input.GetMouseButton(0))
		{
			MovementControl(Input.mousePosition);
		}
	}
	
	private void MovementControl(Vector2 position)
	{
		if(home.GetScreenRect().Contains(position)){
				
		}
	}
	
	private void OnGUI()
	{
		// Next is drawn only while clickCount is below totalBikes-1; with 5 vehicles it stops at
		// 4, with the row at -200.
		if(clickCount <totalBikes-1 ){
			if(GUI.Button(new Rect(Screen.width/1.065f,Screen.height/2.3f,Screen.width/20,Screen.width/10),string.Empty,next)){

				clickCount++;
				if(Bikes.transform.position.x ==0){
					clickCount =1;
				}
				if(Bikes.transform.position.x!=-300){
					iTween.MoveTo(Bikes,iTween.Hash("x",clickCount*-increase,"time",.5f));

				}
				
			}
		}
		if(clickCount>0){
			if(GUI.Button(new Rect(Screen.width/30,Screen.height/2.3f,Screen.width/20,Screen.width/10),"\t",prev)){
				
				if(Bikes.transform.position.x!=0){
					clickCount--;
					if (clickCount < 1) {
						iTween.MoveTo (Bikes, iTween.Hash ("x", clickCount * increase, "time", 0.5));
					} else {
						iTween.MoveTo (Bikes, iTween.Hash ("x", clickCount * -increase, "time", 0.5f));
					}
				
				}
				
			}
		}
	}
	
}
