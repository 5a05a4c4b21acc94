// Scripts that no scene loads, in scenes built here the way the example builds them.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

public class OlderScriptsTests
{
	static void Press(float x, float y, bool held)
	{
		Input.SetMouse(new Vector3(x, y, 0), held);
		EngineLoop.Frame();
	}

	// Mouse pressed at one point, dragged to another, released there.
	static void Mouse(float x, float y, float x2, float y2)
	{
		Press(x, y, true);
		Press(x2, y2, true);
		Press(x2, y2, false);
		// A further frame runs with the button up before the caller asserts.
		EngineLoop.Frame();
	}

	[Fact]
	public void Player_TorquesGearsCameraPauseAndEnds()
	{
		// The builder fills p and w each time load runs, so after every reload they refer to the
		// new scene's car and wheels.
		player p = null;
		WheelCollider[] w = new WheelCollider[4];
		// Kept as an action so the same LEVEL11 scene can be rebuilt after the fail and complete
		// loads below. Because it is built through Play.Scene, the car's fields are set before its
		// scripts wake.
		Action load = () => Play.Scene("LEVEL11", () =>
		{
			Scenes.MainCamera();
			Scenes.Gui("pause", 0.9f, 0.85f, 5, 80, 80);
			Scenes.Gui("pausescreen", 0, 0, 6, 840, 480);
			GameObject controls = Scenes.Obj("NewPlayareabtns");
			multitouch mt = Scenes.Obj("touch").AddComponent<multitouch>();
			mt.GDrivee = Scenes.Gui("drive", 0.9f, 0.05f, 5, 106, 180, controls);
			mt.Gbrake = Scenes.Gui("brake", 0.8f, 0.05f, 5, 106, 120, controls);
			// The car is later moved onto Obstacle at x 700 and Destination at x 900.
			Scenes.Box("obstacle", 700, 300, 0, 40, 40, 40);
			Scenes.Box("Destination", 900, 300, 0, 40, 40, 40);
			GameObject car = Scenes.Box("car", 200, 300, 0, 40, 20, 80);
			car.AddComponent<Rigidbody>();
			Scenes.Obj("Driverpositionnew", 200, 310, 10, car);
			for (int i = 0; i < 4; i++)
				w[i] = Scenes.Obj("wheel" + i, 200, 290, 0, car).AddComponent<WheelCollider>();
			p = car.AddComponent<player>();
			p.frontleft = w[0];
			p.frontright = w[1];
			p.rearleft = w[2];
			p.rearright = w[3];
			p.gearratio = new[] { 3f, 2f, 1f };
			p.camsymbol = new Texture2D(64, 64);
		});
		// camview is static and outlives other tests, so setting it before the load makes the
		// camera cycle below start from 1.
		player.camview = 1;
		load();
		Input.SetKey("up", true);
		Input.SetKey("right", true);
		Play.Do("wait 0.1");
		// With up and right held for 0.1 s, the front-left torque is 250/3 ≈ 83.33 times 0.9 =
		// 75.0, the rear-left is 83.33 times 0.45 = 37.5, and steering reaches 30 degrees.
		Assert.Equal(250 / 3f * 0.9f, w[0].motorTorque, 3);
		Assert.Equal(250 / 3f * 0.45f, w[2].motorTorque, 3);
		Assert.Equal(30, w[1].steerAngle);
		Input.SetKey("up", false);
		Input.SetKey("right", false);
		// Braking eases the torque off by a tenth a step.
		Input.SetKey("down", true);
		Play.Do("wait 0.04");
		Input.SetKey("down", false);
		// Each torque loses one tenth: 75.0 × 0.9 = 67.5 at the front and 37.5 × 0.9 = 33.75 at
		// the rear. The right-side wheels are read here, so the values hold on both sides.
		Assert.Equal(250 / 3f * 0.81f, w[1].motorTorque, 3);
		Assert.Equal(250 / 3f * 0.405f, w[3].motorTorque, 3);
		// Only the front wheels' rpm is set. 1200 moves currentgear from 0 up to 1, and 400 moves
		// it back to 0.
		w[0].rpm = w[1].rpm = 1200;
		Play.Do("wait 0.02");
		Assert.Equal(1, p.currentgear);
		w[0].rpm = w[1].rpm = 400;
		Play.Do("wait 0.02");
		Assert.Equal(0, p.currentgear);
		// Rolling back with the screen held loosens the front wheels' grip; rolling on restores it.
		w[0].rpm = -100;
		Input.SetMouse(new Vector3(640, 360, 0), true);
		Play.Do("wait 0.02");
		Assert.Equal(0.05f, w[0].forwardFriction.stiffness);
		Assert.Equal(0.022f, w[1].sidewaysFriction.stiffness);
		w[0].rpm = 100;
		Play.Do("wait 0.02");
		// The rpm turns positive while the screen is still held, and the grip is asserted only
		// after the release.
		Input.SetMouse(new Vector3(640, 360, 0), false);
		Play.Do("wait 0.02");
		Assert.Equal(1, w[0].forwardFriction.stiffness);
		Assert.Equal(1, w[1].sidewaysFriction.stiffness);
		// Each click at 160,630 advances the view from 1 to 2 to 3 and back to 1.
		foreach (int view in new[] { 2, 3, 1 })
		{
			Play.Do("click 160 630");
			Assert.Equal(view, player.camview);
		}
		// Moving onto the obstacle loads levelfail with no wait, while the destination needs one
		// more 0.02 s step before levelcomplete loads.
		Play.Do("move car 700 300 0");
		Assert.Equal("levelfail", Application.loadedLevelName);
		load();
		Play.Do("move car 900 300 0", "wait 0.02");
		Assert.Equal("levelcomplete", Application.loadedLevelName);
		load();
		// A click on the pause button sets timeScale to 0, and the pausescreen object is then
		// findable.
		Play.Do("click 1200 660");
		Assert.Equal(0, Time.timeScale);
		Assert.NotNull(Play.Find("pausescreen"));
	}

