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

	public static GameObject Child(GameObject parent, string name, Vector3 localPosition)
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
		foreach (string car in cars) CarPrefab(car);
		GameObject camera = Prefab("RCCCamera");
		camera.AddComponent<RCC_Camera>();
		Child(camera, "Pivot", Vector3.zero);
		Prefab("Misc/NavArrow").AddComponent<NavArrow>();
		for (int league = 0; league < TheManager.leagues.Length; league++) EventsParent(league);
		foreach (string collider in new[] { "CheckpointCollider", "CheckpointColliderParkour", "DriftCheckpoint" })
		{
			GameObject checkpoint = Prefab("Events/" + collider);
			checkpoint.tag = "checkpoint";
			checkpoint.AddComponent<MeshRenderer>();
		}
		Prefab("TimerObject").AddComponent<TimerObject>();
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

	// The gameplay car: controller, wheel colliders with calipers, body, keepers, lights, camera config.
	static void CarPrefab(string id)
	{
		GameObject car = Prefab("CarPrefabs/" + id + "_Car");
		RCC_CarControllerV3 controller = car.AddComponent<RCC_CarControllerV3>();
		car.AddComponent<Rigidbody>().mass = 1200f;
		car.AddComponent<CarCollision>();
		PartKeeperSimple body = Body(car);
		RCC_WheelCollider[] wheels = new RCC_WheelCollider[4];
		for (int i = 0; i < 4; i++)
		{
			wheels[i] = Child(car, "WheelCollider" + i, body.wheelPositions[i].transform.localPosition).AddComponent<RCC_WheelCollider>();
			Child(wheels[i].gameObject, "Caliper", Vector3.zero).tag = "caliper";
		}
		controller.FrontLeftWheelCollider = wheels[0];
		controller.FrontRightWheelCollider = wheels[1];
		controller.RearLeftWheelCollider = wheels[2];
		controller.RearRightWheelCollider = wheels[3];
		CarKeeper keeper = car.AddComponent<CarKeeper>();
		keeper.hoodCameraTransform = Child(car, "HoodCamera", new Vector3(0, 1.2f, 1f)).transform;
		keeper.insideCameraTransform = Child(car, "InsideCamera", new Vector3(-0.4f, 1.1f, 0f)).transform;
		LensFlaresArray lights = car.AddComponent<LensFlaresArray>();
		lights.brakelights = Child(car, "BrakeLights", Vector3.zero);
		lights.backlights = Child(car, "BackLights", Vector3.zero);
		lights.reverselights = Child(car, "ReverseLights", Vector3.zero);
		lights.indicators = Child(car, "Indicators", Vector3.zero);
		lights.headlights = Child(car, "HeadLights", Vector3.zero);
		car.AddComponent<RCC_CameraConfig>();
		Child(car, "c", new Vector3(0, 1f, 0));
	}

	// A league's events, one of each type, placed apart.
	static void EventsParent(int league)
	{
		GameObject parent = Prefab("Events/" + league + "_EventsParent");
		EventKeeper keeper = parent.AddComponent<EventKeeper>();
		keeper.eventLevel = league;
		keeper.speedCameras = new[] { Event(parent, "SpeedCamera", new Vector3(100, 0, 0), 500 + league * 100, 5) };
		keeper.timeTrials = new[] { Event(parent, "TimeTrial", new Vector3(0, 0, 100), 1000 + league * 200, 10) };
		keeper.parkours = new[] { Event(parent, "Parkour", new Vector3(-100, 0, 0), 800 + league * 200, 8) };
		keeper.streetShows = new[] { Event(parent, "StreetShow", new Vector3(0, 0, -100), 900 + league * 200, 9) };
		keeper.driftExtremes = new[] { Event(parent, "DriftExtreme", new Vector3(100, 0, 100), 1200 + league * 200, 12) };
	}

	static GameObject Event(GameObject parent, string type, Vector3 position, int cash, int cups)
	{
		GameObject e = Child(parent, type, position);
		EventProperties properties = e.AddComponent<EventProperties>();
		properties.eventType = type;
		properties.eventNo = 1;
		properties.eventName = type.ToUpperInvariant() + " 1";
		properties.cashReward = cash;
		properties.cupReward = cups;
		properties.time = 30f;
		properties.requiredPointsToComplete = 1000;
		properties.requiredSpeed = 100f;
		if (type != "SpeedCamera")
		{
			GameObject route = Prefab("Events/" + parent.GetComponent<EventKeeper>().eventLevel + "/" + type + "s/1_" + type);
			CheckPointKeeper keeper = route.AddComponent<CheckPointKeeper>();
			keeper.checkpoints = new GameObject[3];
			for (int i = 0; i < 3; i++) keeper.checkpoints[i] = Child(route, "Checkpoint" + i, position + new Vector3(0, 0, 50 * (i + 1)));
		}
		return e;
	}
}
