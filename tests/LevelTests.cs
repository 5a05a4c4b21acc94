// The driving levels built by the example's Level builder.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test loads a level through Level, drives it with Play.Do commands, touches, key states and
/// EngineLoop frames, then asserts on static game fields and on the objects captured in kept.
/// </summary>
public class LevelTests
{
	/// <summary>
	/// Static, so it outlives the scene load inside Level. Every Level call overwrites all seven
	/// entries, so K always answers for the most recently loaded level, and a name Find did not
	/// locate is stored as null.
	/// </summary>
	static readonly Dictionary<string, GameObject> kept = new Dictionary<string, GameObject>();

	// Loads a level through the example's builder, keeping objects that Awake hides.
	static void Level(string name)
	{
		// These statics persist across tests and scene loads, so without this reset a previous
		// test's started, camview, flags or chosen truck would carry into the next level.
		JControlledCar.started = false;
		JControlledCar.camview = 0;
		JControlledCar.destmove = JControlledCar.destdrop = false;
		steerworking.wheelAngle = 0;
		changetexture.swipegear = false;
		selectedBikeData.selectedbike = null;
		Levelcomplete.cameFromLevelCompeter = false;
		SelectCar.clickCount = 0;
		// The lookups run inside the same callback, straight after Scenes.Level has built the
		// scene.
		Play.Scene(name, () =>
		{
			Scenes.Level();
			foreach (string n in new[] { "start", "timerBG", "TruckLights", "helpPop", "instructionsPG", "pausescreen", "driver" })
				kept[n] = GameObject.Find(n);
		});
	}

	/// <summary>
	/// Only the seven names captured in Level are present; any other name throws
	/// KeyNotFoundException from the dictionary.
	/// </summary>
	static GameObject K(string name) { return kept[name]; }
	/// <summary>
	/// Looked up again on every access, so after a reload it refers to the new level's truck.
	/// </summary>
	static JControlledCar Car { get { return Play.Find("truck").GetComponent<JControlledCar>(); } }
	/// <summary>
	/// The tests treat wheels 0 and 1 as front and 2 and 3 as back, as the wheel drive test checks.
	/// </summary>
	static WheelCollider W(int i) { return Car.wheels[i].col; }

	// Holds the steering wheel turned a quarter to the right.
	static void HoldWheelRight()
	{
		// Around the centre (209.2, 154.2) that the steering test circles, the touch starts about
		// 126 above it and moves to about 121 to its right, a 90 degree turn.
		Play.Touch(209, 280, TouchPhase.Began);
		Play.Touch(330, 154, TouchPhase.Moved);
	}

	[Fact]
	public void LevelStart_ShowsStartThenStarts()
	{
		Level("LEVEL1");
		Assert.Equal(1, JControlledCar.currentlevel);
		Assert.True(K("start").activeSelf);
		Assert.Equal(new Rect(0, 0, 256, 128), K("start").guiTexture.pixelInset);
		Assert.False(K("timerBG").activeSelf);
		Assert.False(K("TruckLights").activeSelf);
		// The expected height is 1280 / 3.5, about 365.7.
		Assert.Equal(new Rect(0, 0, 512, 1280 / 3.5f), K("helpPop").guiTexture.pixelInset);
		Assert.True(K("instructionsPG").activeSelf);
		Play.Do("wait 1", "click start");
		Assert.True(multitouch.controls.activeSelf);
		Assert.True(JControlledCar.started);
		Assert.Equal(3, JControlledCar.camview);
		// Started one 0.02 s step before the current time, checked to 3 decimals.
		Assert.Equal(Time.time - 0.02f, newsmoothfollow.startTime, 3);
		Assert.False(K("start").activeSelf);
		Assert.True(K("timerBG").activeSelf);
		Assert.False(K("instructionsPG").activeSelf);
	}