	[Fact]
	public void Moto_KeysGiveTorqueSteerFallsWithSpeed()
	{
		// Built directly in an empty world, with no scene builder.
		Play.Start(null);
		GameObject bike = Scenes.Obj("bike", 100, 50, 0);
		Rigidbody body = bike.AddComponent<Rigidbody>();
		moto m = bike.AddComponent<moto>();
		m.WheelF = Scenes.Obj("front", 100, 50, 10, bike).AddComponent<WheelCollider>();
		m.WheelR = Scenes.Obj("rear", 100, 50, -10, bike).AddComponent<WheelCollider>();
		m.WFmesh = Scenes.Obj("frontmesh").transform;
		m.WRmesh = Scenes.Obj("rearmesh").transform;
		Input.SetKey("W", true);
		Input.SetKey("D", true);
		// W drives the rear wheel at 500 and D steers the front to 30; S and A give the negatives.
		Play.Do("wait 0.04");
		Assert.Equal(500, m.WheelR.motorTorque);
		Assert.Equal(30, m.WheelF.steerAngle);
		Input.SetKey("W", false);
		Input.SetKey("D", false);
		Input.SetKey("S", true);
		Input.SetKey("A", true);
		Play.Do("wait 0.04");
		Assert.Equal(-500, m.WheelR.motorTorque);
		Assert.Equal(-30, m.WheelF.steerAngle);
		// A stays held, so steering stays negative, and its size falls as forward speed rises: 15
		// gives 8, 25 gives 4, 40 gives 2 and 60 gives 1 degree.
		float[] speed = { 15, 25, 40, 60 }, steer = { 8, 4, 2, 1 };
		for (int i = 0; i < 4; i++)
		{
			body.velocity = new Vector3(0, 0, speed[i]);
			Play.Do("wait 0.04");
			Assert.Equal(-steer[i], m.WheelF.steerAngle);
		}
		Assert.Equal(3, body.angularDrag);
		Play.Do("move bike 300 80 0");
		// After the move, the wheel meshes sit at the colliders' x and their z of ±10, 0.1 below
		// the bike's height of 80.
		Play.Near(new Vector3(300, 79.9f, 10), m.WFmesh.position);
		Play.Near(new Vector3(300, 79.9f, -10), m.WRmesh.position);
	}

