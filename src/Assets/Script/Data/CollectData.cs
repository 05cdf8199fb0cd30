/*
 * Counts player actions by type in a dictionary, where a type with no entry counts as 0.
 * GetAllSaveData writes the counts as "type:count,type:count", and ParseSaveData reads that form
 * back.
 */
using System.Collections.Generic;

/// <summary>
/// 玩家行为计数. 计数类型的值即任务表的类型 (第 3 列).
/// </summary>
public class CollectData {

	public enum Enum_CountType : int {
		TongGuanShiJian = 10,		/// 通关时间.
		DuoGuoZhangAi = 11,			/// 躲过障碍.
		ManXueTongGuan = 13,		/// 满血通关.
		SunXueYiDi = 14,			/// 只损一血通关.
		ShiFangJiNeng = 15,			/// 释放技能.
		JiShaBOSS = 16,				/// 击杀BOSS.
		JieSuoGuanKa = 18,			/// 解锁关卡.
		ChiNengLiangDou = 19,		/// 获得能量豆.
		FuHuoCiShu = 20,			/// 复活.
		DaoJuShengJi = 22,			/// 道具升级.
		HuoDeNuQi = 25,				/// 获得怒气.
		HuoDeTouZi = 26,			/// 获得骰子.
		HuoDeHuDun = 27,			/// 获得灵光盾.
		HuoDeCiTie = 28,			/// 获得磁铁.
		HuoDeJiaSu = 29,			/// 获得加速.
		PaiHangBang_MingCi = 31,	/// 排行榜名次.
		TiaoYue = 91,				/// 跳跃.
		DiHua = 92,					/// 下滑.
		ChiJinBi = 93,				/// 获得金币.
		JiShaGuaiWu = 94,			/// 击杀怪物.
		LeiJiDengLu = 97,			/// 累积登录.
		JueSeSiWang = 98,			/// 死亡.
	}

	public int ID_Star;				/// 最后显示的评星任务.
	private Dictionary<Enum_CountType, int> dicCount = new Dictionary<Enum_CountType, int>();

	public void AddOtherCount( Enum_CountType type, int delta ) {
		// A type not yet counted starts from 0, so the first call stores delta itself, and a
		// negative delta lowers the count.
		dicCount[type] = GetCount(type) + delta;
	}

	public int GetCount( Enum_CountType type ) {
		int count = 0;
		dicCount.TryGetValue(type, out count);
		return count;
	}

	public void ResetAll() {
		dicCount.Clear();
	}

	/// <summary>
	/// 所有计数: "类型:数量,类型:数量".
	/// </summary>
	public string GetAllSaveData() {
		System.Text.StringBuilder sb = new System.Text.StringBuilder();
		foreach ( KeyValuePair<Enum_CountType, int> pair in dicCount ) {
			if ( sb.Length > 0 ) {
				sb.Append(',');
			}
			// The key is written as its number, which ParseSaveData casts back to the enum.
			sb.Append((int)pair.Key);
			sb.Append(':');
			sb.Append(pair.Value);
		}
		return sb.ToString();
	}

	public void ParseSaveData( string str ) {
		// The counts are cleared first, so types missing from str read as 0 afterwards; for
		// example, "10:35,93:120" sets TongGuanShiJian to 35 and ChiJinBi to 120.
		ResetAll();
		foreach ( string item in str.Split(',') ) {
			string[] arr = item.Split(':');
			// Items without ':' are skipped, such as the single empty item that an empty string
			// gives, but a part that is not a number makes int.Parse throw.
			if ( arr.Length > 1 ) {
				dicCount[(Enum_CountType)int.Parse(arr[0])] = int.Parse(arr[1]);
			}
		}
	}
}
