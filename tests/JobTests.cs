/*
 * Runs each example job end to end as an xUnit test. A test loads a scene through Engine or the
 * Play helpers and drives it with text commands such as wait, click, touch, key and axis. It then
 * checks object state, PlayerPrefs, the labels in Shown and the console lines counted by Count.
 * Play's constructor resets the engine and registers the scenes before every test, and tests never
 * run in parallel, so one test cannot see another's state. The same click coordinates press the
 * same button throughout.
 */
using UnityEngine;
using Xunit;

/// <summary>One test a job, driven through the example's scenes and typed commands.</summary>
public class JobTests : Play {

	[Fact]
	public void StartUpPlaysMenuMusicAndLoadsTheMainMenuAfterFiveSeconds () {
		Engine.Load("startupScene");
		// Waiting 4.9 and then 0.2 more seconds brackets the switch. At 4.9 s the start-up scene
		// is still loaded, and by 5.1 s the main menu is, the same total that Menu waits.
		Run("wait 4.9");
		// Count tallies captured console lines that contain the text, so exactly one ad-start line
		// must have been written.
		Assert.Equal(1, Count("HeyzapAds.start"));
		Assert.Equal("menuMusic", Sound.bgMusic.clip.name);
		Assert.True(Sound.bgMusic.isPlaying);
		// The starting volumes of 0.025 for music and 0.5 for the button become bar widths of 30
		// and 300 by the ratios shown in the settings tests.
		Assert.Equal(0.025f, Sound.bgMusic.volume);
		Assert.Equal(0.5f, StartUpSoundController_Script.buttonSound.volume);
		Assert.Equal("startupScene", Level);
		Run("wait 0.2");
		Assert.Equal("mainMenuScene", Level);
		Assert.NotNull(GameObject.Find("StartUpController"));
	}

	[Fact]
	public void MainMenuButtonsOpenTheStoreLoadSettingsAndGarageAndEscapeQuits () {
		Menu();
		Run("click 140 500");
		Assert.Equal(1, Count("Application.OpenURL"));
		Run("click 140 610");
		Assert.Equal("settingsSoundMenu", Level);
		Run("wait 0.1", "click 100 720", "wait 0.1", "click 200 350");
		Assert.Equal("carGarageScene", Level);
		Run("click 100 720", "wait 0.1", "key Escape");
		Assert.True(Engine.quit);
		// There were five clicks (store, settings, back, garage, back), each playing the button
		// sound once; Escape is a key, not a click, and adds none.
		Assert.Equal(5, Count("buttonSound once"));
	}

	[Fact]
	public void SoundSettingsMoveBarsAndVolumesAndReadThemBack () {
		Menu();
		// 820,460 raises the music bar and 450,610 lowers the effects bar, one step of 30 each:
		// music goes from 30 to 60 and effects from 300 to 270.
		Run("click 140 610", "wait 0.1", "click 820 460", "click 450 610");
		settingSoundVolumeController_Script settings = Find<settingSoundVolumeController_Script>("SettingsController");
		Assert.Equal(60, settings.progressBarWidth_Sound);
		Assert.Equal(270, settings.progressBarWidth_FX);
		// The asserted pairs fit volume = width / 1200 for music (60 gives 0.05) and width / 600
		// for effects (270 gives 0.45).
		Assert.Equal(0.05f, Sound.bgMusic.volume, 4);
		Assert.Equal(0.45f, StartUpSoundController_Script.buttonSound.volume, 4);
		Run("click 100 720", "wait 0.1", "click 140 610", "wait 0.1");
		// Reopening the settings finds a new controller, which must show the same widths again.
		settings = Find<settingSoundVolumeController_Script>("SettingsController");
		Assert.Equal(60, settings.progressBarWidth_Sound);
		Assert.Equal(270, settings.progressBarWidth_FX);
		Engine.Load("startupScene");
		Run("wait 0.1");
		Assert.Equal(1, Count("plays menuMusic at volume 0.05"));
		Assert.Equal(0.45f, StartUpSoundController_Script.buttonSound.volume, 4);
	}

