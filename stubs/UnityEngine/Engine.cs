// Stand-in for the rest of the Unity engine that the game's scripts use: Time, Debug, Input,
// Application, Social, Animator and the plain components (Camera, colliders, Rigidbody).
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine.SocialPlatforms;

namespace UnityEngine {
	public static class Time {
		/// <summary>
		/// Inside FixedUpdate this is the fixed step; inside Update, the frame's time.
		/// </summary>
		public static float deltaTime { get; internal set; }
		public static float fixedDeltaTime { get { return PlayerLoop.FixedStep; } }
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}

		public static void LogError(object message) {
			Console.WriteLine("Error: " + message);
		}
	}

	public enum KeyCode {
		None = 0,
		Escape = 27,
	}

	public class Gyroscope {
		public bool enabled;
	}

	public static class Input {
		public static readonly Gyroscope gyro = new Gyroscope();
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

		public static bool GetKeyDown(KeyCode key) {
			return keysDown.Contains(key);
		}

		/// <summary>
		/// For the start: the key goes down in the next frame.
		/// </summary>
		public static void PressKey(KeyCode key) {
			keysDown.Add(key);
		}
	}

	public static class Application {
		public static bool quitRequested { get; private set; }

		public static void Quit() {
			quitRequested = true;
		}

		public static string persistentDataPath {
			get {
				string path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
				if(string.IsNullOrEmpty(path)) {
					path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "ToC");
				}
				Directory.CreateDirectory(path);
				return path;
			}
		}
	}

	public static class Social {
		public static ISocialPlatform Active { get; set; }
		public static ILocalUser localUser { get { return Active.localUser; } }

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) {
			Active.ReportProgress(achievementID, progress, callback);
		}
	}

	public struct AnimatorStateInfo {
		public int nameHash { get; internal set; }
	}

	/// <summary>
	/// Keeps the parameters that the scripts set, and the state that Play last set on each layer;
	/// it runs no state machine.
	/// </summary>
	public class Animator : Behaviour {
		private readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		private readonly Dictionary<int, int> states = new Dictionary<int, int>();

		public static int StringToHash(string name) {
			return name.GetHashCode();
		}

		public void SetBool(string name, bool value) { parameters[name] = value; }
		public void SetFloat(string name, float value) { parameters[name] = value; }
		public void SetInteger(string name, int value) { parameters[name] = value; }

		public bool GetBool(string name) {
			object value;
			return parameters.TryGetValue(name, out value) && (bool)value;
		}

		public void Play(string stateName, int layer) {
			states[layer] = StringToHash(stateName);
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) {
			int hash;
			states.TryGetValue(layerIndex, out hash);
			return new AnimatorStateInfo { nameHash = hash };
		}
	}

	public class Camera : Behaviour {
	}

	public class Collider : Component {
	}

	public class BoxCollider : Collider {
	}

	public class Rigidbody : Component {
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class AddComponentMenu : Attribute {
		public AddComponentMenu(string menuName) {
		}
	}
}

namespace UnityEngine.SocialPlatforms {
	public interface ILocalUser {
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}

	public interface ISocialPlatform {
		ILocalUser localUser { get; }
		void ReportProgress(string achievementID, double progress, Action<bool> callback);
	}
}
