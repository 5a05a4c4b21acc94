/*
 * Platform flag read by GSConfig: true when the game runs on a phone.
 */
using UnityEngine;

public static class LoadXML {

	public static bool ForMobile { get { return Application.isMobilePlatform; } }
}
