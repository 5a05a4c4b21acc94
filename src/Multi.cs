/*
 * Draws a texture as a steering wheel with the immediate-mode GUI and publishes wheel and pedal
 * state through static fields. OnGUI follows touches that begin on this object's GUITexture, turns
 * finger movement around the pivot into angle in degrees, and sets angle to 0.1 when a touch ends.
 * Update separately raycasts each touch into the scene and sets isacc, isbrak or isrev by collider
 * name. It clears all three when no touch is present.
 */
using UnityEngine;
public class multi : MonoBehaviour
{
	public Texture2D texture;
	public static float angle;
	Rect rect;
	Vector2 pos = new Vector2(0, 0);
	public Vector2 size = new Vector2(128, 128);
	Vector2 pivot;
	public Vector2 guiMouse;
	bool rotating;
	float initialMouseAngle;
	bool istouch;
	
	public static float tiltvalue = 0;
    public static bool isacc,isbrak,isrev;

	void Start()
	{
		 UpdateSettings();
	}
	void UpdateSettings()
	{
	
		pos = new Vector2(transform.localPosition.x, transform.localPosition.y);
	
		// Centres the box on pos. For example, pos (100,200) with size 128x128 gives a rect from
		// (36,136) to (164,264), and the pivot then lands back on (100,200).
		rect = new Rect(pos.x - size.x * 0.5f, pos.y - size.y * 0.5f, size.x, size.y);
		pivot = new Vector2(rect.xMin + rect.width * 0.5f, rect.yMin + rect.height * 0.5f);
	
	}
    void OnGUI()
    {
		if (Application.isEditor)
			{
				UpdateSettings();
			}

			foreach (Touch touch in Input.touches)
				{
					if (touch.phase == TouchPhase.Began)
						{
							if(GetComponent<GUITexture>().GetScreenRect().Contains(touch.position))
								{
                                    Vector2 guiMouse = touch.position;
									// Touch y counts up from the screen bottom, while GUI y counts
									// down from the top, so y is flipped before it is compared
									// with pivot.
									guiMouse.y = Screen.height - guiMouse.y;
							 
									
									 Vector2 v = guiMouse - pivot;
									// Subtracting the current angle stores where on the wheel the
									// finger landed, so the next move continues from the present
									// rotation instead of jumping.
									initialMouseAngle = Mathf.Atan2(v.y, v.x) - angle * Mathf.Deg2Rad;
									rotating = true;
								}
						}
					else if (touch.phase == TouchPhase.Moved && rotating)
					{
						
							guiMouse = touch.position;
							guiMouse.y = Screen.height - guiMouse.y;
							Vector2 v = guiMouse - pivot;
							angle = (Mathf.Atan2(v.y, v.x) - initialMouseAngle) * Mathf.Rad2Deg;
							
							print("value of angle"+angle);
						}
						else if (touch.phase == TouchPhase.Ended)
						{
							
							 angle = 0.1f ;
							 rotating = false;
								
						
					}
      }
					
					// The matrix is saved and restored so that only this texture is drawn rotated.
					Matrix4x4 saveMatrix = GUI.matrix;
					GUIUtility.RotateAroundPivot(angle, pivot);
					GUI.DrawTexture(rect, texture);
					GUI.matrix = saveMatrix; 
    }
	void Update()
	{
        if (Input.touches.Length <= 0)
        {
           isacc = false;
          isbrak = false;
          isrev = false;
        }
        else
        {
            for (int i = 0; i < Input.touchCount; ++i)
            {
                RaycastHit hit;
                Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(i).position);
               
                // Only this test casts the ray. The brake and Gear tests read the same hit, and on
                // a miss hit.collider is null, so they do nothing.
                if (Physics.Raycast(ray, out hit) && hit.collider.name == "Drive")
                {
                   if (Input.GetTouch(i).phase == TouchPhase.Began)
                    {
                        isacc = true;
                    }
                }
                

                if (hit.collider != null && hit.collider.name == "brake")
                {
                   if (Input.GetTouch(i).phase == TouchPhase.Began)
                    {
                        isbrak = true;
                    }
                }

                if (hit.collider != null && hit.collider.name == "Gear")
                {
                   // Gear sets isrev in any touch phase. Drive and brake react only to a Began
                   // touch.
                   isrev = true;
                }
                
            }
        }
    }
}
