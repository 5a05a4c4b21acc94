/*
 * Base of JControlledCar: the gearbox and the wheels. Gear 0 is reverse and the forward gears run
 * up from 1. HandleMotor turns the front wheels by steering and drives the wheels that wheelDrive
 * names with the motor torque through the current gear's ratio; MotorRPM is the driven wheels'
 * mean rpm through that ratio.
 */
using UnityEngine;

public enum JWheelType { Front, Back, All }

[System.Serializable]
public class WheelData
{
	public WheelCollider col;
	public bool front;
}

public class JCar : MonoBehaviour
{
	public JWheelType wheelDrive = JWheelType.Back;
	public WheelData[] wheels;
	public float[] gearRatios = { -3.5f, 3.5f, 2.5f, 1.8f, 1.3f, 1.0f };
	public float maxTorque = 40f;
	public float maxSteerAngle = 30f;
	public int CurrentGear = 1;

	public float MotorRPM
	{
		get
		{
			float rpm = 0;
			int driven = 0;
			foreach(WheelData w in wheels)
			{
				if(IsDriven(w))
				{
					rpm += w.col.rpm;
					driven++;
				}
			}
			return Mathf.Abs(rpm / driven * gearRatios[CurrentGear]);
		}
	}

	bool IsDriven(WheelData w)
	{
		return wheelDrive == JWheelType.All || w.front == (wheelDrive == JWheelType.Front);
	}

	public void ShiftUp()
	{
		if(CurrentGear < gearRatios.Length - 1)
			CurrentGear++;
	}

	public void ShiftDown()
	{
		if(CurrentGear > 0)
			CurrentGear--;
	}

	public void HandleMotor(float steering, float motor)
	{
		foreach(WheelData w in wheels)
		{
			if(w.front)
				w.col.steerAngle = steering * maxSteerAngle;
			w.col.motorTorque = IsDriven(w) ? motor * maxTorque * gearRatios[CurrentGear] : 0;
		}
	}
}
