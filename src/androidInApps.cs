/*
 * Connects to Google Play billing through Prime31's GoogleIAB. Start keeps the instance in obj,
 * initializes billing, subscribes to the purchase and inventory events and then queries inventory
 * for four product ids. A successful purchase and each owned item in a successful inventory query
 * write the same PlayerPrefs unlocks, so owned items are written again on every query. A failed
 * purchase triggers a new inventory query.
 */
using UnityEngine;
using System.Collections.Generic;

using Prime31;


public class AndroidInApps : MonoBehaviour
{
	public static AndroidInApps obj;
	
	// Use this for initialization
	void Start ()
	{
	obj = this;
		//one base64key that represents the Publib key
		string base64key = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
		// The handlers are subscribed before queryInventory, so the query's result reaches them.
		GoogleIAB.init( base64key );
		// Listen for purchase events
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		
		// Listen for any other store events
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		
		// Any product/SKU you purchased in the Google Play Developer web console MUST be represented here

		string[] skus = new string[]
		{
			"com.high.school.bus.simulator.noads",
			"com.high.school.bus.simulator.unlockallbuses",
			"com.high.school.bus.simulator.unlocklevels",
			"com.high.school.bus.simulator.unlockbusesandleveles",
			
			
		};
		GoogleIAB.queryInventory( skus );


		
	}
	
	/// <summary>
	/// Each id is checked in its own if; an id that matches none writes nothing. Flags are stored
	/// as the string "true", so readers must compare strings. The combined product writes both the
	/// level count and the five bus flags.
	/// </summary>
	void purchaseSucceededEvent ( GooglePurchase purchase )
	{
		if(purchase.productId == "com.high.school.bus.simulator.noads")
		{
			PlayerPrefs.SetString(GameEnums.NoAdsDone,"true");
		}
		
		if(purchase.productId=="com.high.school.bus.simulator.unlockallbuses")
		{
			PlayerPrefs.SetString(GameEnums.Truck2unlocked,"true");
			PlayerPrefs.SetString(GameEnums.Truck3unlocked,"true");
			PlayerPrefs.SetString(GameEnums.Truck4unlocked,"true");
			PlayerPrefs.SetString(GameEnums.Truck5unlocked,"true");
			PlayerPrefs.SetString(GameEnums.Truck6unlocked,"true");
			
		}
		if(purchase.productId=="com.high.school.bus.simulator.unlocklevels")
		{
			// Overwrites the stored level count with 15, whatever value was stored before.
			PlayerPrefs.SetInt(GameEnums.TotalUnlockedLevs,15);	
		}
		if(purchase.productId=="com.high.school.bus.simulator.unlockbusesandleveles")
		{
			PlayerPrefs.SetInt(GameEnums.TotalUnlockedLevs,15);
			PlayerPrefs.SetString(GameEnums.Truck2unlocked,"true");
			PlayerPrefs.SetString(GameEnums.Truck3unlocked,"true");
			PlayerPrefs.SetString(GameEnums.Truck4unlocked,"true");
			PlayerPrefs.SetString(GameEnums.Truck5unlocked,"true");
			PlayerPrefs.SetString(GameEnums.Truck6unlocked,"true");
			
			
		}
		
		
	}
	
	
	/// <summary>
	/// Re-queries inventory, so items already owned are applied through
	/// queryInventorySucceededEvent.
	/// </summary>
	void purchaseFailedEvent( string error, int errorCode )
	{		
		string[] skus = new string[]
		{
			
			
			"com.high.school.bus.simulator.noads",
						"com.high.school.bus.simulator.unlockallbuses",
						"com.high.school.bus.simulator.unlocklevels",
			"com.high.school.bus.simulator.unlockbusesandleveles",
		};
		GoogleIAB.queryInventory( skus );

	}
	
	/// <summary>
	/// A failed query leaves every stored unlock unchanged.
	/// </summary>
	void queryInventoryFailedEvent( string error )
	{

	}
	
	
	/// <summary>
	/// Logs the counts and the objects, then applies the unlocks for each owned purchase. Flags for
	/// items that are no longer owned are never cleared.
	/// </summary>
	void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
	{

		Debug.Log( string.Format( "queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count ));
		Prime31.Utils.logObject( purchases );
		Prime31.Utils.logObject( skus );
		foreach(GooglePurchase purchases1 in purchases)
		{
			if(purchases1.productId == "com.high.school.bus.simulator.noads")
			{
				PlayerPrefs.SetString(GameEnums.NoAdsDone,"true");
			}
			
			if(purchases1.productId=="com.high.school.bus.simulator.unlockallbuses")
			{
				PlayerPrefs.SetString(GameEnums.Truck2unlocked,"true");
				PlayerPrefs.SetString(GameEnums.Truck3unlocked,"true");
				PlayerPrefs.SetString(GameEnums.Truck4unlocked,"true");
				PlayerPrefs.SetString(GameEnums.Truck5unlocked,"true");
				PlayerPrefs.SetString(GameEnums.Truck6unlocked,"true");
				
			}
			
			if(purchases1.productId=="com.high.school.bus.simulator.unlocklevels")
			{
				PlayerPrefs.SetInt(GameEnums.TotalUnlockedLevs,15);	
			}
			if(purchases1.productId=="com.high.school.bus.simulator.unlockbusesandleveles")
			{
				PlayerPrefs.SetInt(GameEnums.TotalUnlockedLevs,15);
				PlayerPrefs.SetString(GameEnums.Truck2unlocked,"true");
				PlayerPrefs.SetString(GameEnums.Truck3unlocked,"true");
				PlayerPrefs.SetString(GameEnums.Truck4unlocked,"true");
				PlayerPrefs.SetString(GameEnums.Truck5unlocked,"true");
				PlayerPrefs.SetString(GameEnums.Truck6unlocked,"true");
				
				
			}
			
		}

	}
	
}
