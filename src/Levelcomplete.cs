/*
 * Script of the levelcomplete scene. Start unlocks the level after the one just finished and checks
 * the achievements; a click on the next button clears the level's started flag and goes back to the
 * bus choice, which then loads that level because cameFromLevelCompeter is set, or, after the last
 * level (LEVEL10), the level choice.
 */
using UnityEngine;

public class Levelcomplete : MonoBehaviour {

	public static bool cameFromLevelCompeter;
	public static int nextlevel;
	GUITexture next;

	void Start () {
		nextlevel = JControlledCar.currentlevel + 1;
		if(PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs) < nextlevel)
		{
			PlayerPrefs.SetInt(GameEnums.TotalUnlockedLevs, nextlevel);
		}
		GSConfig.checkAchievments();
		next = GameObject.Find("next").guiTexture;
	}

	void Update () {
		if(Input.GetMouseButtonDown(0) && next.GetScreenRect().Contains(Input.mousePosition))
		{
			cameFromLevelCompeter = nextlevel <= 10;
			JControlledCar.started = false;
			Application.LoadLevel("TruckSelection");
		}
	}
}
