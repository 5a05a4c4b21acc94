/*
 * Key strings for PlayerPrefs entries; AndroidInApps writes the bus unlock flags, the unlocked
 * level count and the ad-removal flag under these keys.
 */
using UnityEngine;

public static  class GameEnums
{
	public static string Score="Scoredata";
	public static string Truck2unlocked="bike1data";
	public static string Truck3unlocked="bike2data";
	public static string Truck4unlocked="bike3data";
	public static string Truck5unlocked="bike4data";
	public static string Truck6unlocked="bike5data";
	public static string TotalUnlockedLevs="allleveldata";
	
	public static string NoAdsDone = "noadsdata";
	
	public static string gplusclicked = "gplus";
	
}
