/*
 * Checks the store screen and the in-app purchase handler: what each product unlocks in saved
 * prefs, and how the store and menu show it. Unlocks packs the no-ads flag, the four truck flags
 * and the unlocked-level count into one string. A fresh menu therefore reads
 * false|false,false,false,false|1, and cleared prefs read |,,,|0. Shop loads Menu and returns its
 * AndroidInApps, whose purchase and inventory handlers are then called directly with lists built
 * by Owned.
 */
using System.Collections.Generic;
using System.Linq;
using Prime31;
using UnityEngine;
using Xunit;

public class StoreTests
{
	const string Sku = "com.high.school.bus.simulator.";
	static readonly string[] Trucks = { GameEnums.Truck2unlocked, GameEnums.Truck3unlocked, GameEnums.Truck4unlocked, GameEnums.Truck5unlocked };

	static string Unlocks()
	{
		return PlayerPrefs.GetString(GameEnums.NoAdsDone) + "|" + string.Join(",", Trucks.Select(PlayerPrefs.GetString)) + "|" + PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs);
	}

	static AndroidInApps Shop()
	{
		Play.Start("Menu");
		Play.Do("wait 0.02");
		return Play.Find("MenuScripts").GetComponent<AndroidInApps>();
	}

	static List<GooglePurchase> Owned(string sku) { return new List<GooglePurchase> { new GooglePurchase { productId = Sku + sku } }; }

	[Fact]
	public void Store_SizedTweenedOwnedFadedHomeToMenu()
	{
		Play.Start("Store", () => { Screen.SetResolution(1920, 1080, true); PlayerPrefs.SetString(GameEnums.NoAdsDone, "true"); });
		Play.Do("wait 2.5");
		Ui.Size(Ui.G("frame"), 1280, 1080 / 1.1f);
		Ui.Size(Ui.G("Noads"), 384, 192);
		Ui.Size(Ui.G("home"), 192, 192);
		Ui.Size(Ui.G("lvltext"), 384, 96);
		Ui.At(Play.Find("Noads"), 0.11f, 0.34f);
		Ui.At(Play.Find("home"), 0.22f, 0.1f);
		Ui.At(Play.Find("innerbox"), 0.12f, 0.079f);
		// The bought no-ads item fades out fully, while trucks, with few levels unlocked, stays at
		// half alpha.
		Assert.Equal(0, Ui.G("noads").color.a);
		Assert.Equal(0.5f, Ui.G("trucks").color.a);
		Play.Do("click home");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	// checkLocks fades the "trucks" item from 10 unlocked levels on.
	[Fact]
	public void Store_TrucksItemFadesFromTenUnlockedLevels()
	{
		foreach (int levels in new[] { 9, 10 })
		{
			Play.Start("Store", () => PlayerPrefs.SetInt(GameEnums.TotalUnlockedLevs, levels));
			Play.Do("wait 2.5");
			// Each pair carries its level count, so a failing assert names the count: 9 expects
			// 0.5 and 10 expects 0.
			Assert.Equal((levels, levels >= 10 ? 0 : 0.5f), (levels, Ui.G("trucks").color.a));
		}
	}

	[Fact]
	public void InAppPurchases_InventoryAskedOwnedSkuUnlocks()
	{
		AndroidInApps shop = Shop();
		Assert.Contains("queryInventorySucceededEvent. total purchases: 0, total skus: 4", Play.Output);
		Assert.Equal("false|false,false,false,false|1", Unlocks());
		Play.Do("click PlayBtn", "wait 1.2", "wait 1.5", "click help", "wait 2.5", "click Buses");
		// Asking to buy unlocks nothing until a purchase or inventory answer arrives.
		Assert.Contains("purchase asked: " + Sku + "unlockallbuses", Play.Output);
		Assert.Equal("false|false,false,false,false|1", Unlocks());
		Ui.Call(shop, "queryInventorySucceededEvent", Owned("unlockbusesandleveles"), new List<GoogleSkuInfo>());
		// Owning the bundle in an inventory answer unlocks all four buses and sets the level count
		// to 15.
		Assert.Equal("false|true,true,true,true|15", Unlocks());
	}

	// A paid answer unlocks exactly what its SKU sells, through both the purchase and the inventory answer.
	[Fact]
	public void Purchase_PaidSku_UnlocksExactlyWhatItSells()
	{
		AndroidInApps shop = Shop();
		var sells = new Dictionary<string, string>
		{
			{ "noads", "true|,,,|0" }, { "unlockallbuses", "|true,true,true,true|0" },
			{ "unlocklevels", "|,,,|15" }, { "unlockbusesandleveles", "|true,true,true,true|15" }, { "other", "|,,,|0" },
		};
		foreach (var s in sells)
		{
			// Prefs are cleared before each handler call, so every string shows only what that one
			// answer wrote; other unlocks nothing.
			PlayerPrefs.DeleteAll();
			Ui.Call(shop, "purchaseSucceededEvent", Owned(s.Key)[0]);
			Assert.Equal(s.Value, Unlocks());
			PlayerPrefs.DeleteAll();
			Ui.Call(shop, "queryInventorySucceededEvent", Owned(s.Key), new List<GoogleSkuInfo>());
			Assert.Equal(s.Value, Unlocks());
		}
	}

	[Fact]
	public void NoAdsBought_NoAdInMenuAndStoreFadesNoads()
	{
		AndroidInApps shop = Shop();
		Play.Do("wait 0.1");
		Ui.Call(shop, "purchaseSucceededEvent", Owned("noads")[0]);
		// Only output written after the purchase is searched for an ad.
		int seen = Play.Output.Length;
		Play.Do("click SettingsBtn", "wait 0.1", "click home", "wait 0.1");
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.DoesNotContain("ad shown", Play.Output.Substring(seen));
		Play.Do("click PlayBtn", "wait 1.2", "wait 1.5", "click help", "wait 2");
		Assert.Equal("Store", Application.loadedLevelName);
		Assert.Equal(0, Ui.G("noads").color.a);
	}
}