	[Fact]
	public void Driving_InputGivesTorqueAndSteer()
	{
		Level("LEVEL1");
		Play.Do("wait 0.1", "click start");
		JControlledCar car = Car;
		Input.SetKey("up", true);
		EngineLoop.Run(0.1f);
		float forward = W(2).motorTorque;
		Assert.Equal(0, car.CurrentGear);
		// The expected first-gear torque after holding up for 0.1 s is 7.5 * 40 * gearRatios[0],
		// and it reaches the back wheels only.
		Assert.Equal(7.5f * 40 * car.gearRatios[0], forward);
		Assert.Equal(0, W(0).motorTorque);
		Input.SetKey("up", false);
		Play.Do("key down 0.1");
		Assert.Equal(0, W(2).motorTorque);
		Assert.Equal(5, car.rigidbody.drag);
		// Swiping the lever from (949, 300) down to (949, 100) selects reverse, so CurrentGear
		// becomes 1 before this torque is read.
		Play.Do("touch 949 300 949 100 0.2", "key up 0.1");
		float reverse = W(2).motorTorque;
		Assert.Equal(1, car.CurrentGear);
		HoldWheelRight();
		EngineLoop.Run(0.1f);
		// Worked example: a wheelAngle of -90 gives 90 / 95 * 30, about 28.4 degrees. The 25 to 30
		// range holds only for wheelAngle between about -79 and -95, and the clamp at 100 caps the
		// angle at about 31.6.
		Assert.Equal(-Mathf.Clamp(steerworking.wheelAngle, -100, 100) / 95 * 30, W(0).steerAngle, 3);
		Assert.InRange(W(0).steerAngle, 25, 30);
		Assert.Equal(0, W(2).steerAngle);
		Play.Touch(330, 154, TouchPhase.Ended);
		// g switches to manual shifting, and page up then moves from gear 1 to 2.
		Play.Do("key g 0.02", "key page up 0.02");
		Assert.False(car.automatic);
		Assert.Equal(2, car.CurrentGear);
		// Page down returns to gear 1, and t switches the drive to the front wheels, so torque
		// moves from W(2) to W(0).
		Play.Do("key page down 0.02", "key t 0.02", "key up 0.1");
		Assert.Equal(1, car.CurrentGear);
		Assert.Equal(JWheelType.Front, car.wheelDrive);
		Assert.NotEqual(0, W(0).motorTorque);
		Assert.Equal(0, W(2).motorTorque);
		// The reverse gear must drive the bus the other way.
		Assert.True(forward * reverse < 0, "forward torque " + forward + ", reverse torque " + reverse);
	}

	[Fact]
	public void DriveBrakeButtons_SetFlagsForThatFrame()
	{
		Level("LEVEL1");
		// (1205, 126) is the on-screen drive button. Its flag lasts only the frame it was pressed,
		// as the 0.02 s waits show.
		Play.Do("wait 0.1", "click start", "touch 1205 126");
		Assert.True(multitouch.accelG);
		Assert.False(multitouch.deAccelG);
		Play.Do("wait 0.02");
		Assert.False(multitouch.accelG);
		Play.Do("click brake");
		Assert.True(multitouch.deAccelG);
		Play.Do("wait 0.02");
		Assert.False(multitouch.deAccelG);
		// The up key sets the same flag each frame it is held and clears it on the frame after
		// release.
		Input.SetKey("up", true);
		EngineLoop.Frame();
		Assert.True(multitouch.accelG);
		Input.SetKey("up", false);
		EngineLoop.Frame();
		Assert.False(multitouch.accelG);
	}

	[Fact]
	public void SteeringWheel_TurnsWithinLimitAndSpringsBack()
	{
		Level("LEVEL1");
		// A swipe from (640, 154) to (760, 154) misses the wheel, so the angle stays 0.
		Play.Do("wait 0.1", "click start", "touch 640 154 760 154 0.1");
		Assert.Equal(0, steerworking.wheelAngle);
		Play.Touch(240, 270, TouchPhase.Began);
		// Steps of 30 from 45 to 705 give 23 points on a circle of radius 120 about (209.2,
		// 154.2). From the start near 15 degrees that is about 690 degrees of turning, yet the
		// angle ends clamped at -400.
		for (int a = 45; a <= 705; a += 30)
			Play.Touch(209.2f + 120 * System.MathF.Sin(a * Mathf.Deg2Rad), 154.2f + 120 * System.MathF.Cos(a * Mathf.Deg2Rad), TouchPhase.Moved);
		Assert.Equal(-400, steerworking.wheelAngle);
		Play.Touch(240, 270, TouchPhase.Ended);
		// After release the wheel springs back: near -180 one second later, and 0 after two.
		Play.Do("wait 1");
		Assert.InRange(steerworking.wheelAngle, -185, -175);
		Play.Do("wait 1");
		Assert.Equal(0, steerworking.wheelAngle);
	}

