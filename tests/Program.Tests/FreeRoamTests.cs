using Xunit;

// Jobs 10-14: free roam, from the host, with car 010 bought in the car shop.
public class FreeRoamTests
{
	[Fact]
	public void SavedCarIsBuiltWithItsPartsAndPerformanceAndTheHudFollowsIt()
	{
		Play.Drive("pref 0101CurrentEngineLevel 2", "pref 0101CurrentNOSLevel 3", "pref 0101CurrentRimType Racing", "pref 0101CurrentRimID 001", "pref 0101CurrentTireSizeID 020");
		Assert.Equal("1833.333", Play.Show("RCC_CarControllerV3.engineTorque"));
		Assert.Equal("True", Play.Show("RCC_CarControllerV3.useNOS"));
		Assert.Equal("200", Play.Show("TheManager.maxNosTank"));
		Assert.Equal("Caliper", Play.Show("RCC_CarControllerV3.RearRightWheelCollider.caliper"));
		Assert.Equal("001(Clone)", Play.Show("TheManager.carObject.PartKeeperSimple.wheelPositions[0].transform.children[0]"));
		Assert.Equal("(1.00, 1.17, 1.17)", Play.Show("TheManager.carObject.PartKeeperSimple.wheelPositions[2].transform.children[0].localScale"));
		Assert.Equal("True", Play.Show("TheManager.carInstantiated"));

		Play.Run("set RCC_CarControllerV3.speed 87", "wait 0.1");
		Assert.Contains("speedLabel: 87", Play.Run("show"));
		Play.Run("click MenuController.UseMile", "wait 0.1");
		string screen = Play.Run("show");
		Assert.Contains("speedLabel: 54", screen);
		Assert.Contains("speedUnitLabel: MPH", screen);
		Assert.Equal("Mile", Play.Pref("P1DistanceUnit"));
	}

	[Fact]
	public void FirstCarGetsItsWelcomeAndTheArrowToTheTuningShop()
	{
		Play.Drive();
		Assert.Contains("This is your first car", Play.Run("show"));
		Assert.Equal("False", Play.Show("GamePlayManager.firstTimeCar"));
		Assert.Equal("tuningShopTriggerParent", Play.Show("NavArrow.target"));
		Assert.Equal("False", Play.Show("TheManager.currentEventParent.activeSelf"));
	}

	[Fact]
	public void DriftIsScoredGradedAndBankedWithNos()
	{
		Play.Drive("pref 0101CurrentNOSLevel 1", "pref P10101CarSP 500.0", "pref P10101DriftKM 2.5");
		Play.Run("set RCC_CarControllerV3.NoS 50", "set RCC_CarControllerV3.driftingNow true", "wait 0.02");
		for (int metres = 10; metres <= 30; metres += 10) Play.Run("set RCC_CarControllerV3.transform.position 0,0," + metres, "wait 0.3");
		string screen = Play.Run("show");
		Assert.Contains("scoreTypeLabel: GOOD DRIFT!", screen);
		Assert.Contains("scoreLabel: 30 m", screen);

		Play.Run("set RCC_CarControllerV3.driftingNow false", "wait 1.1");
		Assert.Equal("60", Play.Show("MenuController.bountyLabel.text"));
		Assert.Equal("65", Play.Show("RCC_CarControllerV3.NoS"));
		Play.Run("wait 5");
		Assert.Equal("360", Play.Pref("P1SP"));
		Assert.Equal("0.03", Play.Pref("P1DriveKM"));
		Assert.Equal("560", Play.Pref("P10101CarSP"));
		Assert.Equal("2.53", Play.Pref("P10101DriftKM"));
	}

	[Fact]
	public void JumpIsScoredByItsLengthAndAHitInTheAirStopsIt()
	{
		Play.Drive();
		Play.Run("collide CarStart", "wait 0.1", "uncollide CarStart", "set RCC_CarControllerV3.transform.position 0,5,20", "wait 0.1");
		Assert.Equal("GOOD JUMP!", Play.Show("MenuController.scoreTypeLabel.text"));
		Play.Run("collide CarStart", "wait 0.1");
		Assert.Equal("41", Play.Show("MenuController.bountyLabel.text"));

		Play.Run("uncollide CarStart", "set RCC_CarControllerV3.transform.position 0,5,40", "wait 0.1",
			"collide carShopTriggerParent", "uncollide carShopTriggerParent", "set RCC_CarControllerV3.transform.position 0,5,80", "wait 0.1");
		Assert.Equal("20", Play.Show("MenuController.scoreToShow"));
		Play.Run("click MenuController.ResetCar", "collide CarStart", "wait 0.1");
		Assert.Equal("81", Play.Show("MenuController.bountyLabel.text"));
		Assert.Equal("False", Play.Show("MenuController.resetingCar"));
	}

	[Fact]
	public void PauseStopsTimeAndShowsTheSave()
	{
		Play.Drive();
		Play.Run("click MenuController.PauseGame");
		string screen = Play.Run("show");
		Assert.Contains("pauseCashLabel: 40,000", screen);
		Assert.Contains("pauseSPLabel: 300", screen);
		Assert.Contains("pauseDiamondLabel: 3", screen);
		Assert.Equal("0", Play.Show("Time.timeScale"));
		Play.Run("click MenuController.PlayGame");
		Assert.Equal("1", Play.Show("Time.timeScale"));
		Assert.Equal("False", Play.Show("MenuController.pauseParent.activeSelf"));

		// Now and then a pause shows an ad.
		UnityEngine.Random.InitState(1);
		int ads = AppAdvisory.Ads.AdsManager.instance.interstitialCalls;
		for (int i = 0; i < 50; i++) Play.Run("click MenuController.PauseGame", "click MenuController.PlayGame");
		Assert.True(AppAdvisory.Ads.AdsManager.instance.interstitialCalls > ads);
	}

