using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Job 24: the progress rules, through TheManager's public calls on a saved game.
public class ProgressRulesTests
{
	public ProgressRulesTests()
	{
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetString("CurrentPlayerName", "P1");
	}

	static void Save(int levelPoints, int cups)
	{
		PlayerPrefs.SetInt("P1LevelPoint", levelPoints);
		PlayerPrefs.SetInt("P1Cup", cups);
	}

	[Fact]
	public void SavedGameGivesLevelLeagueAndPrices()
	{
		Save(1700, 60);

		Assert.Equal(2, TheManager.currentLevel());
		Assert.Equal(100, TheManager.LevelPointTowardsNextLevel());
		Assert.Equal("ROOKIE", TheManager.currentLeague(TheManager.currentCup()));
		Assert.Equal(10, TheManager.cupTowardsNextLeague());
		Assert.Equal(150, TheManager.cupDifference());
		Assert.Equal(Mathf.RoundToInt(Mathf.Pow(2, 1.5f) * 1000), TheManager.partPrice(1000));
		Assert.Equal(2000, TheManager.paintPrice(1000));
	}

	[Theory]
	[InlineData(0, 0, 0, 400)]
	[InlineData(399, 0, 399, 400)]
	[InlineData(400, 1, 0, 1200)]
	public void LevelStepsAtTheSquareOfTwentyTimesTheLevel(int points, int level, int towardsNext, int difference)
	{
		Save(points, 0);

		Assert.Equal(level, TheManager.currentLevel());
		Assert.Equal(towardsNext, TheManager.LevelPointTowardsNextLevel());
		Assert.Equal(difference, TheManager.LevelPointDifference());
	}

	[Theory]
	[InlineData(4, "UNRANKED", 4, 5)]
	[InlineData(5, "NOVICE", 0, 45)]
	[InlineData(7899, "CHAMPION", 1899, 1900)]
	public void LeagueStartsAtItsRequiredCups(int cups, string league, int towardsNext, int difference)
	{
		Save(0, cups);

		Assert.Equal(league, TheManager.currentLeague(cups));
		Assert.Equal(towardsNext, TheManager.cupTowardsNextLeague());
		Assert.Equal(difference, TheManager.cupDifference());
	}

	[Fact]
	public void TopLeagueHasNoNextLeague()
	{
		Save(0, 9000);

		Assert.Equal("LEGEND", TheManager.currentLeague(9000));
		Assert.Equal(10, TheManager.currentEventLevel("LEGEND"));
		Assert.Equal(0, TheManager.currentEventLevel("NO SUCH LEAGUE"));
		Assert.Equal(0, TheManager.cupDifference());
	}

	[Fact]
	public void ChallengeHeatRisesWithTheBetOverTheLeaguesBet()
	{
		Save(0, 60);
		Assert.Equal(2, TheManager.currentChallangeHeat(400));
		Save(0, 0);
		Assert.Equal(6, TheManager.currentChallangeHeat(100));
	}

	[Fact]
	public void UnrankedPlayersPayNothingForPartsAndPaint()
	{
		Save(0, 0);

		Assert.Equal(0, TheManager.partPrice(1000));
		Assert.Equal(0, TheManager.paintPrice(1000));
	}

	[Fact]
	public void TablesGiveTheirValuesAndDefaults()
	{
		Assert.Equal(9, TheManager.performancePackRequiredLevel(5));
		Assert.Equal(1500, TheManager.bonusCashForLeague(3));
		Assert.Equal(100, TheManager.bonusCashForLeague(11));
		Assert.Equal(35000, TheManager.bonusSPForLeague(10));
		Assert.Equal(500, TheManager.bonusSPForLeague(-1));
		Assert.Equal(0, TheManager.bonusCashForLeaguePromotion(0));
		Assert.Equal(500000, TheManager.bonusCashForLeaguePromotion(10));
		Assert.Equal(500, TheManager.bonusCashForLeaguePromotion(11));
	}

	[Theory]
	[InlineData("010", 1.24f)]
	[InlineData("070", 0.75f)]
	[InlineData("", 1f)]
	public void RimSizeFollowsTyreSize(string tyreSize, float rimSize)
	{
		Assert.Equal(rimSize, TheManager.CurrentRimSize(tyreSize));
	}

	[Fact]
	public void InstalledLevelsRaiseTheNormalizedPerformance()
	{
		SetStockCar(0, 0);
		TheManager.electricLevel = 0;
		TheManager.GetNormalizedPerformanceValues(false);
		float stockAcceleration = TheManager.normalizedAcceleration;
		Assert.Equal((1000f / 5000f - 0.25f + 0.5f / 10f) / 1.2f, stockAcceleration, 4);
		Assert.Equal((200f / 600f - 0.21f + 0.5f / 10f) / 1.2f, TheManager.normalizedTopSpeed, 4);
		Assert.Equal((0.1f - 0.015f) / 1.2f, TheManager.normalizedHandling, 4);

		SetStockCar(5, 5);
		TheManager.electricLevel = 2;
		TheManager.GetNormalizedPerformanceValues(false);
		Assert.True(TheManager.normalizedAcceleration > stockAcceleration * 1.2f);
		Assert.Equal(0.7f, TheManager.extraNosToSet);
		Assert.Equal(1.4f, TheManager.turboToSet);
	}

	// A stock car's values, with levels installed on top: the engine's, and one for every other part.
	static void SetStockCar(int engine, int others)
	{
		TheManager.engineTorqueToSet = 1000f;
		TheManager.maxSpeedToSet = 200f;
		TheManager.steerHelperToSet = 0.1f;
		TheManager.gearDelayToSet = 0.5f;
		TheManager.currentEngineLevel = engine;
		TheManager.currentTransmissionLevel = others;
		TheManager.currentGearLevel = others;
		TheManager.currentNOSLevel = others;
		TheManager.currentTurboLevel = others;
		TheManager.currentSuperchargerLevel = others;
		TheManager.currentSteeringLevel = others;
		TheManager.currentTireLevel = others;
		TheManager.currentSuspensionLevel = others;
	}
}
