/*
 * Parses the "cars" text resource as JSON in Init and answers lookups by car key. Init must run
 * first, because mData stays null until it does. Each upgrade item under a car is an array of
 * level entries, and level N is read at index N-1. LoadCar instantiates the car prefab and copies
 * the stats for each upgrade item's level onto its Vehicle2D. Unlocked cars use their stored
 * levels from DBHandler; locked cars use level 1.
 */
using UnityEngine;
using System.Collections.Generic;
using SimpleJSON;

public class CarsConfigLoader
{
	private CarsConfigLoader () {}
	private static CarsConfigLoader mInstance = new CarsConfigLoader();
	public static CarsConfigLoader instance
	{
		get
		{
			return mInstance;
		}
	}

	private JSONNode mData;

	// Load from resources
	public void Init ()
	{
		string str = (Resources.Load("cars") as TextAsset).text;
		mData = JSON.Parse(str);
	}

	public string GetCarNameByKey (string carKey)
	{
		return (string) mData[carKey]["name"];
	}

	public int GetCarPriceByKey (string carKey)
	{
		return mData[carKey]["price"].AsInt;
	}

	public string GetCarDescriptionByKey (string carKey)
	{
		return (string) mData[carKey]["description"];
	}

	public List<string> GetUpgradeItems (string carKey)
	{
		List<string> result = new List<string>();
		foreach (string item in RamData.UPGRADEITEMS)
		{
			// An item counts as upgradeable only with more than one level entry, since a single
			// entry leaves nothing to upgrade to.
			if (mData[carKey][item] != null && mData[carKey][item].Count > 1)
				result.Add(item);
		}

		return result;
	}

	public int GetMaxForUpgradeItem (string carKey, string item)
	{
		// The maximum level is the number of level entries, so three entries give a maximum of 3.
		return mData[carKey][item].Count;
	}

	// Get next price for specific upgrade item
	public int GetNextPriceForUpgradeItem (string carKey, string item, int currentLevel)
	{
		// Reads the entry at index currentLevel-1, so a car at level 1 gets the price from the
		// first entry.
		return mData[carKey][item][currentLevel-1]["price"].AsInt;
	}

	public string GetThumbnailPath (string carKey)
	{
		// The "path" value is a resource prefix; "thumbnail" here and "carPrefab" in LoadCar are
		// appended to it.
		return (string) mData[carKey]["path"] + "thumbnail";
	} 

	public GameObject LoadCar (string carKey)
	{
		string path = (string) mData[carKey]["path"] + "carPrefab";

		// Load car with specific args
		GameObject original = (GameObject)Resources.Load(path);
		GameObject car = (GameObject)Object.Instantiate(original, new Vector3(0, 1, 0), Quaternion.identity);
		Vehicle2D vehicle = car.GetComponentInChildren<Vehicle2D>();

		bool unlocked = DBHandler.instance.IsCarUnlocked(carKey);
		Dictionary<string, int> info = DBHandler.instance.GetCarInfo(carKey);

		for (int i=0; i<RamData.UPGRADEITEMS.Length; i++)
		{
			string item = RamData.UPGRADEITEMS[i];
			// A locked car takes the first entry of every item.
			int level = 1;
			if (unlocked)
			{
				// For an unlocked car, info must hold every item in UPGRADEITEMS, or the
				// dictionary lookup throws.
				level = info[item];
			}

			if (item == "engine")
			{
				vehicle.torque = mData[carKey][item][level-1]["torque"].AsFloat;
				vehicle.maxSpeed = mData[carKey][item][level-1]["maxSpeed"].AsFloat;
				vehicle.maxWheelsRotationSpeed = mData[carKey][item][level-1]["maxWheelRotation"].AsFloat;
			}
			else if (item == "suspension")
			{
				float COM = mData[carKey][item][level-1]["centerOfMass"].AsFloat;
				float damper = mData[carKey][item][level-1]["damper"].AsFloat;
				float spring = mData[carKey][item][level-1]["spring"].AsFloat;

				vehicle.centerOfMass = new Vector2(0, COM);

				foreach (Wheel2D wheel in vehicle.parts.wheels)
				{
					wheel.suspension.Damper = damper;
					wheel.suspension.Spring = spring;
				}
			}
			else if (item == "tire")
			{
				float tenacity = mData[carKey][item][level-1]["friction"].AsFloat;
				foreach (Wheel2D wheel in vehicle.parts.wheels)
				{
					wheel.tenacity = tenacity;
				}
			}
			else if (item == "4wd")
			{
				Dictionary<string, float> d = new Dictionary<string, float>();
				// Only keys containing "_Wheel" are kept, each mapped to its torque ratio; other
				// keys in the level entry are ignored.
				foreach (string key in mData[carKey][item][level-1].Keys)
				{
					if (key.IndexOf("_Wheel") >= 0)
					{
						float torqRatio = mData[carKey][item][level-1][key].AsFloat;
						d.Add(key, torqRatio);
					}
				}

				vehicle.fourWD = d;
			}
			else if (item == "fuel")
			{
				float max = mData[carKey][item][level-1]["value"].AsFloat;
				vehicle.maxFuelValue = max;
			}
			else if (item == "rotation")
			{
				float value = mData[carKey][item][level-1]["value"].AsFloat;
				vehicle.rotationValue = value;
			}
			else if (item == "downforce")
			{
				float value = mData[carKey][item][level-1]["value"].AsFloat;
				vehicle.downforceValue = value;
			}
		}

		return car;
	}
}
