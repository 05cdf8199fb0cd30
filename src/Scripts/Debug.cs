/*
 * Passes log and error messages on to UnityEngine.Debug, so game code can log through
 * dradevan.Tools.
 */
namespace dradevan.Tools {

	/// <summary>
	/// 日志: 交给引擎的 Debug.
	/// </summary>
	public class Debug {

		public static void Log( object message ) {
			UnityEngine.Debug.Log(message);
		}

		public static void LogError( object message ) {
			UnityEngine.Debug.LogError(message);
		}
	}
}
