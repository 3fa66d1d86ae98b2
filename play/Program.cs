/*
 * Drives the game from typed commands: Main builds the scene and plays its first frame through
 * Start, then passes each line, from the file named by the first argument or else the console, to
 * Run and prints Status after it. Run turns a command into what the engine or a plug-in would do,
 * such as a button release, swipe, trigger contact, spawn, message, key press or elapsed time.
 * Find looks up the named objects and throws when none exists.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start: loads the scene, then plays the engine's part for one typed command a line and
/// prints what the screen shows after each.
/// </summary>
public static class Program {
	public static void Main(string[] args) {
		TextReader input = args.Length > 0 ? File.OpenText(args[0]) : Console.In;
		Start();
		Console.WriteLine(Status());
		string line;
		// Quit is checked before each read, so a command that calls Application.Quit still gets
		// its status line and then ends the loop.
		while(!Application.quitRequested && (line = input.ReadLine()) != null) {
			// Blank lines print nothing, and skipping them leaves Run at least one word to switch
			// on.
			if(line.Trim().Length == 0) {
				continue;
			}
			// A failing command, such as an unknown object or a missing argument, is reported and
			// the next line is read.
			try {
				Run(line);
			} catch(Exception e) {
				Console.WriteLine("Cannot run '" + line.Trim() + "': " + e.Message);
			}
			Console.WriteLine(Status());
		}
	}

	/// <summary>
	/// Loads the scene and plays its first frame, in which the scripts' Start runs.
	/// </summary>
	public static void Start() {
		Scene.Build();
		PlayerLoop.Advance(PlayerLoop.FrameStep);
	}

	public static void Run(string line) {
		// A null separator splits on any whitespace, so 'wait   2' gives the two words wait and 2.
		string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		switch(words[0]) {
			case "press":
				// Names repeat, as with the ButtonBack under both Store and Settings, so only a
				// button whose object and parents are all active can be pressed.
				EasyButton button = PlayerLoop.Objects.Where(o => o.name == words[1] && o.activeInHierarchy).Select(o => o.GetComponent<EasyButton>()).FirstOrDefault(b => b != null);
				if(button == null) {
					Console.WriteLine("No active button " + words[1]);
				} else {
					button.ReleaseFinger();
				}
				break;
			case "swipe":
				Find("Touch").GetComponent<EasyTouch>().Swipe(Number(words[1]), Number(words[2]), Number(words[3]), Number(words[4]));
				break;
			case "touch":
				GameObject model = Find("Model");
				GameObject thing = new GameObject(words[1]);
				thing.tag = words[1];
				thing.transform.position = model.transform.position;
				model.SendMessage("OnTriggerEnter", thing.AddComponent<BoxCollider>());
				break;
			case "spawn":
				// GetType needs the full type name, namespace included, and searches only the
				// assembly that holds PowerUp.
				Type type = typeof(PowerUp).Assembly.GetType(words[1]);
				GameObject spawned = new GameObject(words[1]);
				spawned.AddComponent(type);
				spawned.AddComponent<BoxCollider>();
				spawned.AddComponent<Rigidbody>();
				spawned.transform.position = new Vector3(Number(words[2]), 0f, Number(words[3]));
				if(typeof(BaseMonster).IsAssignableFrom(type)) {
					spawned.transform.parent = Find("Monsters").transform;
				}
				break;
			case "send":
				// The optional argument stays text; SendMessage converts it to the receiving
				// method's parameter type.
				Find(words[1]).SendMessage(words[2], words.Length > 3 ? words[3] : null);
				break;
			case "key":
				Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
				PlayerLoop.Advance(PlayerLoop.FrameStep);
				break;
			case "wait":
				PlayerLoop.Advance(Number(words[1]));
				break;
			case "show":
				GameObject shown = Find(words[1]);
				// Yaw is the world rotation's y Euler angle, from 0 up to 360 degrees.
				Console.WriteLine("{0}: {1}, position {2}, yaw {3:F1}", shown.name, shown.activeInHierarchy ? "active" : "inactive", shown.transform.position, shown.transform.rotation.eulerAngles.y);
				break;
			default:
				Console.WriteLine("Commands: press NAME, swipe X1 Y1 X2 Y2, touch TAG, spawn TYPE X Z, send OBJECT METHOD [ARG], key Escape, wait SECONDS, show NAME");
				break;
		}
	}

	public static string Status() {
		return string.Format("[{0} / {1}] Coins {2}  Arrows {3}  Wings {4}  Score {5}  Gems {6}",
			Find("Game").GetComponent<GameplayController>().GameState, Find("Interface").GetComponent<InterfaceController>().MenuState,
			Text("Coins"), Text("Arrows"), Text("Wings"), Text("Score"), Text("Gems"));
	}

	private static string Text(string counter) {
		return Find(counter).GetComponent<EffectManager>().Text;
	}

	private static GameObject Find(string name) {
		// Active or not, the first object of that name in PlayerLoop.Objects is returned.
		GameObject found = PlayerLoop.Objects.FirstOrDefault(o => o.name == name);
		if(found == null) {
			throw new ArgumentException("no object " + name);
		}
		return found;
	}

	private static float Number(string text) {
		// Invariant culture reads '2.5' the same under every system locale.
		return float.Parse(text, CultureInfo.InvariantCulture);
	}
}
