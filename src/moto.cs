/*
 * Drives a two-wheel rigidbody from the Vertical and Horizontal axes and keeps the wheel meshes
 * placed on their WheelColliders. Update turns body speed into CurSpeed, sets rear motor torque
 * and front steer, then picks the next steer limit from CurSpeed. FixedUpdate sets angular drag
 * and lets W, S, A and D torque the body while a wheel is off the ground. It also places and spins
 * each mesh from a downward raycast.
 */
using UnityEngine;

public class moto : MonoBehaviour
{
    float MaxSpeed = 400;
	int[] Gears= new int[] { 15, 30, 60, 120, 240, 350, 400};
	public Transform CoM;
	float CurSpeed;
	float MinSpeed;
	int CurGear;
	public WheelCollider WheelF;
	public WheelCollider WheelR;
	public Transform WFmesh;
	public Transform WRmesh;
	float Torque = 500;
	float MaxTorque = 1000;
	float SteerAngle;
	float Freno = -20; 
	float RotVal1, RotVal2;

	void OnGUI()
	{
	}
	void Start () 
	{
	    // Lowers the centre of mass by 0.5 units in the body's local space, which makes the body
	    // harder to tip.
	    GetComponent<Rigidbody>().centerOfMass += new Vector3(0, -0.5f, 0);
	}
	
//////////////////
///// PHISICS ////
//////////////////
    void FixedUpdate()
    {
		// Below a speed of 50 the drag is left at whatever value it was last given.
		if(CurSpeed>50 & WheelF.isGrounded == true)
			GetComponent<Rigidbody>().angularDrag = 8;
		else if (CurSpeed>50)
			GetComponent<Rigidbody>().angularDrag = 3;	
			
		if (WheelF.isGrounded == false || WheelR.isGrounded == false)	
		{	
			if (Input.GetKey(KeyCode.W))
				GetComponent<Rigidbody>().AddRelativeTorque (Vector3.right * 1500 * Input.GetAxis("Vertical"));
				
			if (Input.GetKey(KeyCode.S))
				GetComponent<Rigidbody>().AddRelativeTorque (Vector3.left * -1500 * Input.GetAxis("Vertical"));
				
			if (Input.GetKey(KeyCode.D))	
				GetComponent<Rigidbody>().AddRelativeTorque (Vector3.back * 550 * Input.GetAxis("Horizontal"));
				
			if (Input.GetKey(KeyCode.A))
				GetComponent<Rigidbody>().AddRelativeTorque (Vector3.forward * -550 * Input.GetAxis("Horizontal")); 
		}
			
			RaycastHit hit;
			Vector3 wheelPos = WheelF.transform.TransformPoint(WheelF.center);
					
			// The ray reaches suspension travel plus radius, so a hit means the tyre is on the
			// ground and the mesh centre is placed one radius above the hit. On a miss the mesh
			// hangs at full suspension extension.
			if (Physics.Raycast(wheelPos,-WheelF.transform.up, out hit, WheelF.suspensionDistance + WheelF.radius))
			{
				WFmesh.position = hit.point + WheelF.transform.up*WheelF.radius;
			}
			else
			{		
				WFmesh.position = wheelPos - WheelF.transform.up * WheelF.suspensionDistance;
			}
				
			WFmesh.rotation = WheelF.transform.rotation * Quaternion.Euler(RotVal1,WheelF.steerAngle , 0);
			// rpm times 6 is degrees per second (360/60). For example, 100 rpm over a 0.02 s step
			// adds 12 degrees of spin.
			RotVal1 += WheelF.rpm * 6 * Time.deltaTime;
		
			WheelHit CorrectF;
			WheelF.GetGroundHit(out CorrectF);
		
			RaycastHit hit2;
			Vector3 wheelPos2 = WheelR.transform.TransformPoint(WheelR.center);
					
			if (Physics.Raycast(wheelPos2,-WheelR.transform.up, out hit2, WheelR.suspensionDistance + WheelR.radius))
			{
				WRmesh.position = hit2.point + WheelR.transform.up*WheelR.radius;
			}
			else
			{
				WRmesh.position = wheelPos2 - WheelR.transform.up * WheelR.suspensionDistance;
			}
			
			WRmesh.rotation = WheelR.transform.rotation * Quaternion.Euler(RotVal2,WheelR.steerAngle , 0);
			RotVal2 += WheelR.rpm * 6 * Time.deltaTime;	
			WheelHit CorrectR;
			WheelR.GetGroundHit(out CorrectR);
	}		
	void Update ()
	{
        CurSpeed = GetComponent<Rigidbody>().velocity.magnitude * 3.0f;
		WheelR.motorTorque = Torque * Input.GetAxis("Vertical");
		// Uses the limit chosen on the previous frame. SteerAngle starts at 0, so the first frame
		// cannot steer.
		WheelF.steerAngle = SteerAngle * Input.GetAxis("Horizontal");	
		
		// The later tests overwrite the earlier ones, so the highest matching threshold wins: at
		// CurSpeed 120 the value becomes 8, then 4, then 2. At exactly 30 no test matches, and the
		// previous value stays.
		if (CurSpeed > 30)
		 SteerAngle = 8;
		
		if (CurSpeed > 60)	
		 SteerAngle = 4;
		 
		if (CurSpeed > 100)	 
		 SteerAngle = 2;
		 
		if (CurSpeed > 150)
		 SteerAngle = 1;
		 
		if (CurSpeed < 30)
		SteerAngle = 30;
	}	
}
