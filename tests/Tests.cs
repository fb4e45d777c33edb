/*
 * Runs the example program once, capturing its console output in a static string, then checks that
 * text and drives more calls against the same process-wide state in PlayerPrefs, DBHandler,
 * RamData and the billing flag. Tests that flip paid, iap or bonus4Rate set them back afterwards.
 */
using System;
using System.IO;
using OnePF;
using UnityEngine;
using Xunit;

public class Tests
{
	/// <summary>
	/// Invoking the entry point runs the example's top-level statements with an empty argument
	/// array.
	/// </summary>
	static string example = Log(() => typeof(Scene).Assembly.EntryPoint.Invoke(null, [new string[0]]));
	static DBHandler db = DBHandler.instance;
	static int Coins => PlayerPrefs.GetInt("coins");

	/// <summary>
	/// Console stays redirected to the new writer after action returns.
	/// </summary>
	static string Log(Action action)
	{
		StringWriter log = new();
		Console.SetOut(log);
		action();
		return log.ToString();
	}

	[Fact]
	public void AdIsShownAndTheNextRequested() => Assert.StartsWith("Ad loaded\nAd shown\nHandleAdClosed\nAd loaded\n", example);

	[Fact]
	public void CatalogueReadsCars() => Assert.Contains("Jeep 0 Light. Cars/jeep/thumbnail [engine suspension tire 4wd fuel downforce] engine max 2 next 1000\n"
		+ "Truck 20000 Strong. Cars/truck/thumbnail [engine] engine max 2 next 3000\n", example);

	[Fact]
	public void LoadCarSetsSavedLevelsOnceUnlocked()
	{
		foreach (string item in RamData.UPGRADEITEMS)
			PlayerPrefs.SetInt("jeep_" + item, item == "rotation" ? 1 : 2);
		Vehicle2D Jeep() => CarsConfigLoader.instance.LoadCar("jeep").GetComponent<Vehicle2D>();
		// Before jeep_unlocked is set, torque is expected to stay at 100 despite the saved levels.
		Assert.Equal(100, Jeep().torque);
		PlayerPrefs.SetInt("jeep_unlocked", 1);
		Vehicle2D v = Jeep();
		Assert.Equal((150, 6, 1.5f, 0.5f, 90, 1, 5), (v.torque, v.parts.wheels[1].suspension.Spring, v.parts.wheels[1].tenacity,
			v.fourWD["Front_Wheel"], v.maxFuelValue, v.rotationValue, v.downforceValue));
	}

	[Fact]
	public void PackButtonBuysItsOwnPackAndEndsAds()
	{
		Assert.Contains("PlayOneShot button\nPack 1 not paid\n", example);
		int coins = Coins;
		OpenIAB.paid = true;
		// The third pack, worth 150000 coins; paid is true only around this click.
		Scene.OpenShop().packsPanel.GetComponentsInChildren<UnityEngine.UI.Button>()[2].onClick.Invoke();
		OpenIAB.paid = false;
		Assert.Equal((coins + 150000, ""), (Coins, Log(AdManager.instance.ShowAD)));
		db.iap = false;
	}

	[Fact]
	public void RateAppPaysTheBonusOnce()
	{
		Assert.Contains("hillclimb\nCoins 5000, rate shown False\n", example);
		int coins = Coins;
		ShopScript shop = Scene.OpenShop();
		shop.RateApp();
		Assert.Equal((coins, false), (Coins, shop.rateBtnGameObject.activeSelf));
		// Both flags cleared: RateApp should set rated again, add no coins and leave the bonus
		// text empty.
		db.rated = RamData.bonus4Rate = false;
		shop = Scene.OpenShop();
		shop.RateApp();
		RamData.bonus4Rate = true;
		Assert.Equal(("", coins, true), (shop.rateBonusText.text, Coins, db.rated));
	}

	[Fact]
	public void ReturnDestroysTheShop() => Assert.EndsWith("PlayOneShot button\nShop destroyed: True\n", example);

	// Car at x 0, 30% across; at speed 14, about 3.5 + 14 / 5 away, 15% across (-0.2 to 1.2).
	[Fact]
	public void CameraFollowsTheCar() => Assert.Contains("Camera z -3.50, x 1.44\nCamera z -6.29, view -4.52 to 13.57\n", example);
}
