/*
 * Holds static leaderboard and achievement identifiers and a sign-in flag set by
 * authenticationSucceededEvent. checkAchievments tests the unlocked level count from PlayerPrefs
 * against thresholds 1 to 10, and only when LoadXML.ForMobile is true.
 */
using UnityEngine;

public class GSConfig : MonoBehaviour {

	/// <summary>
	/// These are public static strings, so any script can read them without an instance of this
	/// component.
	/// </summary>
	public static string LB_1="YOUR_LEADERBOARD_ID";

	public static string ACH_1="YOUR_ACHIEVEMENT_ID_1";
	public static string ACH_2="YOUR_ACHIEVEMENT_ID_2";
	public static string ACH_3="YOUR_ACHIEVEMENT_ID_3";
	public static string ACH_4="YOUR_ACHIEVEMENT_ID_4";
	public static string ACH_5="YOUR_ACHIEVEMENT_ID_5";
	public static string ACH_6="YOUR_ACHIEVEMENT_ID_6";
	public static string ACH_7="YOUR_ACHIEVEMENT_ID_7";
	public static string ACH_8="YOUR_ACHIEVEMENT_ID_8";
	public static string ACH_9="YOUR_ACHIEVEMENT_ID_9";
	public static string ACH_10="YOUR_ACHIEVEMENT_ID_10";

	public static bool  isSignG;

	void Start () {
		
		if (LoadXML.ForMobile == true) 
		{
		
		}
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnDisable()
	{
		if(LoadXML.ForMobile == true)
		{
		}
	}
	
	/// <summary>
	/// Sets isSignG, which nothing in this class clears. Because it is static, it stays true across
	/// scene loads once this runs.
	/// </summary>
	void authenticationSucceededEvent(string param)
	{
		isSignG = true;
	}
	
	/// <summary>
	/// The tests are cumulative: a stored count of 3 passes the tests for 1, 2 and 3. A missing key
	/// reads as 0 and passes none.
	/// </summary>
	public static void checkAchievments()
	{
		
		if (LoadXML.ForMobile == true) 
		{
			
			if(PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs)>= 1)
			{
			}	
			if(PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs)>= 2)
			{
			}
			if(PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs)>= 3)
			{
			}
			if(PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs)>= 4)
			{
			}
			if(PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs)>= 5)
			{
			}
			if(PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs)>= 6)
			{
			}
			if(PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs)>= 7)
			{
			}
			if(PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs)>= 8)
			{
			}
			if(PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs)>= 9)
			{
			}
			if(PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs)>= 10)
			{
			}
		}
		
		
	}
}
