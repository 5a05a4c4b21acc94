/*
 * Holds four scene flags set in the Inspector; nothing here reads them.
 */
using UnityEngine;

public class TestScenes : MonoBehaviour {
	
	public bool isMenu;
	public bool isLF;
	public bool isLC;
	public bool isIngame;
	
	// Use this for initialization
	void Start () {
	
	}
	
	void OnGUI(){
	}
	
}
