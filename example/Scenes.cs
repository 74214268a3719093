// The scene table: each scene that the scripts load or a user starts by name, built in code with
// the objects, names, tags, colliders and public fields that the scripts look up or are given.
// Clips and textures are blank placeholders.
using System;
using UnityEngine;

/// <summary>
/// Each builder runs inside Engine.Load after every object not kept has been removed. Each new
/// GameObject joins Engine.objects as it is created.
/// </summary>
public static class Scenes {

	public static void Register () {
		Add("startupScene", StartUp);
		Add("mainMenuScene", () => Script<MainMenuController_Script>(new GameObject("MainMenuController")));
		Add("settingsSoundMenu", Settings);
		Add("carGarageScene", Garage);
		Add("Scene", Race);
		Add("GameOverController", () => Script<GameOver_Script>(new GameObject("GameOverController")));
		Add("MoreGames", () => Script<MoreGames_Controller>(new GameObject("MoreGamesController")));
		Add("showcase", Showcase);
		Add("player", () => Script<player>(Body(new GameObject("player"))));
	}

	static void Add (string name, Action build) {
		// This wrapper prints the load line before building. Registering a name again replaces the
		// earlier builder.
		Engine.scenes[name] = () => {
			Console.WriteLine("Scene " + name + " loaded");
			build();
		};
	}

	static void StartUp () {
		StartUpSoundController_Script sound = Script<StartUpSoundController_Script>(new GameObject("StartUpController"));
		sound.bgMusic_MenuClip = new AudioClip { name = "menuMusic" };
		sound.bgMusic_GamePlayClip = new AudioClip { name = "gamePlayMusic" };
		sound.buttonSound_Clip = new AudioClip { name = "buttonSound" };
	}

	static void Settings () {
		settingSoundVolumeController_Script settings = Script<settingSoundVolumeController_Script>(new GameObject("SettingsController"));
		settings.settingsTexture = new Texture { name = "settings" };
		settings.progressBarTexture = new Texture { name = "progressBar" };
		settings.progressBarBGTexture = new Texture { name = "progressBarBG" };
	}

