/*
 * The host's scene builders: one per scene name the game loads. Each builder makes, in code, what
 * the Unity scene held: the objects the scene's scripts look up (by the names, tags and fields the
 * scripts use), with authored GUITexture insets, viewport positions (x, y in 0..1, z = depth) and
 * colliders, then adds the scripts last, so that what their Awake/Start look up already exists.
 * World placements use the stand-in's one-to-one mapping: the camera sits at z -10 looking along
 * +z, and a world x, y is the screen pixel x, y (1280x720 screen).
 */
using UnityEngine;

public static class Scenes
{
	/// <summary>Fills EngineLoop.SceneBuilders with a builder for every scene the game loads.</summary>
	public static void Register()
	{
		var b = EngineLoop.SceneBuilders;
		b["Menu"] = Menu;
		b["settingsnew"] = Settings;
		b["Loading"] = LoadingScene;
		b["TruckSelection"] = TruckSelection;
		b["world1"] = World1;
		for (int i = 1; i <= 10; i++)
			b["LEVEL" + i] = Level;
		b["Store"] = StoreScene;
		b["levelcomplete"] = LevelComplete;
		b["levelfail"] = LevelFail;
	}

	// ---- helpers ----

	/// <summary>A plain object at a position, optionally under a parent (positions are world).</summary>
	public static GameObject Obj(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.parent = parent.transform;
		go.transform.position = new Vector3(x, y, z);
		return go;
	}

	/// <summary>A GUITexture at viewport position (x, y), depth z, with an authored w x h inset.</summary>
	public static GUITexture Gui(string name, float x, float y, float z, float w, float h, GameObject parent = null)
	{
		GUITexture t = Obj(name, x, y, z, parent).AddComponent<GUITexture>();
		t.texture = new Texture2D(2, 2);
		t.pixelInset = new Rect(0, 0, w, h);
		return t;
	}

	/// <summary>A world box: collider sized by the object's scale, a trigger when asked.</summary>
	public static GameObject Box(string name, float x, float y, float z, float sx, float sy, float sz,
		bool trigger = false, GameObject parent = null)
	{
		GameObject go = Obj(name, x, y, z, parent);
		go.transform.localScale = new Vector3(sx, sy, sz);
		go.AddComponent<BoxCollider>().isTrigger = trigger;
		return go;
	}

	/// <summary>A GUITexture button with onbtnclick (routes the click by its name).</summary>
	public static GameObject Button(string name, float x, float y, float z, float w, float h)
	{
		GameObject go = Gui(name, x, y, z, w, h).gameObject;
		go.AddComponent<onbtnclick>();
		return go;
	}

	/// <summary>The main camera (tagged MainCamera) at the screen centre, z -10, looking along +z.</summary>
	public static GameObject MainCamera()
	{
		GameObject cam = Obj("Main Camera", 640, 360, -10);
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		return cam;
	}

	static Animation Anim(GameObject go)
	{
		Animation a = go.AddComponent<Animation>();
		a.AddClip(new AnimationClip(), "Z_SUIT2");
		return a;
	}

	// ---- Menu ----

	public static void Menu()
	{
		MainCamera();
		Gui("MenuBg", 0, 0, 0, 1280, 720);
		Gui("Title", 0.3f, 0.6f, 1, 512, 128);
		Gui("vehicle", 0.15f, 0.805f, 1, 64, 64);
		Gui("carText", 0.198f, 0.798f, 1, 256, 64);
		Gui("threeDText", 0.53f, 1.1f, 1, 256, 128);
		Gui("stick", 0.794f, 0, 1, 128, 256);
		Gui("PlayBtn", 0.61f, 0.24f, 2, 256, 128);
		Gui("SettingsBtn", 0.485f, 0.1f, 2, 128, 128);
		Gui("mgames", 0.75f, 0.1f, 2, 128, 128);
		Gui("help", 0.22f, 0.1f, 2, 128, 128);
		Gui("lBoard", 0.27f, -0.2f, 2, 64, 64);
		Gui("Achivements", 0.014f, -0.2f, 2, 64, 64);
		Gui("Google", 0.08f, -0.2f, 2, 128, 64);
		GameObject start = Button("start", 0.42f, 0.45f, 5, 200, 100);
		GameObject settings = Button("settings", 0.05f, 0.45f, 5, 160, 80);
		GameObject more = Button("more", 0.8f, 0.45f, 5, 160, 80);

		GUITexture splash = Gui("SplasLoading", 0, 0, 10, 1280, 720);

		GameObject scripts = Obj("MenuScripts");
		scripts.AddComponent<GameConfigs>();
		scripts.AddComponent<AndroidInApps>();
		scripts.AddComponent<UnityAdsExample>();
		scripts.AddComponent<GSConfig>();
		scripts.AddComponent<menu>();
		menuanim anim = scripts.AddComponent<menuanim>();
		anim.start = start;
		anim.settings = settings;
		anim.more = more;
		splash.gameObject.AddComponent<SplasLoading>().SplasScreen = splash;
	}

