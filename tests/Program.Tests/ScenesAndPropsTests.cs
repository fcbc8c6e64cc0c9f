using Xunit;

// Jobs 21-23: scenes loading each other, the main garage's car, the world's small parts.
public class ScenesAndPropsTests
{
	[Fact]
	public void ShopEntranceLoadsTheShopThroughTheLoaderScene()
	{
		Play.Drive();
		Play.Run("trigger carShopTriggerParent", "click SceneLoadButton.OnClick");
		Assert.Equal("CarShop", Play.Show("SceneLoaderManager.sceneNameToLoad"));
		Assert.Equal("True", Play.Show("AdsManager.instance.bannerShown"));
		Play.Run("wait 0.1");
		Assert.Contains("purchaseButtonLabel: BUY MORE", Play.Run("show"));
	}

	[Fact]
	public void LoaderShowsNoBannerForTheMainGarage()
	{
		Play.NewGame("pref P1CareerStatus 1", "pref P1Cash 50000", "load CarShop", "click CarShopManager.AskConfirmation", "click CarShopManager.PurchaseCar",
			"set SceneLoaderManager.sceneNameToLoad MainGarage", "load SceneLoader");
		Assert.Equal("False", Play.Show("AdsManager.instance.bannerShown"));
		Play.Run("wait 0.1");
		Assert.Equal("PerformanceManager", Play.Show("PerformanceManager.name"));
	}

	[Fact]
	public void MainGarageShowsTheCarWithItsInstalledParts()
	{
		Play.NewGame("pref P1CareerStatus 1", "pref P1Cash 50000", "pref P1Cup 60", "load CarShop", "click CarShopManager.AskConfirmation", "click CarShopManager.PurchaseCar",
			"load TuningShop", "click TuningManager.ClickedCenterButton", "click TuningManager.SelectButton \"REAR BUMPERS\"", "set TuningManager.currentDirection 1",
			"click TuningManager.SelectorArrow", "click TuningManager.AskConfirmation", "click TuningManager.ApplyChanges", "load MainGarage");
		Assert.Equal("(0.00, 0.00, 5.00)", Play.Show("TheManager.carPartsSimple.transform.position"));
		Assert.Equal("001_bbp(Clone)", Play.Show("TheManager.carPartsSimple.PartKeeperSimple.partsParentPosition.transform.children[0]"));
		Assert.Equal("000_fbp(Clone)", Play.Show("TheManager.carPartsSimple.PartKeeperSimple.partsParentPosition.transform.children[1]"));
	}

	[Fact]
	public void WorldPropsMoveTurnSpawnAndGo()
	{
		Play.NewGame("load WorldProps", "wait 1");
		Assert.Equal("(0.00, 0.00, 50.00)", Play.Show("SpeedBooster.carRigidbody.velocity"));
		Assert.Equal("(0.00, 90.00, 0.00)", Play.Show("RigidbodyRotator.transform.eulerAngles"));
		Assert.Equal("(10.00, 2.00, 0.00)", Play.Show("NavArrow.transform.position"));
		Assert.Equal("(0.00, 90.00, 0.00)", Play.Show("NavArrow.transform.eulerAngles"));
		Assert.Equal("(0.00, 10.00, 0.00)", Play.Show("ShopIconSpawner.transform.children[0].position"));
		Assert.Equal("TuningShopIcon(Clone)", Play.Show("ShopIconSpawner.transform.children[0]"));

		float halfway = Play.Show("PlatformMover.transform.localPosition.y") is string y ? float.Parse(y) : 0f;
		Assert.InRange(halfway, 2f, 3f);
		Play.Run("wait 1.1");
		Assert.InRange(float.Parse(Play.Show("PlatformMover.transform.localPosition.y")), 4.5f, 5f);
		Assert.Contains("no live TimedDestroyer ", Host.Run("show TimedDestroyer.name"));
		Assert.Equal("DebrisPile", Play.Show("TimedDestroyerMultiple.name"));
		Play.Run("wait 1");
		Assert.Contains("no live TimedDestroyerMultiple", Host.Run("show TimedDestroyerMultiple.name"));
		Play.Run("wait 0.9");
		Assert.InRange(float.Parse(Play.Show("PlatformMover.transform.localPosition.y")), 0f, 0.5f);
	}
}
