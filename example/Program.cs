// Plays the engine's part and prints what each script does.
using System;
using UnityEngine;
using UnityEngine.UI;

GameObject managers = new("Managers"), prefab = new("Car"), camera = new("Camera");
managers.AddComponent<AudioSource>();
managers.AddComponent<UIAudioManager>().buttonClip = new() { name = "button" };
managers.AddComponent<AdManager>();
new GameObject("OpenIABEventManager").AddComponent<IabScript>();
prefab.AddComponent<Rigidbody>();
// The vehicle's wheel array holds two Wheel2D children in creation order, so index 1 is the second
// child.
prefab.AddComponent<Vehicle2D>().parts.wheels = [Scene.Child(prefab).AddComponent<Wheel2D>(), Scene.Child(prefab).AddComponent<Wheel2D>()];
// Once registered here, Resources.Load returns this object for the path instead of reading a JSON
// file.
Resources.prefabs["Cars/jeep/carPrefab"] = prefab;
camera.AddComponent<Camera>();
SmoothCamera follow = camera.AddComponent<SmoothCamera>();
// Awake reaches every component of managers before Start, as in Unity, because AddComponent here
// calls neither.
managers.SendMessage("Awake");
managers.SendMessage("Start");
AdManager.instance.ShowAD();

CarsConfigLoader cars = CarsConfigLoader.instance;
cars.Init();
foreach (string key in new[] { "jeep", "truck" })
	Console.WriteLine($"{cars.GetCarNameByKey(key)} {cars.GetCarPriceByKey(key)} {cars.GetCarDescriptionByKey(key)} {cars.GetThumbnailPath(key)} "
		+ $"[{string.Join(" ", cars.GetUpgradeItems(key))}] engine max {cars.GetMaxForUpgradeItem(key, "engine")} next {cars.GetNextPriceForUpgradeItem(key, "engine", 1)}");
GameObject car = cars.LoadCar("jeep");
Console.WriteLine($"Jeep torque {car.GetComponent<Vehicle2D>().torque}");

follow.target = car.transform;
Console.WriteLine($"Camera z {camera.transform.position.z:F2}, x {camera.transform.position.x:F2}");
// Rigidbody here only stores velocity, so the car stays in place while the 300 Update messages run
// the camera against speed 14.
car.rigidbody.velocity = new(14, 0, 0);
for (int frame = 0; frame < 300; frame++)
	camera.SendMessage("Update");
Console.WriteLine($"Camera z {camera.transform.position.z:F2}, view {follow.viewMinX:F2} to {follow.viewMaxX:F2}");

ShopScript shop = Scene.OpenShop();
// GetComponentsInChildren walks packsPanel's children in creation order, so index 1 is the second
// of the three pack buttons.
shop.packsPanel.GetComponentsInChildren<Button>()[1].onClick.Invoke();
shop.rateBtnGameObject.GetComponent<Button>().onClick.Invoke();
Console.WriteLine($"Coins {PlayerPrefs.GetInt("coins")}, rate shown {shop.rateBtnGameObject.activeSelf}");
shop.returnBtn.onClick.Invoke();
// The bool conversion turns false once Destroy has run on the shop object, so this prints True
// then.
Console.WriteLine("Shop destroyed: " + !shop.gameObject);

public static class Scene
{
	/// <summary>
	/// Every field is wired before Awake is sent, so Awake sees the buttons and text.
	/// </summary>
	public static ShopScript OpenShop()
	{
		GameObject go = new("Shop");
		ShopScript shop = go.AddComponent<ShopScript>();
		shop.returnBtn = Child(go).AddComponent<Button>();
		shop.packsPanel = Child(go);
		for (int i = 0; i < 3; i++)
			Child(shop.packsPanel).AddComponent<Button>();
		shop.rateBtnGameObject = Child(go);
		shop.rateBtnGameObject.AddComponent<Button>().onClick.AddListener(shop.RateApp);
		shop.rateBonusText = Child(go).AddComponent<Text>();
		go.SendMessage("Awake");
		return shop;
	}

	/// <summary>
	/// Setting parent only appends to the parent's children list; the child's position stays at
	/// zero.
	/// </summary>
	public static GameObject Child(GameObject parent) => new("Child") { transform = { parent = parent.transform } };
}
