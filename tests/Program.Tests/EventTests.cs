using Xunit;

// Jobs 15-20: the events, from the host, with car 010 bought and the ROOKIE league's events in the world.
public class EventTests
{
	static void Drive(int cups = 60)
	{
		Play.Drive("pref P1CareerStatus 2", "pref P1Cup " + cups, "pref P1CurrentEventLevel 2", "pref P1CurrentEventLevelVisual 2",
			"set GamePlayManager.firstTimeCar false");
	}

	static void Start(string eventName)
	{
		Play.Run("trigger " + eventName, "click MenuController.ActivateStartParent", "click MenuController.StartEvent", "wait 5");
	}

	[Fact]
	public void SpeedCameraPaysAtTheRequiredSpeedAndGoes()
	{
		Drive();
		Play.Run("set TheManager.currentEventParent.EventKeeper.speedCameras[0].transform.eulerAngles 10,90,0");
		Play.Run("set RCC_CarControllerV3.speed 130", "trigger SpeedCamera");
		Assert.Equal("41700", Play.Pref("P1Cash"));
		// The camera looks back at the car from the speed camera, tilted as the speed camera is.
		Assert.Equal("(10.00, 270.00, 0.00)", Play.Show("TheManager.rcc_camera.transform.eulerAngles"));
		Assert.Equal("65", Play.Pref("P1Cup"));
		Assert.Equal("1", Play.Pref("P1TotalWin"));
		Assert.Equal("1", Play.Pref("P12SpeedCamera1"));
		Assert.Contains("speedCapturedSpeedLabel: 130", Play.Run("show"));
		Assert.Equal("0", Play.Show("Time.timeScale"));
		Assert.Equal("null", Play.Show("TheManager.currentEventParent.EventKeeper.speedCameras[0]"));
		Play.Run("click MenuController.DisableCapturedSpeed");
		Assert.Equal("1", Play.Show("Time.timeScale"));

		// On the next visit the won camera is gone and pays nothing; the other events stay.
		Play.Run("load CarShop", "load FreeRoam", "wait 1.2", "set RCC_CarControllerV3.speed 130");
		Assert.Contains("no object SpeedCamera", Host.Run("trigger SpeedCamera"));
		Assert.Equal("41700", Play.Pref("P1Cash"));
		Assert.Equal("TimeTrial", Play.Show("TheManager.currentEventParent.EventKeeper.timeTrials[0]"));
	}

	[Fact]
	public void SpeedCameraTooSlowOrUnderFiftyPaysNothing()
	{
		Drive();
		Play.Run("set RCC_CarControllerV3.speed 70", "trigger SpeedCamera");
		string screen = Play.Run("show");
		Assert.Contains("tooSlowCapturedSpeedLabel: 70", screen);
		Assert.Contains("tooSlowRequiredSpeedLabel: 100", screen);
		Assert.DoesNotContain("speedCameraRequiredLabel", screen);

		Play.Run("click MenuController.DisableTooSlow", "set RCC_CarControllerV3.speed 30", "trigger SpeedCamera");
		screen = Play.Run("show");
		Assert.Contains("speedCameraRequiredLabel: 100", screen);
		Assert.DoesNotContain("tooSlow", screen);
		Assert.Equal("40000", Play.Pref("P1Cash"));
		Assert.Equal("SpeedCamera", Play.Show("TheManager.currentEventParent.EventKeeper.speedCameras[0]"));
	}

	[Fact]
	public void TimeTrialIsWonByPassingEveryCheckpointInTime()
	{
		Drive();
		Play.Run("trigger TimeTrial");
		Assert.Contains("cashRewardLabel: 1400", Play.Run("show"));
		Play.Run("click MenuController.ActivateStartParent");
		Assert.Contains("timeLabel: 00:30:00", Play.Run("show"));
		Play.Run("click MenuController.StartEvent", "wait 5");
		string screen = Play.Run("show");
		Assert.Contains("totalCheckpointLabel: 3", screen);
		Assert.Contains("timeTrialTimerLabel: 00:29:50", screen);
		Assert.Equal("True", Play.Show("RCC_CarControllerV3.canControl"));

		Play.Run("trigger CheckpointCollider", "trigger CheckpointCollider");
		Assert.Contains("completedCheckpointLabel: 2", Play.Run("show"));
		Play.Run("trigger CheckpointCollider", "wait 0.1");
		Assert.Contains("finishedCashLabel: 1400", Play.Run("show"));
		Assert.Equal("42400", Play.Pref("P1Cash"));
		Assert.Equal("70", Play.Pref("P1Cup"));
		Assert.Equal("1", Play.Pref("P1CurrentCompletedEventCount2"));
		Play.Run("click MenuController.FinishedContinue", "wait 0.1");
		Assert.Equal("null", Play.Show("TheManager.currentEventParent.EventKeeper.timeTrials[0]"));
	}

	[Fact]
	public void TimeTrialRunOutShowsTimeIsUpAndCancelRestoresFreeRoam()
	{
		Drive();
		Start("TimeTrial");
		Play.Run("trigger CheckpointCollider", "wait 32");
		Assert.Equal("True", Play.Show("MenuController.timeisupParent.activeSelf"));
		Assert.Contains("timeTrialTimerLabel: 00:00:00", Play.Run("show"));
		Assert.Equal("40000", Play.Pref("P1Cash"));

		Play.Run("click MenuController.CancelEvent", "wait 0.1");
		Assert.Equal("True", Play.Show("TheManager.currentEventParent.activeSelf"));
		Assert.Equal("False", Play.Show("MenuController.timeTrialDashboardParent.activeSelf"));
		Assert.Equal("TimeTrial", Play.Show("TheManager.currentEventParent.EventKeeper.timeTrials[0]"));
	}

