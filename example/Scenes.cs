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
		{ "TuningShop", TuningShop },
		{ "FreeRoam", FreeRoam },
		{ "SceneLoader", SceneLoader },
		{ "MainGarage", MainGarage },
		{ "WorldProps", WorldProps },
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

	// A row of menu buttons, each carrying the name the code switches on.
	static GameObject[] Buttons(out GameObject row, string parent, params string[] names)
	{
		GameObject buttons = row = new GameObject(parent);
		row.AddComponent<UICenterOnChild>();
		return Array.ConvertAll(names, n =>
		{
			GameObject button = SampleAssets.Child(buttons, n, Vector3.zero);
			button.AddComponent<UIButton>();
			button.AddComponent<BodyPartsButton>().partsNameLocal = n;
			return button;
		});
	}

	static SliderPercentage Percentage(GameObject slider, string label)
	{
		SliderPercentage percentage = slider.AddComponent<SliderPercentage>();
		percentage.slider = slider.AddComponent<UISlider>();
		percentage.label = new GameObject(label).AddComponent<UILabel>();
		return percentage;
	}

	static void TuningShop()
	{
		GameObject manager = Manager("TuningManager");
		TuningManager tuning = manager.AddComponent<TuningManager>();
		tuning.buttonSprites = Array.ConvertAll(new[] { "BODY PARTS", "VISUAL", "PERFORMANCE" }, n =>
		{
			GameObject sprite = new GameObject(n);
			sprite.AddComponent<MainGarageButtonProperties>().buttonName = n;
			return sprite;
		});
		tuning.bodyPartButtons = Buttons(out tuning.bodyPartButtonsParent, "bodyPartButtonsParent", "RIMS", "REAR BUMPERS", "FRONT BUMPERS", "SIDE SKIRTS", "WIDE BODIES", "HOODS", "ROOF SCOOPS", "SPOILERS");
		tuning.rimButtons = Buttons(out tuning.rimButtonsParent, "rimButtonsParent", "STREET RIMS", "RACING RIMS", "CLASSIC RIMS", "DEEP DISH RIMS", "FUTURISTIC RIMS");
		tuning.visualMainButtons = Buttons(out tuning.visualMainButtonsParent, "visualMainButtonsParent", "BASE PAINT", "VINYLS", "WINDOW TINT", "METAL PLATING");
		tuning.bodyPaintingButtons = Buttons(out tuning.bodyPaintingButtonsParent, "bodyPaintingButtonsParent", "FULL-BODY PAINT", "REAR BUMPER PAINT", "FRONT BUMPER PAINT", "SIDE SKIRTS PAINT",
			"WIDE BODY PAINT", "DOORS PAINT", "HOOD PAINT", "HOOD INLET PAINT", "ROOF PAINT", "ROOF SCOOP PAINT", "TRUNK LID PAINT", "SPOILER PAINT", "RIM PAINT", "CALIPER PAINT");
		tuning.vinylButtons = Buttons(out tuning.vinylButtonsParent, "vinylButtonsParent", "PLAIN VINYLS", "LEGENDARY VINYLS");
		tuning.windowsButtons = Buttons(out tuning.windowsButtonsParent, "windowsButtonsParent", "FULL WINDOW TINT", "FRONT WINDOW TINT", "REAR WINDOW TINT", "SIDE WINDOW TINT");
		tuning.metalPlatingButtons = Buttons(out tuning.metalPlatingButtonsParent, "metalPlatingButtonsParent", "FULL-BODY METAL", "REAR BUMPER METAL", "FRONT BUMPER METAL", "SIDE SKIRTS METAL",
			"WIDE BODY METAL", "DOORS METAL", "HOOD METAL", "HOOD INLET METAL", "ROOF METAL", "ROOF SCOOP METAL", "TRUNK LID METAL", "SPOILER METAL", "RIMS METAL");
		tuning.performanceButtons = Buttons(out tuning.performanceButtonsParent, "performanceButtonsParent", "ENGINE", "TRANSMISSION", "GEARBOX", "NITROUS OXIDE", "TURBOCHARGER", "SUPERCHARGER", "STEERING SYSTEM", "TIRES", "SUSPENSIONS");
		tuning.packageCount = 6;
		tuning.packageDistance = 170f;
		tuning.colorSetterParent = new GameObject("colorSetterParent");
		GameObject colorSetter = new GameObject("ColorSetter");
		colorSetter.transform.SetParent(tuning.colorSetterParent.transform, false);
		tuning.tuningColorSetter = colorSetter.AddComponent<TuningColorSetter>();
		tuning.softnessSlider = new GameObject("softnessSlider");
		tuning.softnessPercentage = Percentage(tuning.softnessSlider, "softnessPercentageLabel");
		tuning.windowTintSlider = new GameObject("windowTintSlider");
		tuning.windowTintPercentage = Percentage(tuning.windowTintSlider, "windowTintPercentageLabel");
		SceneFields.Fill(tuning);
		Hidden(tuning.colorSetterParent, tuning.softnessSlider, tuning.windowTintSlider, tuning.confirmParent, tuning.notEnoughCashParent,
			tuning.tuningParent, tuning.rimButtonsParent, tuning.visualMainButtonsParent, tuning.bodyPaintingButtonsParent, tuning.vinylButtonsParent,
			tuning.windowsButtonsParent, tuning.metalPlatingButtonsParent, tuning.performanceButtonsParent, tuning.bodyPartButtonsParent,
			tuning.installButton, tuning.installedSprite, tuning.costParent, tuning.metallicParent, tuning.rimSizeSetterParent, tuning.selectorDotsParent,
			tuning.performanceInfoParent, tuning.performanceLockedInfoParent, tuning.performanceUnlockedInfoParent, tuning.performanceSelectorParent, tuning.clickedSprite);
		tuning.buttonNameLabel.text = "BODY PARTS";
		foreach (UILabel label in new[] { tuning.mainCashLabel, tuning.mainSpLabel, tuning.mainDiamondLabel, tuning.mainKMLabel, tuning.buttonNameLabel })
			label.transform.SetParent(tuning.mainParent.transform);
		tuning.partNameLabel.transform.SetParent(tuning.tuningParent.transform);
		tuning.selectorUpArrow.transform.SetParent(tuning.selectorDotsParent.transform);
		tuning.selectorDownArrow.transform.SetParent(tuning.selectorDotsParent.transform);
		tuning.cashLabel.transform.SetParent(tuning.tuningParent.transform);
		tuning.costLabel.transform.SetParent(tuning.costParent.transform);
		tuning.installedSpriteLabel.transform.SetParent(tuning.installedSprite.transform);
		tuning.installButtonLabel.transform.SetParent(tuning.installButton.transform);
		tuning.performanceRequiredLevelLabel.transform.SetParent(tuning.performanceLockedInfoParent.transform);
		Activate(manager);
	}

	static void Under(GameObject parent, params Component[] children)
	{
		foreach (Component child in children) child.transform.SetParent(parent.transform);
	}

	static void FreeRoam()
	{
		GameObject manager = Manager("GamePlayManager");
		GamePlayManager gpm = manager.AddComponent<GamePlayManager>();
		MenuController menu = manager.AddComponent<MenuController>();
		gpm.carStartTransform = new GameObject("CarStart").transform;
		gpm.timeTrialName = "TIME TRIAL";
		gpm.streetShowName = "SMASH-X";
		gpm.parkourName = "PARKOUR";
		gpm.driftExtremeName = "DRIFT-X";
		gpm.timeTrialDescription = "Pass every checkpoint before the time is up.";
		gpm.streetShowDescription = "Smash enough props before the time is up.";
		gpm.parkourDescription = "Reach the last checkpoint.";
		gpm.driftExtremeDescription = "Drift enough to collect the required points.";
		menu.gpm = gpm;
		menu.controllerActivatedColor = Color.gray;
		menu.controllerDefaultColor = Color.black;
		SceneFields.Fill(gpm);
		SceneFields.Fill(menu);
		menu.KMHLabels = new[] { menu.speedUnitLabel };
		menu.KMLabels = new[] { new GameObject("driveUnitLabel").AddComponent<UILabel>() };
		menu.speedUnitLabel.text = "KMH";
		Hidden(menu.pauseParent, menu.shopEnterParent, menu.eventTriggerParent, menu.triggerParent, menu.startParent, menu.tooSlowParent,
			menu.speedCameraInfoParent, menu.speedCapturedParent, menu.finishedParent, menu.timerParent, menu.timeisupParent, menu.starterWaitParent,
			menu.flash, menu.gravityEffect, menu.scorePopupParent, menu.generalScoreParent, menu.generalCashParent, menu.nextLevelParent,
			menu.lockedMapParent, menu.messageParent, menu.diamondCollectParent, menu.mapParent, menu.manualGearShiftingParent,
			menu.streetShowFinishParent, menu.smashPointParent, menu.driftFinishedParent, menu.wrongWayParent, menu.freeModeStart,
			menu.timeTrialDashboardParent, menu.streetShowDashboardParent, menu.parkourDashboardParent, menu.driftExtremeDashboardParent,
			menu.pauseChallangeParent, menu.leaveEventButton, menu.audioReverbZone, menu.extraNosLabel.gameObject, menu.returnParkourAdvisorParent,
			menu.returnParkourButton, menu.eventLoadingParent, menu.streetShowNotCompletedParent, menu.streetShowCompletedParent,
			menu.driftCompletedParent, menu.driftNotCompletedParent);
		Under(menu.gamePlayParent, menu.speedLabel, menu.speedUnitLabel, menu.gearLabel, menu.bountyLabel, menu.driveKMLabel, menu.KMLabels[0]);
		Under(menu.scorePopupParent, menu.scoreLabel, menu.scoreTypeLabel);
		Under(menu.pauseParent, menu.pauseCashLabel, menu.pauseSPLabel, menu.pauseKMLabel, menu.pauseDiamondLabel, menu.pauseDriveLabel, menu.pauseDriftLabel, menu.pauseJumpLabel);
		Under(menu.messageParent, menu.messageLabel);
		TriggerEventMenuKeeper offer = menu.triggerEventMenuKeeper;
		Under(menu.triggerParent, offer.title, offer.cashRewardLabel, offer.cupRewardLabel);
		StartEventMenuKeeper details = menu.startEventMenuKeeper;
		Under(menu.startParent, details.title, details.cashRewardLabel, details.cupRewardLabel, details.descriptionLabel);
		Under(menu.startParent, details.timeParent.transform, details.requiredPointsParent.transform);
		Under(details.timeParent, details.timeLabel);
		Under(details.requiredPointsParent, details.requiredPointsLabel);
		Under(menu.starterWaitParent, menu.starterWaitLabel);
		Under(menu.tooSlowParent, menu.tooSlowCapturedSpeedLabel, menu.tooSlowRequiredSpeedLabel);
		Under(menu.speedCameraInfoParent, menu.speedCameraRequiredLabel, menu.speedCamCashLabel, menu.speedCamCupLabel);
		Under(menu.speedCapturedParent, menu.speedCapturedSpeedLabel, menu.speedCamCapturedCashLabel, menu.speedCamCapturedCupLabel);
		Under(menu.finishedParent, menu.finishedCashLabel, menu.finishedCupLabel);
		Under(menu.timeTrialDashboardParent, menu.timeTrialTimerLabel, menu.completedCheckpointLabel, menu.totalCheckpointLabel);
		Under(menu.parkourDashboardParent, menu.parkourCompleted, menu.parkourTotal);
		Under(menu.streetShowDashboardParent, menu.streetShowTimerLabel, menu.streetShowCurrentPointsLabel, menu.streetShowRequiredPointsLabel);
		Under(menu.smashPointParent, menu.smashPointLabel);
		Under(menu.driftExtremeDashboardParent, menu.driftExtremeTimerLabel, menu.driftExtremeCurrentPointsLabel, menu.driftExtremeRequiredPointsLabel,
			menu.driftTotalCheckpointsLabel, menu.driftCurrentCheckpointLabel);
		Under(menu.nextLevelParent, menu.nextLevelLabel, menu.nextLeagueBonusCash, menu.nextLeagueBonusSp, menu.promotionBonusCashLabel);
		TweenAlpha messageFade = menu.messageParent.AddComponent<TweenAlpha>();
		messageFade.from = 1f;
		messageFade.to = 0f;
		messageFade.enabled = false;
		Under(menu.generalCashParent, menu.generalCashLabel);
		Under(menu.generalScoreParent, menu.generalScoreLabel);
		Under(menu.lockedMapParent, menu.lockedMapTitle, menu.lockedMapInfo);
		Under(menu.shopEnterParent, menu.shopEnterParent.GetComponent<ShopEnterKeeper>().title, menu.shopEnterParent.GetComponent<ShopEnterKeeper>().descriptionLabel);
		Activate(manager);
	}

	static void SceneLoader()
	{
		GameObject manager = Manager("SceneLoaderManager");
		manager.AddComponent<SceneLoaderManager>();
		Activate(manager);
	}

	static void MainGarage()
	{
		GameObject manager = Manager("PerformanceManager");
		PerformanceManager performance = manager.AddComponent<PerformanceManager>();
		performance.carPosition = new GameObject("CarPosition");
		performance.carPosition.transform.position = new Vector3(0, 0, 5);
		Activate(manager);
	}

	// A small world with one of each prop, for trying them out.
	static void WorldProps()
	{
		GameObject manager = Manager("WorldProps");
		GameObject car = new GameObject("Car");
		car.transform.position = new Vector3(10, 0, 0);
		GameObject boosted = new GameObject("BoostedCar");
		boosted.AddComponent<Rigidbody>().mass = 1000f;
		SampleAssets.Child(manager, "Booster", Vector3.zero).AddComponent<SpeedBooster>().carRigidbody = boosted.GetComponent<Rigidbody>();
		PlatformMover platform = SampleAssets.Child(manager, "Platform", Vector3.zero).AddComponent<PlatformMover>();
		platform.moveDistance = new Vector3(0, 5, 0);
		platform.movingTime = 2f;
		NavArrow arrow = SampleAssets.Child(manager, "NavArrow", Vector3.zero).AddComponent<NavArrow>();
		arrow.carTransform = car.transform;
		arrow.target = new GameObject("Target").transform;
		arrow.target.position = new Vector3(60, 2, 0);
		RigidbodyRotator rotator = SampleAssets.Child(manager, "Spinner", Vector3.zero).AddComponent<RigidbodyRotator>();
		rotator.rb = rotator.gameObject.AddComponent<Rigidbody>();
		rotator.velocity = new Vector3(0, 90, 0);
		ShopIconSpawner spawner = SampleAssets.Child(manager, "IconSpawner", Vector3.zero).AddComponent<ShopIconSpawner>();
		spawner.iconNameToSpawn = "TuningShopIcon";
		spawner.transform.position = new Vector3(0, 10, 0);
		Serialized(SampleAssets.Child(manager, "Debris", Vector3.zero).AddComponent<TimedDestroyer>(), "time", 2f);
		Serialized(SampleAssets.Child(manager, "DebrisPile", Vector3.zero).AddComponent<TimedDestroyerMultiple>(), "time", 3f);
		Activate(manager);
	}

	// A [SerializeField] value, as the scene file would hold it.
	static void Serialized(Component component, string field, object value)
	{
		component.GetType().GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(component, value);
	}
}