	// ---- settingsnew ----

	public static void Settings()
	{
		MainCamera();
		Gui("BG", 0, 0, 0, 1280, 720);
		Gui("frame", 0.08f, 0.08f, 1, 1024, 576);
		Gui("innerbox", 0.12f, 0.05f, 1, 900, 640);
		Gui("ixlevexblack", 0.25f, 0.55f, 2, 640, 240);
		Gui("vehicle", 0.05f, 0.2f, 2, 640, 554);
		Gui("settingsTitle", 0.32f, 1.0f, 3, 384, 96);
		Gui("home", 0.11f, 0.03f, 3, 128, 128);
		Gui("mute", 0.365f, -0.3f, 3, 128, 128).gameObject.AddComponent<MuteButton>();
		Gui("mgames", 0.627f, 0.03f, 3, 128, 128);
		Gui("gplus", 0.77f, 0.5f, 3, 128, 64);
		Gui("setting", 0.86f, 0.5f, 3, 64, 64);
		Gui("google", 0.7f, 0.35f, 3, 256, 60);
		Gui("lBorad", 0.88f, 0.7f, 3, 134, 180);
		Gui("Achievements", 0.64f, 0.7f, 3, 134, 180);
		Gui("copyright", 0.2f, 0.01f, 3, 640, 53);
		Gui("webaddress", 0.64f, 0.23f, 3, 320, 107);

		GameObject muteSprite = Obj("muteSprite", 560, 160, 0);
		muteSprite.AddComponent<SpriteRenderer>();
		GameObject scripts = Obj("SettingsScripts");
		scripts.AddComponent<settingsnew>();
		mute_sprite m = muteSprite.AddComponent<mute_sprite>();
		m.sprite1 = Sprite.Create(new Texture2D(2, 2), new Rect(0, 0, 2, 2), new Vector2(0.5f, 0.5f));
		m.sprite2 = Sprite.Create(new Texture2D(2, 2), new Rect(0, 0, 2, 2), new Vector2(0.5f, 0.5f));
	}

	// ---- Loading ----

	public static void LoadingScene()
	{
		MainCamera();
		Obj("Loading").AddComponent<Loading>().wheelTexture = new Texture2D(128, 128);
	}

	// ---- TruckSelection (bus choice) ----

	public static void TruckSelection()
	{
		MainCamera();
		Gui("mgames", 0.02f, 0.8f, 2, 142, 142);
		Gui("title", 0.35f, 0.85f, 2, 384, 96);
		Gui("home", 0.9f, 0.05f, 2, 128, 128);
		Gui("PlayBtn", 0.78f, 0.25f, 2, 256, 128);
		Gui("help", 0.1f, -0.2f, 2, 128, 64);
		Gui("fbshare", 0.45f, 0.05f, 3, 128, 64);

		GameObject bikes = Obj("Bikes");
		Box("nxt", 1000, 450, 0, 60, 60, 10);
		Box("prev", 280, 450, 0, 60, 60, 10);
		// Bus models; selectedBikeData tweens them to x 37 (the shown one) or 80 (the others).
		Box("truck1", 37, 360, 0, 30, 40, 20);
		Box("truck2", 80, 360, 0, 30, 40, 20);
		GameObject truck3 = Obj("truck3", 80, 360, 0);
		Box("truck3Col", 80, 360, 0, 30, 40, 20, false, truck3);
		Box("truck4", 80, 360, 0, 30, 40, 20);
		Box("truck5", 80, 360, 0, 30, 40, 20);
		foreach (string n in new[] { "5Unlock", "7Unlock", "8Unlock", "9Unlock" })
			Obj(n, 80, 300, 0);
		foreach (string n in new[] { "lock3", "lock4", "lock5" })
			Obj(n, 80, 400, -1);

		GameObject scripts = Obj("SelectScripts");
		scripts.AddComponent<SelectCar>().Bikes = bikes;
		scripts.AddComponent<selectedBikeData>();
	}

	// ---- world1 (level choice) ----

	public static void World1()
	{
		MainCamera();
		for (int i = 1; i <= 10; i++)
		{
			GameObject level = Box("Level" + i, 200 + 220 * ((i - 1) % 5), i <= 5 ? 450 : 250, 0, 150, 150, 10);
			level.AddComponent<MeshRenderer>();
		}
		foreach (string n in new[] { "5Unlock", "7Unlock", "8Unlock", "9Unlock", "lock3", "lock4", "lock5" })
			Obj(n, 640, 80, 5);
		Gui("fbshare", 0.85f, 0.85f, 3, 128, 64);
		Obj("LevelScripts").AddComponent<Levelselection>();
	}