	[Fact]
	public void Smooth_FollowsPlayerAndDrawsTimer()
	{
		Play.Start(null);
		Transform cam = Scenes.MainCamera().transform;
		GameObject target = Scenes.Obj("player", 100, 0, 0);
		smooth s = cam.gameObject.AddComponent<smooth>();
		s.player = target.transform;
		// The camera is expected at the player's position plus this offset: (100,0,0) + (5,16,45)
		// = (105,16,45).
		s.relCameraPos = new Vector3(5, 16, 45);
		Play.Do("wait 8");
		Play.Near(new Vector3(105, 16, 45), cam.position);
		// Labels holds what was drawn over the run, so the timer must have shown 00:07 at some
		// point in the 8 seconds.
		Assert.Contains("00:07", EngineLoop.Labels);
		Play.Do("move player 300 0 0", "wait 2");
		Play.Near(new Vector3(305, 16, 45), cam.position);
		// Besides trailing the player, the camera turns toward it: its forward matches the unit
		// vector from camera to player.
		Play.Near((target.transform.position - cam.position).normalized, cam.forward);
	}

	[Fact]
	public void Multitouch1_TexturesAndKeysSetFlags()
	{
		Play.Start(null);
		multitouch1 m = Scenes.Obj("controls").AddComponent<multitouch1>();
		m.GDrivee = Scenes.Gui("drive", 0.9f, 0.1f, 5, 10, 10);
		m.Gbrake = Scenes.Gui("brake", 0.8f, 0.1f, 5, 10, 10);
		m.Ggear = Scenes.Gui("gear", 0.7f, 0.1f, 5, 10, 10);
		// The flags are static and outlive other tests. gearG starts true here to show that one
		// frame with no input clears it.
		multitouch1.gearG = true;
		Play.Do("wait 0.02");
		Assert.False(multitouch1.gearG);
		// Press holds the pointer on the drive texture for one frame, and accelG lasts only while
		// the pointer is held.
		Press(1205, 125, true);
		Assert.True(multitouch1.accelG);
		Press(1205, 125, false);
		Assert.False(multitouch1.accelG);
		Play.Do("touch 1077 125");
		Assert.True(multitouch1.deAccelG);
		// The arrow keys set the same flags as the textures, and down also clears accelG.
		Input.SetKey("up", true);
		Play.Do("wait 0.02");
		Assert.True(multitouch1.accelG);
		Input.SetKey("up", false);
		Input.SetKey("down", true);
		Play.Do("wait 0.02");
		Assert.True(multitouch1.deAccelG);
		Assert.False(multitouch1.accelG);
		// A single click turns gearG on from false.
		Play.Do("click 949 125");
		Assert.True(multitouch1.gearG);
		// Held on the gear button for several frames, the gear flips once.
		Input.SetMouse(new Vector3(949, 125, 0), true);
		Play.Do("wait 0.08");
		Input.SetMouse(new Vector3(949, 125, 0), false);
		Play.Do("wait 0.02");
		Assert.False(multitouch1.gearG);
	}

	[Fact]
	public void Multi_WheelTurnsAndButtonsSetFlags()
	{
		Play.Start(null);
		Scenes.MainCamera();
		// World boxes act as the buttons and are hit by touches at their centres.
		Scenes.Box("Drive", 300, 100, 0, 80, 80, 10);
		Scenes.Box("brake", 500, 100, 0, 80, 80, 10);
		Scenes.Box("Gear", 700, 100, 0, 80, 80, 10);
		Scenes.Gui("wheel", 0, 0, 0, 200, 200).pixelInset = new Rect(100, 420, 200, 200);
		Play.Find("wheel").AddComponent<multi>().texture = new Texture2D(128, 128);
		// Each touch follows a frame. isrev lasts one frame and is false again on the next, while
		// touching brake clears isacc.
		Play.Do("wait 0.02", "touch 300 100");
		Assert.True(multi.isacc);
		Assert.False(multi.isbrak);
		Play.Do("wait 0.02", "touch 700 100");
		Assert.True(multi.isrev);
		Play.Do("wait 0.02");
		Assert.False(multi.isrev);
		Play.Do("touch 500 100");
		Assert.True(multi.isbrak);
		Assert.False(multi.isacc);
		// The pivot is the GUI origin: the finger starts at 45 degrees from it, then moves to
		// 33.69 degrees (right) and to 63.43 degrees (left); the wheel turns by the difference.
		float rest = multi.angle;
		// rest is read first because angle is static and may hold a turn left from earlier
		// touches.
		Play.Touch(200, 520, TouchPhase.Began);
		Play.Touch(300, 520, TouchPhase.Moved);
		Assert.Equal(rest - 11.31f, multi.angle, 0.01f);
		Play.Touch(100, 520, TouchPhase.Moved);
		// Both moves are measured from the angle at Began, not from the previous move: 63.43 - 45
		// = 18.43, not 63.43 - 33.69.
		Assert.Equal(rest + 18.43f, multi.angle, 0.01f);
		Play.Touch(100, 520, TouchPhase.Ended);
	}