	[Fact]
	public void GarageDrivesTheCarToTargetOneThenSwapsCarsAndSavesTheChoice () {
		Menu();
		Run("click 200 350", "wait 0.1");
		GameObject[] cars = Find<GarageController_Script>("GarageController").grageCarsArray;
		WheelCollider wheel = cars[0].GetComponent<GarageCar_Script>().FrontLeftWheel;
		Assert.True(cars[0].activeSelf);
		// The garage car starts driving as soon as it arrives, so the wheel already has torque.
		Assert.Equal(375, wheel.motorTorque);
		Run("touch target1 garageCar1", "wait 0.1");
		Assert.Equal(0, wheel.motorTorque);
		Assert.NotEqual(RigidbodyConstraints.None, cars[0].GetComponent<Rigidbody>().constraints);
		// Next at 960,400 is accepted now that the first car has stopped at target1.
		Run("click 960 400", "wait 0.1");
		Assert.True(cars[1].activeSelf);
		Assert.True(GameObject.Find("target1").collider.isTrigger);
		// The position is zeroed so that the x asserted afterwards can only come from the target2
		// handling.
		cars[0].transform.localPosition = Vector3.zero;
		Run("touch target2 garageCar1", "wait 0.1");
		Assert.False(cars[0].activeSelf);
		Assert.Equal(-145.2511f, cars[0].transform.localPosition.x);
		Assert.False(GameObject.Find("target1").collider.isTrigger);
		// The saved choice is the array index plus one: cars[1] saves 2, and cars[0] later saves
		// 1.
		Assert.Equal(2, PlayerPrefs.GetInt("SelectedPlayerCar"));
		Run("touch target1 garageCar2", "click 60 400", "touch target2 garageCar2", "wait 0.1");
		Assert.Equal(new[] { true, false }, new[] { cars[0].activeSelf, cars[1].activeSelf });
		Assert.Equal(1, PlayerPrefs.GetInt("SelectedPlayerCar"));
		// The Race button at 850,700 shows one interstitial and loads the race scene, named Scene.
		Run("click 850 700");
		Assert.Equal(1, Count("HZInterstitialAd.show"));
		Assert.Equal("Scene", Level);
	}

	[Fact]
	public void RaceStartsWithTheChosenCarGamePlayMusicAndOrderedCheckpoints () {
		PlayerPrefs.SetInt("SelectedPlayerCar", 3);
		Race();
		GameObject[] cars = Find<loadSelectedCar>("RaceController").grageCarsArray;
		Assert.Equal(new[] { false, false, true }, new[] { cars[0].activeSelf, cars[1].activeSelf, cars[2].activeSelf });
		Assert.Equal("gamePlayMusic", Sound.bgMusic.clip.name);
		Assert.Equal(new[] { "1", "2", "3" }, System.Array.ConvertAll(Carcontroller_script.checkPointsArray, c => c.name));
	}

	[Fact]
	public void CountdownShowsThreeTwoOneGoThenTheClockWhichStandsWhilePaused () {
		Race();
		// The label steps from 03 to GO, one step per second, so driving begins about three
		// seconds after loading.
		Assert.Contains("Label (480, 160, 150, 300) 03", Shown);
		Run("wait 1");
		Assert.Contains("Label (480, 160, 150, 300) 02", Shown);
		Run("wait 1");
		Assert.Contains("Label (480, 160, 150, 300) 01", Shown);
		Run("wait 1");
		Assert.Contains("Label (480, 160, 150, 300) GO", Shown);
		Run("wait 1.5");
		Assert.Contains("Label (800, 110, 300, 300) " + Timer_Script.setTimeFormatforDisplay(Timer_Script.timer), Shown);
		Assert.True(Timer_Script.timer > 1);
		// 950,200 is the pause button; while paused the timer must not move over a further second.
		Run("click 950 200", "wait 0.1");
		float clock = Timer_Script.timer;
		Run("wait 1");
		Assert.Equal(clock, Timer_Script.timer);
	}

