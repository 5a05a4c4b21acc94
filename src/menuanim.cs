/*
 * When the menu scene starts, slides the start, settings and more buttons into place, then asks
 * GameConfigs.mee to show an ad.
 */
using UnityEngine;

public class menuanim : MonoBehaviour {
	
	public GameObject start;
	public GameObject settings;
	public GameObject more;
	// Use this for initialization
	void Start () {
	
		// MoveFrom starts each button at the given coordinate (y -10, x 10 or x -10) and eases it
		// back to where it was placed. The side buttons arrive after 0.75 s and start after 1.25
		// s.
		iTween.MoveFrom(start.gameObject, iTween.Hash("y", -10, "time", 0.5, "delay", 1.25, "easetype", "easeOutQuint"));
		iTween.MoveFrom(this.settings.gameObject, iTween.Hash("x", 10, "time", 0.5, "delay", 0.75, "easetype", "easeOutQuint"));
		iTween.MoveFrom(more.gameObject, iTween.Hash("x", -10, "time", 0.5, "delay", 0.75, "easetype", "easeOutQuint"));	

		GameConfigs.mee.showOurAd();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
