/*
 * Routes taps on menu buttons by the tapped object's own name. home, settings and start load
 * scenes, more calls GameConfigs.mee, the purchase buttons call Prime31.GoogleIAB.purchaseProduct,
 * and Restore only logs.
 */
using UnityEngine;


public class onbtnclick : MonoBehaviour {

	// Use this for initialization
	
	
	void Start () {
		
	}
	
		/// <summary>
		/// OnMouseDown fires only on objects with a collider. Each name has its own if, so the name
		/// alone picks the action, and an unrecognised name does nothing.
		/// </summary>
		void OnMouseDown() {	
		
		if(gameObject.name =="home")
		{
			Debug.Log("Home Btn clicked");
			Application.LoadLevel("Menu");
			
		}
				if(gameObject.name=="settings")		
		{
			Debug.Log("settings Btn clicked");
			Application.LoadLevel("settingsnew");

		}
		
	
		if(gameObject.name=="Buses")		
		{
			
			Debug.Log("Buses Btn clicked");
			// Each product string must match the identifier registered for in-app billing. This
			// call only starts the purchase flow.
			Prime31.GoogleIAB.purchaseProduct("com.high.school.bus.simulator.unlockallbuses");
			
		}
		
		if(gameObject.name=="levels")		
		{
			Prime31.GoogleIAB.purchaseProduct("com.high.school.bus.simulator.unlocklevels");
			Debug.Log("levels Btn clicked");
			
		}
		
		if(gameObject.name=="All")		
		{
			Prime31.GoogleIAB.purchaseProduct("com.high.school.bus.simulator.unlockbusesandleveles");
			Debug.Log("All Btn clicked");
		}

		if(gameObject.name=="Restore")		
		{
			Debug.Log("Restore Btn clicked");
			
		}
if(gameObject.name=="start")		
		{
			Debug.Log("start Btn clicked");
			
			Application.LoadLevel("TruckSelection");
			
		}
		if(gameObject.name=="more")		
		{
            GameConfigs.mee.ShowMoreGames();
			Debug.Log("more Btn clicked");
			
		}
				
		if(gameObject.name=="No Ads")		
		{
			Prime31.GoogleIAB.purchaseProduct("com.high.school.bus.simulator.noads");
			Debug.Log("no ads Btn clicked");
			
		}
	
						
	
	}
	
		
	void Update () {
		
		}
  }
