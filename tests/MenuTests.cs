/*
 * Tests for the menu, settings, loading, splash, store, ads and game services scenes, plus the
 * static Ui helper. Each test starts a scene with Play.Start, sometimes with a setup callback that
 * sets the screen resolution or PlayerPrefs first, then advances time and clicks through Play.Do.
 * It checks the loaded scene name, GUITexture sizes and positions, PlayerPrefs values and the text
 * collected in Play.Output. Static fields such as Loading.levelName, GSConfig.isSignG and
 * Advertisement.isInitialized are set at the start of the tests that read them, because they
 * persist between tests.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// Small helpers for the menu, selection and store tests.
static class Ui
{
	public static GUITexture G(string name) { return Play.Find(name).GetComponent<GUITexture>(); }

	public static object Call(object o, string method, params object[] args)
	{
		// Public and non-public instance methods are both searched, so private event handlers can
		// be called. An overloaded name throws AmbiguousMatchException.
		return o.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(o, args);
	}

	public static int Count(string text, string part)
	{
		int n = 0;
		// Each search restarts one character past the last match, so overlapping matches count:
		// "aa" occurs twice in "aaa".
		for (int i = text.IndexOf(part); i >= 0; i = text.IndexOf(part, i + 1))
			n++;
		return n;
	}

	public static void At(GameObject go, float x, float y)
	{
		// Only x and y are compared, each rounded to 3 decimal places; z is ignored.
		Assert.Equal(x, go.transform.position.x, 3);
		Assert.Equal(y, go.transform.position.y, 3);
	}

	public static void Size(GUITexture t, float w, float h)
	{
		// Only width and height are compared, to 2 decimal places; the inset's x and y are
		// ignored.
		Assert.Equal(w, t.pixelInset.width, 2);
		Assert.Equal(h, t.pixelInset.height, 2);
	}
}

public class MenuTests
{
	[Fact]
	public void MenuOpens_SizesGuiTweensAndWritesMissingDefaults()
	{
		// The resolution and the Score of 42 are set before the menu starts, so the test can check
		// that existing prefs are kept and only missing ones get defaults.
		Play.Start("Menu", () => { Screen.SetResolution(1920, 1080, true); PlayerPrefs.SetInt(GameEnums.Score, 42); });
		Play.Do("wait 0.02");
		Ui.Size(Ui.G("MenuBg"), 1920, 1080);
		Ui.Size(Ui.G("Title"), 768, 192);
		Ui.Size(Ui.G("PlayBtn"), 384, 192);
		Ui.Size(Ui.G("Google"), 192, 96);
		Assert.Equal(1, PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs));
		Assert.Equal(42, PlayerPrefs.GetInt(GameEnums.Score));
		foreach (string k in new[] { GameEnums.Truck2unlocked, GameEnums.Truck3unlocked, GameEnums.Truck4unlocked, GameEnums.Truck5unlocked, GameEnums.NoAdsDone })
			Assert.Equal("false", PlayerPrefs.GetString(k));
		Play.Do("wait 3.5");
		Ui.At(Play.Find("Title"), 0.02f, 0.05f);
		Ui.At(Play.Find("threeDText"), 0.53f, 0.77f);
		Ui.At(Play.Find("Achivements"), 0.014f, 0.027f);
	}

	[Fact]
	public void Menu_ReturnFromLevel_ClearsLevelFlags()
	{
		// Both flags are set before the menu loads, so the asserts prove the menu clears them.
		JControlledCar.started = true;
		Levelcomplete.cameFromLevelCompeter = true;
		Play.Start("Menu");
		Play.Do("wait 0.02");
		Assert.False(JControlledCar.started);
		Assert.False(Levelcomplete.cameFromLevelCompeter);
	}

	[Fact]
	public void MenuButtons_LoadLoadingAndSettings()
	{
		// Cleared first, so the assertion at 719 proves that PlayBtn set it.
		Loading.levelName = "";
		Play.Start("Menu");
		Play.Do("wait 0.5", "click PlayBtn");
		Assert.Equal("TruckSelection", Loading.levelName);
		Assert.Equal("Loading", Application.loadedLevelName);
		Play.Start("Menu");
		Play.Do("wait 2.5", "click SettingsBtn");
		Assert.Equal("settingsnew", Application.loadedLevelName);
	}

	[Fact]
	public void MenuAnim_ButtonsSlideInAndAdShown()
	{
		Play.Start("Menu");
		Play.Do("wait 0.02");
		// On the first frame the buttons sit off screen, at -10 or 10 on their sliding axis. By 2
		// s they have reached their final positions.
		Assert.Equal(-10, Play.Find("start").transform.position.y);
		Assert.Equal(10, Play.Find("settings").transform.position.x);
		Assert.Equal(-10, Play.Find("more").transform.position.x);
		Play.Do("wait 2");
		Ui.At(Play.Find("start"), 0.42f, 0.45f);
		Ui.At(Play.Find("settings"), 0.05f, 0.45f);
		Ui.At(Play.Find("more"), 0.8f, 0.45f);
		Assert.Equal(1, Ui.Count(Play.Output, "ad shown"));
	}

	static string ClickIn(string scene, string button)
	{
		Play.Start(scene);
		// The 2.5 s wait lets the slide-in tweens finish before clicking, since the anim test
		// already sees them in place after 2 s.
		Play.Do("wait 2.5", "click " + button);
		return Application.loadedLevelName;
	}

	[Fact]
	public void ButtonsRoutedByName()
	{
		Play.Start("Menu");
		Play.Do("wait 0.02");
		// Captured after the menu's first frame, so it holds what the menu logged at start,
		// including the SKU info checked at 766.
		string inventory = Play.Output;
		Assert.Equal("settingsnew", ClickIn("Menu", "settings"));
		Assert.Equal("TruckSelection", ClickIn("Menu", "start"));
		ClickIn("Menu", "more");
		Assert.Contains("OpenURL: market://search?q=pub:YOUR_PUBLISHER_NAME", Play.Output);
		Assert.Equal("Menu", ClickIn("levelfail", "home"));
		Assert.Equal("Menu", ClickIn("levelcomplete", "home"));
		Assert.Equal("Menu", ClickIn("Store", "home"));
		// Each store button is paired with its SKU suffix. A click stays in Store and logs a
		// purchase request for that SKU.
		foreach (var b in new[] { ("Buses", "unlockallbuses"), ("levels", "unlocklevels"), ("All", "unlockbusesandleveles"), ("No Ads", "noads") })
		{
			string sku = "com.high.school.bus.simulator." + b.Item2;
			Assert.Equal("Store", ClickIn("Store", b.Item1));
			Assert.Contains("purchase asked: " + sku, Play.Output);
			Assert.Contains("GoogleSkuInfo " + sku, inventory);
		}
		ClickIn("Store", "Restore");
		Assert.Contains("Restore Btn clicked", Play.Output);
	}

	[Fact]
	public void Loading_WheelTurnsThenNamedSceneLoads()
	{
		Play.Start("Menu");
		Play.Do("click PlayBtn");
		Loading l = Play.Find("Loading").GetComponent<Loading>();
		FieldInfo angle = typeof(Loading).GetField("angle", BindingFlags.Instance | BindingFlags.NonPublic);
		float a = (float)angle.GetValue(l);
		Play.Do("wait 0.5");
		// 50 degrees in 0.5 s means the wheel turns at 100 degrees per second. The scene switches
		// between 0.9 s and 1.1 s.
		Assert.Equal(a + 50, (float)angle.GetValue(l), 1);
		Play.Do("wait 0.4");
		Assert.Equal("Loading", Application.loadedLevelName);
		Play.Do("wait 0.2");
		Assert.Equal("TruckSelection", Application.loadedLevelName);
	}

	[Fact]
	public void Splash_StretchedThenGoneInMenu()
	{
		Play.Start("Menu", () => Screen.SetResolution(1920, 1080, true));
		GUITexture splash = Ui.G("SplasLoading");
		Play.Do("wait 0.02");
		// On the first frame the splash is stretched to the full 1920 x 1080, then it is expected
		// to be gone.
		Ui.Size(splash, 1920, 1080);
		Assert.Null(Play.Find("SplasLoading"));
	}

	[Fact]
	public void Settings_SizedTweenedAndHomeGoesToMenu()
	{
		Play.Start("Menu", () => Screen.SetResolution(1920, 1080, true));
		Play.Do("wait 2.5", "click SettingsBtn", "wait 2.5");
		Assert.Equal("settingsnew", Application.loadedLevelName);
		Ui.Size(Ui.G("frame"), 1600, 900);
		Ui.Size(Ui.G("settingsTitle"), 576, 144);
		Ui.Size(Ui.G("home"), 192, 192);
		Ui.At(Play.Find("settingsTitle"), 0.32f, 0.73f);
		Ui.At(Play.Find("mute"), 0.365f, 0.15f);
		Play.Do("click home");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void Mute_SpriteFlipsSavedAndVolumeFollows()
	{
		// With "true" saved, the settings scene starts muted and shows sprite2. The click stores
		// "false" and shows sprite1.
		Play.Start("settingsnew", () => PlayerPrefs.SetString("muteonabt", "true"));
		Play.Do("wait 0.1");
		mute_sprite m = Play.Find("muteSprite").GetComponent<mute_sprite>();
		Assert.Equal(0, AudioListener.volume);
		Assert.Same(m.sprite2, m.spriteRenderer.sprite);
		Play.Do("wait 2", "click mute");
		Assert.Equal("false", PlayerPrefs.GetString("muteonabt"));
		Assert.Same(m.sprite1, m.spriteRenderer.sprite);
		Play.Do("click home", "wait 2.5", "click SettingsBtn", "wait 0.1");
		Assert.Equal(1, AudioListener.volume);
		// The pause screen still mutes, and close restores volume 1 because the saved setting is
		// now "false".
		Play.Start("LEVEL2");
		Play.Do("wait 0.1", "click start", "click pause");
		Assert.Equal(0, AudioListener.volume);
		Play.Do("click close");
		Assert.Equal(1, AudioListener.volume);
	}

	[Fact]
	public void AdsStart_InitializedOnceWithAndroidId()
	{
		// Reset so this test sees initialization logged. The menu loads twice, yet the line must
		// appear only once.
		typeof(Advertisement).GetProperty("isInitialized").SetValue(null, false);
		Play.Start("Menu");
		Play.Do("wait 0.1", "click SettingsBtn", "wait 0.1", "click home", "wait 0.1");
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.Equal(1, Ui.Count(Play.Output, "ads initialized: YOUR_ANDROID_GAME_ID"));
	}

	[Fact]
	public void GameServices_SignInSetsFlagAndAchievementsCheckRuns()
	{
		GSConfig.isSignG = false;
		Play.Start("Menu", () => PlayerPrefs.SetInt(GameEnums.TotalUnlockedLevs, 4));
		Play.Do("wait 0.1");
		// Calls the private handler through Ui.Call. checkAchievments then runs with 4 unlocked
		// levels, and Output must contain no "Exception".
		Ui.Call(Play.Find("MenuScripts").GetComponent<GSConfig>(), "authenticationSucceededEvent", "player");
		Assert.True(GSConfig.isSignG);
		GSConfig.checkAchievments();
		Assert.DoesNotContain("Exception", Play.Output);
	}
}