	[Fact]
	public void DrivingAfterGoFollowsPedalReverseBrakeAndSteering () {
		Race();
		WheelCollider left = Find<WheelCollider>("FrontLeftWheel");
		WheelCollider right = Find<WheelCollider>("FrontRightWheel");
		// Input during the countdown is ignored, so torque and steer stay 0.
		Run("axis Horizontal 0.4", "click 900 650 0.2");
		Assert.Equal(0, left.motorTorque);
		Assert.Equal(0, left.steerAngle);
		// After GO the same press gives 150 torque on both front wheels and a steer of 0.4 × 15 =
		// 6 degrees; the Android tilt of 0.5 giving 7.5 fits the same factor.
		Run("wait 3.5", "click 900 650 0.2");
		Assert.Equal(150, left.motorTorque);
		Assert.Equal(150, right.motorTorque);
		Assert.Equal(6, right.steerAngle, 4);
		Run("wait 0.1");
		Assert.Equal(0, left.motorTorque);
		Run("click 100 680 0.2");
		Assert.Equal(-150, right.motorTorque);
		GameObject car = GameObject.Find("car1");
		car.GetComponent<Rigidbody>().velocity = new Vector3(25, 0, 0);
		car.transform.position = new Vector3(7, 0.5f, 3);
		Run("click 780 680 0.2");
		Assert.Equal(3.5f, car.GetComponent<Rigidbody>().drag);
		// The speedometer field is private, so it is read by reflection.
		Assert.Equal(30, typeof(PlayerCar_Script).GetField("speedoMeter", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(car.GetComponent<PlayerCar_Script>()));
		Assert.Equal(car.transform.position.x, GameObject.Find("StartUpController").transform.position.x);
	}

	[Fact]
	public void CheckpointsAndFinishLineCountLapsAndThirdAfterLapOneEndsTheRace () {
		Race();
		// With both enemies still at the start, car1 at checkpoint 2 ranks first; once both reach
		// 3 it drops to third.
		Run("touch 2 car1", "wait 0.1");
		Assert.Equal(2, Carcontroller_script.player_checkPoint);
		Assert.Contains("Label (20, 126, 300, 50) 1/3", Shown);
		Run("touch 3 enemy1", "touch 3 enemy2", "wait 0.1");
		Assert.Contains("Label (20, 126, 300, 50) 3/3", Shown);
		Run("touch finishLine car1", "wait 0.02");
		Assert.Contains("Label (115, 176, 300, 50) 1/2", Shown);
		Assert.Equal("GameOverController", Level);
	}

	[Fact]
	public void PauseShowsTheMenuStopsTimeAndResumesRestartsOrGoesToTheMainMenu () {
		Race();
		Run("click 950 200", "wait 0.1");
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("Button (384, 341, 257, 81)", Shown);
		Run("click 500 280");
		Assert.Equal(1, Time.timeScale);
		Assert.False(PauseController_Script.paused);
		// Escape also pauses, and 500,380 restarts, so the race scene has now loaded twice: once
		// in Race and once here.
		Run("key Escape", "wait 0.1", "click 500 380");
		Assert.Equal(2, Count("Scene Scene loaded"));
		Run("key Escape", "wait 0.1", "click 500 480", "wait 0.1");
		Assert.Equal("mainMenuScene", Level);
		// Returning to the menu must leave one sound controller, not a second copy, and time scale
		// back at 1.
		Assert.Equal(1, SoundControllers);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void GameOverShowsAVideoAdAndRestartsOrGoesToTheMainMenu () {
		Menu();
		Engine.Load("GameOverController");
		Run("wait 0.1");
		Assert.Equal(1, Count("HZVideoAd.fetch"));
		Assert.Equal(1, Count("HZVideoAd.show"));
		Run("click 500 280");
		Assert.Equal("Scene", Level);
		Engine.Load("GameOverController");
		Run("wait 0.1", "click 500 480", "wait 0.1");
		Assert.Equal("mainMenuScene", Level);
		Assert.Equal(1, SoundControllers);
	}

	[Fact]
	public void WheelMeshSitsOneRadiusAboveTheGroundAndTurnsWithSteerAndRpm () {
		Race();
		WheelCollider wheel = Find<WheelCollider>("FrontLeftWheel");
		// Steer and rpm are set on the collider directly; the mesh should copy the 10-degree steer
		// as its yaw and roll to a positive x angle.
		wheel.steerAngle = 10;
		wheel.rpm = 100;
		Run("wait 0.1");
		Transform mesh = GameObject.Find("FrontLeftWheelMesh").transform;
		Assert.Equal(0.35f, mesh.position.y, 4);
		Assert.Equal(10, mesh.rotation.eulerAngles.y);
		Assert.True(mesh.rotation.eulerAngles.x > 0);
	}

	[Fact]
	public void MoreGamesBackLoadsTheMainMenu () {
		Menu();
		Engine.Load("MoreGames");
		Run("wait 0.1", "click 700 60");
		Assert.Equal("mainMenuScene", Level);
	}

	[Fact]
	public void ShowcaseShowsTheNextModelAloneWrapsAndTurns () {
		Engine.Load("showcase");
		Run("key Space");
		GameObject[] models = Find<showcaseControl>("showcase").meshrenders;
		Assert.Equal(new[] { false, true, false }, new[] { models[0].activeSelf, models[1].activeSelf, models[2].activeSelf });
		// Two clicks step from model 1 to model 2 and then wrap past the end back to model 0.
		Run("click 512 745", "click 512 745");
		Assert.Equal(new[] { true, false, false }, new[] { models[0].activeSelf, models[1].activeSelf, models[2].activeSelf });
		float turned = models[0].transform.parent.rotation.eulerAngles.y;
		Assert.True(turned > 0);
		Run("key RightArrow 0.2");
		Assert.True(Find<showcaseControl>("showcase").rotationSpeed < 0);
		Assert.True(models[0].transform.parent.rotation.eulerAngles.y < turned);
	}

	[Fact]
	public void PlayerBodyIsPushedByTheAxes () {
		Engine.Load("player");
		// Axis values of 1 and -0.5 give velocities of 8 and -4, a factor of 8 per axis unit on x
		// and z.
		Run("axis Horizontal 1", "axis Vertical -0.5", "wait 1");
		Vector3 velocity = Find<Rigidbody>("player").velocity;
		Assert.Equal(8, velocity.x, 3);
		Assert.Equal(-4, velocity.z, 3);
	}

	[Fact]
	public void GizmosDrawASphereAtEachWaypointAndCheckpoint () {
		Engine.Load("Scene");
		Run("gizmos");
		Assert.Equal(8, Count("Gizmos.DrawSphere"));
		Assert.Equal(1, Count("Gizmos.DrawSphere at (0, 0, 300)"));
		Assert.Equal(1, Count("Gizmos.DrawSphere at (150, 0, 0)"));
	}
}
