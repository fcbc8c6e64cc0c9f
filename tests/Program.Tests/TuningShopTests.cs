using Xunit;

// Jobs 4-9: the tuning shop, from the host, with car 010 bought in the car shop (ROOKIE league: 60 cups).
public class TuningShopTests
{
	static void OpenShop(string section)
	{
		Play.NewGame("pref P1CareerStatus 1", "pref P1Cash 50000", "pref P1Cup 60", "pref P1SP 1234", "pref P1Diamond 7", "pref P1DistanceUnit KM", "pref P1DriveKM 12.5",
			"load CarShop", "click CarShopManager.AskConfirmation", "click CarShopManager.PurchaseCar", "load TuningShop");
		int sections = System.Array.IndexOf(new[] { "BODY PARTS", "VISUAL", "PERFORMANCE" }, section);
		if (sections > 0) Play.Run("set TuningManager.currentDirectionMain " + sections, "click TuningManager.UpdateButtonPosition", "wait 0.1");
		if (section != null) Play.Run("click TuningManager.ClickedCenterButton");
	}

	[Fact]
	public void MainMenuMovesBetweenSectionsAndShowsTheSave()
	{
		OpenShop(null);
		string screen = Play.Run("show");
		Assert.Contains("mainCashLabel: 40,000", screen);
		Assert.Contains("mainSpLabel: 1,234", screen);
		Assert.Contains("mainDiamondLabel: 7", screen);
		Assert.Contains("mainKMLabel: 12.5", screen);

		Assert.Equal("False", Play.Show("TuningManager.leftArrow.isEnabled"));
		Play.Run("set TuningManager.currentDirectionMain 1", "click TuningManager.UpdateButtonPosition");
		Assert.Equal("BODY PARTS", Play.Show("TuningManager.buttonNameLabel.text"));
		Play.Run("wait 0.1");
		Assert.Equal("VISUAL", Play.Show("TuningManager.buttonNameLabel.text"));
		Assert.Equal("True", Play.Show("TuningManager.leftArrow.isEnabled"));

		Play.Run("click TuningManager.ClickedCenterButton");
		Assert.Equal("True", Play.Show("TuningManager.tuningParent.activeSelf"));
		Assert.Equal("Visual", Play.Show("TuningManager.currentTuningType"));
		Play.Run("click TuningManager.GoBack");
		Assert.Equal("True", Play.Show("TuningManager.mainParent.activeSelf"));
		Assert.Equal("False", Play.Show("TuningManager.tuningParent.activeSelf"));

		// Now and then the way back to the main menu shows an ad.
		UnityEngine.Random.InitState(1);
		int ads = AppAdvisory.Ads.AdsManager.instance.interstitialCalls;
		for (int i = 0; i < 50; i++) Play.Run("click TuningManager.ClickedCenterButton", "click TuningManager.GoBack");
		Assert.True(AppAdvisory.Ads.AdsManager.instance.interstitialCalls > ads);
	}

	[Fact]
	public void BodyPartIsBrowsedPricedByLeagueAndInstalled()
	{
		OpenShop("BODY PARTS");
		Play.Run("click TuningManager.SelectButton \"REAR BUMPERS\"");
		Assert.Equal("True", Play.Show("TuningManager.installedSprite.activeSelf"));
		Play.Run("set TuningManager.currentDirection 1", "click TuningManager.SelectorArrow");
		Assert.Contains("costLabel: 2828", Play.Run("show"));
		Assert.Equal("True", Play.Show("TuningManager.backBumpers[1].activeSelf"));
		Assert.Equal("False", Play.Show("TuningManager.backBumpers[0].activeSelf"));

		Play.Run("click TuningManager.AskConfirmation", "click TuningManager.ApplyChanges");
		Assert.Equal("37172", Play.Pref("P1Cash"));
		Assert.Equal("001", Play.Pref("0101CurrentBackBumperID"));
	}

	[Fact]
	public void ShortOfCashNothingIsBoughtAndGoingBackShowsTheInstalledPart()
	{
		OpenShop("BODY PARTS");
		Play.Run("pref P1Cash 100", "click TuningManager.SelectButton HOODS", "set TuningManager.currentDirection 1", "click TuningManager.SelectorArrow",
			"click TuningManager.AskConfirmation");
		Assert.Equal("True", Play.Show("TuningManager.notEnoughCashParent.activeSelf"));
		Assert.Equal("False", Play.Show("TuningManager.confirmParent.activeSelf"));

		Play.Run("click TuningManager.GoBack");
		Assert.Equal("000", Play.Pref("0101CurrentHoodID"));
		Assert.Equal("True", Play.Show("TuningManager.hoods[0].activeSelf"));
		Assert.Equal("False", Play.Show("TuningManager.hoods[1].activeSelf"));
	}