	[Fact]
	public void Swipe_MovesGearByDirection()
	{
		GUITexture gear = null;
		Play.Scene("swipe", () =>
		{
			Scenes.MainCamera();
			gear = Scenes.Gui("gear", 0.9f, 0.9f, 1, 64, 64);
			Scenes.Box("pad", 640, 360, 0, 400, 400, 10).AddComponent<swipe>().gear = gear;
		});
		Assert.Equal(new Rect(0, -63.9f, 128, 128), gear.pixelInset);
		// Each row holds the end of a drag from the pad centre 640,360, then the inset x and y
		// expected after it. Here -128/18 ≈ -7.11 and -128/1.5 ≈ -85.33. The 50-pixel drag to 690
		// changes nothing. The same upward drag to 640,470 changes nothing after the right drag,
		// but sets (0, 128) after the left drag.
		float[][] swipes = { new float[] { 500, 360, -128 / 18f, -128 / 1.5f }, new float[] { 640, 250, 0, -128 / 1.5f },
			new float[] { 690, 360, 0, -128 / 1.5f }, new float[] { 760, 360, 128, -128 / 1.5f },
			new float[] { 640, 470, 128, -128 / 1.5f }, new float[] { 500, 360, -128 / 18f, -128 / 1.5f }, new float[] { 640, 470, 0, 128 } };
		foreach (float[] s in swipes)
		{
			Mouse(640, 360, s[0], s[1]);
			Assert.Equal(s[2], gear.pixelInset.x, 3);
			Assert.Equal(s[3], gear.pixelInset.y, 3);
		}
	}

	[Fact]
	public void Drag_FollowsPointerAndMarksHits()
	{
		Play.Start(null);
		Scenes.MainCamera();
		GameObject cube = Scenes.Box("cube", 300, 300, 5, 20, 20, 20);
		cube.AddComponent<global::Drag>();
		Scenes.Box("platform", 600, 300, 5, 50, 50, 10);
		Scenes.Box("truck", 900, 300, 5, 50, 50, 10);
		Scenes.Box("base", 600, 100, 5, 50, 50, 10);
		// The first drag starts on the cube itself, and the cube keeps its z of 5 while following
		// the pointer.
		Mouse(300, 300, 500, 200);
		Play.Near(new Vector3(500, 200, 5), cube.transform.position);
		// Each later drag starts where the previous one left the cube, going onto platform, truck,
		// platform and base in turn. ishit is true only after the truck and base drops, the even
		// values of i.
		float[] x = { 500, 600, 900, 600, 600 }, y = { 200, 300, 300, 300, 100 };
		for (int i = 1; i < 5; i++)
		{
			Mouse(x[i - 1], y[i - 1], x[i], y[i]);
			Assert.Equal(i % 2 == 0, global::Drag.ishit);
		}
	}

