/*
 * When the object carrying this enters a trigger collider named trigger_1 to trigger_6, it sets
 * the matching static startcar flag. Any script can read these flags to start traffic. Start
 * clears the flags so a reloaded scene begins with every car waiting.
 */
using UnityEngine;

public class moveCarNow : MonoBehaviour {
	
	public static bool startnow1 = false;
	public static bool startnow2;
	public static bool startnow3;
	public static bool startnow4;
	public static bool startnow5;
	public static bool startnow6;
	public static bool startcar1;
	public static bool startcar2;
	public static bool startcar3;
	public static bool startcar4;
	public static bool startcar5;
	public static bool startcar6;
	// Use this for initialization
	void Start () {
	
		startnow1=false;
		startnow2=false;
		startnow3=false;
		startnow4=false;
		startcar1=false;
		startcar2=false;
		startcar3=false;
		startcar4=false;
		startcar5=false;
		startcar6=false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Names must match exactly, and each entry sets only the one matching flag. Within this class
	/// the flags are set only here and cleared only in Start.
	/// </summary>
	void OnTriggerEnter(Collider col)
	{
		
		 if(col.gameObject.name == "trigger_1")
		{
			startcar1=true;
		}
		
		else if(col.gameObject.name == "trigger_2")
		{
			startcar2 = true;
		}
		
		else if(col.gameObject.name == "trigger_3")
		{
			startcar3 = true;
		}
		
		else if(col.gameObject.name == "trigger_4")
		{
			startcar4 = true;
		}

		else if(col.gameObject.name == "trigger_5")
		{
			startcar5 = true;
		}
		
		else if(col.gameObject.name == "trigger_6")
		{
			startcar6 = true;
		}	
		}
}