	[Fact]
	public void WideBodyMovesTheWheelsAndSavesItsWidth()
	{
		OpenShop("BODY PARTS");
		Play.Run("click TuningManager.SelectButton \"WIDE BODIES\"", "set TuningManager.currentDirection 1", "click TuningManager.SelectorArrow", "click TuningManager.SelectorArrow");
		Assert.Equal("(-0.90, 0.30, 1.30)", Play.Show("TuningManager.currentPartKeeper.wheelPositions[0].transform.localPosition"));
		Assert.Equal("(0.90, 0.30, -1.30)", Play.Show("TuningManager.currentPartKeeper.wheelPositions[3].transform.localPosition"));

		Play.Run("click TuningManager.AskConfirmation", "click TuningManager.ApplyChanges");
		Assert.Equal("002", Play.Pref("0101CurrentWideBodyID"));
		Assert.Equal("2", Play.Pref("0101CurrentWideBodyWidth"));
	}

	[Fact]
	public void RimTypeRimAndTyreSizeAreInstalledTogether()
	{
		OpenShop("BODY PARTS");
		Play.Run("click TuningManager.SelectButton RIMS", "click TuningManager.SelectButton \"RACING RIMS\"");
		Assert.Equal("True", Play.Show("TuningManager.installButton.activeSelf"));
		Assert.Equal("2263", Play.Show("TuningManager.costLabel.text"));
		Play.Run("set TuningManager.currentDirection 1", "click TuningManager.SelectorArrow", "click TuningManager.LargerRimButton", "click TuningManager.LargerRimButton");
		Assert.Equal("0.833", Play.Show("TuningManager.rimSizeBar.value"));
		Play.Run("click TuningManager.AskConfirmation", "click TuningManager.ApplyChanges");

		Assert.Equal("Racing", Play.Pref("0101CurrentRimType"));
		Assert.Equal("001", Play.Pref("0101CurrentRimID"));
		Assert.Equal("020", Play.Pref("0101CurrentTireSizeID"));
		Assert.Equal("36606", Play.Pref("P1Cash"));
	}

	[Fact]
	public void LeavingARimTypeUnboughtPutsTheInstalledRimBack()
	{
		OpenShop("BODY PARTS");
		Play.Run("click TuningManager.SelectButton RIMS", "click TuningManager.SelectButton \"CLASSIC RIMS\"", "set TuningManager.currentDirection 1",
			"click TuningManager.SelectorArrow", "click TuningManager.SmallerRimButton", "click TuningManager.GoBack");
		Assert.Equal("Stock", Play.Pref("0101CurrentRimType"));
		Assert.Equal("040", Play.Pref("0101CurrentTireSizeID"));
		Assert.Equal("False", Play.Show("TuningManager.rimSizeSetterParent.activeSelf"));
		Assert.Equal("40000", Play.Pref("P1Cash"));
	}

	[Fact]
	public void PaintColoursTheBodyAndGoingBackUndoesWhatWasNotBought()
	{
		OpenShop("VISUAL");
		Play.Run("click TuningManager.SelectButton \"BASE PAINT\"", "click TuningManager.SelectButton \"FULL-BODY PAINT\"",
			"click TuningColorSetter.SetHue 0.5", "click TuningColorSetter.SetSaturationBrightness 1,1");
		Assert.Equal("RGBA(0.000, 1.000, 1.000, 1.000)", Play.Show("TheManager.hoodMat.color"));
		Assert.Contains("softnessPercentageLabel: 80%", Play.Run("show"));
		Play.Run("click TuningManager.AskConfirmation", "click TuningManager.ApplyChanges");
		Assert.Equal("0;1;1;1", Play.Pref("0101CurrentHoodColor"));
		Assert.Equal("0.95", Play.Pref("0101CurrentRoofSoftness"));
		Assert.Equal("0", Play.Pref("0101CurrentDoorsMetallic"));
		Assert.Equal("38586", Play.Pref("P1Cash"));

		Play.Run("click TuningManager.GoBack", "click TuningManager.SelectButton \"HOOD PAINT\"", "click TuningColorSetter.SetHue 0", "click TuningColorSetter.SetSaturationBrightness 1,1");
		Assert.Equal("RGBA(1.000, 0.000, 0.000, 1.000)", Play.Show("TheManager.hoodMat.color"));
		Play.Run("click TuningManager.GoBack");
		Assert.Equal("RGBA(0.000, 1.000, 1.000, 1.000)", Play.Show("TheManager.hoodMat.color"));
	}

