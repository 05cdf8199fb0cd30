/// <summary>
/// 任务条件: STAR_TEXT, MISSION_RICHANG 或 arrChengJiuData 的一行 (各列见 MissionData 的注释).
/// </summary>
public class MissionCondition {

	public enum missionType : int {
		TongGuanShiJian = 10,		/// 通关时间.
		DuoGuoZhangAi = 11,			/// 躲过障碍.
		ManXueTongGuan = 13,		/// 满血通关.
		SunXueYiDi = 14,			/// 只损一血通关.
		ShiFangJiNeng = 15,			/// 释放技能.
		JiShaBOSS = 16,				/// 击杀BOSS.
		JiShaBOSS_Time = 17,		/// BOSS关通关时间.
		ChiNengLiangDou = 19,		/// 获得能量豆.
		FuHuoCiShu = 20,			/// 复活.
		ShiFangJiNeng_2 = 30,		/// 释放技能少于 N 次.
		PaiHangBang_MingCi = 31,	/// 排行榜名次.
		TiaoYue = 91,				/// 跳跃.
		DiHua = 92,					/// 下滑.
		ChiJinBi = 93,				/// 获得金币.
		JiShaGuaiWu = 94,			/// 击杀怪物.
		JueSeSiWang = 98,			/// 死亡.
		ShouJiDaoJu = 99,			/// 收集道具.
	}

	public enum Enum_ChengJiuState {
		Unfinished,
		Finished,
		YiLingQu,
	}

	public int iID;
	public string description;
	public missionType type;
	public int iConditionNum;
	public int iAwardMoney;
	public string strAwardItem;
	public bool isAddUp;			/// false: 单关计数, 由 ResetNoAddUpMissionData 清零.
	public ushort iPoint;			/// 成就点.
	public CollectData dataMission;
	public bool attrFinish;
	public Enum_ChengJiuState enumChengJiuState;

	public MissionCondition( string[,] data, int index ) {
		iID = ReadInt(data[index, 0]);
		description = data[index, 2];
		type = (missionType)ReadInt(data[index, 3]);
		iConditionNum = ReadInt(data[index, 4]);
		iAwardMoney = ReadInt(data[index, 10]);
		strAwardItem = data[index, 11];
		isAddUp = data[index, 13] != "0";
		if ( GodBLL.ins.enum_MissionType_Load != GodBLL.Enum_MissionType_Load.评星数据 ) {		/// 评星数据 14 列, 其他 17 列.
			iPoint = (ushort)ReadInt(data[index, 16]);
		}
	}

	private static int ReadInt( string cell ) {		/// 空格为 0.
		int value = 0;
		int.TryParse(cell, out value);
		return value;
	}

	/// <summary>
	/// 是否达成条件.
	/// </summary>
	/// <param name="value">此类型的计数, 没有数据时为 -1.</param>
	public bool IsMeetCondition( CollectData data, ref int value ) {
		if ( data == null ) {
			value = -1;
			return false;
		}

		switch ( type ) {
			case missionType.TongGuanShiJian:
			case missionType.JiShaBOSS_Time: {		/// 胜利且时间 <= N.
				value = data.GetCount(CollectData.Enum_CountType.TongGuanShiJian);
				return ConstValue.isWinOrFail && value <= iConditionNum;
			}
			case missionType.ShiFangJiNeng_2: {		/// 胜利且技能少于 N 次.
				value = data.GetCount(CollectData.Enum_CountType.ShiFangJiNeng);
				return ConstValue.isWinOrFail && value < iConditionNum;
			}
			case missionType.PaiHangBang_MingCi: {	/// 有名次且 <= N.
				value = data.GetCount(CollectData.Enum_CountType.PaiHangBang_MingCi);
				return value > 0 && value <= iConditionNum;
			}
			default: {
				value = data.GetCount((CollectData.Enum_CountType)type);
				return value >= iConditionNum;
			}
		}
	}

	/// <summary>
	/// 任务计数的存档 (没有 '*').
	/// </summary>
	public string GetMissionSaveData() {
		return dataMission.GetAllSaveData();
	}

	public void ParseMissionSaveData( string str ) {
		dataMission.ParseSaveData(str);
	}
}
