/*
 * Passes reward reports to Umeng GA: items by their enum name with amount, price and source, and
 * coins by amount and source.
 */
using Umeng;
using dradevan.Item;

namespace dradevan.Tools {

	/// <summary>
	/// 统计: 奖励上报给友盟 GA.
	/// </summary>
	public class CountTools {

		public static void UM_OtherJiangLi( Enum_ItemID item, int num, double price, GA.BonusSource source ) {
			GA.Bonus(item.ToString(), num, price, source);
		}

		public static void UM_EarnCoin( int coin, GA.BonusSource source ) {
			GA.Bonus(coin, source);
		}
	}
}
