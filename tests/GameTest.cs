using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The tests share static state (PlayerPrefs, the scripts' static fields), so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from cleared prefs and an empty engine, with the example's scenes.
public abstract class GameTest {
	protected GameTest() {
		Engine.Reset();
		PlayerPrefs.DeleteAll();
		Scenes.Use();
	}

	protected static string Scene { get { return SceneManager.GetActiveScene().name; } }

	protected static CarUserController Car {
		get { return GameManager.instance.Cars[PlayerPrefs.GetInt("carSelected")].GetComponent<CarUserController>(); }
	}

	protected static void Load(string scene) {
		SceneManager.LoadScene(scene);
		Engine.Step();
	}

	protected static T Get<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }

	protected static bool Shown(string name) { return GameObject.Find(name) != null; }

	protected static string Printed(Action action) {
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try {
			action();
		} finally {
			Console.SetOut(console);
		}
		return output.ToString();
	}
}