	[Fact]
	public void SpinColliderOffScrollingTexture()
	{
		Play.Start(null);
		carRevolveAnim spinY = Scenes.Obj("a").AddComponent<carRevolveAnim>(), spinZ = Scenes.Obj("b").AddComponent<carRevolveAnim>();
		spinY.y = 2;
		spinZ.z = 3;
		GameObject box = Scenes.Box("c", 0, 0, 0, 1, 1, 1);
		box.AddComponent<charcol>();
		GameObject road = Scenes.Obj("road");
		road.AddComponent<MeshRenderer>();
		road.AddComponent<MaterialMover>();
		Play.Do("wait 0.2");
		// After 0.2 s the values 2 and 3 have become 20 and 30 degrees, ten times each.
		Assert.Equal(20, spinY.transform.eulerAngles.y, 3);
		Assert.Equal(30, spinZ.transform.eulerAngles.z, 3);
		// charcol switches off the collider on its own object.
		Assert.False(box.collider.enabled);
		// The stand-in has no Material.GetTextureOffset; read what SetTextureOffset kept.
		var kept = (Dictionary<string, object>)typeof(Material).GetField("values", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(road.renderer.materials[0]);
		Vector2 offset = (Vector2)kept["_MainTex_Offset"];
		// The offset has moved 0.2 along x in the 0.2 s waited, and not at all along y.
		Assert.Equal(0.2f, offset.x, 4);
		Assert.Equal(0, offset.y);
	}

	/// <summary>
	/// Runs one image effect in a fresh world. The shader is looked up as Hidden/ plus the type
	/// name and assigned before set runs, then one frame renders. The effect must stay enabled and
	/// must have blitted with a material using that shader before check inspects that material.
	/// </summary>
	static void Effect<T>(Action<T> set, Action<Material> check) where T : ImageEffectBase
	{
		Play.Start(null);
		T effect = Scenes.MainCamera().AddComponent<T>();
		effect.shader = Shader.Find("Hidden/" + typeof(T).Name);
		set(effect);
		EngineLoop.Frame();
		Assert.True(effect.enabled);
		Assert.NotNull(Graphics.LastSource);
		Assert.Equal(effect.shader, Graphics.LastMaterial.shader);
		check(Graphics.LastMaterial);
	}

	[Fact]
	public void ImageEffects_SetMaterialAndBlit()
	{
		Texture2D ramp = new Texture2D(256, 1);
		Effect<ColorCorrectionEffect>(e => e.textureRamp = ramp, m => Assert.Equal(ramp, m.GetTexture("_RampTex")));
		// A threshold of 0.5 reaches the material as 0.25, so the value is transformed, not passed
		// on; the property is spelled _Treshold.
		Effect<EdgeDetectEffect>(e => e.threshold = 0.5f, m => Assert.Equal(0.25f, m.GetFloat("_Treshold")));
		Effect<GrayscaleEffect>(e => { e.textureRamp = ramp; e.rampOffset = 0.3f; },
			m => { Assert.Equal(ramp, m.GetTexture("_RampTex")); Assert.Equal(0.3f, m.GetFloat("_RampOffset")); });
		// Sepia has no settings, so only the shared checks in Effect apply.
		Effect<SepiaToneEffect>(e => { }, m => { });
		Effect<TwirlEffect>(e => { e.angle = 30; e.center = new Vector2(0.2f, 0.7f); }, m =>
		{
			Assert.Equal(30, m.GetFloat("_Angle"));
			// The center fills the first two components, and the radius 0.3 in the last two is not
			// set by the test.
			Assert.Equal(new Vector4(0.2f, 0.7f, 0.3f, 0.3f), m.GetVector("_CenterRadius"));
		});
		Effect<VortexEffect>(e => e.angle = -40, m =>
		{
			Assert.Equal(-40, m.GetFloat("_Angle"));
			// With only angle set, the vector shows the effect's own center 0.5,0.5 and radius
			// 0.4.
			Assert.Equal(new Vector4(0.5f, 0.5f, 0.4f, 0.4f), m.GetVector("_CenterRadius"));
		});
	}

	[Fact]
	public void ImageEffect_WithoutShader_DisablesItself()
	{
		Play.Start(null);
		// No shader is assigned, so after one frame the effect turns itself off and no material is
		// used for a blit.
		TwirlEffect effect = Scenes.MainCamera().AddComponent<TwirlEffect>();
		EngineLoop.Frame();
		Assert.False(effect.enabled);
		Assert.Null(Graphics.LastMaterial);
	}
}
