/*
 * Checks the smaller rules behind the job tests, one script at a time: ranking and laps, the
 * timer's static helpers, gears and tilt steering, volume bounds, garage navigation and saving,
 * pause ads and wheel alignment. Most tests start from Race or Menu and reuse the job tests'
 * commands and coordinates. Some set static fields or collider values directly so a branch can be
 * reached without playing up to it.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules and branches that the jobs rest on, grouped by script.</summary>
public class RuleTests : Play {

	// Carcontroller_script

	[Fact]
	public void PositionIsSecondBetweenTheEnemiesThirdBelowBothAndATieKeepsTheRank () {
		Race();
		// car1 at checkpoint 2 sits between enemy1 at the start and enemy2 at 3, so it ranks
		// second.
		Run("touch 2 car1", "touch 3 enemy2", "wait 0.1");
		Assert.Contains("Label (20, 126, 300, 50) 2/3", Shown);
		// enemy1 reaching the same checkpoint 2 is a tie, and the player keeps second.
		Run("touch 2 enemy1", "wait 0.1");
		Assert.Contains("Label (20, 126, 300, 50) 2/3", Shown);
		Run("touch 3 enemy1", "wait 0.1");
		Assert.Contains("Label (20, 126, 300, 50) 3/3", Shown);
	}

	[Fact]
	public void EachLapAddsSeventyFirstAfterLapTwoOnlyLogsAndSecondAfterLapTwoEndsTheRace () {
		Race();
		Carcontroller_script race = Find<Carcontroller_script>("RaceController");
		// A finish crossing adds 70 to the lap count, and the position adds 70 to checkpoint 1,
		// giving 71.
		Run("touch 1 car1", "touch finishLine car1", "wait 0.1");
		Assert.Equal(70, race.player_lapCountCheck);
		Assert.Equal(71, race.player_Postion);
		// While first, the second crossing only logs the win, so the level stays Scene.
		Run("touch finishLine car1", "wait 0.1");
		Assert.Equal(140, race.player_lapCountCheck);
		Assert.Equal(1, Count(" You Win !"));
		Assert.Equal("Scene", Level);
		// Once enemy1 passes 3 and crosses twice, the player is second after lap two, which ends
		// the race.
		Run("touch 3 enemy1", "touch finishLine enemy1", "touch finishLine enemy1", "wait 0.1");
		Assert.Equal(1, Count("Game Over : 2"));
		Assert.Equal("GameOverController", Level);
	}

	[Fact]
	public void TheEnemyBehindIsHiddenWhenBothAreOnLapOneOrLapTwo () {
		Race();
		Run("touch 2 enemy1", "touch 3 enemy2", "touch finishLine enemy1", "touch finishLine enemy2", "wait 0.1");
		Assert.False(Find<Carcontroller_script>("RaceController").enemy1.activeSelf);
		Assert.NotNull(GameObject.Find("enemy2"));
		Run("click 950 200", "wait 0.1", "click 500 380", "wait 0.1");
		// After a restart from the pause menu, two crossings each put both enemies on lap two.
		Run("touch 2 enemy1", "touch 3 enemy2", "touch finishLine enemy1", "touch finishLine enemy1",
			"touch finishLine enemy2", "touch finishLine enemy2", "wait 0.1");
		Assert.False(Find<Carcontroller_script>("RaceController").enemy1.activeSelf);
		Assert.NotNull(GameObject.Find("enemy2"));
	}

	// Timer_Script

	[Fact]
	public void StaticHelpersFormatTimeAndRankCarsByTime () {
		// 75.5 seconds formats as minutes, seconds and hundredths: 1, 15 and 50.
		Assert.Equal("01:15:50", Timer_Script.setTimeFormatforDisplay(75.5f));
		Timer_Script.player_Timer = 10;
		Timer_Script.enemy1_Timer = 0;
		Timer_Script.enemy2_Timer = 3;
		Carcontroller_script.enemy1_checkPoint = 1060;
		// With these inputs enemy1 becomes 14 while enemy2 keeps 3, and ranking sorts the three
		// times in ascending order.
		Timer_Script.assignTimersToEachCar();
		Assert.Equal(14, Timer_Script.enemy1_Timer);
		Assert.Equal(3, Timer_Script.enemy2_Timer);
		Timer_Script.setPositionsAccordingToTime();
		Assert.Equal(new object[] { 3f, 10f, 14f },
			new[] { Timer_Script.timePositionArray[0], Timer_Script.timePositionArray[1], Timer_Script.timePositionArray[2] });
	}

	// PlayerCar_Script

	[Fact]
	public void GearsShiftUpAndDownWithEngineRpmAndStayWhenNoneFits () {
		Race();
		WheelCollider left = Find<WheelCollider>("FrontLeftWheel");
		WheelCollider right = Find<WheelCollider>("FrontRightWheel");
		Run("wait 3.5");
		// Rpm is set on both front wheels before each press, and the torque read back shows the
		// gear chosen at 4000, 800 and then 300 rpm.
		left.rpm = right.rpm = 4000;
		Run("click 900 650 0.1");
		Assert.Equal(150, left.motorTorque);
		left.rpm = right.rpm = 800;
		Run("click 900 650 0.1");
		Assert.Equal(240, left.motorTorque);
		left.rpm = right.rpm = 300;
		Run("click 900 650 0.1");
		Assert.Equal(150, left.motorTorque);
	}

	[Fact]
	public void OnAndroidTheTiltSteers () {
		// Platform and tilt are set before Race so that the car starts on Android; the tilt wins
		// over the Horizontal axis of 1.
		Application.platform = RuntimePlatform.Android;
		Input.acceleration = new Vector3(0.5f, 0, 0);
		Race();
		Run("axis Horizontal 1", "wait 3.5");
		Assert.Equal(7.5f, Find<WheelCollider>("FrontLeftWheel").steerAngle);
	}

	// settingSoundVolumeController_Script and StartUpSoundController_Script

	[Fact]
	public void BarsAndVolumesStayWithinTheirBounds () {
		Menu();
		// The effects bar is already full at 300, so raising it changes nothing, and ten raises of
		// 30 cap music at 300.
		Run("click 140 610", "wait 0.1", "click 820 610");
		for (int i = 0; i < 10; i++)
			Run("click 820 460");
		settingSoundVolumeController_Script settings = Find<settingSoundVolumeController_Script>("SettingsController");
		Assert.Equal(300, settings.progressBarWidth_Sound);
		Assert.Equal(0.25f, Sound.bgMusic.volume, 4);
		Assert.Equal(300, settings.progressBarWidth_FX);
		Assert.Equal(0.5f, StartUpSoundController_Script.buttonSound.volume, 4);
		for (int i = 0; i < 11; i++)
			Run("click 450 460", "click 450 610");
		Assert.Equal(0, settings.progressBarWidth_Sound);
		Assert.Equal(0, Sound.bgMusic.volume, 4);
		Assert.Equal(0, settings.progressBarWidth_FX);
		Assert.Equal(0, StartUpSoundController_Script.buttonSound.volume, 4);
	}

	// GarageController_Script

	[Fact]
	public void NextAndPreviousDoNothingBeforeTheCarStops () {
		Menu();
		Run("click 200 350", "wait 0.1", "click 960 400", "wait 0.1");
		GameObject[] cars = Find<GarageController_Script>("GarageController").grageCarsArray;
		Assert.False(cars[1].activeSelf);
		// Previous, pressed before the second car stops, is ignored, so target2 still leaves
		// cars[1] shown and saved as 2.
		Run("touch target1 garageCar1", "click 960 400", "click 60 400", "touch target2 garageCar1", "wait 0.1");
		Assert.False(cars[0].activeSelf);
		Assert.True(cars[1].activeSelf);
		Assert.Equal(2, PlayerPrefs.GetInt("SelectedPlayerCar"));
	}

	[Fact]
	public void TheSavedCarIsShownOnTheNextVisit () {
		// A save of 2 opens the garage on garageCar2, and Next then moves on to garageCar3.
		PlayerPrefs.SetInt("SelectedPlayerCar", 2);
		Menu();
		Run("click 200 350", "wait 0.1", "touch target1 garageCar2", "click 960 400", "touch target2 garageCar2", "wait 0.1");
		Assert.True(GameObject.Find("garageCar3").activeSelf);
		Run("click 100 720", "wait 0.1", "click 200 350", "wait 0.1");
		GameObject[] cars = Find<GarageController_Script>("GarageController").grageCarsArray;
		Assert.Equal(new[] { false, false, true }, new[] { cars[0].activeSelf, cars[1].activeSelf, cars[2].activeSelf });
		Assert.Equal(0, Count("Exception"));
	}

	// PauseController_Script

	[Fact]
	public void EachPauseShowsOneInterstitialAndStopsTimeUntilResumed () {
		Race();
		// The garage Race button shows one interstitial, and each pause, by click and then by
		// Escape, shows one more: three in all.
		Run("wait 3.5", "click 950 200", "wait 1");
		Assert.Equal(0, Time.timeScale);
		Run("click 500 280", "wait 0.5");
		Assert.Equal(1, Time.timeScale);
		Run("key Escape", "wait 1");
		Assert.Equal(3, Count("HZInterstitialAd.show"));
	}

	// WheelAlignment_Script

	[Fact]
	public void OutOfReachTheWheelHangsAtFullDropAndASlipLeavesAMark () {
		Race();
		GameObject car = GameObject.Find("car1");
		// Lifting car1 to y 5 puts the ground out of the wheel's reach, and a sideways slip of 2.5
		// should leave one slip mark.
		car.transform.position = new Vector3(4, 5, 2);
		Find<WheelCollider>("FrontLeftWheel").sidewaysSlip = 2.5f;
		Run("wait 0.02");
		Assert.Equal(4.8f, GameObject.Find("FrontLeftWheelMesh").transform.position.y, 4);
		Vector3 mark = GameObject.Find("SlipMark(Clone)").transform.position;
		Assert.Equal(new[] { 3.2f, 0, 3.3f }, new[] { mark.x, mark.y, mark.z });
	}
}
