using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays the scene that play/ builds, with a save folder of its own and the console
/// captured.
/// </summary>
public abstract class SceneTest : IDisposable {
	private readonly TextWriter console = Console.Out;
	protected readonly StringWriter log = new StringWriter();
	protected readonly string dataPath = Path.Combine(Path.GetTempPath(), "toc-test-" + Guid.NewGuid().ToString("N"));

	protected SceneTest() {
		Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", dataPath);
		Console.SetOut(log);
		Restart();
	}

	/// <summary>
	/// A new start of the game: the scene is loaded again and the save read from the disk.
	/// </summary>
	protected void Restart() {
		Unload();
		typeof(PersistenceController).GetField("userData", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		Program.Start();
	}

	private static void Unload() {
		foreach(GameObject go in PlayerLoop.Objects.Where(o => o.transform.parent == null)) {
			UnityEngine.Object.Destroy(go);
		}
	}

	public void Dispose() {
		Unload();
		Console.SetOut(console);
		Directory.Delete(dataPath, true);
	}

	protected static void Do(params string[] commands) {
		foreach(string command in commands) {
			Program.Run(command);
		}
	}

	protected static GameObject Find(string name) {
		return PlayerLoop.Objects.First(o => o.name == name);
	}

	protected static GameplayController Game { get { return Find("Game").GetComponent<GameplayController>(); } }
	protected static InterfaceController Menu { get { return Find("Interface").GetComponent<InterfaceController>(); } }
	protected static PersistenceController Save { get { return Find("Persistence").GetComponent<PersistenceController>(); } }
	protected static Vector3 Position(string name) { return Find(name).transform.position; }

	protected static void StartRun() {
		Do("press ButtonPlay", "wait 1", "press ButtonSkipTutorial", "wait 0.5");
	}
}
