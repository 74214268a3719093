using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test is a new run of the example host: no objects, no saved values, its own output.</summary>
public abstract class Play {
	readonly StringWriter output = new StringWriter();

	protected Play () {
		Engine.Reset();
		Scenes.Register();
		GarageCar_Script.freezeCar = false;
		Application.platform = RuntimePlatform.LinuxPlayer;
		System.Console.SetOut(output);
	}

	protected static void Run (params string[] commands) {
		foreach (string command in commands)
			Host.Run(command);
	}

	/// <summary>From start-up to the main menu.</summary>
	protected static void Menu () {
		Engine.Load("startupScene");
		Run("wait 5.1");
	}

	/// <summary>From the main menu through the garage's Race button, with the saved car.</summary>
	protected static void Race () {
		Menu();
		Run("click 200 350", "wait 0.1", "click 850 700", "wait 0.1");
	}

	protected int Count (string text) {
		return output.ToString().Split('\n').Count(line => line.Contains(text));
	}

	protected static string Shown { get { return string.Join("\n", Engine.screen); } }
	protected static string Level { get { return Application.loadedLevelName; } }

	protected static StartUpSoundController_Script Sound {
		get { return (StartUpSoundController_Script)Object.FindObjectOfType(typeof(StartUpSoundController_Script)); }
	}

	protected static int SoundControllers {
		get { return Engine.objects.Count(go => go.GetComponent<StartUpSoundController_Script>() != null); }
	}

	protected static T Find<T> (string name) {
		return GameObject.Find(name).GetComponent<T>();
	}
}