	[Fact]
	public void GearLever_SwipesDownAndUp()
	{
		Level("LEVEL1");
		// The downward swipe shows the "Down" texture and sets swipegear. The upward swipe at 356
		// undoes both.
		Play.Do("wait 0.1", "click start", "touch 949 300 949 100 0.2");
		GUITexture gear = Play.Find("gear").guiTexture;
		Assert.Equal("Down", gear.texture.name);
		Assert.True(changetexture.swipegear);
		Play.Do("touch 949 100 949 300 0.2");
		Assert.Equal("Up", gear.texture.name);
		Assert.False(changetexture.swipegear);
	}

	[Fact]
	public void Pickup_PassengerWalksInAndControlsReturn()
	{
		Level("LEVEL1");
		// Moving the truck onto (500, 300, 0) starts the pickup: controls hide, destmove is set
		// and the Pickup marker is gone at once.
		Play.Do("wait 0.1", "click start", "move truck 500 300 0");
		GameObject passenger = Play.Find("passenger1");
		Assert.False(multitouch.controls.activeSelf);
		Assert.True(JControlledCar.destmove);
		Assert.Null(Play.Find("Pickup"));
		Play.Do("wait 1");
		// After 1 s the passenger is still 20 to 30 units from (505, 305, 0), and 1.5 s later it
		// is hidden and control returns.
		Assert.InRange(Vector3.Distance(passenger.transform.position, new Vector3(505, 305, 0)), 20, 30);
		Play.Do("wait 1.5");
		Assert.False(passenger.activeSelf);
		Assert.False(JControlledCar.destmove);
		Assert.True(multitouch.controls.activeSelf);
	}