	// ---- LEVEL1..LEVEL10 (driving) ----

	public static void Level()
	{
		bool first = Application.loadedLevelName == "LEVEL1";
		GameObject cam = MainCamera();
		Obj("camview1", 200, 420, -60);
		Obj("Playerpos", 200, 300, 0);

		// HUD
		Gui("driver", 0, 0, 0, 1280, 720);
		Gui("start", 0.4f, 0.45f, 5, 256, 128);
		Gui("timerBG", 0.8f, 0.85f, 1, 240, 80);
		Gui("pause", 0.92f, 0.86f, 5, 80, 80);
		Gui("helpPop", 0.05f, 0.35f, 2, 512, 366).gameObject.SetActive(first);
		Gui("instructionsPG", 0.6f, 0.65f, 2, 400, 150).gameObject.SetActive(first);
		// Pause screen at the origin (its inset is offset by 20, 35); its buttons are children.
		GameObject pause = Gui("pausescreen", 0, 0, 6, 840, 480).gameObject;
		Gui("pauseText", 0.25f, 0.6f, 7, 256, 64, pause);
		Gui("retry", 0.05f, 0.1f, 7, 128, 128, pause);
		Gui("home", 0.2f, 0.1f, 7, 128, 128, pause);
		Gui("mute", 0.35f, 0.1f, 7, 128, 128, pause);
		Gui("mgames", 0.5f, 0.1f, 7, 128, 128, pause);
		Gui("close", 0.58f, 0.6f, 7, 64, 64, pause);

		// Driving controls (hidden by multitouch until start); the steering wheel draws itself.
		GameObject controls = Obj("NewPlayareabtns");
		GUITexture drive = Gui("drive", 0.9f, 0.05f, 5, 106, 180, controls);
		GUITexture brake = Gui("brake", 0.8f, 0.05f, 5, 106, 120, controls);
		GameObject wheel = Obj("steeringwheel", 0, 0, 0, controls);
		GUITexture gearset = Gui("gearset", 0.7f, 0.05f, 5, 106, 320, controls);
		GameObject gear = Obj("gear", 0.7f, 0.05f, 4, controls);

		// The road: pickup stop, school, obstacle and traffic triggers.
		Box("Pickup", 500, 300, 0, 40, 40, 40, true);
		Box("Destination", 900, 300, 0, 40, 40, 40, true).AddComponent<AudioSource>();
		Box("obstacle", 700, 500, 0, 40, 40, 40).tag = "obstacle";
		for (int i = 1; i <= 6; i++)
			Box("trigger_" + i, 200 + 100 * i, 100, 0, 40, 40, 40, true);
		GameObject dest1 = Obj("dest1", 505, 305, 0);
		Obj("drop1", 940, 380, 0);
		Obj("DropCharec", 960, 380, 0);

		// Passenger waiting at the stop.
		GameObject waiting = Box("passenger1", 540, 340, 0, 6, 12, 6);
		waiting.tag = "character1";
		Anim(waiting);
		GameObject c1 = Obj("child1", 540, 352, 0, waiting), c2 = Obj("child2", 540, 346, 0, waiting);
		Anim(c1);
		Anim(c2);
		// Passengers getting off at the school (shown on arrival).
		GameObject charDrop = Obj("CharDrop");
		GameObject leaving = Box("passenger2", 900, 340, 0, 6, 12, 6, false, charDrop);
		leaving.tag = "character2";
		Anim(leaving);
		Anim(Obj("aj1", 900, 352, 0, leaving));
		Anim(Obj("aj2", 900, 346, 0, leaving));

		// The bus: a 40x20x80 box body with wheels, driver seat and lights.
		GameObject truck = Box("truck", 200, 300, 0, 40, 20, 80);
		truck.AddComponent<Rigidbody>();
		GameObject seat = Obj("Driverposition", 0, 0, 0, truck);
		seat.transform.localPosition = new Vector3(0, 0.6f, 0.3f);
		Obj("TruckLights", 0, 0, 0, truck).transform.localPosition = new Vector3(0, 0, 0.5f);
		WheelData[] wheels = new WheelData[4];
		for (int i = 0; i < 4; i++)
		{
			GameObject w = Obj("wheel" + i, 0, 0, 0, truck);
			w.transform.localPosition = new Vector3(i % 2 == 0 ? -0.5f : 0.5f, -0.6f, i < 2 ? 0.35f : -0.35f);
			WheelCollider col = w.AddComponent<WheelCollider>();
			col.radius = 5;
			col.suspensionDistance = 2;
			wheels[i] = new WheelData { col = col, front = i < 2 };
			Obj("wheelmesh" + i).AddComponent<wheelalign>().corresponding = col;
		}

		// Scripts last.
		GameObject scripts = Obj("LevelScripts");
		multitouch mt = scripts.AddComponent<multitouch>();
		mt.GDrivee = drive;
		mt.Gbrake = brake;
		wheel.AddComponent<steerworking>().wheelTexture = new Texture2D(256, 256);
		changetexture ct = gearset.gameObject.AddComponent<changetexture>();
		ct.gear = gear;
		ct.gearset = gearset;
		pause.AddComponent<pausescreen>();
		moveto mv = waiting.AddComponent<moveto>();
		mv.destination = dest1;
		mv.Child1 = c1;
		mv.Child2 = c2;
		mv.speed = 25;
		movetodrop md = leaving.AddComponent<movetodrop>();
		md.Bus = truck;
		md.speed = 25;
		JControlledCar car = truck.AddComponent<JControlledCar>();
		car.wheels = wheels;
		car.camsymbol = new Texture2D(64, 64);
		car.startBtn = new Texture2D(64, 64);
		truck.AddComponent<moveCarNow>();
		newsmoothfollow follow = cam.AddComponent<newsmoothfollow>();
		follow.camview1 = new Vector3(200, 420, -60);
		follow.relCameraPos = new Vector3(0, 20, -25);
	}