	[Fact]
	public void VinylsWindowTintAndMetalPlatingAreApplied()
	{
		OpenShop("VISUAL");
		Play.Run("click TuningManager.SelectButton VINYLS", "click TuningManager.SelectButton \"LEGENDARY VINYLS\"", "set TuningManager.currentDirection 1",
			"click TuningManager.SelectorArrow", "click TuningColorSetter.SetSaturationBrightness 1,1", "click TuningColorSetter.SetHue 0.5");
		Play.Run("click TuningManager.AskConfirmation", "click TuningManager.ApplyChanges");
		Assert.Equal("Legendary", Play.Pref("0101CurrentVinylType"));
		Assert.Equal("001", Play.Pref("0101CurrentVinylName"));
		Assert.Equal("0;1;1;1", Play.Pref("0101CurrentVinylColor"));
		// A plain vinyl, once installed, shows as installed when its list opens again.
		Play.Run("click TuningManager.GoBack", "click TuningManager.SelectButton \"PLAIN VINYLS\"", "set TuningManager.currentDirection 1",
			"click TuningManager.SelectorArrow", "click TuningManager.AskConfirmation", "click TuningManager.ApplyChanges",
			"click TuningManager.GoBack", "click TuningManager.GoBack", "click TuningManager.SelectButton \"PLAIN VINYLS\"", "click TuningManager.SelectorArrow",
			"set TuningManager.currentDirection -1", "click TuningManager.SelectorArrow");
		Assert.Equal("True", Play.Show("TuningManager.installedSprite.activeSelf"));
		Assert.Equal("False", Play.Show("TuningManager.costParent.activeSelf"));

		Play.Run("click TuningManager.GoBack", "click TuningManager.GoBack", "click TuningManager.SelectButton \"WINDOW TINT\"",
			"click TuningManager.SelectButton \"SIDE WINDOW TINT\"", "click TuningColorSetter.SetSaturationBrightness 0,0");
		Assert.Contains("windowTintPercentageLabel: 55%", Play.Run("show"));
		Play.Run("click TuningManager.AskConfirmation", "click TuningManager.ApplyChanges");
		Assert.Equal("0;0;0;0.55", Play.Pref("0101CurrentSideWindowColor"));
		Assert.Equal("0;0;0;0.5", Play.Pref("0101CurrentFrontWindowColor"));

		Play.Run("click TuningManager.GoBack", "click TuningManager.GoBack", "click TuningManager.SelectButton \"METAL PLATING\"",
			"click TuningManager.SelectButton \"FULL-BODY METAL\"");
		Assert.Equal("True", Play.Show("TuningManager.metallicParent.activeSelf"));
		Assert.Equal("metallicFull", Play.Show("TuningManager.tuningColorSetter.paintingType"));
		// Metal is charged its own price at the league's paint rate, not the tint's left from before.
		int cash = int.Parse(Play.Pref("P1Cash"));
		Play.Run("set TuningManager.tuningColorSetter.colorToSet 0.85,0.85,0.9", "click TuningManager.tuningColorSetter.ApplyColor",
			"click TuningManager.AskConfirmation", "click TuningManager.ApplyChanges");
		Assert.Equal((cash - 100).ToString(), Play.Pref("P1Cash"));
	}

	[Fact]
	public void PerformancePackagesArePricedLockedAboveTheLeagueAndInstalled()
	{
		OpenShop("PERFORMANCE");
		Play.Run("click TuningManager.SelectButton ENGINE");
		Assert.Equal("6", Play.Show("TuningManager.selectorPackagesParent.transform.childCount"));
		Play.Run("set TuningManager.currentDirection 1", "click TuningManager.SelectorArrow");
		string screen = Play.Run("show");
		Assert.Contains("costLabel: 500", screen);
		Assert.Contains("performancePackNameLabel: STREET PACKAGE", screen);
		Assert.Equal("(0.03, 1.00, 1.00)", Play.Show("TuningManager.accelerationBar.transform.localScale"));
		Assert.Equal("(0.12, 1.00, 1.00)", Play.Show("TuningManager.accelerationDeltaBar.transform.localScale"));

		Play.Run("click TuningManager.AskConfirmation", "click TuningManager.ApplyChanges");
		Assert.Equal("1", Play.Pref("0101CurrentEngineLevel"));
		Assert.Equal("39500", Play.Pref("P1Cash"));

		Play.Run("click TuningManager.SelectorArrow");
		Assert.Contains("performanceRequiredLevelLabel: COMPETITOR", Play.Run("show"));
		Assert.Equal("False", Play.Show("TuningManager.installButton.UIButton.isEnabled"));
	}
}