	[Fact]
	public void DropAtSchool_CompletesAndNextLevelFollows()
	{
		Level("LEVEL3");
		// The 3 s wait lets the pickup finish, since the pickup test shows it done within 2.5 s,
		// before the truck is moved onto the school at (900, 300, 0).
		Play.Do("wait 0.1", "click start", "move truck 500 300 0", "wait 3", "move truck 900 300 0", "wait 1");
		GameObject passenger = Play.Find("passenger2");
		Assert.True(JControlledCar.destdrop);
		Assert.False(multitouch.controls.activeSelf);
		Assert.InRange(Vector3.Distance(passenger.transform.position, new Vector3(940, 380, 0)), 25, 40);
		Play.Do("wait 1.5");
		Assert.Equal("levelcomplete", Application.loadedLevelName);
		// Completing level 3 stores 4 unlocked levels, one past the level just finished.
		Assert.Equal(4, PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs));
		Play.Do("click next");
		Assert.Equal("TruckSelection", Application.loadedLevelName);
		Play.Do("click truck1");
		Assert.Equal("LEVEL4", Application.loadedLevelName);
		Play.Do("wait 1");
		// LEVEL4 must start fresh: not started, no timer labels drawn, and the start button
		// present.
		Assert.False(JControlledCar.started);
		Assert.Empty(EngineLoop.Labels);
		Assert.NotNull(Play.Find("start"));
	}

	[Fact]
	public void LevelComplete_KeepsHigherUnlockedCountAndLastLevelLeadsToLevelChoice()
	{
		// With 6 already unlocked, completing level 3 must not lower the count to 4.
		Play.Start(null, () => PlayerPrefs.SetInt(GameEnums.TotalUnlockedLevs, 6));
		SelectCar.clickCount = 0;
		JControlledCar.currentlevel = 3;
		EngineLoop.LoadNow("levelcomplete");
		Assert.Equal(6, PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs));
		// After level 10, Next and a truck lead through Loading to world1 after 2 s instead of
		// another level.
		JControlledCar.currentlevel = 10;
		EngineLoop.LoadNow("levelcomplete");
		Play.Do("click next", "click truck1");
		Assert.Equal("Loading", Application.loadedLevelName);
		Play.Do("wait 2");
		Assert.Equal("world1", Application.loadedLevelName);
	}

	[Fact]
	public void BusChoice_GoesToNextLevelOnlyOnceAfterLevelComplete()
	{
		// The first truck click after a level complete goes straight to nextlevel (LEVEL4). The
		// second visit goes to Loading, so that route is taken only once.
		Levelcomplete.cameFromLevelCompeter = true;
		Levelcomplete.nextlevel = 4;
		SelectCar.clickCount = 0;
		Play.Start("TruckSelection");
		Play.Do("click truck1");
		Assert.Equal("LEVEL4", Application.loadedLevelName);
		EngineLoop.LoadNow("TruckSelection");
		Play.Do("click truck1");
		Assert.Equal("Loading", Application.loadedLevelName);
	}

	[Fact]
	public void Obstacle_LoadsLevelFail()
	{
		Level("LEVEL2");
		// In LEVEL2, placing the truck at (700, 500, 0) hits an obstacle and loads levelfail at
		// once.
		Play.Do("wait 0.1", "click start", "move truck 700 500 0");
		Assert.Equal("levelfail", Application.loadedLevelName);
	}

	[Fact]
	public void Countdown_ReachingZero_LoadsLevelFail()
	{
		Level("LEVEL1");
		// LEVEL1's countdown runs out 55 s after start. At 54.9 s the 0.1 s left still shows as
		// "00:01", and the next 0.1 s loads levelfail.
		Play.Do("wait 0.1", "click start", "wait 54.9");
		Assert.Equal("LEVEL1", Application.loadedLevelName);
		Assert.Contains("00:01", EngineLoop.Labels);
		Play.Do("wait 0.1");
		Assert.Equal("levelfail", Application.loadedLevelName);
	}

	[Fact]
	public void FollowCamera_PlacesTruckFollowsByModeAndCountsDown()
	{
		Level("LEVEL6");
		// Set after Level has cleared it to null, so the spawned truck is truck3, expected at
		// (200, 300, 0).
		selectedBikeData.selectedbike = "truck3";
		Play.Do("wait 0.1");
		Play.Near(new Vector3(200, 300, 0), Play.Find("truck3(Clone)").transform.position);
		Assert.Empty(EngineLoop.Labels);
		Play.Do("click start");
		// LEVEL6 starts its countdown at 2:10, 130 s.
		Assert.Contains("02:10", EngineLoop.Labels);
		Transform cam = Camera.main.transform, bus = Play.Find("truck").transform;
		GameObject driver = K("driver");
		// For the first two camera modes the camera must be about 30 and then 25 units from the
		// bus horizontally, 5 to 25 units above it and ahead in z. (193, 659) is the camera button
		// that switches modes.
		foreach (int d in new[] { 30, 25 })
		{
			Play.Do("wait 3");
			Vector3 off = cam.position - bus.position;
			Assert.InRange(new Vector2(off.x, off.z).magnitude, d - 1.2f, d + 1.2f);
			Assert.InRange(off.y, 5, 25);
			Assert.True(off.z > 0);
			Assert.False(driver.activeSelf);
			Play.Do("click 193 659");
		}
		// Two 3 s waits take 130 s down to 124 s, shown as "02:04".
		Assert.Contains("02:04", EngineLoop.Labels);
		Play.Do("wait 0.1");
		Play.Near(Play.Find("Driverposition").transform.position, cam.position);
		Assert.True(driver.activeSelf);
		JControlledCar.camview = 1;
		Play.Do("wait 4");
		// Mode 1 is expected to bring the camera within 0.5 of (200, 420, -60) within 4 s and to
		// hide the driver again.
		Play.Near(new Vector3(200, 420, -60), cam.position, 0.5f);
		Assert.False(driver.activeSelf);
	}

	[Fact]
	public void CameraButton_CyclesAfterStart()
	{
		Level("LEVEL1");
		JControlledCar.camview = 1;
		// Before start the camera button leaves camview at 1. After start camview is 3, and clicks
		// give 4, 2, 3, 4, so mode 1 is skipped and the cycle wraps from 4 to 2.
		Play.Do("wait 0.1", "click 193 659");
		Assert.Equal(1, JControlledCar.camview);
		Play.Do("click start");
		List<int> seen = new List<int>();
		for (int i = 0; i < 4; i++)
		{
			Play.Do("click 193 659");
			seen.Add(JControlledCar.camview);
		}
		Assert.Equal(new[] { 4, 2, 3, 4 }, seen);
	}

	[Fact]
	public void Pause_StopsTimeAndButtonsResumeRetryOrLeave()
	{
		Level("LEVEL1");
		Play.Do("wait 0.1", "click start", "click pause");
		Assert.True(K("pausescreen").activeSelf);
		Assert.False(multitouch.controls.activeSelf);
		Assert.Equal(0, Time.timeScale);
		// With timeScale 0, a 1 s wait must leave Time.time unchanged.
		float t = Time.time;
		Play.Do("wait 1");
		Assert.Equal(t, Time.time);
		Play.Do("click close");
		Assert.False(K("pausescreen").activeSelf);
		Assert.True(multitouch.controls.activeSelf);
		Assert.Equal(1, Time.timeScale);
		Play.Do("click pause", "click mgames");
		Assert.False(K("pausescreen").activeSelf);
		Assert.Equal(1, Time.timeScale);
		// Recorded here and asserted last, so the retry and home checks still run before this
		// condition can fail the test.
		bool controlsAfterMgames = multitouch.controls.activeSelf;
		Play.Do("click pause", "click retry");
		Assert.False(JControlledCar.started);
		Assert.True(K("start").activeSelf);
		Assert.Equal(1, Time.timeScale);
		Play.Do("click start", "click pause", "click home");
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
		Assert.True(controlsAfterMgames, "mgames resumed the game with the drive controls hidden");
	}

	[Fact]
	public void PauseButtons_RestoreVolumeFromMuteSetting()
	{
		// Every button that leaves the pause screen is tried under both mute settings.
		foreach (string muted in new[] { "true", "false" })
			foreach (string button in new[] { "close", "mgames", "retry", "home" })
			{
				Level("LEVEL1");
				PlayerPrefs.SetString("muteonabt", muted);
				Play.Do("wait 0.1", "click start", "click pause");
				Assert.Equal(0, AudioListener.volume);
				Play.Do("click " + button);
				Assert.Equal(1, Time.timeScale);
				// The button name goes into the tuple so a failure shows which button left the
				// wrong volume.
				Assert.Equal((button, muted == "true" ? 0f : 1f), (button, AudioListener.volume));
			}
	}

	/// <summary>
	/// The six traffic flags, in trigger order.
	/// </summary>
	static bool[] Flags()
	{
		return new[] { moveCarNow.startcar1, moveCarNow.startcar2, moveCarNow.startcar3, moveCarNow.startcar4, moveCarNow.startcar5, moveCarNow.startcar6 };
	}

	[Fact]
	public void TrafficTriggers_SetTheirFlag()
	{
		// All flags start true, so the assertion at 555 proves the level load clears them.
		moveCarNow.startcar1 = moveCarNow.startcar2 = moveCarNow.startcar3 = true;
		moveCarNow.startcar4 = moveCarNow.startcar5 = moveCarNow.startcar6 = true;
		Level("LEVEL1");
		Play.Do("wait 0.1");
		Assert.DoesNotContain(true, Flags());
		for (int i = 1; i <= 6; i++)
		{
			// The i-th trigger sits at x = 200 + 100 * i. For example, i = 3 moves the truck to x
			// = 500 and expects flags {true, true, true, false, false, false}.
			Play.Do("move truck " + (200 + 100 * i) + " 100 0");
			Assert.Equal(Enumerable.Range(1, 6).Select(k => k <= i), Flags());
		}
	}

	[Fact]
	public void WheelMeshes_FollowGroundRpmAndSteer()
	{
		Level("LEVEL1");
		// With the obstacle at (180, 264, 28), wheel mesh 0 is expected 25 units above it and mesh
		// 1 at (220, 286, 28).
		Play.Do("wait 0.1", "click start", "move obstacle 180 264 28");
		Transform mesh0 = Play.Find("wheelmesh0").transform;
		Play.Near(new Vector3(180, 289, 28), mesh0.position);
		Play.Near(new Vector3(220, 286, 28), Play.Find("wheelmesh1").transform.position);
		HoldWheelRight();
		// 25 rpm is 150 degrees per second, so over the 0.2 s wait the mesh should roll 30
		// degrees, the x angle in q.
		W(0).rpm = 25;
		Play.Do("wait 0.2");
		Assert.InRange(W(0).steerAngle, 25, 30);
		Quaternion q = Quaternion.Euler(30, W(0).steerAngle, 0), r = mesh0.rotation;
		// An absolute quaternion dot product of 1 means the same rotation, since q and -q describe
		// one orientation.
		Assert.Equal(1, System.Math.Abs(q.x * r.x + q.y * r.y + q.z * r.z + q.w * r.w), 4);
	}

	[Fact]
	public void LevelName_Level10_LightsOffAndSchoolCompletesAtOnce()
	{
		Level("LEVEL10");
		Assert.Equal(10, JControlledCar.currentlevel);
		Assert.False(K("TruckLights").activeSelf);
		// In LEVEL10 the truck reaches the school without a pickup, and the level completes at
		// once.
		Play.Do("wait 0.1", "click start", "move truck 900 300 0");
		Assert.Equal("levelcomplete", Application.loadedLevelName);
	}

	[Fact]
	public void Gearbox_StaysInRangeAndShiftsOnRpm()
	{
		Level("LEVEL1");
		Play.Do("wait 0.1", "click start", "key g 0.02");
		JControlledCar car = Car;
		// Seven page ups in manual mode must stop at the last gear index, and seven page downs at
		// gear 0.
		for (int i = 0; i < 7; i++)
			Play.Do("key page up 0.02");
		Assert.Equal(car.gearRatios.Length - 1, car.CurrentGear);
		for (int i = 0; i < 7; i++)
			Play.Do("key page down 0.02");
		Assert.Equal(0, car.CurrentGear);
		// Back in automatic with the lever down, holding up gives gear 1.
		Play.Do("key g 0.02", "touch 949 300 949 100 0.2");
		Input.SetKey("up", true);
		EngineLoop.Run(0.1f);
		Assert.Equal(1, car.CurrentGear);
		// Back wheel rpm of 1000 shifts up to gear 2, and 500 with the key released shifts back to
		// 1.
		W(2).rpm = W(3).rpm = 1000;
		EngineLoop.Run(0.1f);
		Assert.Equal(2, car.CurrentGear);
		Input.SetKey("up", false);
		W(2).rpm = W(3).rpm = 500;
		EngineLoop.Run(0.1f);
		Assert.Equal(1, car.CurrentGear);
		// Swiping the lever back up returns to gear 0.
		Play.Do("touch 949 100 949 300 0.2", "key up 0.1");
		Assert.Equal(0, car.CurrentGear);
	}

	[Fact]
	public void WheelDrive_TCyclesFrontAllBack()
	{
		Level("LEVEL1");
		Play.Do("wait 0.1", "click start");
		Input.SetKey("up", true);
		// Each t press advances the drive Front, All, Back, starting from the value the level sets
		// up. Front drives only wheels 0 and 1, Back only 2 and 3, and All drives all four.
		foreach (JWheelType drive in new[] { JWheelType.Front, JWheelType.All, JWheelType.Back })
		{
			Play.Do("key t 0.1");
			Assert.Equal(drive, Car.wheelDrive);
			Assert.Equal(drive != JWheelType.Back, W(0).motorTorque != 0 && W(1).motorTorque != 0);
			Assert.Equal(drive != JWheelType.Front, W(2).motorTorque != 0 && W(3).motorTorque != 0);
		}
	}

	[Fact]
	public void DriveButtons_IgnoredWhileControlsHidden()
	{
		Level("LEVEL1");
		// Before start the drive button is ignored, and the up key sets accelG but puts no torque
		// on the back wheels.
		Play.Do("wait 0.1", "touch 1205 126");
		Assert.False(multitouch.accelG);
		Input.SetKey("up", true);
		EngineLoop.Run(0.1f);
		Assert.True(multitouch.accelG);
		Assert.Equal(0, W(2).motorTorque);
	}
}
