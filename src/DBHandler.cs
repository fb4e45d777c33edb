/*
 * Stores player state as PlayerPrefs integers behind one shared instance: flags saved as 1 or 0
 * and read true only for 1, a running coin total, unlock flags under carKey_unlocked, and upgrade
 * levels under carKey_item that read as 1 when unsaved.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class DBHandler
{
	public static readonly DBHandler instance = new DBHandler();

	public bool iap { get { return PlayerPrefs.GetInt("iap") == 1; } set { PlayerPrefs.SetInt("iap", value ? 1 : 0); } }
	public bool rated { get { return PlayerPrefs.GetInt("rated") == 1; } set { PlayerPrefs.SetInt("rated", value ? 1 : 0); } }
	public void AddCoin(int coins) { PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") + coins); }
	public bool IsCarUnlocked(string carKey) { return PlayerPrefs.GetInt(carKey + "_unlocked") == 1; }

	public Dictionary<string, int> GetCarInfo(string carKey)
	{
		return RamData.UPGRADEITEMS.ToDictionary(item => item, item => PlayerPrefs.GetInt(carKey + "_" + item, 1));
	}
}
