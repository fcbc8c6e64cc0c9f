// The host's sample assets, registered by path as Unity's Resources folders would hold them. They are blank
// but for the data components the code reads; anything else falls to the engine's blank placeholders.
using System;
using UnityEngine;

public static class SampleAssets
{
	static bool registered;

	public static readonly string[] cars = { "010", "020" };
	public static readonly string[] tyreSizes = { "010", "020", "030", "040", "050", "060", "070" };
	static readonly string[][] partFolders =
	{
		new[] { "BackBumpers", "_bbp" }, new[] { "FrontBumpers", "_fbp" }, new[] { "Hoods", "_hp" },
		new[] { "SidePanels", "_spp" }, new[] { "WideBodies", "_wbp" }, new[] { "Spoilers", "_spoilerp" },
	};

	static GameObject Prefab(string path)
	{
		GameObject prefab = new GameObject(path.Substring(path.LastIndexOf('/') + 1));
		return Resources.Register(path, prefab);
	}

	static GameObject Child(GameObject parent, string name, Vector3 localPosition)
	{
		GameObject child = new GameObject(name);
		child.transform.SetParent(parent.transform, false);
		child.transform.localPosition = localPosition;
		return child;
	}

	static void Part(string path, string partNo, int price)
	{
		PartProperties part = Prefab(path).AddComponent<PartProperties>();
		part.partNo = partNo;
		part.price = price;
	}

	// The body the parts go on: a parts parent, four wheel positions, the roof scoop's place.
	static PartKeeperSimple Body(GameObject car)
	{
		PartKeeperSimple keeper = car.AddComponent<PartKeeperSimple>();
		keeper.partsParentPosition = Child(car, "Parts", new Vector3(0, 0.5f, 0));
		keeper.wheelPositions = new[]
		{
			Child(car, "WheelFL", new Vector3(-0.8f, 0.3f, 1.3f)), Child(car, "WheelFR", new Vector3(0.8f, 0.3f, 1.3f)),
			Child(car, "WheelRL", new Vector3(-0.8f, 0.3f, -1.3f)), Child(car, "WheelRR", new Vector3(0.8f, 0.3f, -1.3f)),
		};
		keeper.roofScoopPosition = Child(car, "RoofScoop", new Vector3(0, 1.3f, 0)).transform;
		return keeper;
	}

	public static void Register()
	{
		if (registered) return;
		registered = true;
		StockCar("010", 10000, 0, 0, 1200f, 180f, 0.10f, 0.50f, 0, new Color(0.8f, 0.1f, 0.1f));
		StockCar("020", 25000, 2, 1, 2500f, 260f, 0.20f, 0.40f, 1, new Color(0.1f, 0.2f, 0.8f));
		foreach (string car in cars)
		{
			Body(Prefab("CarPartsSimple/" + car + "_PartsSimple"));
			foreach (string[] folder in partFolders)
				for (int i = 0; i < 3; i++)
				{
					Part("CarParts/" + car + "/" + folder[0] + "/00" + i + folder[1], "00" + i, i * 1000);
					if (folder[0] == "WideBodies") Resources.Load<GameObject>("CarParts/" + car + "/WideBodies/00" + i + "_wbp").AddComponent<WideBodyProperties>().width = i;
				}
			GameObject misc = Prefab("CarParts/" + car + "/Misc/Misc");
			MiscPartKeeper miscKeeper = misc.AddComponent<MiscPartKeeper>();
			miscKeeper.steeringWheel = Child(misc, "SteeringWheel", new Vector3(-0.4f, 0.9f, 0.5f));
			miscKeeper.speedometerParent = Child(misc, "Speedometer", new Vector3(-0.4f, 1f, 0.7f));
			SpeedometerKeeper speedometer = miscKeeper.speedometerParent.AddComponent<SpeedometerKeeper>();
			speedometer.speedArrow = Child(miscKeeper.speedometerParent, "SpeedArrow", Vector3.zero).transform;
			speedometer.rpmArrow = Child(miscKeeper.speedometerParent, "RpmArrow", Vector3.zero).transform;
		}
		for (int i = 0; i < 3; i++) Part("CarParts/RoofScoops/00" + i + "_rsp", "00" + i, i * 500);
		Part("Wheels/Rims/Stock/000", "000", 0);
		foreach (string type in new[] { "Classic", "Deep", "Futuristic", "Racing", "Street" })
			for (int i = 0; i < 2; i++) Part("Wheels/Rims/" + type + "/00" + i, "00" + i, 800 + i * 400);
		for (int i = 0; i < tyreSizes.Length; i++) Part("Wheels/Tires/Stock/" + tyreSizes[i] + "_Tire", tyreSizes[i], i * 100);
		foreach (string vinyl in new[] { "Plain/000", "Plain/001", "Plain/002", "Legendary/000", "Legendary/001" })
			Resources.Register("Vinyls/" + vinyl, new Texture2D { name = vinyl.Substring(vinyl.IndexOf('/') + 1) });
		GameObject package = Prefab("MenuObjects/PerformancePackage");
		PerformancePackageProperties packageProperties = package.AddComponent<PerformancePackageProperties>();
		packageProperties.packageNameLabel = Child(package, "packageNameLabel", Vector3.zero).AddComponent<UILabel>();
		packageProperties.packageNumberLabel = Child(package, "packageNumberLabel", Vector3.zero).AddComponent<UILabel>();
		packageProperties.installedParent = Child(package, "installedParent", Vector3.zero);
		packageProperties.installedParent.SetActive(false);
		packageProperties.lockedParent = Child(package, "lockedParent", Vector3.zero);
		package.AddComponent<TweenScale>().enabled = false;
		Resources.Register("Audios/Claps/Clap", new AudioClip { name = "Clap", length = 1f });
		Resources.Register("Audios/TuningShop/InstallPart/Install", new AudioClip { name = "Install", length = 1f });
	}

	static void StockCar(string id, int price, int requiredLevel, int electricLevel, float torque, float topSpeed, float handling, float gearDelay, int level, Color color)
	{
		GameObject car = Prefab("CarStocks/" + id);
		Body(car);
		StockCarProperties stock = car.AddComponent<StockCarProperties>();
		stock.carID = id;
		stock.price = price;
		stock.requiredLevel = requiredLevel;
		stock.electricLevel = electricLevel;
		stock.stockTireSizeID = "040";
		stock.stockTireType = "Stock";
		stock.stockRimID = "000";
		stock.stockBuildType = "Street";
		stock.stockTorque = torque;
		stock.stockTopSpeed = topSpeed;
		stock.stockHandling = handling;
		stock.stockGearDelay = gearDelay;
		stock.stockEngineLevel = stock.stockTransmissionLevel = stock.stockGearboxLevel = level;
		stock.stockSteeringLevel = stock.stockTireLevel = stock.stockSuspensionLevel = level;
		stock.stockColor = color;
		stock.stockRimColor = Color.gray;
		stock.stockWindowColor = new Color(0, 0, 0, 0.5f);
		stock.stockCaliperColor = Color.red;
		stock.stockFrontLightColor = stock.stockRearLightColor = Color.white;
		stock.stockRimSoftness = 0.8f;
		stock.stockRimMetallic = 0.5f;
		stock.stockWeight = 1200f;
		stock.stockCarViewDistance = 6f;
		stock.stockLevelPointMultiplier = 1 + electricLevel;
		stock.stockCarAttraction = 10f * level;
	}
}