	/// <summary>The cars wait hidden at the place that the garage puts them back to.</summary>
	static void Garage () {
		GarageController_Script garage = Script<GarageController_Script>(new GameObject("GarageController"));
		garage.grageCarsArray = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			// All three garage cars share one position and start inactive. Their slipMark is null,
			// so no wheel mesh children are made.
			GameObject car = Car("garageCar" + (i + 1), new Vector3(-145.2511f, -86.95724f, -210.2898f), null);
			// wheels[0] is the left wheel, because Car creates the -0.8 side first and children
			// are searched in the order they were added. The car's own Collider is not a
			// WheelCollider, so it is not included.
			Component[] wheels = car.GetComponentsInChildren(typeof(WheelCollider));
			GarageCar_Script script = Script<GarageCar_Script>(car);
			script.FrontLeftWheel = (WheelCollider)wheels[0];
			script.FrontRightWheel = (WheelCollider)wheels[1];
			script.GearRatio = new float[] { 4, 2.5f, 1.5f, 1 };
			garage.grageCarsArray[i] = car;
		}
		GameObject target1 = new GameObject("target1");
		// Script works for engine components as well as scripts, since it only calls AddComponent
		// and casts the result.
		Script<Collider>(target1);
		Script<GarageTarget1Controller_Script>(target1);
		garage.targetArray = new GameObject[] { target1 };
		GameObject target2 = new GameObject("target2");
		Script<Collider>(target2);
		Script<GarageTarget2Controller_Script1>(target2);
	}

	static void Race () {
		GameObject controller = new GameObject("RaceController");
		Carcontroller_script race = Script<Carcontroller_script>(controller);
		Script<Timer_Script>(controller);
		Script<PauseController_Script>(controller);
		loadSelectedCar cars = Script<loadSelectedCar>(controller);
		GameObject slipMark = new GameObject("SlipMark");
		// SlipMark stays inactive, so name and tag lookups skip it. It serves only as the
		// SlipPrefab for the wheel meshes.
		slipMark.SetActive(false);
		cars.grageCarsArray = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			GameObject car = Car("car" + (i + 1), new Vector3(0, 0.5f, 0), slipMark);
			// All three cars carry the playerCar tag, but tag lookups return only active objects,
			// so they see just the cars that have been activated.
			car.tag = "playerCar";
			Component[] wheels = car.GetComponentsInChildren(typeof(WheelCollider));
			PlayerCar_Script script = Script<PlayerCar_Script>(car);
			script.FrontLeftWheel = (WheelCollider)wheels[0];
			script.FrontRightWheel = (WheelCollider)wheels[1];
			script.GearRatio = new float[] { 4, 2.5f, 1.5f, 1 };
			script.bgLayertopTexture = new Texture { name = "bgLayerTop" };
			cars.grageCarsArray[i] = car;
		}
		race.enemy1 = Enemy("enemy1");
		race.enemy2 = Enemy("enemy2");
		GameObject track = new GameObject("track");
		Script<WayPoints>(track);
		// The checkpoints are created in the order 3, 1, 2, so the track's children and
		// Engine.objects hold them in that order. Each one is named by its number and sits at z =
		// 100 × number, so "3" is at z 300.
		foreach (string number in new[] { "3", "1", "2" }) {
			GameObject checkPoint = Child(number, track, new Vector3(0, 0, 100 * int.Parse(number)));
			checkPoint.tag = "checkPoints";
			// Because these colliders are triggers, Engine.Touch sends OnTriggerEnter with the
			// other object's collider instead of OnCollisionEnter.
			Script<Collider>(checkPoint).isTrigger = true;
			Script<CarCheckPoints>(checkPoint);
		}
		GameObject finishLine = new GameObject("finishLine");
		Script<Collider>(finishLine).isTrigger = true;
		Script<finishLineController>(finishLine);
		GameObject path = new GameObject("path");
		Script<DrawWaypointGizmos_Script>(path);
		// With path at the origin, the points sit at x 50, 100 and 150.
		for (int i = 1; i <= 3; i++)
			Child("point" + i, path, new Vector3(50 * i, 0, 0));
	}

	static void Showcase () {
		showcaseControl showcase = Script<showcaseControl>(new GameObject("showcase"));
		showcase.meshrenders = new GameObject[3];
		for (int i = 0; i < 3; i++)
			showcase.meshrenders[i] = Child("model" + (i + 1), showcase.gameObject, Vector3.zero);
	}

	/// <summary>A hidden car with a collider, a body and two front wheels; each wheel's mesh aligns to it when slipMark is given.</summary>
	static GameObject Car (string name, Vector3 position, GameObject slipMark) {
		// Body adds the Rigidbody before this Collider, so the components come in the order
		// Transform, Rigidbody, Collider, then the wheels as children.
		GameObject car = Body(new GameObject(name));
		// An inactive car's scripts get no Start or Update until it is activated, because the
		// frame loop takes scripts only from objects active in the hierarchy.
		car.SetActive(false);
		car.transform.position = position;
		Script<Collider>(car);
		foreach (float side in new[] { -0.8f, 0.8f }) {
			// The wheels sit at x ±0.8 and z 1.3 relative to the car, so a race car at (0, 0.5, 0)
			// has its left wheel at (-0.8, 0.5, 1.3).
			GameObject wheel = Child(side < 0 ? "FrontLeftWheel" : "FrontRightWheel", car, new Vector3(side, 0, 1.3f));
			WheelCollider collider = Script<WheelCollider>(wheel);
			collider.radius = 0.35f;
			collider.suspensionDistance = 0.2f;
			// The implicit bool conversion makes a null slipMark false.
			if (slipMark) {
				WheelAlignment_Script mesh = Script<WheelAlignment_Script>(Child(wheel.name + "Mesh", wheel, Vector3.zero));
				mesh.CorrespondingCollider = collider;
				mesh.SlipPrefab = slipMark;
			}
		}
		return car;
	}

	static GameObject Enemy (string name) {
		GameObject enemy = new GameObject(name);
		// Any name other than enemy1 gets the enemyCar2 tag.
		enemy.tag = name == "enemy1" ? "enemyCar1" : "enemyCar2";
		Script<Collider>(enemy);
		Script<AICarScript>(enemy);
		return enemy;
	}

	static GameObject Body (GameObject go) {
		Script<Rigidbody>(go);
		return go;
	}

	static GameObject Child (string name, GameObject parent, Vector3 localPosition) {
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		child.transform.localPosition = localPosition;
		return child;
	}

	static T Script<T> (GameObject go) where T : Component {
		// AddComponent creates T through its parameterless constructor, even a non-public one, and
		// attaches it to go.
		return (T)go.AddComponent(typeof(T));
	}
}