	[Fact]
	public void ParkourIsWonAtTheLastCheckpointAndReturnsToTheLastOne()
	{
		Drive();
		Start("Parkour");
		Play.Run("trigger CheckpointColliderParkour", "wait 1.1", "click MenuController.ReturnParkour");
		Assert.Equal("(-100.00, 3.00, 50.00)", Play.Show("RCC_CarControllerV3.transform.position"));
		Assert.Contains("parkourCompleted: 1", Play.Run("show"));
		Play.Run("trigger CheckpointColliderParkour", "trigger CheckpointColliderParkour", "wait 0.1");
		Assert.Contains("finishedCupLabel: 8", Play.Run("show"));
		Assert.Equal("68", Play.Pref("P1Cup"));
	}

	[Fact]
	public void SmashXMovesItsBarAndIsWonAtTheRequiredPoints()
	{
		Drive();
		Start("StreetShow");
		Play.Run("click MenuController.StreetShowPointUp 600", "click MenuController.StreetShowPointDown 100");
		Assert.Equal("0.5", Play.Show("MenuController.streetShowSlider.value"));
		Assert.Contains("streetShowCurrentPointsLabel: 500", Play.Run("show"));
		Play.Run("click MenuController.StreetShowPointUp 600", "wait 1.1");
		Assert.Contains("finishedCashLabel: 1300", Play.Run("show"));
		Assert.Equal("42300", Play.Pref("P1Cash"));
	}

	[Fact]
	public void SmashXShortOfPointsAtTimeUpIsNotCompleted()
	{
		Drive();
		Start("StreetShow");
		Play.Run("click MenuController.StreetShowPointUp 300", "wait 32");
		Assert.Equal("True", Play.Show("MenuController.streetShowNotCompletedParent.activeSelf"));
		Assert.Equal("False", Play.Show("MenuController.streetShowCompletedParent.activeSelf"));
		Assert.Equal("40000", Play.Pref("P1Cash"));
	}

	[Fact]
	public void TimedDriftXIsDecidedByTheDriftPointsAtTimeUp()
	{
		Drive();
		Start("DriftExtreme");
		Play.Run("set RCC_CarControllerV3.driftingNow true", "wait 0.02", "set RCC_CarControllerV3.transform.position 100,0,60", "wait 0.5",
			"set RCC_CarControllerV3.transform.position 100,0,100", "wait 0.5", "set RCC_CarControllerV3.driftingNow false", "wait 1.1");
		Assert.Contains("driftExtremeCurrentPointsLabel: 1,300", Play.Run("show"));
		// Time runs out and the game is paused in that frame: the win is still paid once.
		Play.Run("set TimerObject.time 0.01", "wait 0.02", "click MenuController.PauseGame", "wait 1", "click MenuController.PlayGame", "wait 1.1");
		Assert.Contains("finishedCashLabel: 1600", Play.Run("show"));
		Assert.Equal("42600", Play.Pref("P1Cash"));
	}

	[Fact]
	public void CheckpointDriftXShowsWrongWayAndIsDecidedAtTheLastCheckpoint()
	{
		Drive();
		Play.Run("trigger DriftExtreme", "set MenuController.eventProperties.driftCheckpointMode true", "click MenuController.ActivateStartParent",
			"click MenuController.StartEvent", "wait 5");
		Assert.Contains("driftTotalCheckpointsLabel: 3", Play.Run("show"));
		Play.Run("set RCC_CarControllerV3.driftingNow true", "wait 0.02", "set RCC_CarControllerV3.transform.position 100,0,140", "wait 0.1",
			"set RCC_CarControllerV3.transform.position 100,0,120", "wait 0.1", "set RCC_CarControllerV3.transform.position 100,0,100", "wait 0.1");
		Assert.Equal("True", Play.Show("MenuController.wrongWayParent.activeSelf"));
		Assert.Equal("0", Play.Show("MenuController.scoreToShow"));

		Play.Run("set RCC_CarControllerV3.driftingNow false", "trigger DriftCheckpoint", "trigger DriftCheckpoint", "trigger DriftCheckpoint");
		Assert.Equal("False", Play.Show("MenuController.wrongWayParent.activeSelf"));
		Assert.Equal("True", Play.Show("MenuController.driftNotCompletedParent.activeSelf"));
		Assert.Equal("40000", Play.Pref("P1Cash"));
		Play.Run("click MenuController.CancelEvent");
		Assert.False(TheManager.driftExtremeMode);
	}

	[Fact]
	public void CupsPastTheNextLeaguePayThePromotionAndPlaceItsEvents()
	{
		Drive(195);
		Play.Run("set RCC_CarControllerV3.speed 130", "trigger SpeedCamera");
		Assert.Equal("COMPETITOR", TheManager.currentLeague(TheManager.currentCup()));
		Assert.Equal(40000 + 700 + 1000 + 10000, int.Parse(Play.Pref("P1Cash")));
		Assert.Equal("3", Play.Pref("P1CurrentEventLevel"));

		Play.Run("click MenuController.DisableCapturedSpeed", "wait 1");
		string screen = Play.Run("show");
		Assert.Contains("nextLevelLabel: COMPETITOR", screen);
		Assert.Contains("promotionBonusCashLabel: 10000", screen);
		Assert.Equal("3_EventsParent(Clone)", Play.Show("TheManager.currentEventParent.name"));
		Assert.Equal("3", Play.Pref("P1CurrentEventLevelVisual"));
	}
}
