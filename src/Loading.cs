/*
 * Draws a spinning wheel while the scene named in the static levelName streams in. When
 * GetStreamProgressForLevel reports 1, it starts a coroutine that loads that scene after one
 * second. The caller sets levelName before switching to this scene.
 */
using UnityEngine;
using System.Collections;

public class Loading : MonoBehaviour {
	public static string levelName=string.Empty;
    GUITexture loadTexture;
    public Texture2D wheelTexture;
    Rect wheelPosition;             // rectangle to hold its position and size on screen
    Vector2 wheelCenter;            // center of the image
    
    float min;
    float angle = 10;   // angle of rotation
    Vector2 deltaPivot = Vector2.zero;  // pivot to use when rotating the image
    
    // Use this for initialization
    void Start () 
    {
        // The wheel is a square one eighth of the screen width, centred horizontally, with its top
        // at 40% of the height. On 1280×720 it is 160 px wide at x 560, y 288.
        wheelPosition = new Rect(Screen.width / 2 - Screen.width / 16, Screen.height / 2.5f, Screen.width / 8f, Screen.width / 8f);
        // This flips y to bottom-up coordinates, giving (640, 352) in that example. OnGUI pivots
        // on wheelPosition.center instead.
        wheelCenter = new Vector2(wheelPosition.x + wheelPosition.width * .5f, Screen.height - wheelPosition.y - wheelPosition.height * .5f);
    }
    
    // Update is called once per frame
    void Update () 
    {
        // The wheel turns 100 degrees per second whatever the frame rate, and the angle keeps
        // growing without wrapping.
        angle += 100 * Time.deltaTime;
		float a =  Application.GetStreamProgressForLevel(levelName);
		
		if(min <= a)
        min++;
		
		if(Application.GetStreamProgressForLevel(levelName) == 1)
		{		
			StartCoroutine(wait());
		}
		
		print("min" + min );
	}
	
	void OnGUI()
	{
		// The rotation is applied through GUI.matrix, so restoring it keeps later GUI drawing
		// unrotated.
		Matrix4x4 savedMatrix = GUI.matrix; // save current matrix
		// substitute matrix - only rotation is adjusted
		GUIUtility.RotateAroundPivot(angle, wheelPosition.center);
		GUI.DrawTexture(wheelPosition, wheelTexture);
		GUI.matrix = savedMatrix;       // restore matrix
	}
	 IEnumerator wait()
	{
		 yield return new WaitForSeconds(1);
		Application.LoadLevel(levelName);
	}
}
