/*
 * Starts Unity Ads once at start-up with the Android game id and the test-mode flag. It skips
 * platforms without ad support and a service that is already initialized.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAdsExample : MonoBehaviour
{
	[SerializeField]
	private bool testMode = false;

	[SerializeField]
	private string androidGameId = "YOUR_ANDROID_GAME_ID";

	[SerializeField]
	private string iosGameId = "YOUR_IOS_GAME_ID";

	void Start()
	{
		string gameId = this.androidGameId;
		if (Advertisement.isSupported && !Advertisement.isInitialized)
		{
			Advertisement.Initialize(gameId, this.testMode);
		}

	}


}
