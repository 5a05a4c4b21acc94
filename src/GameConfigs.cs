/*
 * Menu helper reached through the static mee: shows an ad unless no-ads was bought, and opens the
 * publisher's page in the store.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class GameConfigs : MonoBehaviour {

	public static GameConfigs mee;

	void Awake () {
		mee = this;
	}

	public void showOurAd () {
		if(PlayerPrefs.GetString(GameEnums.NoAdsDone) != "true")
		{
			Advertisement.Show();
		}
	}

	public void ShowMoreGames () {
		Application.OpenURL("market://search?q=pub:YOUR_PUBLISHER_NAME");
	}
}
