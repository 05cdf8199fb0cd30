using System;
using System.IO;
using System.Threading;
using UnityEngine;
using Xunit;

// The game's state is static, as in Unity: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// Plays the engine's part as the example does, from the same state for each test.
static class Game {

	/// Deletes the saved prefs, then adds GodBLL as the scene does.
	public static void Start() {
		// Every known key is deleted, so no saved state carries over from another test.
		foreach ( Enum_PlayerPrefsKey key in Enum.GetValues(typeof(Enum_PlayerPrefsKey)) ) {
			PlayerPrefs.DeleteKey(key.ToString());
		}
		// A static flag that GodBLL does not reset itself.
		ConstValue.isWinOrFail = false;
		Restart();
	}

	/// GodBLL's Awake again, with what was saved.
	public static void Restart() {
		new GameObject().AddComponent<GodBLL>();
	}

	/// What the action writes to the log, or to the error log.
	public static string Log( Action action, bool error = false ) {
		TextWriter console = error ? Console.Error : Console.Out;
		StringWriter log = new StringWriter();
		// The captured stream is put back in finally, even if the action throws.
		if ( error ) Console.SetError(log); else Console.SetOut(log);
		try {
			action();
		} finally {
			if ( error ) Console.SetError(console); else Console.SetOut(console);
		}
		return log.ToString();
	}

	/// Runs frames for that many seconds.
	public static void RunFrames( double seconds ) {
		DateTime end = DateTime.Now.AddSeconds(seconds);
		while ( DateTime.Now < end ) {
			Application.RunFrame();
			// Frames are run by hand. Sleeping lets real time pass between them.
			Thread.Sleep(5);
		}
	}
}