	// ---- Store ----

	public static void StoreScene()
	{
		MainCamera();
		Gui("BG", 0, 0, 0, 1280, 720);
		Gui("frame", 0.15f, 0.05f, 1, 853, 655);
		Gui("innerbox", 0.12f, -0.5f, 1, 948, 655);
		Gui("completetext", 0.2f, -0.5f, 1, 731, 360);
		Gui("lvltext", 0.38f, 0.82f, 2, 256, 64);
		Gui("title", 0.38f, 0.9f, 2, 320, 72);
		Gui("leveltext", 0.44f, 1.1f, 2, 142, 38);
		Gui("facebook", 0.15f, -0.2f, 2, 256, 90);
		Gui("lBorad", 0.01f, -0.3f, 2, 98, 171);
		Gui("google", 0.632f, -0.2f, 2, 256, 107);
		Gui("Achievements", 0.1f, -0.3f, 2, 98, 171);
		Gui("Noads", 0.11f, -0.3f, 3, 256, 128);
		Gui("noads", 0.11f, 0.6f, 3, 128, 64);
		Gui("trucks", 0.38f, -0.3f, 3, 256, 128);
		Gui("lock1", 0.17f, -0.3f, 4, 64, 64);
		Gui("lock2", 0.44f, -0.3f, 4, 64, 64);
		Gui("lock3", 0.73f, -0.3f, 4, 64, 64);
		Gui("mgames", 0.55f, 0.1f, 3, 128, 128);
		GameObject home = Button("home", 0.22f, 0.1f, 5, 128, 128);
		GameObject levels = Button("levels", 0.66f, 0.34f, 5, 256, 128);
		GameObject buses = Button("Buses", 0.05f, 0.55f, 5, 180, 72);
		GameObject all = Button("All", 0.25f, 0.55f, 5, 180, 72);
		GameObject noAds = Button("No Ads", 0.45f, 0.55f, 5, 180, 72);
		Button("Restore", 0.65f, 0.55f, 5, 180, 72);
		Button("more", 0.85f, 0.1f, 5, 128, 128);

		GameObject scripts = Obj("StoreScripts");
		scripts.AddComponent<Store>();
		StoreAnim anim = scripts.AddComponent<StoreAnim>();
		anim.StoreTitle = GameObject.Find("title");
		anim.buses = buses;
		anim.levels = levels;
		anim.all = all;
		anim.StoreHome = home;
		anim.Noads = noAds;
	}

	// ---- levelcomplete / levelfail ----

	public static void LevelComplete()
	{
		MainCamera();
		Gui("BG", 0, 0, 0, 1280, 720);
		Gui("next", 0.6f, 0.2f, 5, 256, 128);
		Button("home", 0.2f, 0.2f, 5, 128, 128);
		Obj("LevelcompleteScripts").AddComponent<Levelcomplete>();
	}

	public static void LevelFail()
	{
		MainCamera();
		Gui("BG", 0, 0, 0, 1280, 720);
		Button("home", 0.45f, 0.2f, 5, 128, 128);
	}
}

// Stands for the settings scene's button event: a click on the mute button calls mute_sprite.ChangeTheDamnSprite.
public class MuteButton : MonoBehaviour
{
	void OnMouseDown() { mute_sprite.mee.ChangeTheDamnSprite(); }
}
