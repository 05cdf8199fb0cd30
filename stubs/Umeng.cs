// Stand-in for the Umeng analytics SDK (GA): there is no analytics server here, so each report is
// written to the log.
namespace Umeng {

	public class GA {

		public enum BonusSource {
			成就奖励
		}

		/// Reports coins given as a bonus.
		public static void Bonus( double coin, BonusSource source ) {
			UnityEngine.Debug.Log("GA.Bonus: " + coin + " coin, " + source);
		}

		/// Reports items given as a bonus.
		public static void Bonus( string item, int amount, double price, BonusSource source ) {
			UnityEngine.Debug.Log("GA.Bonus: " + item + " x" + amount + ", price " + price + ", " + source);
		}
	}
}
