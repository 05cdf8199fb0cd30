// Stand-in for the Unity engine (UnityEngine): not the engine, only the members that the game's scripts
// call, and the engine's own part (components, frames, quit) for the example and the tests to play it.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name { get; set; }
	}

	public class MonoBehaviour : Object {

		internal class RepeatingCall {
			public MonoBehaviour target;
			public string methodName;
			public float nextTime;
			public float repeatRate;
		}

		internal static List<MonoBehaviour> listComponent = new List<MonoBehaviour>();
		internal static List<RepeatingCall> listRepeating = new List<RepeatingCall>();

		public void InvokeRepeating( string methodName, float time, float repeatRate ) {
			listRepeating.Add(new RepeatingCall { target = this, methodName = methodName, nextTime = Time.time + time, repeatRate = repeatRate });
		}

		/// The engine's message: calls the component's method of that name, public or not, if it has one.
		internal void SendMessage( string methodName ) {
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			if ( method != null ) {
				method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
			}
		}
	}

	public class GameObject : Object {
		/// Creates the component and sends it Awake, then Start.
		public T AddComponent<T>() where T : MonoBehaviour, new() {
			T component = new T();
			MonoBehaviour.listComponent.Add(component);
			component.SendMessage("Awake");
			component.SendMessage("Start");
			return component;
		}
	}

	public static class Application {
		public static string streamingAssetsPath {
			get { return Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); }
		}

		/// Runs one frame: every InvokeRepeating whose time has come, on the calling thread.
		public static void RunFrame() {
			float now = Time.time;
			foreach ( MonoBehaviour.RepeatingCall call in MonoBehaviour.listRepeating.ToList() ) {
				if ( call.nextTime <= now ) {
					call.nextTime = now + call.repeatRate;
					call.target.SendMessage(call.methodName);
				}
			}
		}

		/// Sends OnApplicationQuit to the components; the application has ended, so they are dropped.
		public static void Quit() {
			foreach ( MonoBehaviour component in MonoBehaviour.listComponent ) {
				component.SendMessage("OnApplicationQuit");
			}
			MonoBehaviour.listComponent.Clear();
			MonoBehaviour.listRepeating.Clear();
		}
	}

	public static class Time {
		private static Stopwatch watch = Stopwatch.StartNew();

		public static float time {
			get { return (float)watch.Elapsed.TotalSeconds; }
		}

		public static float realtimeSinceStartup {
			get { return (float)watch.Elapsed.TotalSeconds; }
		}
	}

	public static class Mathf {
		public static int Clamp( int value, int min, int max ) {
			return value < min ? min : value > max ? max : value;
		}

		public static int Min( int a, int b ) {
			return a < b ? a : b;
		}
	}

	/// Kept in memory; Save writes them to a file beside the program, read back on first use.
	public static class PlayerPrefs {
		private static readonly string path = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
		private static Dictionary<string, string> prefs;

		private static Dictionary<string, string> Prefs {
			get {
				if ( prefs == null ) {
					prefs = new Dictionary<string, string>();
					if ( File.Exists(path) ) {
						foreach ( string line in File.ReadAllLines(path) ) {
							int tab = line.IndexOf('\t');
							if ( tab > 0 ) {
								prefs[line.Substring(0, tab)] = line.Substring(tab + 1);
							}
						}
					}
				}
				return prefs;
			}
		}

		public static void SetString( string key, string value ) {
			Prefs[key] = value;
		}

		public static string GetString( string key ) {
			string value;
			return Prefs.TryGetValue(key, out value) ? value : string.Empty;
		}

		public static bool HasKey( string key ) {
			return Prefs.ContainsKey(key);
		}

		public static void DeleteKey( string key ) {
			Prefs.Remove(key);
		}

		public static void Save() {
			File.WriteAllLines(path, Prefs.Select(pair => pair.Key + "\t" + pair.Value));
		}
	}

	public static class Resources {
		/// An Object named after the file when a file with that path, any extension, lies under Resources/
		/// beside the program; else null.
		public static Object Load( string path ) {
			string fullPath = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			string folder = Path.GetDirectoryName(fullPath);
			if ( !Directory.Exists(folder) ) {
				return null;
			}
			string file = Directory.GetFiles(folder, Path.GetFileName(fullPath) + ".*").FirstOrDefault();
			return file == null ? null : new Object { name = Path.GetFileName(path) };
		}

		/// The engine frees the asset; nothing is held here.
		public static void UnloadAsset( Object assetToUnload ) {
		}
	}

	public static class Debug {
		public static void Log( object message ) {
			Console.WriteLine(message);
		}

		public static void LogError( object message ) {
			Console.Error.WriteLine(message);
		}
	}
}
