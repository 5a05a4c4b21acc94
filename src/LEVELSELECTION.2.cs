/*
 * Drives a paged level-select screen built from GUITexture tiles. Ten level tiles, each with a
 * matching lock overlay, are shown three per page across four pages, and page 4 holds only level
 * 10. Start sizes every texture to the current screen, tweens the first page into place and hides
 * the locks of levels already unlocked according to the count saved in PlayerPrefs. Update turns
 * mouse presses on the arrows into page changes, and presses on the back button or a level tile
 * into scene loads. currentIndex holds the page, and loadIndex gates CheckIndex so a layout is
 * applied only after the flag has been cleared to false.
 */
using System;
using UnityEngine;

public class LEVELSELECTION : MonoBehaviour
{
	/// <summary>
	/// Every method dereferences these texture fields directly, so all of them must be assigned
	/// before Start runs.
	/// </summary>
	public GUITexture leftarrow;
	public GUITexture rightarrow;
	public GUITexture Back_Btn;
	public GUITexture title;
	/// <summary>
	/// Level tiles, moved between three on-screen slots and off-screen positions by CheckIndex.
	/// </summary>
	public GUITexture level1;
	public GUITexture level2;
	public GUITexture level3;
	public GUITexture level4;
	public GUITexture level5;
	public GUITexture level6;
	public GUITexture level7;
	public GUITexture level8;
	public GUITexture level9;
	public GUITexture level10;
	/// <summary>
	/// Lock overlays get the same size and the same tween targets as their level tiles, so a
	/// visible lock sits over its tile.
	/// </summary>
	public GUITexture lock1;
	public GUITexture lock2;
	public GUITexture lock3;
	public GUITexture lock4;
	public GUITexture lock5;
	public GUITexture lock6;
	public GUITexture lock7;
	public GUITexture lock8;
	public GUITexture lock9;
	public GUITexture lock10;
	/// <summary>
	/// CheckIndex does nothing while this is true, so callers must set it to false before asking
	/// for a new layout.
	/// </summary>
	private bool loadIndex = false;
	/// <summary>
	/// Current page, kept in the range 1 to 4 by the arrow handlers in Update.
	/// </summary>
	private int currentIndex;
	/// <summary>
	/// Restored to an arrow when the mouse is released over it.
	/// </summary>
	Color defaultColor = new Color(0.5f, 0.5f, 0.5f, 0.5f);
	/// <summary>
	/// Darker tint applied to a pressed arrow or back button.
	/// </summary>
	Color clickColor = new Color(0.15f, 0.15f, 0.15f, 0.416f);
	/// <summary>
	/// Design resolution that the pixel sizes in Sizers refer to. These are floats so the ratios in
	/// GuiTextureSizer are not truncated by integer division.
	/// </summary>
	float buildTexPageWidth = 1366;
	float buildTexPageHeight = 768;
	/// <summary>
	/// Order matters: the page is set before the layout, and the locks are hidden only after every
	/// texture has been sized.
	/// </summary>
	private void Start()
	{
		currentIndex = 1;
		// Lays out page 1 and leaves loadIndex true.
		CheckIndex();
		Debug.Log(currentIndex);
		// Sizers ends with its own CheckIndex call, which returns at once here because loadIndex
		// is already true.
		Sizers();
		checkLocks();
	}
	/// <summary>
	/// Tiles and locks use 230x270, the arrows and back button use 107x95, and the title uses
	/// 290x50, all in design pixels.
	/// </summary>
	private void Sizers()
	{
		GuiTextureSizer(level1, 230, 270);
		GuiTextureSizer(level2, 230, 270);
		GuiTextureSizer(level3, 230, 270);
		GuiTextureSizer(level4, 230, 270);
		GuiTextureSizer(level5, 230, 270);
		GuiTextureSizer(level6, 230, 270);
		GuiTextureSizer(level7, 230, 270);
		GuiTextureSizer(level8, 230, 270);
		GuiTextureSizer(level9, 230, 270);
		GuiTextureSizer(level10, 230, 270);
		GuiTextureSizer(lock1, 230, 270);
		GuiTextureSizer(lock2, 230, 270);
		GuiTextureSizer(lock3, 230, 270);
		GuiTextureSizer(lock4, 230, 270);
		GuiTextureSizer(lock5, 230, 270);
		GuiTextureSizer(lock6, 230, 270);
		GuiTextureSizer(lock7, 230, 270);
		GuiTextureSizer(lock8, 230, 270);
		GuiTextureSizer(lock9, 230, 270);
		GuiTextureSizer(lock10, 230, 270);
		GuiTextureSizer(leftarrow, 107, 95);
		GuiTextureSizer(rightarrow, 107, 95);
		GuiTextureSizer(Back_Btn, 107, 95);
		GuiTextureSizer(title, 290, 50);
		// Has no effect whenever loadIndex is true, as it is after Start's first call.
		CheckIndex();
	}
	/// <summary>
	/// Applies the layout for currentIndex by tweening the tiles and locks of that page into slots
	/// and everything else off screen, then sets loadIndex. An index outside 1 to 4 matches no
	/// case, but loadIndex still becomes true.
	/// </summary>
	private void CheckIndex()
	{
		if (loadIndex == false)
		{
			switch (currentIndex)
			{
				// Page 1 shows levels 1 to 3.
				case 1:
					// The x values .15, .425 and .7 are viewport fractions, so the three slots sit
					// 0.275 apart, with y fixed at .3.
					iTween.MoveTo(level1.gameObject, iTween.Hash("x", .15, "y", .3f, "time", .2, "delay", .1, "easetype", "easeOutQuint"));
					iTween.MoveTo(level2.gameObject, iTween.Hash("x", .425f, "y", .3f, "time", .2, "delay", .1, "easetype", "easeOutQuint"));
					iTween.MoveTo(level3.gameObject, iTween.Hash("x", .7, "y", .3f, "time", .2, "delay", .1, "easetype", "easeOutQuint"));
					// With islocal set, off-page tiles go to local x -2, well outside the 0 to 1
					// viewport range. level10 is tweened without islocal.
					iTween.MoveTo(level4.gameObject, iTween.Hash("x", -2, "y", .3f, "time", .2, "delay", 0, "islocal", true, "easetype", "easeOutQuint"));
					iTween.MoveTo(level5.gameObject, iTween.Hash("x", -2f, "y", .3f, "time", .2, "delay", 0, "islocal", true, "easetype", "easeOutQuint"));
					iTween.MoveTo(level6.gameObject, iTween.Hash("x", -2f, "y", .3f, "time", .2, "delay", 0, "islocal", true, "easetype", "easeOutQuint"));
					iTween.MoveTo(level7.gameObject, iTween.Hash("x", -2, "y", .3f, "time", .2, "delay", 0, "islocal", true, "easetype", "easeOutQuint"));
					iTween.MoveTo(level8.gameObject, iTween.Hash("x", -2f, "y", .3f, "time", .2, "delay", 0, "islocal", true, "easetype", "easeOutQuint"));
					iTween.MoveTo(level9.gameObject, iTween.Hash("x", -2f, "y", .3f, "time", .2, "delay", 0, "islocal", true, "easetype", "easeOutQuint"));
					iTween.MoveTo(level10.gameObject, iTween.Hash("x", -2, "y", .3f, "time", .2, "delay", .2, "easetype", "easeOutQuint"));
					// There is no page before the first, so the left arrow is hidden.
					leftarrow.gameObject.SetActive(false);
					// MovementControl loads level 1 without checking the unlock count, so its lock
					// is moved away and deactivated.
					iTween.MoveTo(lock1.gameObject, iTween.Hash("x", -2, "y", .3f, "time", .2, "delay", .1, "easetype", "easeOutQuint"));
					lock1.gameObject.SetActive(false);
					iTween.MoveTo(lock2.gameObject, iTween.Hash("x", .425f, "y", .3f, "time", .2, "delay", .1, "easetype", "easeOutQuint"));
					iTween.MoveTo(lock3.gameObject, iTween.Hash("x", .7, "y", .3f, "time", .2, "delay", .1, "easetype", "easeOutQuint"));
					iTween.MoveTo(lock4.gameObject, iTween.Hash("x", -2, "y", .3f, "time", .2, "delay", 0, "islocal", true, "easetype", "easeOutQuint"));
					iTween.MoveTo(lock5.gameObject, iTween.Hash("x", -2f, "y", .3f, "time", .2, "delay", 0, "islocal", true, "easetype", "easeOutQuint"));
					iTween.MoveTo(lock6.gameObject, iTween.Hash("x", -2f, "y", .3f, "time", .2, "delay", 0, "islocal", true, "easetype", "easeOutQuint"));
					iTween.MoveTo(lock7.gameObject, iTween.Hash("x", -2, "y", .3f, "time", .2, "delay", 0, "islocal", true, "easetype", "easeOutQuint"));
					iTween.MoveTo(lock8.gameObject, iTween.Hash("x", -2f, "y", .3f, "time", .2, "delay", 0, "islocal", true, "easetype", "easeOutQuint"));
					iTween.MoveTo(lock9.gameObject, iTween.Hash("x", -2f, "y", .3f, "time", .2, "delay", 0, "islocal", true, "easetype", "easeOutQuint"));
					iTween.MoveTo(lock10.gameObject, iTween.Hash("x", -2, "y", .3f, "time", .2, "delay", .2, "easetype", "easeOutQuint"));
					break;
				// Page 2 shows levels 4 to 6. Levels 1 to 3 leave to the right at x 2, and levels
				// 7 to 9 are also sent right and then deactivated at once.
				case 2:
					iTween.MoveTo(level7.gameObject, iTween.Hash("x", 2, "y", .3f, "time", .2, "delay", .2, "islocal", true, "easetype", "easeOutQuint"));
					iTween.MoveTo(level8.gameObject, iTween.Hash("x", 2f, "y", .3f, "time", .2, "delay", .2, "islocal", true, "easetype", "easeOutQuint"));
					iTween.MoveTo(level9.gameObject, iTween.Hash("x", 2, "y", .3f, "time", .2, "delay", .2, "islocal", true, "easetype", "easeOutQuint"));
					level7.gameObject.SetActive(false);
					level8.gameObject.SetActive(false);
					level9.gameObject.SetActive(false);
					print("2nd index");
					iTween.MoveTo(level4.gameObject, iTween.Hash("x", .15, "y", .3f, "time", .2, "delay", .2, "easetype", "easeOutQuint"));
					iTween.MoveTo(level5.gameObject, iTween.Hash("x", .425f, "y", .3f, "time", .2, "delay", .2, "easetype", "easeOutQuint"));
					iTween.MoveTo(level6.gameObject, iTween.Hash("x", .7, "y", .3f, "time", .2, "delay", .2, "easetype", "easeOutQuint"));
					iTween.MoveTo(level1.gameObject, iTween.Hash("x", 2f, "y", .3f, "time", .2, "delay", 0, "islocal", true, "easetype", "easeOutQuint"));
					iTween.MoveTo(level2.gameObject, iTween.Hash("x", 2f, "y", .3f, "time", .2, "delay", 0, "islocal", true, "easetype", "easeOutQuint"));
					iTween.MoveTo(level3.gameObject, iTween.Hash("x", 2f, "y", .3f, "time", .2, "delay", 0, "islocal", true, "easetype", "easeOutQuint"));
					iTween.MoveTo(level10.gameObject, iTween.Hash("x", -2, "y", .3f, "time", .2, "delay", .2, "easetype", "easeOutQuint"));
					// Middle pages show both arrows.
					leftarrow.gameObject.SetActive(true);
					rightarrow.gameObject.SetActive(true);
					iTween.MoveTo(lock4.gameObject, iTween.Hash("x", .15, "y", .3f, "time", .2, "delay", .2, "easetype", "easeOutQuint"));
					iTween.MoveTo(lock5.gameObject, iTween.Hash("x", .425f, "y", .3f, "time", .2, "delay", .2, "easetype", "easeOutQuint"));
					iTween.MoveTo(lock6.gameObject, iTween.Hash("x", .7, "y", .3f, "time", .2, "delay", .2, "easetype", "easeOutQuint"));
					iTween.MoveTo(lock1.gameObject, iTween.Hash("x", -2, "y", .3f, "time", .2, "delay", 0, "islocal", true, "easetype", "easeOutQuint"));
					iTween.MoveTo(lock2.gameObject, iTween.Hash("x", -2f, "y", .3f, "time", .2, "delay", 0, "islocal", true, "easetype", "easeOutQuint"));
					iTween.MoveTo(lock3.gameObject, iTween.Hash("x", -2f, "y", .3f, "time", .2, "delay", 0, "islocal", true, "easetype", "easeOutQuint"));
					iTween.MoveTo(lock7.gameObject, iTween.Hash("x", -2, "y", .3f, "time", .2, "delay", .2, "easetype", "easeOutQuint"));
					iTween.MoveTo(lock8.gameObject, iTween.Hash("x", -2f, "y", .3f, "time", .2, "delay", .2, "easetype", "easeOutQuint"));
					iTween.MoveTo(lock9.gameObject, iTween.Hash("x", -2, "y", .3f, "time", .2, "delay", .2, "easetype", "easeOutQuint"));
					iTween.MoveTo(lock10.gameObject, iTween.Hash("x", -2, "y", .3f, "time", .2, "delay", .2, "easetype", "easeOutQuint"));
					break;
				// Page 3 shows levels 7 to 9. They are reactivated first because page 2
				// deactivated them.
				case 3:
					// Without this, a tile that page 2 deactivated would stay hidden even after
					// its tween arrives.
					level7.gameObject.SetActive(true);
					level8.gameObject.SetActive(true);
					level9.gameObject.SetActive(true);
					iTween.MoveTo(level7.gameObject, iTween.Hash("x", .15, "y", .3f, "time", .2, "delay", .2, "easetype", "easeOutQuint"));
					iTween.MoveTo(level8.gameObject, iTween.Hash("x", .425f, "y", .3f, "time", .2, "delay", .2, "easetype", "easeOutQuint"));
					iTween.MoveTo(level9.gameObject, iTween.Hash("x", .7, "y", .3f, "time", .2, "delay", .2, "easetype", "easeOutQuint"));
					iTween.MoveTo(level1.gameObject, iTween.Hash("x", -2, "y", .3f, "time", .2, "delay", 0, "islocal", true, "easetype", "easeOutQuint"));
					iTween.MoveTo(level2.gameObject, iTween.Hash("x", -2f, "y", .3f, "time", .2, "delay", 0, "islocal", true, "easetype", "easeOutQuint"));
					iTween.MoveTo(level3.gameObject, iTween.Hash("x", -2f, "y", .3f, "time", .2, "delay", 0, "islocal", true, "easetype", "easeOutQuint"));
					iTween.MoveTo(level4.gameObject, iTween.Hash("x", -2, "y", .3f, "time", .2, "delay", 0, "islocal", true, "easetype", "easeOutQuint"));
					iTween.MoveTo(level5.gameObject, iTween.Hash("x", -2f, "y", .3f, "time", .2, "delay", 0, "islocal", true, "easetype", "easeOutQuint"));
					iTween.MoveTo(level6.gameObject, iTween.Hash("x", -2f, "y", .3f, "time", .2, "delay", 0, "islocal", true, "easetype", "easeOutQuint"));
					iTween.MoveTo(level10.gameObject, iTween.Hash("x", -2, "y", .3f, "time", .2, "delay", .2, "easetype", "easeOutQuint"));
					leftarrow.gameObject.SetActive(true);
					rightarrow.gameObject.SetActive(true);
					iTween.MoveTo(lock7.gameObject, iTween.Hash("x", .15, "y", .3f, "time", .2, "delay", .2, "easetype", "easeOutQuint"));
					iTween.MoveTo(lock8.gameObject, iTween.Hash("x", .425f, "y", .3f, "time", .2, "delay", .2, "easetype", "easeOutQuint"));
					iTween.MoveTo(lock9.gameObject, iTween.Hash("x", .7, "y", .3f, "time", .2, "delay", .2, "easetype", "easeOutQuint"));
					iTween.MoveTo(lock1.gameObject, iTween.Hash("x", -2, "y", .3f, "time", .2, "delay", 0, "islocal", true, "easetype", "easeOutQuint"));
					iTween.MoveTo(lock2.gameObject, iTween.Hash("x", -2f, "y", .3f, "time", .2, "delay", 0, "islocal", true, "easetype", "easeOutQuint"));
					iTween.MoveTo(lock3.gameObject, iTween.Hash("x", -2f, "y", .3f, "time", .2, "delay", 0, "islocal", true, "easetype", "easeOutQuint"));
					iTween.MoveTo(lock4.gameObject, iTween.Hash("x", -2, "y", .3f, "time", .2, "delay", 0, "islocal", true, "easetype", "easeOutQuint"));
					iTween.MoveTo(lock5.gameObject, iTween.Hash("x", -2f, "y", .3f, "time", .2, "delay", 0, "islocal", true, "easetype", "easeOutQuint"));
					iTween.MoveTo(lock6.gameObject, iTween.Hash("x", -2f, "y", .3f, "time", .2, "delay", 0, "islocal", true, "easetype", "easeOutQuint"));
					iTween.MoveTo(lock10.gameObject, iTween.Hash("x", -2, "y", .3f, "time", .2, "delay", .2, "easetype", "easeOutQuint"));
					break;
				// Page 4 holds only level 10, centred at x .425.
				case 4:
					iTween.MoveTo(level10.gameObject, iTween.Hash("x", .425, "y", .3f, "time", .2, "delay", .2, "easetype", "easeOutQuint"));
					iTween.MoveTo(level1.gameObject, iTween.Hash("x", -2, "y", .3f, "time", .2, "delay", 0, "islocal", true, "easetype", "easeOutQuint"));
					iTween.MoveTo(level2.gameObject, iTween.Hash("x", -2f, "y", .3f, "time", .2, "delay", 0, "islocal", true, "easetype", "easeOutQuint"));
					iTween.MoveTo(level3.gameObject, iTween.Hash("x", -2f, "y", .3f, "time", .2, "delay", 0, "islocal", true, "easetype", "easeOutQuint"));
					iTween.MoveTo(level4.gameObject, iTween.Hash("x", -2, "y", .3f, "time", .2, "delay", 0, "islocal", true, "easetype", "easeOutQuint"));
					iTween.MoveTo(level5.gameObject, iTween.Hash("x", -2f, "y", .3f, "time", .2, "delay", 0, "islocal", true, "easetype", "easeOutQuint"));
					iTween.MoveTo(level6.gameObject, iTween.Hash("x", -2f, "y", .3f, "time", .2, "delay", 0, "islocal", true, "easetype", "easeOutQuint"));
					iTween.MoveTo(level7.gameObject, iTween.Hash("x", -2, "y", .3f, "time", .2, "delay", 0, "islocal", true, "easetype", "easeOutQuint"));
					iTween.MoveTo(level8.gameObject, iTween.Hash("x", -2f, "y", .3f, "time", .2, "delay", 0, "islocal", true, "easetype", "easeOutQuint"));
					iTween.MoveTo(level9.gameObject, iTween.Hash("x", -2f, "y", .3f, "time", .2, "delay", 0, "islocal", true, "easetype", "easeOutQuint"));
					// The last page hides the right arrow. The left arrow keeps whatever state an
					// earlier page gave it.
					rightarrow.gameObject.SetActive(false);
					iTween.MoveTo(lock10.gameObject, iTween.Hash("x", .425, "y", .3f, "time", .2, "delay", .2, "easetype", "easeOutQuint"));
					iTween.MoveTo(lock1.gameObject, iTween.Hash("x", -2, "y", .3f, "time", .2, "delay", 0, "islocal", true, "easetype", "easeOutQuint"));
					iTween.MoveTo(lock2.gameObject, iTween.Hash("x", -2f, "y", .3f, "time", .2, "delay", 0, "islocal", true, "easetype", "easeOutQuint"));
					iTween.MoveTo(lock3.gameObject, iTween.Hash("x", -2f, "y", .3f, "time", .2, "delay", 0, "islocal", true, "easetype", "easeOutQuint"));
					iTween.MoveTo(lock4.gameObject, iTween.Hash("x", -2, "y", .3f, "time", .2, "delay", 0, "islocal", true, "easetype", "easeOutQuint"));
					iTween.MoveTo(lock5.gameObject, iTween.Hash("x", -2f, "y", .3f, "time", .2, "delay", 0, "islocal", true, "easetype", "easeOutQuint"));
					iTween.MoveTo(lock6.gameObject, iTween.Hash("x", -2f, "y", .3f, "time", .2, "delay", 0, "islocal", true, "easetype", "easeOutQuint"));
					iTween.MoveTo(lock7.gameObject, iTween.Hash("x", -2, "y", .3f, "time", .2, "delay", 0, "islocal", true, "easetype", "easeOutQuint"));
					iTween.MoveTo(lock8.gameObject, iTween.Hash("x", -2f, "y", .3f, "time", .2, "delay", 0, "islocal", true, "easetype", "easeOutQuint"));
					iTween.MoveTo(lock9.gameObject, iTween.Hash("x", -2f, "y", .3f, "time", .2, "delay", 0, "islocal", true, "easetype", "easeOutQuint"));
					break;

			}
			// Latches the layout so repeated calls do nothing until a caller clears the flag.
			loadIndex = true;
		}
	}
	/// <summary>
	/// Handles presses on the arrows, the back button and the tiles. Colour resets happen only on
	/// release.
	/// </summary>
	void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			if (leftarrow.GetScreenRect().Contains(Input.mousePosition))
			{
				leftarrow.color = clickColor; 
				// Example: on page 1, a left press gives 0, which is clamped back to 1, so the
				// page 1 layout simply replays.
				currentIndex--;
				if(currentIndex < 1)
				{
					currentIndex = 1;
				}
				// This call finds loadIndex still true and returns. The reset to false and the
				// second call below are what apply the new page.
				CheckIndex();
				loadIndex = false;
				Debug.Log(currentIndex);
				CheckIndex();
			}
			if (rightarrow.GetScreenRect().Contains(Input.mousePosition))
			{
				rightarrow.color = clickColor; 
				currentIndex++;
				// Pressing right on page 4 gives 5, which is clamped to 4, so the page 4 layout
				// replays.
				if(currentIndex > 4)
				{
					currentIndex = 4;
				}
				CheckIndex();
				loadIndex = false;
				Debug.Log(currentIndex);
				CheckIndex();
			}
			// The same press is also checked against the back button and the tiles. The Vector3
			// mouse position converts implicitly to Vector2, which drops z.
			MovementControl(Input.mousePosition);
		}
		// A release elsewhere leaves an arrow in clickColor until a later release lands over it.
		if (Input.GetMouseButtonUp(0))
		{
			if (leftarrow.GetScreenRect().Contains(Input.mousePosition)) leftarrow.color = defaultColor;
			if (rightarrow.GetScreenRect().Contains(Input.mousePosition)) rightarrow.color = defaultColor;
		}
	}
	/// <summary>
	/// Each target is hit-tested with its own if rather than an else chain, so every rectangle
	/// containing the point gets a chance to act.
	/// </summary>
	private void MovementControl(Vector2 position)
	{
		if (Back_Btn.GetScreenRect().Contains(position))
		{
			Back_Btn.color = clickColor;
			// Switches to the scene named Menu. The checks below still run within this same call.
			Application.LoadLevel("Menu");
		}
		// Level 1 needs no unlock check.
		if (level1.GetScreenRect().Contains(position))
		{
			loadGame("LEVEL1");
		}
		// PlayerPrefs.GetInt returns 0 for a missing key, so with no saved progress only level 1
		// responds. If the saved count is 4, levels 1 to 4 load and presses on 5 to 10 are
		// ignored.
		if (level2.GetScreenRect().Contains(position) && PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs) >= 2)
		{
			loadGame("LEVEL2");
		}
		if (level3.GetScreenRect().Contains(position) && PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs) >= 3)
		{
			loadGame("LEVEL3");
		}
		if (level4.GetScreenRect().Contains(position) && PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs) >= 4)
		{
			loadGame("LEVEL4");
		}
		if (level5.GetScreenRect().Contains(position) && PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs) >= 5)
		{
			loadGame("LEVEL5");
		}
		if (level6.GetScreenRect().Contains(position) && PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs) >= 6)
		{
			loadGame("LEVEL6");
		}
		if (level7.GetScreenRect().Contains(position) && PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs) >= 7)
		{
			loadGame("LEVEL7");
		}
		if (level8.GetScreenRect().Contains(position) && PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs) >= 8)
		{
			loadGame("LEVEL8");
		}
		if (level9.GetScreenRect().Contains(position) && PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs) >= 9)
		{
			loadGame("LEVEL9");
		}
		if (level10.GetScreenRect().Contains(position) && PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs) >= 10)
		{
			loadGame("LEVEL10");
		}
	}
	/// <summary>
	/// Passes the chosen scene name to Loading through its static field, then opens the scene named
	/// Loading instead of the level itself.
	/// </summary>
	private void loadGame(string levelName)
	{
		Loading.levelName = levelName;
		Application.LoadLevel("Loading");
	}
	/// <summary>
	/// Runs only from Start, so the locks reflect the unlocked count as it stood when the scene
	/// opened. Example: with a count of 3, lock2 and lock3 are deactivated and lock4 to lock10 stay
	/// visible. The activeInHierarchy check skips locks that are already inactive.
	/// </summary>
	private void checkLocks()
	{
		if (PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs) >= 2 && lock2.gameObject.activeInHierarchy == true)
		{
			lock2.gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs) >= 3 && lock3.gameObject.activeInHierarchy == true)
		{
			lock3.gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs) >= 4 && lock4.gameObject.activeInHierarchy == true)
		{
			lock4.gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs) >= 5 && lock5.gameObject.activeInHierarchy == true)
		{
			lock5.gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs) >= 6 && lock6.gameObject.activeInHierarchy == true)
		{
			lock6.gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs) >= 7 && lock7.gameObject.activeInHierarchy == true)
		{
			lock7.gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs) >= 8 && lock8.gameObject.activeInHierarchy == true)
		{
			lock8.gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs) >= 9 && lock9.gameObject.activeInHierarchy == true)
		{
			lock9.gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs) >= 10 && lock10.gameObject.activeInHierarchy == true)
		{
			lock10.gameObject.SetActive(false);
		}
	}
	/// <summary>
	/// Scales a design-pixel size to the current screen and anchors the inset at the texture's
	/// position. Example: on a 1920x1080 screen a 230x270 tile becomes about 323.3 by 379.7 pixels,
	/// from 1920*230/1366 and 1080*270/768.
	/// </summary>
	private void GuiTextureSizer(GUITexture guitextureName, int textureWidth, int textureHeight)
	{
		guitextureName.pixelInset = new Rect(0, 0, Screen.width * (textureWidth / buildTexPageWidth), Screen.height * (textureHeight / buildTexPageHeight));
	}
}
