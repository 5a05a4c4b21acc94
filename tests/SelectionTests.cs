/*
 * Drives the bus pickers and level selectors from clicks and waits through to the scene and static
 * values they leave behind. TruckSelection and world1 load as scenes, with saved prefs written in
 * Play.Start's callback before the load. A second picker and a paged level selector are built in
 * code through Build, so their fields are in place when the scene loads. Statics such as
 * clickCount, selectedbike, cameFromLevelCompeter and Loading.levelName survive scene loads and
 * tests, so each test resets what it reads.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class SelectionTests
{
	/// <summary>
	/// Looks up the object's world x fresh each time, since every scene load makes new objects.
	/// </summary>
	static float X(string name) { return Play.Find(name).transform.position.x; }

	[Fact]
	public void BusPicker_PagesRowAndRoutesButtons()
	{
		SelectCar.clickCount = 0;
		Play.Start("TruckSelection");
		// Each page moves the Bikes row by -30, and clickCount counts the pages: nxt, nxt, prev
		// leaves x at -30 and the count at 1.
		Play.Do("wait 1.5", "click nxt");
		Assert.Equal(-30, X("Bikes"));
		Play.Do("click nxt");
		Assert.Equal(-60, X("Bikes"));
		Play.Do("click prev");
		Assert.Equal(-30, X("Bikes"));
		Assert.Equal(1, SelectCar.clickCount);
		// The point 1155,390 also pages forward and stops at count 4 (x -120); the run to i = 5
		// shows that a further click is ignored.
		for (int i = 2; i <= 5; i++)
		{
			Play.Do("click 1155 390");
			Assert.Equal(Math.Min(i, 4), SelectCar.clickCount);
			Assert.Equal(-30 * Math.Min(i, 4), X("Bikes"));
		}
		// Clicking 140,390 pages back down to 0, and a further click keeps it at 0.
		for (int i = 3; i >= -1; i--)
		{
			Play.Do("click 140 390");
			Assert.Equal(Math.Max(i, 0), SelectCar.clickCount);
			Assert.Equal(-30 * Math.Max(i, 0), X("Bikes"));
		}
		Play.Do("click home");
		Assert.Equal("Menu", Application.loadedLevelName);
		Play.Start("TruckSelection");
		// Play goes through Loading, with world1 as the level to load next.
		Play.Do("wait 1.5", "click PlayBtn");
		Assert.Equal("Loading", Application.loadedLevelName);
		Assert.Equal("world1", Loading.levelName);
		Play.Start("TruckSelection");
		Play.Do("wait 1.5", "click help");
		Assert.Equal("Store", Application.loadedLevelName);
	}

	static void Build(string scene, Action build, int levels = 1)
	{
		// The unlocked-level count is saved inside the builder, after Play.Scene's reset and
		// before the scene's scripts wake.
		Play.Scene(scene, () => { PlayerPrefs.SetInt(GameEnums.TotalUnlockedLevs, levels); build(); });
	}

	[Fact]
	public void SecondBusPicker_PagesRowBy50()
	{
		SelectCar1.clickCount = 0;
		Build("Picker", () =>
		{
			Scenes.MainCamera();
			Scenes.Gui("BG", 0, 0, 0, 1280, 720);
			Scenes.Gui("title", 0.35f, 0.85f, 2, 384, 96);
			Scenes.Gui("home", 0.9f, 0.05f, 2, 128, 128);
			GameObject bikes = Scenes.Obj("Bikes");
			Scenes.Box("nxt", 1000, 450, 0, 60, 60, 10);
			Scenes.Box("prev", 280, 450, 0, 60, 60, 10);
			Scenes.Obj("PickerScripts").AddComponent<SelectCar1>().Bikes = bikes;
		});
		// This picker slides the Bikes row by 50 per page over time, so each click is followed by
		// a wait.
		Play.Do("wait 0.1", "click nxt", "wait 0.2");
		Assert.Equal(-50, X("Bikes"), 3);
		Play.Do("click nxt", "wait 0.2", "click prev", "wait 0.2");
		Assert.Equal(-50, X("Bikes"), 3);
		// The point 1234,343 pages forward and 74,343 pages back, like nxt and prev.
		Play.Do("click 1234 343", "wait 0.6");
		Assert.Equal(-100, X("Bikes"), 3);
		Assert.Equal(2, SelectCar1.clickCount);
		Play.Do("click 74 343", "wait 0.6");
		Assert.Equal(-50, X("Bikes"), 3);
		// A second prev while the row still slides lands on a step all the same.
		Play.Do("click 1234 343", "wait 0.6", "click 1234 343", "wait 0.6", "click 74 343", "click 74 343", "wait 0.6");
		Assert.Equal(-50, X("Bikes"), 3);
		// The quick double prev must also log no exception.
		Assert.DoesNotContain("Exception", Play.Output);
	}

	// Pages the bus picker, waits for the shown bus to slide in and clicks it.
	static string Pick(int levels, int page, string bought = null)
	{
		// All three statics are cleared, so the returned value can only come from this pick.
		SelectCar.clickCount = 0;
		selectedBikeData.selectedbike = null;
		Levelcomplete.cameFromLevelCompeter = false;
		Play.Start("TruckSelection", () =>
		{
			PlayerPrefs.SetInt(GameEnums.TotalUnlockedLevs, levels);
			if (bought != null) PlayerPrefs.SetString(bought, "true");
		});
		Play.Do("wait 0.1");
		for (int i = 0; i < page; i++)
			Play.Do("click nxt");
		// Four seconds let the paged bus finish sliding in before the click at 37,360 selects it;
		// null means nothing was chosen.
		Play.Do("wait 4", "click 37 360");
		return selectedBikeData.selectedbike;
	}

	[Fact]
	public void BusChoice_FollowsPageAndGoesOn()
	{
		Assert.Equal("truck1", Pick(1, 0));
		Assert.Equal("Loading", Application.loadedLevelName);
		Assert.Equal("world1", Loading.levelName);
		SelectCar.clickCount = 0;
		Play.Start("TruckSelection");
		Play.Do("click nxt", "wait 4");
		// After one page, the newly shown truck2 rests between x 30 and 50, and truck1 has moved
		// on to between 65 and 80.
		Assert.InRange(X("truck2"), 30, 50);
		Assert.InRange(X("truck1"), 65, 80);
		// Coming from a completed level, choosing a bus goes straight to LEVEL plus nextlevel
		// instead of through Loading.
		Levelcomplete.cameFromLevelCompeter = true;
		Levelcomplete.nextlevel = 3;
		Play.Do("click 37 360");
		Assert.Equal("truck2", selectedBikeData.selectedbike);
		Assert.Equal("LEVEL3", Application.loadedLevelName);
		Play.Start("TruckSelection");
		Play.Do("wait 0.1", "click fbshare");
		// The share click is logged as an OpenURL line, and after 3.1 s the share button is gone.
		Assert.Contains("OpenURL: market://details?id=com.example.busgame", Play.Output);
		Play.Do("wait 3.1");
		Assert.Null(Play.Find("fbshare"));
	}

	// Trucks 3/4/5 need more than 3/5/7 unlocked levels or the bought flag; a locked bus clicked does nothing.
	[Fact]
	public void BusLocks_Trucks345_UnlockPast3_5_7LevelsOrBought()
	{
		// Each tuple holds the highest level count that still leaves the truck locked, the page
		// that shows it, and the bought flag that unlocks it anyway. Page p shows truck p+1.
		var trucks = new[] { (3, 2, GameEnums.Truck3unlocked), (5, 3, GameEnums.Truck4unlocked), (7, 4, GameEnums.Truck5unlocked) };
		foreach (var (levels, page, key) in trucks)
		{
			string name = "truck" + (page + 1);
			// While locked, nothing is selected and the picker scene stays.
			Assert.Null(Pick(levels, page));
			Assert.Equal("TruckSelection", Application.loadedLevelName);
			Assert.Equal(name, Pick(levels + 1, page));
			Assert.Equal(name, Pick(1, page, key));
		}
		foreach (int levels in new[] { 3, 4, 5, 6, 7, 8 })
		{
			Play.Start("TruckSelection", () => PlayerPrefs.SetInt(GameEnums.TotalUnlockedLevs, levels));
			Play.Do("wait 0.02");
			// The icons lock3, lock4 and lock5 exist only while the count is at most 3, 5 and 7
			// respectively.
			Assert.Equal(new[] { levels <= 3, levels <= 5, levels <= 7 }, new[] { "lock3", "lock4", "lock5" }.Select(n => Play.Find(n) != null));
		}
		Play.Start("TruckSelection", () => PlayerPrefs.SetString(GameEnums.Truck2unlocked, "true"));
		Play.Do("wait 0.02");
		// With truck 2 bought, no fbshare object is left after a frame.
		Assert.Null(Play.Find("fbshare"));
	}

	[Fact]
	public void LevelChoice_UnlockedShownAndLoads()
	{
		Levelselection.cameFromLevelCompeter = false;
		Play.Start("world1", () => PlayerPrefs.SetInt(GameEnums.TotalUnlockedLevs, 3));
		Play.Do("wait 0.02");
		// Levels up to the saved count show the unlock texture, and those beyond it show lock.
		for (int i = 1; i <= 10; i++)
			Assert.Equal(i <= 3 ? "unlock" : "lock", Play.Find("Level" + i).renderer.material.mainTexture.name);
		Play.Do("click Level3");
		Assert.Equal("Loading", Application.loadedLevelName);
		Assert.Equal("LEVEL3", Loading.levelName);
	}

	[Fact]
	public void Levels_LockedLevelClickedDoesNothing_AllTenAtTen()
	{
		Levelselection.cameFromLevelCompeter = false;
		// Blanked first, so the check below shows that clicks on locked levels wrote no level
		// name.
		Loading.levelName = "";
		Play.Start("world1", () => PlayerPrefs.SetInt(GameEnums.TotalUnlockedLevs, 3));
		Play.Do("wait 0.02", "click Level4", "click Level10");
		Assert.Equal("world1", Application.loadedLevelName);
		Assert.Equal("lock", Play.Find("Level4").renderer.material.mainTexture.name);
		Assert.Equal("", Loading.levelName);
		Play.Start("world1", () => PlayerPrefs.SetInt(GameEnums.TotalUnlockedLevs, 10));
		Play.Do("wait 0.02");
		Assert.Equal("unlock", Play.Find("Level10").renderer.material.mainTexture.name);
		Play.Do("click Level10");
		Assert.Equal("LEVEL10", Loading.levelName);
	}

	static LEVELSELECTION Paged(int levels)
	{
		LEVELSELECTION s = null;
		Build("Paged", () =>
		{
			Scenes.MainCamera();
			// Index 0 holds the title, 1 to 10 the levels, 11 to 20 their locks, and 21 to 23 the
			// left, right and back buttons.
			GUITexture[] g = new GUITexture[24];
			for (int i = 1; i <= 10; i++)
			{
				g[i] = Scenes.Gui("level" + i, 0.5f, 0.3f, 1, 230, 270);
				g[i + 10] = Scenes.Gui("lock" + i, 0.5f, 0.3f, 2, 230, 270);
			}
			g[21] = Scenes.Gui("left", 0.02f, 0.45f, 3, 107, 95);
			g[22] = Scenes.Gui("right", 0.9f, 0.45f, 3, 107, 95);
			g[23] = Scenes.Gui("back", 0.02f, 0.85f, 3, 107, 95);
			g[0] = Scenes.Gui("title", 0.35f, 0.85f, 3, 290, 50);
			s = Scenes.Obj("LevelScripts").AddComponent<LEVELSELECTION>();
			s.title = g[0]; s.leftarrow = g[21]; s.rightarrow = g[22]; s.Back_Btn = g[23];
			for (int i = 1; i <= 10; i++)
			{
				// The fields are found by name, so level1 to level10 and lock1 to lock10 must each
				// exist as a public field of LEVELSELECTION.
				typeof(LEVELSELECTION).GetField("level" + i).SetValue(s, g[i]);
				typeof(LEVELSELECTION).GetField("lock" + i).SetValue(s, g[i + 10]);
			}
		}, levels);
		return s;
	}

	[Fact]
	public void PagedLevelChoice_ArrowsStopAtEnds()
	{
		LEVELSELECTION s = Paged(5);
		Play.Do("wait 0.5");
		// With 5 unlocked, the locks of levels 6 to 10 are active, and those of 1 to 5 are
		// inactive or absent.
		for (int i = 1; i <= 10; i++)
			Assert.Equal(i > 5, s.GetType().GetField("lock" + i).GetValue(s) is GUITexture t && t.gameObject.activeSelf);
		Play.Do("click 75 368");
		for (int i = 0; i < 4; i++) Play.Do("click 1202 368");
		for (int i = 0; i < 4; i++) Play.Do("click 75 368");
		// Only output lines holding a single digit are kept, and they trace the page. The trace
		// holds at 1 and at 4 when an arrow would pass an end.
		int[] pages = Play.Output.Split('\n').Select(l => l.Trim()).Where(l => l.Length == 1 && char.IsDigit(l[0])).Select(int.Parse).ToArray();
		Assert.Equal(new[] { 1, 1, 2, 3, 4, 4, 3, 2, 1, 1 }, pages);
		// Back from page 3 to page 2, the locks of levels 7-9 leave the screen.
		Play.Do("click 1202 368", "click 1202 368", "wait 0.5", "click 75 368", "wait 0.5");
		Ui.At(s.lock7.gameObject, -2, 0.3f);
		Ui.At(s.level4.gameObject, 0.15f, 0.3f);
		// A click at 1000,340 leaves the scene as it is, while 300,340 picks level 4 through
		// Loading.
		Play.Do("click 1000 340", "wait 0.1");
		Assert.Equal("Paged", Application.loadedLevelName);
		Play.Do("click 300 340");
		Assert.Equal("LEVEL4", Loading.levelName);
		Assert.Equal("Loading", Application.loadedLevelName);
		Paged(1);
		// The point 75,656 is the back button, which returns to Menu.
		Play.Do("wait 0.5", "click 75 656");
		Assert.Equal("Menu", Application.loadedLevelName);
	}
}