	[Fact]
	public void SettingsAreSavedAndApplied()
	{
		Play.Drive();
		Play.Run("click MenuController.ActivateTiltController");
		Assert.Equal("2", Play.Pref("P1CurrentControllerType"));
		Assert.Equal("True", Play.Show("MenuController.tiltControllerParent.activeSelf"));
		Assert.Equal("False", Play.Show("MenuController.arrowsControllerParent.activeSelf"));
		Play.Run("set MenuController.audioVolumeSlider.value 0.4", "click MenuController.SetAudioVolume",
			"set MenuController.cameraViewDistanceSlider.value 0.4", "click MenuController.SetCameraViewDistance");
		Assert.Equal("0.4", Play.Show("AudioListener.volume"));
		Assert.Equal("1", Play.Pref("P1CarViewDistanceMultiplier"));

		Play.Run("click MenuController.EnableManualShifting", "click MenuController.GearUp", "click MenuController.GearUp", "click MenuController.GearDown");
		Assert.Equal("1", Play.Show("RCC_CarControllerV3.currentGear"));
		Assert.Equal("False", Play.Show("RCC_Settings.instance.useAutomaticGear"));
		Play.Run("click MenuController.EnableAutomaticShifting");
		Assert.Equal("True", Play.Show("RCC_CarControllerV3.semiAutomaticGear"));

		Play.Run("click MenuController.ChangeCamera");
		Assert.Equal("InsideCamera", Play.Show("RCC_Camera.transform.parent"));
		Play.Run("click MenuController.ChangeCamera");
		Assert.Equal("HoodCamera", Play.Show("RCC_Camera.transform.parent"));
		Play.Run("click MenuController.ChangeCamera");
		Assert.Equal("TPS", Play.Show("RCC_Camera.cameraMode"));
		Assert.Equal("null", Play.Show("RCC_Camera.transform.parent"));
	}

	[Fact]
	public void MapShowsACursorForEachEventNotYetWon()
	{
		Play.Drive("pref P1CareerStatus 2", "pref P10SpeedCamera1 1");
		Play.Run("click MenuController.OpenMap");
		Assert.Equal("4", Play.Show("MenuController.mapEventCursorParent.transform.childCount"));
		Assert.Equal("0", Play.Show("Time.timeScale"));
		Play.Run("click MenuController.CloseMap");
		Assert.Equal("1", Play.Show("Time.timeScale"));
		Assert.Equal("False", Play.Show("MenuController.mapParent.activeSelf"));
	}

	[Fact]
	public void WorldPickUpsAndZones()
	{
		Play.Drive();
		Play.Run("click MenuController.GeneralCash", "click MenuController.DiamondCollect D7", "click MenuController.GeneralItem Sticker 3", "click MenuController.DestructedProp 25");
		Assert.Equal("40200", Play.Pref("P1Cash"));
		Assert.Equal("4", Play.Pref("P1Diamond"));
		Assert.Equal("1", Play.Pref("P1DiamondCollectedD7"));
		Assert.Equal("1", Play.Pref("P1Sticker3"));
		Assert.Contains("generalScoreLabel: Street Damage:   +25", Play.Run("show"));

		Play.Run("click MenuController.EnterNoGravityZone", "wait 0.5", "click MenuController.ExitNoGravityZone", "click MenuController.EnterNoGravityZone");
		Assert.Equal("False", Play.Show("RCC_CarControllerV3.Rigidbody.useGravity"));
		Play.Run("wait 1", "click MenuController.ExitNoGravityZone");
		Assert.Equal("True", Play.Show("RCC_CarControllerV3.Rigidbody.useGravity"));

		Play.Run("set GamePlayManager.carStartTransform.position 5,0,5", "click MenuController.RestartZone CarStart", "wait 1.1");
		Assert.Equal("(5.00, 3.00, 5.00)", Play.Show("RCC_CarControllerV3.transform.position"));
		Play.Run("click MenuController.ResetCar");
		Assert.Equal("(5.00, 3.00, 5.00)", Play.Show("RCC_CarControllerV3.transform.position"));
		Play.Run("collide CarStart", "wait 0.1", "click MenuController.ResetCar");
		Assert.Equal("(5.00, 6.00, 5.00)", Play.Show("RCC_CarControllerV3.transform.position"));

		Play.Run("click MenuController.LockedMapInfo PORT", "click MenuController.OpenMessage Hello", "trigger tuningShopTriggerParent");
		string screen = Play.Run("show");
		Assert.Contains("lockedMapTitle: PORT", screen);
		Assert.Contains("messageLabel: Hello", screen);
		Assert.Contains("title: TUNING SHOP", screen);
		Assert.Equal("TuningShop", Play.Show("MenuController.shopEnterParent.ShopEnterKeeper.button.sceneName"));
		Play.Run("click MenuController.CloseMessage", "wait 1.1", "untrigger tuningShopTriggerParent");
		screen = Play.Run("show");
		Assert.DoesNotContain("messageLabel", screen);
		Assert.DoesNotContain("TUNING SHOP", screen);
	}
}
