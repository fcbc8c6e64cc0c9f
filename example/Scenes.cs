// The host's scene table: what each Unity scene holds that the code depends on. The manager's object is built
// inactive, given its values, the rest of its fields filled with placeholders, then activated.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Scenes
{
	static readonly Dictionary<string, Action> table = new Dictionary<string, Action>
	{
		{ "CarShop", CarShop },
	};

	public static void Build(string name)
	{
		if (!table.TryGetValue(name, out Action build)) throw new Exception("no scene " + name);
		build();
	}

	static GameObject Manager(string name)
	{
		GameObject manager = new GameObject(name);
		manager.SetActive(false);
		return manager;
	}

	static void Activate(GameObject manager)
	{
		foreach (Component c in manager.GetComponentsInChildren<Component>()) SceneFields.Fill(c);
		manager.SetActive(true);
	}

	// Objects that the scene holds hidden until the code shows them.
	static void Hidden(params GameObject[] objects)
	{
		foreach (GameObject g in objects) g.SetActive(false);
	}

	static Material[] BodyMaterials()
	{
		string[] names = { "backbumper", "frontbumper", "sidepanel", "widebody", "door", "hood", "roof", "bag", "spoiler", "hoodinlet", "roofscoop" };
		return Array.ConvertAll(names, n => Resources.Load<Material>("CarMaterials/carpaint_" + n));
	}

	static void CarShop()
	{
		GameObject manager = Manager("CarShopManager");
		CarShopManager shop = manager.AddComponent<CarShopManager>();
		shop.carBodyMaterials = BodyMaterials();
		shop.purchasedColor = Color.gray;
		shop.purchasableColor = Color.white;
		SceneFields.Fill(shop);
		shop.electricLabel.transform.SetParent(shop.electricIcon.transform);
		shop.requiredLevelLabel.transform.SetParent(shop.lockedParent.transform);
		Hidden(shop.confirmationParent, shop.notEnoughCashParent, shop.purchasedParent, shop.lockedParent, shop.lookMenuParent,
			shop.cameraAroundButton, shop.electricIcon, shop.deliverLockedSprite, shop.doubleStreetPointsParent);
		Activate(manager);
	}
}
