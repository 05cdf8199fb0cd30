namespace dradevan.Tools {

	public class ConstTools {

		private static System.Random random = new System.Random();

		/// <summary>
		/// 随机数: min &lt;= r &lt; max.
		/// </summary>
		public static int RandomInRange( int min, int max ) {
			return random.Next(min, max);
		}
	}
}
