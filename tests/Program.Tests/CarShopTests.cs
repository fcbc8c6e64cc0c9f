using Xunit;

// Jobs 1-3: the car shop, from the host.
public class CarShopTests
{
	static void FirstCareer(int cash)
	{
		Play.NewGame("pref P1CareerStatus 1", "pref P1Cash " + cash, "load CarShop");
	}

	[Fact]
	public void BrowseShowsTheTestCarThenTheNextLockedOne()
	{
		FirstCareer(50000);
		string screen = Play.Run("show");
		Assert.Contains("priceLabel: 10,000", screen);
		Assert.Contains("purchaseButtonLabel: BUY", screen);
		Assert.Equal("False", Play.Show("CarShopManager.leftArrow.isEnabled"));

		Play.Run("set CarShopManager.currentDirection 1", "click CarShopManager.UpdateShowingCar");
		Assert.Contains("priceLabel: ?", Play.Run("show"));
		Play.Run("wait 1");

		screen = Play.Run("show");
		Assert.Contains("priceLabel: LOCKED", screen);
		Assert.Contains("requiredLevelLabel: ROOKIE", screen);
		Assert.Contains("electricLabel: HYBRID ENGINE", screen);
		Assert.Equal("False", Play.Show("CarShopManager.rightArrow.isEnabled"));
		Assert.Equal("True", Play.Show("CarShopManager.leftArrow.isEnabled"));
		Assert.Equal("False", Play.Show("CarShopManager.purchaseButton.isEnabled"));
	}

	[Fact]
	public void BuyingTakesThePriceAndSavesTheStockSetUp()
	{
		FirstCareer(50000);
		Play.Run("click CarShopManager.AskConfirmation");
		Assert.Equal("True", Play.Show("CarShopManager.confirmationParent.activeSelf"));
		Play.Run("click CarShopManager.PurchaseCar");

		Assert.Equal("40000", Play.Pref("P1Cash"));
		Assert.Equal("010", Play.Pref("P1CurrentCarID"));
		Assert.Equal("1", Play.Pref("P1CurrentCarNo"));
		Assert.Equal("[010]", Play.Pref("P1MyCarsID"));
		Assert.Equal("2", Play.Pref("P1CareerStatus"));
		Assert.Equal("1", Play.Pref("P1010Purchased"));
		Assert.Equal("000", Play.Pref("0101CurrentBackBumperID"));
		Assert.Equal("040", Play.Pref("0101CurrentTireSizeID"));
		Assert.Equal("000", Play.Pref("0101CurrentFrontWindowStickerID"));
		Assert.Equal("000", Play.Pref("0101CurrentBackWindowStickerID"));
		Assert.Equal("1200", Play.Pref("0101StockTorque"));
		Assert.StartsWith("0.8", Play.Pref("0101CurrentHoodColor"));
		Assert.True(GamePlayManager.firstTimeCar);
		string screen = Play.Run("show");
		Assert.Contains("priceLabel: PURCHASED!", screen);
		Assert.Contains("purchaseButtonLabel: PURCHASED", screen);
		Assert.Contains("cashLabel: 40,000", screen);
	}

	[Fact]
	public void ShortOfCashOpensThePanelAndPaysNothing()
	{
		FirstCareer(5000);
		Play.Run("click CarShopManager.AskConfirmation");
		Assert.Equal("True", Play.Show("CarShopManager.notEnoughCashParent.activeSelf"));
		Assert.Equal("False", Play.Show("CarShopManager.confirmationParent.activeSelf"));

		Play.Run("click CarShopManager.PurchaseCar");
		Assert.Equal("5000", Play.Pref("P1Cash"));
		Assert.Equal("(not set)", Play.Pref("P1CurrentCarID"));
	}

	[Fact]
	public void DeliverKeepsTheCarThePlayerCameInWith()
	{
		// Two 010s bought; the player comes in with No. 2.
		Play.NewGame("pref P1CareerStatus 1", "pref P1Cash 100000", "pref P1Cup 60", "load CarShop", "click CarShopManager.AskConfirmation", "click CarShopManager.PurchaseCar",
			"load CarShop", "click CarShopManager.AskConfirmation", "click CarShopManager.PurchaseCar", "load CarShop");
		Assert.Contains("purchaseButtonLabel: BUY MORE", Play.Run("show"));
		Play.Run("set CarShopManager.currentDirection 1", "click CarShopManager.UpdateShowingCar", "wait 1.1");
		Assert.Contains("priceLabel: 25,000", Play.Run("show"));
		Play.Run("click CarShopManager.AskConfirmation", "click CarShopManager.PurchaseCar");
		Assert.Equal("020", Play.Pref("P1CurrentCarID"));
		Assert.Equal("2", Play.Pref("P1CareerStatus"));

		Play.Run("click CarShopManager.SendCarToGarage");
		Assert.Equal("010", Play.Pref("P1CurrentCarID"));
		Assert.Equal("2", Play.Pref("P1CurrentCarNo"));
		Assert.Equal("[010, 010, 020]", Play.Pref("P1MyCarsID"));
		Assert.Equal("False", Play.Show("CarShopManager.purchasedParent.activeSelf"));
	}

	[Fact]
	public void LookAroundAndBackingOutOfAPurchase()
	{
		FirstCareer(50000);
		Play.Run("click CarShopManager.LookButton");
		Assert.Equal("True", Play.Show("CarShopManager.lookMenuParent.activeSelf"));
		Assert.Equal("False", Play.Show("CarShopManager.rightArrow.gameObject.activeSelf"));
		Play.Run("click CarShopManager.BackFromLook", "wait 1.1");
		Assert.Equal("False", Play.Show("CarShopManager.lookMenuParent.activeSelf"));
		Assert.Equal("True", Play.Show("CarShopManager.lookButton.isEnabled"));

		Play.Run("click CarShopManager.AskConfirmation", "click CarShopManager.DisableConfirmation");
		Assert.Equal("False", Play.Show("CarShopManager.confirmationParent.activeSelf"));
		Assert.Equal("True", Play.Show("CarShopManager.purchaseButton.isEnabled"));
		Assert.Equal("(not set)", Play.Pref("P1CurrentCarID"));
	}
}
