/*
 * Plays the store's opening animation with iTween. The buses, levels and all objects scale to 0.9
 * by 0.7 in turn at 0.45, 0.6 and 0.75 seconds. At 1.25 seconds the home object slides in from x
 * -10 and Noads slides in from y -10.
 */
using UnityEngine;

public class StoreAnim : MonoBehaviour {
	public GameObject StoreTitle;
	public GameObject buses;
	public GameObject levels;
	public GameObject all;
	public GameObject StoreHome;
	public GameObject Noads;
	// Use this for initialization
	void Start () {

		iTween.MoveFrom(StoreHome.gameObject	,iTween.Hash("x" , -10 , "time" , 0.5 , "delay" , 1.25 , "easetype" , "easeOutQuint"));
		iTween.ScaleTo(buses.gameObject,iTween.Hash("x",0.9,"y",0.7, "time" , 0.5 , "delay" , 0.45 , "easetype" , "easeOutQuint"));
		iTween.ScaleTo(levels.gameObject,iTween.Hash("x",0.9,"y",0.7, "time" , 0.5 , "delay" , 0.6 , "easetype" , "easeOutQuint"));
		iTween.ScaleTo(all.gameObject,iTween.Hash("x",0.9,"y",0.7, "time" , 0.5 , "delay" , 0.75 , "easetype" , "easeOutQuint"));
		iTween.MoveFrom(Noads.gameObject,iTween.Hash("y" , -10 , "time" , 0.5 , "delay" , 1.25 , "easetype" , "easeOutQuint"));

	}

	// Update is called once per frame
	void Update () {
	}
}
