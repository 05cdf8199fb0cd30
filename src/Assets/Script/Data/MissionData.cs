/*
 * Loads three goal tables (per-stage star conditions, daily missions and achievements) into
 * MissionCondition objects at construction, then nulls the source arrays so they are read only
 * once. Progress counters live in CollectData objects. Each CollectData registered in listUpdate
 * receives every AddOtherCount delta, after which achievements and daily missions are rechecked.
 * InitStar must run when a stage begins, so that arrStageStarCondition holds that stage's three
 * conditions before GetStarNum or the GetStageStarState overloads read it. Daily mission and
 * achievement state is written to PlayerPrefs as strings joined with '*' between entries and '|'
 * inside an entry. The display methods turn a condition's current value and target into colored
 * "value/target" text.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using dradevan.Tools;
using Umeng;
using dradevan.Item;
using Debug = dradevan.Tools.Debug;

/// <summary>
/// 数据管理 : 成就, 日常任务, 评星任务.
/// </summary>
public class MissionData {

	/// <summary>
	/// SingleStageOrAddUpa : 关卡完成条件累积 - 当前关卡完成需要的条件累积.
	/// </summary>
	public enum Enum_StarCondition : int {
		/// <summary>
		/// Members run from 0 to 16 in the same order as the column list below, so casting a member
		/// to int gives the column index of a table row.
		/// </summary>
		ID, Name, Description, Type, Num, ItemID, ActionID, EnemyID, PlayerLevel, 
		AwardExp, AwardMoney, AwardItem, BeforeCondition, SingleStageOrAddUp, DifficultyLevel, RefreshTime, AchievePoint
	}

	/// <summary>
	/// CheckChengJiu maps each of the first five members to one of the arrXxxGroup arrays of
	/// mission types. EnumLength has no group, so passing it leaves the array null and checks
	/// nothing.
	/// </summary>
	public enum Enum_ChengJiuCheckType : int {
		PlayerControl,
		PlayerAction,
		EarnItem,
		KillEnemy,
		OtherCount,
		/// <summary>
		/// Equals the number of real check types, 5; CheckChengJiu treats it as a no-op.
		/// </summary>
		EnumLength,
	}

//		0	ID
//		1	名称
//		2	描述
//		3	类型
//		4	条件数量
//		5	道具ID
//		6	动作ID
//		7	敌人ID
//		8	玩家等级
//		9	奖励经验
//		10	奖励金币
//		11	奖励道具
//		12	前置条件
//		13	1:单关单次 2:单关累计 3:全关累计
//		14	难度等级
//		15	刷新时间
//		16	成就点


	public MissonView missonView;


	#region Stage Star Data.

	/// <summary>
	/// Counters for the stage being played. InitStar resets them, and GetStarNum and both
	/// GetStageStarState overloads read them. The constructor registers this object in listUpdate,
	/// so AddOtherCount deltas reach it.
	/// </summary>
	public CollectData dataStageStar;
	/// <summary>
	/// Holds one MissionCondition per STAR_TEXT row, built once in InitStageStar; InitStar looks
	/// conditions up here by iID.
	/// </summary>
	List<MissionCondition> listStageStar;
	/// <summary>
	/// The three conditions of the current stage, filled by InitStar. A slot stays null when its
	/// STAGE_STAR ID matches no row, as with the zeros in row 0; GetStarNum and
	/// GetStageStarState(int) skip or reject null slots.
	/// </summary>
	public MissionCondition[] arrStageStarCondition;
	/// <summary>
	/// 评星任务数据, 关卡*3
	/// 每关3个任务
	/// 各任务完成状态
	/// </summary>
	string[,] STAR_TEXT = new string[,] {									/// 添加任务时 需要修改的地方 ==========================================!!

		{ "93001", "获得金币", 		"获得金币{IT_2003}×20个|获得金币20个", 					"93", "20", "2", string.Empty, string.Empty, "0", "20", "0", "0", "0", "0" },
		{ "93002", "获得金币", 		"获得金币{IT_2003}×40个|获得金币40个", 					"93", "40", "2", string.Empty, string.Empty, "0", "50", "0", "0", "0", "0" },
		{ "93003", "获得金币", 		"获得金币{IT_2003}×60个|获得金币60个", 					"93", "60", "2", string.Empty, string.Empty, "0", "100", "0", "0", "0", "0" },

		{ "13001", "满血通关", 		"满血{IT_2012}通关|满血通关", 											"13", "1", string.Empty, string.Empty, string.Empty,	"0", "20", "0", "0", "0", "0" },

		{ "10001", "通关时间", 		"通关时间{IT_2011}少于120秒|通关时间少于120秒", 					"10", "120", string.Empty, string.Empty, string.Empty, 	"0", "50", "0", "0", "0", "0" },
		{ "10002", "通关时间", 		"通关时间{IT_2011}少于180秒|通关时间少于180秒", 					"10", "180", string.Empty, string.Empty, string.Empty, 	"0", "100", "0", "0", "0", "0" },

		{ "94001", "击杀怪物", 		"击杀怪物{IT_2009}×20只|击杀怪物20只", 					"94", "20", string.Empty, string.Empty, "0", "0", "20", "0", "0", "0", "0" },
		{ "94002", "击杀怪物", 		"击杀怪物{IT_2009}×30只|击杀怪物30只", 					"94", "30", string.Empty, string.Empty, "0", "0", "50", "0", "0", "0", "0" },
		{ "94003", "击杀怪物", 		"击杀怪物{IT_2009}×40只|击杀怪物40只", 					"94", "40", string.Empty, string.Empty, "0", "0", "100", "0", "0", "0", "0" },

		{ "95001", "获得能量豆", 		"获得能量豆{IT_2005}×18个|获得能量豆18个", 			"19", "18", "3", string.Empty, string.Empty, "0", "20", "0", "0", "0", "0" },
		{ "95002", "获得能量豆", 		"获得能量豆{IT_2005}×20个|获得能量豆20个", 			"19", "20", "3", string.Empty, string.Empty, "0", "50", "0", "0", "0", "0" },
		{ "95003", "获得能量豆", 		"获得能量豆{IT_2005}×25个|获得能量豆25个", 			"19", "25", "3", string.Empty, string.Empty, "0", "100", "0", "0", "0", "0" },

		{ "14001", "只损一血通关", 		"只损一血{IT_2012}通关|只损一血通关", 					"14", "1", string.Empty, string.Empty, string.Empty,	"0", "20", "0", "0", "0", "0" },

		{ "11001", "躲避障碍", 		"躲避障碍{IT_2000}×3次|躲避障碍3次", 							"11", "3", string.Empty, string.Empty, string.Empty, 	"0", "50", "0", "0", "0", "0" },

		{ "15001", "释放技能", 		"释放技能{IT_2010}最少1次|释放技能最少1次", 						"15", "1", string.Empty, string.Empty, string.Empty, 	"0", "100", "0", "0", "0", "0" },
		{ "15002", "释放技能", 		"释放技能{IT_2010}少于3次|释放技能少于3次", 						"30", "3", string.Empty, string.Empty, string.Empty, 	"0", "20", "0", "0", "0", "0" },

		{ "17001", "通关时间", 		"通关时间{IT_2011}少于180秒|通关时间少于180秒", 					"17", "180", string.Empty, string.Empty, string.Empty,	"0", "50", "0", "0", "0", "0" },

		{ "16001", "击杀BOSS", 		"击杀BOSS{IT_2008}×7次|击杀BOSS7次", 					"16", "7", string.Empty, string.Empty, string.Empty, 	"0", "100", "0", "0", "0", "0" },




		{ "25001", "躲避障碍", 		"躲避障碍{IT_2000}×10次|躲避障碍10次", 							"11", "10", string.Empty, string.Empty, string.Empty,	string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty },
		{ "95004", "获得怒气", 		"获得怒气{IT_2006}×1次|获得怒气1次", 								"25", "1", "5", string.Empty, string.Empty, 			string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty },
		{ "25002", "躲避障碍", 		"躲避障碍{IT_2000}×15次|躲避障碍15次", 							"11", "15", string.Empty, string.Empty, string.Empty, 	string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty },
		{ "95005", "获得骰子", 		"获得骰子{IT_2007}×1个|获得骰子1个", 								"26", "1", "20", string.Empty, string.Empty, 			string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty },

		{ "25003", "躲避障碍", 		"躲避障碍{IT_2000}×18次|躲避障碍18次", 							"11", "18", string.Empty, string.Empty, string.Empty, 	string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty },
		{ "95006", "获得灵光盾", 		"获得灵光盾{IT_2004}×2次|获得灵光盾2次", 							"27", "2", "1", string.Empty, string.Empty, 			string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty },
		{ "95007", "获得骰子", 		"获得骰子{IT_2007}×5个|获得骰子5个", 								"26", "5", "20", string.Empty, string.Empty, 			string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty },

		{ "25004", "躲避障碍", 		"躲避障碍{IT_2000}×25次|躲避障碍25次", 							"11", "25", string.Empty, string.Empty, string.Empty, 	string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty },
		{ "15003", "释放技能", 		"释放技能{IT_2010}少于5次|释放技能少于5次", 						"30", "5", string.Empty, string.Empty, string.Empty, 	string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty },
		{ "17002", "通关时间", 		"通关时间{IT_2011}少于240秒|通关时间少于240秒", 					"17", "240", string.Empty, string.Empty, string.Empty, 	string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty },

		{ "25005", "躲避障碍", 		"躲避障碍{IT_2000}×30次|躲避障碍30次", 							"11", "30", string.Empty, string.Empty, string.Empty, 	string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty },
		{ "95008", "获得磁铁", 		"获得磁铁{IT_2001}×2次|获得磁铁2次", 							"28", "2", "0", string.Empty, string.Empty, 			string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty },
		{ "95009", "获得能量豆", 		"获得能量豆{IT_2005}×30个|获得能量豆30个", 			"19", "30", "3", string.Empty, string.Empty, 			string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty },

		{ "15004", "释放技能", 		"释放技能{IT_2010}少于7次|释放技能少于7次", 						"30", "7", string.Empty, string.Empty, string.Empty, 	string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty },
		{ "95010", "获得骰子", 		"获得骰子{IT_2007}×4个|获得骰子4个", 								"26", "4", "20", string.Empty, string.Empty, 			string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty },

		{ "94004", "击杀怪物", 		"击杀怪物{IT_2009}×15只|击杀怪物15只", 					"94", "15", string.Empty, string.Empty, "0", 	string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty },
		{ "94005", "击杀怪物", 		"击杀怪物{IT_2009}×20只|击杀怪物20只", 					"94", "20", string.Empty, string.Empty, "0", 	string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty },
		{ "94006", "击杀怪物", 		"击杀怪物{IT_2009}×25只|击杀怪物25只", 					"94", "25", string.Empty, string.Empty, string.Empty, 	string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty },

		{ "15005", "释放技能", 		"释放技能{IT_2010}少于10次|释放技能少于10次", 						"30", "10", string.Empty, string.Empty, string.Empty, 	string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty },
		{ "17003", "通关时间", 		"通关时间{IT_2011}少于280秒|通关时间少于280秒", 					"17", "280", string.Empty, string.Empty, string.Empty,	string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty },

		{ "95011", "获得能量豆", 		"获得能量豆{IT_2005}×35个|获得能量豆35个", 			"19", "35", "3", string.Empty, string.Empty, 			string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty },
		{ "95012", "获得骰子", 		"获得骰子{IT_2007}×3个|获得骰子3个", 								"26", "3", "20", string.Empty, string.Empty, 			string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty },

		{ "17004", "通关时间", 		"通关时间{IT_2011}少于40秒|通关时间少于40秒", 					"17", "40", string.Empty, string.Empty, string.Empty,	string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty },

		{ "95013", "获得加速", 		"获得加速{IT_2002}6次|获得加速6次", 								"29", "6", string.Empty, string.Empty, string.Empty, 			string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty },
		{ "95014", "获得灵光盾", 		"获得灵光盾{IT_2004}×1次|获得灵光盾1次", 							"27", "1", "3", string.Empty, string.Empty, 			string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty },

		{ "17005", "通关时间", 		"通关时间{IT_2011}少于30秒|通关时间少于30秒", 						"17", "30", string.Empty, string.Empty, string.Empty,	string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty },


		{ "93004", "获得金币", 		"获得金币{IT_2003}×40个|获得金币40个", 					"93", "40", "2", string.Empty, string.Empty, 			string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty },

		{ "25006", "躲避障碍", 		"躲避障碍{IT_2000}×40次|躲避障碍40次", 							"11", "40", string.Empty, string.Empty, string.Empty, 	string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty },

		{ "10003", "通关时间", 		"通关时间{IT_2011}少于55秒|通关时间少于55秒", 					"10", "55", string.Empty, string.Empty, string.Empty, 	"0",  "100",  "0", "0", "0", "0" },


		{ "95015", "获得灵光盾", 		"获得灵光盾{IT_2004}×11次|获得灵光盾11次", 						"27", "11", "3", string.Empty, string.Empty, 			string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty },
		{ "95016", "获得加速", 		"获得加速{IT_2002}10次|获得加速10次", 								"29", "10", string.Empty, string.Empty, string.Empty, 			string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty },
		{ "95017", "获得磁铁", 		"获得磁铁{IT_2001}×3次|获得磁铁3次", 								"28", "3", "0", string.Empty, string.Empty, 			string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty },

		{ "17006", "通关时间", 		"通关时间{IT_2011}少于300秒|通关时间少于300秒", 						"17", "300", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty },
		{ "17007", "通关时间", 		"通关时间{IT_2011}少于75秒|通关时间少于75秒", 						"17", "75", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty },
//0	ID
//1	名称
//2	描述
//3	类型
//4	条件数量
//5	道具ID
//6	动作ID
//7	敌人ID
//8	玩家等级
//9	奖励经验
//
//10	奖励金币
//
//11	奖励道具
//12	前置条件
//
//13	1:单关单次 2:单关累计 3:全关累计	(原始数据是 int)
//
//14	难度等级
//15	刷新时间						(原始数据是 byte)
//16	成就点
	};

	/// <summary>
	/// The stage star.
	/// 总共 20 关.
	/// </summary>
	int[,] STAGE_STAR = new int[,] {		/// 添加任务时 需要修改的地方 ==========================================!!

		{ 0, 0, 0 },

		{ 95001, 10001, 94001 },										///  第 1 关.
		{ 15001, 14001, 25001 },
		{ 15002, 10002, 95004 },

		{ 93002, 25002, 14001 },										///  第 2 关.
		{ 94002, 15001, 95002 },
		{ 94003, 15001, 95003 },

		{ 17001, 15003, 14001 },										///  第 3 关.
		{ 95005, 93002, 25003 },
		{ 95006, 13001, 94002 },

		{ 95007, 25004, 15002 },										///  第 4 关.
		//===========================================
		{ 15003, 17002, 25005 },
		{ 95005, 93003, 10003 },

		{ 95008, 95009, 13001 },										///  第 5 关.
		{ 13001, 94003, 95009 },
		{ 15005, 17002, 25004 },

		{ 95015, 13001, 25005 },										///  第 6 关.
		{ 95012, 95016, 14001 },
		{ 95017, 25006, 94002 },

		{ 15005, 17006, 13001 },										///  第 7 关.
		{ 95014, 95012, 17007 },

		};


	#endregion


	#region Everyday Mission.

	/// <summary>
	/// Every daily mission definition, built from MISSION_RICHANG. GetNewMission and
	/// LoadMissionData search it by iID, so choosing an ID again reuses the same MissionCondition
	/// object, and its dataMission is reset or replaced.
	/// </summary>
	List<MissionCondition> listMissionData;
	/// <summary>
	/// The active daily missions, one per slot, bDaliyMissionNum long. Slot j is always filled from
	/// column j of the order table.
	/// </summary>
	public MissionCondition[] arrCurrentMissionData;
	/// <summary>
	/// CheckMission sets this to the number of slots already marked attrFinish when the pass
	/// starts. A mission that becomes finished during that pass is counted only on the next call.
	/// </summary>
	public int missionFinshedNum;
	/// <summary>
	/// Each row has 17 columns in the order listed at the end of the table. InitMissionData
	/// converts the rows and then sets this field to null, so it can only be read inside that
	/// method.
	/// </summary>
	string[,] MISSION_RICHANG = new string[,] {			/// 添加任务时 需要修改的地方 ==========================================!!

		/// 疯狂跳跃.
		{ "91001", "疯狂跳跃", "跳跃2次", 		"91", "2", string.Empty, "0", string.Empty, 	"1-100", "0", "200", "20001*1",	"0", "1", "1", "0", "2000" },
		{ "91002", "疯狂跳跃", "跳跃10次", 		"91", "10", string.Empty, "0", string.Empty, 	"1-100", "0", "300", "40019*2",	"0", "1", "1", "0", "2000" },
		{ "91003", "疯狂跳跃", "跳跃20次", 		"91", "20", string.Empty, "0", string.Empty, 	"1-100", "0", "300", "20001*1",	"0", "1", "1", "0", "2000" },
		{ "91004", "疯狂跳跃", "跳跃100次", 		"91", "100", string.Empty, "0", string.Empty, 	"1-100", "0", "600", "20005*1",	"0", "1", "1", "0", "2000" },
		{ "91005", "疯狂跳跃", "跳跃200次", 		"91", "200", string.Empty, "0", string.Empty, 	"1-100", "0", "600", "20002*1",	"0", "1", "1", "0", "4000" },
		{ "91006", "疯狂跳跃", "跳跃300次", 		"91", "300", string.Empty, "0", string.Empty, 	"1-100", "0", "600", "20002*1",	"0", "1", "1", "1", "4000" },

		{ "91007", "疯狂跳跃", "单关跳跃5次", 		"91", "5", string.Empty, "0", string.Empty, 	"1-100", "0", "600", "20001*1",	"0", "0", "1", "0", "6000" },
		{ "91008", "疯狂跳跃", "单关跳跃10次", 	"91", "10", string.Empty, "0", string.Empty, 	"1-100", "0", "600", "40019*1",	"0", "0", "2", "0", "6000" },
		{ "91009", "疯狂跳跃", "单关跳跃20次", 	"91", "20", string.Empty, "0", string.Empty, 	"1-100", "0", "600", "40019*2",	"0", "0", "2", "0", "6000" },
		{ "91010", "疯狂跳跃", "单关跳跃50次", 	"91", "50", string.Empty, "0", string.Empty, 	"1-100", "0", "600", "20005*1",	"0", "0", "3", "0", "6000" },


		/// 疯狂下滑.
		{ "92001", "疯狂下滑", "疯狂下滑过2次", 	"92", "2", string.Empty, "1", string.Empty, 	"1-100", "0", "200", "20001*1",	"0", "1", "1", "0", "2000" },
		{ "92002", "疯狂下滑", "疯狂下滑过5次", 	"92", "5", string.Empty, "1", string.Empty, 	"1-100", "0", "200", "20001*1",	"0", "1", "1", "0", "2000" },
		{ "92003", "疯狂下滑", "疯狂下滑过10次", 	"92", "10", string.Empty, "1", string.Empty, 	"1-100", "0", "200", "40019*2",	"0", "1", "1", "0", "2000" },
		{ "92004", "疯狂下滑", "疯狂下滑过30次", 	"92", "30", string.Empty, "1", string.Empty, 	"1-100", "0", "300", "40019*2",	"0", "1", "1", "0", "2000" },
		{ "92005", "疯狂下滑", "疯狂下滑过100次", 	"92", "100", string.Empty, "1", string.Empty, 	"1-100", "0", "400", "20002*1",	"0", "1", "1", "0", "4000" },
		{ "92006", "疯狂下滑", "疯狂下滑过200次", 	"92", "200", string.Empty, "1", string.Empty, 	"1-100", "0", "400", "20005*1",	"0", "1", "1", "0", "4000" },

		{ "92007", "疯狂下滑", "单关疯狂下滑5次", 	"92", "5", string.Empty, "1", string.Empty, 	"1-100", "0", "200", "20001*1",	"0", "0", "1", "0", "6000" },
		{ "92008", "疯狂下滑", "单关疯狂下滑10次", 	"92", "10", string.Empty, "1", string.Empty, 	"1-100", "0", "200", "20001*1",	"0", "0", "2", "0", "6000" },
		{ "92009", "疯狂下滑", "单关疯狂下滑20次", 	"92", "20", string.Empty, "1", string.Empty, 	"1-100", "0", "300", "20001*1",	"0", "0", "2", "0", "6000" },
		{ "92010", "疯狂下滑", "单关疯狂下滑30次", 	"92", "30", string.Empty, "1", string.Empty, 	"1-100", "0", "300", "40019*2",	"0", "0", "3", "0", "6000" },


		/// 收集金币.
		{ "93001", "收集金币", "单关收集2个金币", 		"93", "2", "19", string.Empty, string.Empty, 	"1-100", "0", "200", "20001*1",			"0", "0", "1", "0", "2000" },
		{ "93002", "收集金币", "单关收集5个金币", 		"93", "5", "19", string.Empty, string.Empty, 	"1-100", "0", "200", "20001*1",			"0", "0", "1", "0", "2000" },
		{ "93003", "收集金币", "单关收集10个金币", 	"93", "10", "19", string.Empty, string.Empty, 	"1-100", "0", "300", "20002*1",			"0", "0", "1", "0", "2000" },
		{ "93004", "收集金币", "单关收集20个金币", 	"93", "20", "19", string.Empty, string.Empty, 	"1-100", "0", "300", "20003*1",			"0", "0", "2", "0", "2000" },

		{ "93005", "收集金币", "收集20个金币", 		"93", "20", "19", string.Empty, string.Empty, 	"1-100", "0", "200", "20001*1",			"0", "1", "1", "0", "2000" },
		{ "93006", "收集金币", "收集50个金币", 		"93", "50", "19", string.Empty, string.Empty, 	"1-100", "0", "200", "40019*2",			"0", "1", "1", "0", "2000" },
		{ "93007", "收集金币", "收集100个金币", 	"93", "100", "19", string.Empty, string.Empty, 	"1-100", "0", "200", "20002*1",		"0", "1", "1", "0", "2000" },
		{ "93008", "收集金币", "收集200个金币", 	"93", "200", "19", string.Empty, string.Empty, 	"1-100", "0", "300", "20002*1",		"0", "1", "1", "0", "4000" },
		{ "93009", "收集金币", "收集300个金币", 	"93", "300", "19", string.Empty, string.Empty, 	"1-100", "0", "300", "40019*4",		"0", "1", "2", "0", "4000" },
		{ "93010", "收集金币", "收集500个金币", 	"93", "500", "19", string.Empty, string.Empty, 	"1-100", "0", "400", "20003*1",		"0", "1", "3", "0", "4000" },


		/// 涅槃.
		{ "98001", "涅槃", "死亡达到5次", 		"98", "5", string.Empty, string.Empty, string.Empty, 	"1-100", "0", "400", "20005*1",		"0", "1", "1", "0", "2000" },
		{ "98002", "涅槃", "死亡达到10次", 	"98", "10", string.Empty, string.Empty, string.Empty, 	"1-100", "0", "400", "20005*1",		"0", "1", "2", "0", "2000" },
		{ "98003", "涅槃", "死亡达到15次", 	"98", "15", string.Empty, string.Empty, string.Empty, 	"1-100", "0", "400", "20005*1",		"0", "1", "2", "0", "4000" },


		/// 争分夺秒.
		{ "10001", "争分夺秒", "任意一关100秒通关", 	"10", "100", string.Empty, string.Empty, string.Empty, "1-100", "0", "200", "20001*1",		"0", "0", "1", "0", "4000" },
		{ "10002", "争分夺秒", "任意一关20秒通关", 	"10", "20", string.Empty, string.Empty, string.Empty, 	"1-100", "0", "2000", "20003*1",		"0", "0", "1", "0", "4000" },
		{ "10003", "争分夺秒", "任意一关50秒通关", 	"10", "50", string.Empty, string.Empty, string.Empty, 	"1-100", "0", "400", "20002*1",		"0", "0", "2", "0", "4000" },


		/// 疯狂闪避.
		{ "11001", "疯狂闪避", "移动闪避100次", 	"11", "100", string.Empty, string.Empty, string.Empty, "1-100", "0", "200", "20004*1",		"0", "1", "1", "0", "6000" },
		{ "11002", "疯狂闪避", "移动闪避200次", 	"11", "200", string.Empty, string.Empty, string.Empty, "1-100", "0", "200", "20004*1",		"0", "1", "1", "0", "6000" },
		{ "11003", "疯狂闪避", "移动闪避500次", 	"11", "500", string.Empty, string.Empty, string.Empty, "1-100", "0", "1000", "20004*1",		"0", "1", "2", "0", "6000" },


		/// 无双乱舞.
		{ "15001", "无双乱舞", "释放过5次技能", 	"15", "5", string.Empty, string.Empty, string.Empty, 	"1-100", "0", "200", "20004*1",		"0", "1", "1", "0", "6000" },
		{ "15002", "无双乱舞", "释放过10次技能", 	"15", "10", string.Empty, string.Empty, string.Empty, 	"1-100", "0", "200", "20004*1",		"0", "1", "2", "0", "2000" },
		{ "15003", "无双乱舞", "释放过20次技能", 	"15", "20", string.Empty, string.Empty, string.Empty, 	"1-100", "0", "300", "20004*1",		"0", "1", "2", "0", "2000" },


		/// 能量应援.
		{ "19001", "能量应援", "获得1000个能量豆", 	"19", "1000", "15", string.Empty, string.Empty, 	"1-100", "0", "200", "20002*1",		"0", "1", "1", "0", "2000" },
		{ "19002", "能量应援", "获得2000个能量豆", 	"19", "2000", "15", string.Empty, string.Empty, 	"1-100", "0", "400", "20002*1",		"0", "1", "1", "0", "2000" },
		{ "19003", "能量应援", "获得3000个能量豆", 	"19", "3000", "15", string.Empty, string.Empty, 	"1-100", "0", "500", "20003*1",		"0", "1", "2", "0", "4000" },


		/// 重生.
		{ "20001", "重生", "复活10次", 				"20", "10", string.Empty, string.Empty, string.Empty, 	"1-100", "0", "1000", "20005*5",		"0", "1", "2", "0", "10000" },
		{ "20002", "重生", "复活30次", 				"20", "30", string.Empty, string.Empty, string.Empty, 	"1-100", "0", "1000", "20005*10",		"0", "1", "3", "0", "15000" },
		{ "20003", "重生", "复活50次", 				"20", "50", string.Empty, string.Empty, string.Empty, 	"1-100", "0", "1000", "20005*15",		"0", "1", "3", "0", "25000" },


/*
0	"ID",
1	"名字",
2	"描述",
3	"类型",
4	"完成条件数量",
5	"条件道具ID",
6	"条件动作ID",
7	"条件敌人ID",
8	"条件玩家等级",
9	"奖励经验",
10	"奖励金币",
11	"奖励道具",
12	"前置条件",
13	"单关累计次数",
14	"难度等级",
15	"刷新时间",
16	"成就点数"

1:单关单次
2:单关累计
3:全关累计

*/

	};

	/// <summary>
	/// GetNewMission accepts only levels 0 to 2, and ResetOrderMission and InitMissionData index
	/// exactly three entries, so this value and those literals have to agree.
	/// </summary>
	public const byte bDaliyMissionNum = 3;
	/// <summary>
	/// Each row holds three mission IDs, and column j is the ordered candidate list for daily slot
	/// j. InitMissionData transposes the table into missionRichangOrder and then nulls this field.
	/// IDs repeat across rows, so one mission can come up many times as a slot advances.
	/// </summary>
	public string[,] MISSION_RICHANG_ORDER = new string[,] {	/// 添加任务时 需要修改的地方 ===========================================!!

			{ "91001", "91002", "91003" },
			{ "92001", "92002", "92003" },
			{ "93001", "93002", "93003" },
			{ "98001", "98002", "98003" },
			{ "10001", "10002", "10003" },
			{ "11001", "11002", "11003" },
			{ "15001", "15002", "15003" },
			{ "19001", "19002", "19003" },
			{ "20001", "20002", "20003" },

			{ "91004", "91005", "91006" },
			{ "92004", "92005", "92006" },
			{ "93004", "93005", "93006" },

			{ "91007", "91008", "91009" },
			{ "92007", "92008", "92009" },
			{ "93007", "93008", "93009" },

			{ "91001", "91002", "91010" },
			{ "92001", "92002", "92010" },
			{ "93001", "93002", "93010" },

			{ "98001", "98002", "15003" },
			{ "10001", "10002", "19003" },
			{ "11001", "11002", "20003" },
			{ "15001", "15002", "91006" },
			{ "19001", "19002", "92006" },
			{ "20001", "20002", "93006" },

			{ "91004", "91005", "91009" },
			{ "92004", "92005", "92009" },
			{ "93004", "93005", "93009" },

			{ "91007", "91008", "91010" },
			{ "92007", "92008", "92010" },
			{ "93007", "93008", "93010" },

			///	dayNum = 2
			{ "91001", "91002", "91003" },
			{ "92001", "92002", "92003" },
			{ "93001", "93002", "93003" },
			{ "98001", "98002", "98003" },
			{ "10001", "10002", "10003" },
			{ "11001", "11002", "11003" },
			{ "15001", "15002", "15003" },
			{ "19001", "19002", "19003" },
			{ "20001", "20002", "20003" },

			{ "91004", "91005", "91006" },
			{ "92004", "92005", "92006" },
			{ "93004", "93005", "93006" },

			{ "91007", "91008", "91009" },
			{ "92007", "92008", "92009" },
			{ "93007", "93008", "93009" },

			{ "91001", "91002", "91010" },
			{ "92001", "92002", "92010" },
			{ "93001", "93002", "93010" },

			{ "98001", "98002", "15003" },
			{ "10001", "10002", "19003" },
			{ "11001", "11002", "20003" },
			{ "15001", "15002", "91006" },
			{ "19001", "19002", "92006" },
			{ "20001", "20002", "93006" },

			{ "91004", "91005", "91009" },
			{ "92004", "92005", "92009" },
			{ "93004", "93005", "93009" },

			{ "91007", "91008", "91010" },
			{ "92007", "92008", "92010" },
			{ "93007", "93008", "93010" },

			///	dayNum = 3
			{ "91001", "91002", "91003" },
			{ "92001", "92002", "92003" },
			{ "93001", "93002", "93003" },
			{ "98001", "98002", "98003" },
			{ "10001", "10002", "10003" },
			{ "11001", "11002", "11003" },
			{ "15001", "15002", "15003" },
			{ "19001", "19002", "19003" },
			{ "20001", "20002", "20003" },

			{ "91004", "91005", "91006" },
			{ "92004", "92005", "92006" },
			{ "93004", "93005", "93006" },

			{ "91007", "91008", "91009" },
			{ "92007", "92008", "92009" },
			{ "93007", "93008", "93009" },

			{ "91001", "91002", "91010" },
			{ "92001", "92002", "92010" },
			{ "93001", "93002", "93010" },

			{ "98001", "98002", "15003" },
			{ "10001", "10002", "19003" },
			{ "11001", "11002", "20003" },
			{ "15001", "15002", "91006" },
			{ "19001", "19002", "92006" },
			{ "20001", "20002", "93006" },

			{ "91004", "91005", "91009" },
			{ "92004", "92005", "92009" },
			{ "93004", "93005", "93009" },

			{ "91007", "91008", "91010" },
			{ "92007", "92008", "92010" },
			{ "93007", "93008", "93010" },

			///	dayNum = 4
			{ "91001", "91002", "91003" },
			{ "92001", "92002", "92003" },
			{ "93001", "93002", "93003" },
			{ "98001", "98002", "98003" },
			{ "10001", "10002", "10003" },
			{ "11001", "11002", "11003" },
			{ "15001", "15002", "15003" },
			{ "19001", "19002", "19003" },
			{ "20001", "20002", "20003" },

			{ "91004", "91005", "91006" },
			{ "92004", "92005", "92006" },
			{ "93004", "93005", "93006" },

			{ "91007", "91008", "91009" },
			{ "92007", "92008", "92009" },
			{ "93007", "93008", "93009" },

			{ "91001", "91002", "91010" },
			{ "92001", "92002", "92010" },
			{ "93001", "93002", "93010" },

			{ "98001", "98002", "15003" },
			{ "10001", "10002", "19003" },
			{ "11001", "11002", "20003" },
			{ "15001", "15002", "91006" },
			{ "19001", "19002", "92006" },
			{ "20001", "20002", "93006" },

			{ "91004", "91005", "91009" },
			{ "92004", "92005", "92009" },
			{ "93004", "93005", "93009" },

			{ "91007", "91008", "91010" },
			{ "92007", "92008", "92010" },
			{ "93007", "93008", "93010" },

			///	dayNum = 5
			{ "91001", "91002", "91003" },
			{ "92001", "92002", "92003" },
			{ "93001", "93002", "93003" },
			{ "98001", "98002", "98003" },
			{ "10001", "10002", "10003" },
			{ "11001", "11002", "11003" },
			{ "15001", "15002", "15003" },
			{ "19001", "19002", "19003" },
			{ "20001", "20002", "20003" },

			{ "91004", "91005", "91006" },
			{ "92004", "92005", "92006" },
			{ "93004", "93005", "93006" },

			{ "91007", "91008", "91009" },
			{ "92007", "92008", "92009" },
			{ "93007", "93008", "93009" },

			{ "91001", "91002", "91010" },
			{ "92001", "92002", "92010" },
			{ "93001", "93002", "93010" },

			{ "98001", "98002", "15003" },
			{ "10001", "10002", "19003" },
			{ "11001", "11002", "20003" },
			{ "15001", "15002", "91006" },
			{ "19001", "19002", "92006" },
			{ "20001", "20002", "93006" },

			{ "91004", "91005", "91009" },
			{ "92004", "92005", "92009" },
			{ "93004", "93005", "93009" },

			{ "91007", "91008", "91010" },
			{ "92007", "92008", "92010" },
			{ "93007", "93008", "93010" },

			///	dayNum = 6
			{ "91001", "91002", "91003" },
			{ "92001", "92002", "92003" },
			{ "93001", "93002", "93003" },
			{ "98001", "98002", "98003" },
			{ "10001", "10002", "10003" },
			{ "11001", "11002", "11003" },
			{ "15001", "15002", "15003" },
			{ "19001", "19002", "19003" },
			{ "20001", "20002", "20003" },

			{ "91004", "91005", "91006" },
			{ "92004", "92005", "92006" },
			{ "93004", "93005", "93006" },

			{ "91007", "91008", "91009" },
			{ "92007", "92008", "92009" },
			{ "93007", "93008", "93009" },

			{ "91001", "91002", "91010" },
			{ "92001", "92002", "92010" },
			{ "93001", "93002", "93010" },

			{ "98001", "98002", "15003" },
			{ "10001", "10002", "19003" },
			{ "11001", "11002", "20003" },
			{ "15001", "15002", "91006" },
			{ "19001", "19002", "92006" },
			{ "20001", "20002", "93006" },

			{ "91004", "91005", "91009" },
			{ "92004", "92005", "92009" },
			{ "93004", "93005", "93009" },

			{ "91007", "91008", "91010" },
			{ "92007", "92008", "92010" },
			{ "93007", "93008", "93010" },


			///	cycle-1
			{ "10001", "10002", "19003" },
			{ "11001", "11002", "20003" },
			{ "15001", "15002", "91006" },
			{ "19001", "19002", "92006" },
			{ "20001", "20002", "93006" },

			{ "91004", "91005", "91009" },
			{ "92004", "92005", "92009" },
			{ "93004", "93005", "93009" },

			{ "91007", "91008", "91010" },
			{ "92007", "92008", "92010" },
			{ "93007", "93008", "93010" },
	};
	//		0		91	疯狂跳跃
	//		1		92	疯狂下滑
	//		2		93	收集金币
	//		3		94	击杀怪物
	//		4		10	争分夺秒

	public int iMissionNum;
	/// <summary>
	/// Current position of each slot in its column of missionRichangOrder. GetNewMission saves it
	/// to PlayerPrefs as "a|b|c", LoadMissionData reads it back, and ResetOrderMission zeroes it.
	/// </summary>
	public int[] index_mission_order = new int[bDaliyMissionNum];	/// 所有跳一组任务中 三中任务中各自完成了的任务数量.
	/// <summary>
	/// Number of non-empty IDs in each column, counted in InitMissionData. Every row has three
	/// entries, so all three counts equal the row count. An index at or past this count makes
	/// GetNewMission pick a random index.
	/// </summary>
	public int[] index_mission_num_max = new int[bDaliyMissionNum];	/// 各组任务中 各自任务数量.
	/// <summary>
	/// Sized [bDaliyMissionNum, row count]; missionRichangOrder[j, i] is the ID at position i of
	/// slot j's list.
	/// </summary>
	public string[,] missionRichangOrder;							/// 各任务组任务列表.
	/// <summary>
	/// CheckMission rewrites this on every call: an entry is true only for a slot whose mission was
	/// already attrFinish at the start of that call.
	/// </summary>
	public bool[] index_mission_over_bool = new bool[bDaliyMissionNum];	/// 当天完成的每日任务情况. 是否已经记录到成就中.



	#endregion


	#region Login Reward Data.

	/// <summary>
	/// InitStar sets this to true each time a stage is entered.
	/// </summary>
	public bool isAddStar;
	public string[,] Mission_Richang;
	/// <summary>
	/// Seven entries, each two integers joined by '*', the same shape LingQuChengJiu splits for
	/// achievement award items.
	/// </summary>
	public string[] LOGIN_REWARD = new string[] {
		"40009*5",
		"20005*2", "40019*9", "40010*9", "20002*3", "40011*9", "20005*5"
	};
	public string[,] Login_Reward;

	#endregion




	#region 成就.

	/// <summary>
	/// Achievement conditions with their state. CheckAllChengJiu(true) replaces this list with one
	/// reordered by state, so its order can change. SaveChengJiuData and LoadChengJiuData therefore
	/// sort by iID themselves instead of relying on this order.
	/// </summary>
	public List<MissionCondition> listChengJiu;						/// 成就列表. 带状态.
	/// <summary>
	/// Cumulative counters that IsMeetCondition checks for every achievement. They are saved with
	/// GetAllSaveData under KeyChengJiuData and restored with ParseSaveData.
	/// </summary>
	public CollectData dataChengJiu;
	/// <summary>
	/// Key is a MissionCondition.missionType, value is the List&lt;MissionCondition&gt; of
	/// achievements of that type, in table order. Types with no achievement row get no key.
	/// </summary>
	private Hashtable tableChengJiu;									/// 按 chek type 排列的字典.

	/// <summary>
	/// Types checked when CheckChengJiu receives PlayerControl. Types that no achievement row uses
	/// have no key in tableChengJiu and are skipped.
	/// </summary>
	MissionCondition.missionType[] arrPlayerControlGroup = new MissionCondition.missionType[] {
		MissionCondition.missionType.TiaoYue, 
		MissionCondition.missionType.DiHua, 
		MissionCondition.missionType.DuoGuoZhangAi
	};							/// Single 

	/// <summary>
	/// Types checked for PlayerAction. ShiFangJiNeng appears next to ShiFangJiNeng_2, so both kinds
	/// of skill counts are rechecked together.
	/// </summary>
	MissionCondition.missionType[] arrPlayerActionGroup = new MissionCondition.missionType[] {
		MissionCondition.missionType.FuHuoCiShu, 
		MissionCondition.missionType.ShiFangJiNeng, MissionCondition.missionType.JueSeSiWang, 
		MissionCondition.missionType.ShiFangJiNeng_2
	};							/// Multiple

	/// <summary>
	/// Types checked for EarnItem.
	/// </summary>
	MissionCondition.missionType[] arrEarnItemGroup = new MissionCondition.missionType[] {
		MissionCondition.missionType.ChiJinBi, MissionCondition.missionType.ShouJiDaoJu, 
		MissionCondition.missionType.ChiNengLiangDou
	};							/// Multiple

	/// <summary>
	/// Types checked for KillEnemy.
	/// </summary>
	MissionCondition.missionType[] arrKillEnemyGroup = new MissionCondition.missionType[] {
		MissionCondition.missionType.JiShaGuaiWu, MissionCondition.missionType.JiShaBOSS
	};						/// Multiple

	/// <summary>
	/// Empty, so CheckChengJiu(OtherCount), which AddOtherCount calls after every delta, loops over
	/// nothing and never saves. Achievement progress from those deltas is only evaluated by the
	/// other check types or by CheckAllChengJiu.
	/// </summary>
	MissionCondition.missionType[] arrOtherCountGroup = new MissionCondition.missionType[] { };

	/// <summary>
	/// Same 17-column layout as the daily table. The award string in column 11 has the
	/// "number*number" form that LingQuChengJiu splits. InitChengJiuData nulls this public field
	/// after conversion, so outside code must not read it after construction.
	/// </summary>
	public string[,] arrChengJiuData = new string[,] {									/// 添加成就条件时 需要修改的地方 ====================================!!
		
		{ "97001", "我爱追击", "累积登录5天" , "97" , "5" , string.Empty , string.Empty , string.Empty , "1-100" , "10" , "0" , "20004*2" , "0" , "1" , "0" , "0" , "50"  },
		{ "97002", "我爱追击", "累积登录10天" , "97" , "10" , string.Empty , string.Empty , string.Empty , "1-100" , "100" , "0" , "20003*1" , "0" , "1" , "0" , "0" , "100"  },
		{ "97003", "我爱追击", "累积登录15天" , "97" , "15" , string.Empty , string.Empty , string.Empty , "1-100" , "200" , "0" , "20003*1" , "0" , "1" , "0" , "0" , "200"  },

		{ "98001", "涅槃重生", "累积死亡20次" , "98" , "20" , string.Empty , string.Empty , string.Empty , "1-100" , "10" , "0" , "20005*1" , "0" , "1" , "0" , "0" , "50"  },
		{ "98002", "涅槃重生", "累积死亡40次" , "98" , "40" , string.Empty , string.Empty , string.Empty , "1-100" , "100" , "0" , "20005*1" , "0" , "1" , "0" , "0" , "100"  },
		{ "98003", "涅槃重生", "累积死亡60次" , "98" , "60" , string.Empty , string.Empty , string.Empty , "1-100" , "200" , "0" , "20005*1" , "0" , "1" , "0" , "0" , "200"  },

		{ "11001", "闪避达人", "累积躲闪障碍物300次" , "11" , "300" , string.Empty , string.Empty , string.Empty , "1-100" , "10" , "0" , "20004*2" , "0" , "1" , "0" , "0" , "50"  },
		{ "11002", "闪避达人", "累积躲闪障碍物800次" , "11" , "800" , string.Empty , string.Empty , string.Empty , "1-100" , "100" , "0" , "20003*1" , "0" , "1" , "0" , "0" , "100"  },
		{ "11003", "闪避达人", "累积躲闪障碍物2000次" , "11" , "2000" , string.Empty , string.Empty , string.Empty , "1-100" , "200" , "0" , "20005*1" , "0" , "1" , "0" , "0" , "200"  },

		{ "18001", "解锁达人", "累积解锁5个关卡" , "18" , "5" , string.Empty , string.Empty , string.Empty , "1-100" , "500" , "0" , "20004*2" , "0" , "1" , "0" , "0" , "100"  },
		{ "18002", "解锁达人", "累积解锁10个关卡" , "18" , "10" , string.Empty , string.Empty , string.Empty , "1-100" , "1000" , "0" , "20004*3" , "0" , "1" , "0" , "0" , "100"  },
		{ "18003", "解锁达人", "累积解锁15个关卡" , "18" , "15" , string.Empty , string.Empty , string.Empty , "1-100" , "500" , "0" , "20003*1" , "0" , "1" , "0" , "0" , "100"  },
		{ "18004", "解锁达人", "累积解锁20个关卡" , "18" , "20" , string.Empty , string.Empty , string.Empty , "1-100" , "1000" , "0" , "20005*1" , "0" , "1" , "0" , "0" , "100"  },

		{ "19001", "变身达人", "累积获得800个能量豆" , "19" , "800" , "15" , string.Empty , string.Empty , "1-100" , "100" , "0" , "20004*2" , "0" , "1" , "0" , "0" , "50"  },
		{ "19002", "变身达人", "累积获得1500个能量豆" , "19" , "1500" , "15" , string.Empty , string.Empty , "1-100" , "200" , "0" , "20004*3" , "0" , "1" , "0" , "0" , "100"  },
		{ "19003", "变身达人", "累积获得3000个能量豆" , "19" , "3000" , "15" , string.Empty , string.Empty , "1-100" , "500" , "0" , "20003*1" , "0" , "1" , "0" , "0" , "200"  },
		{ "19004", "变身达人", "累积获得5000个能量豆" , "19" , "5000" , "15" , string.Empty , string.Empty , "1-100" , "1000" , "0" , "20005*1" , "0" , "1" , "0" , "0" , "400"  },

		{ "20001", "不死鸟", "累积复活过10次" , "20" , "10" , string.Empty , string.Empty , string.Empty , "1-100" , "100" , "0" , "20005*3" , "0" , "1" , "0" , "0" , "200"  },
		{ "20002", "不死鸟", "累积复活过20次" , "20" , "20" , string.Empty , string.Empty , string.Empty , "1-100" , "200" , "0" , "20005*4" , "0" , "1" , "0" , "0" , "200"  },
		{ "20003", "不死鸟", "累积复活过30次" , "20" , "30" , string.Empty , string.Empty , string.Empty , "1-100" , "500" , "0" , "20005*5" , "0" , "1" , "0" , "0" , "200"  },
		{ "20004", "不死鸟", "累积复活过40次" , "20" , "40" , string.Empty , string.Empty , string.Empty , "1-100" , "1000" , "0" , "20005*6" , "0" , "1" , "0" , "0" , "200"  },

		{ "22001", "道具大师", "任意道具累积升级3次" , "22" , "3" , string.Empty , string.Empty , string.Empty , "1-100" , "100" , "0" , "20004*2" , "0" , "1" , "0" , "0" , "50"  },
		{ "22002", "道具大师", "任意道具累积升级6次" , "22" , "6" , string.Empty , string.Empty , string.Empty , "1-100" , "0" , "0" , "20003*1" , "0" , "1" , "0" , "0" , "50"  },
		{ "22003", "道具大师", "任意道具累积升级9次" , "22" , "9" , string.Empty , string.Empty , string.Empty , "1-100" , "0" , "0" , "20005*1" , "0" , "1" , "0" , "0" , "100"  },

		{ "31001", "超远达人", "排名达到第1名" , "31" , "1" , string.Empty , string.Empty , string.Empty , "1-100" , "0" , "0" , "20005*20" , "0" , "1" , "0" , "0" , "500"  },
		{ "31002", "超远达人", "排名达到第2名" , "31" , "2" , string.Empty , string.Empty , string.Empty , "1-100" , "0" , "0" , "20004*10" , "0" , "1" , "0" , "0" , "200"  },
		{ "31003", "超远达人", "排名达到第3名" , "31" , "3" , string.Empty , string.Empty , string.Empty , "1-100" , "0" , "0" , "40019*10" , "0" , "1" , "0" , "0" , "100"  },
		{ "31004", "超远达人", "排名达到第10名" , "31" , "10" , string.Empty , string.Empty , string.Empty , "1-100" , "0" , "0" , "20005*10" , "0" , "1" , "0" , "0" , "50"  },
		{ "31005", "超远达人", "排名达到第100名" , "31" , "100" , string.Empty , string.Empty , string.Empty , "1-100" , "0" , "0" , "40018*100" , "0" , "1" , "0" , "0" , "50"  },
		{ "31006", "超远达人", "排名达到第800名" , "31" , "800" , string.Empty , string.Empty , string.Empty , "1-100" , "0" , "0" , "40019*10" , "0" , "1" , "0" , "0" , "50"  },
		{ "31007", "超远达人", "排名达到第2500名" , "31" , "2500" , string.Empty , string.Empty , string.Empty , "1-100" , "0" , "0" , "20005*1" , "0" , "1" , "0" , "0" , "50"  },
		{ "31008", "超远达人", "排名达到第5000名" , "31" , "5000" , string.Empty , string.Empty , string.Empty , "1-100" , "0" , "0" , "20004*2" , "0" , "1" , "0" , "0" , "50"  },
		{ "31009", "超远达人", "排名达到第10000名" , "31" , "10000" , string.Empty , string.Empty , string.Empty , "1-100" , "0" , "0" , "40019*5" , "0" , "1" , "0" , "0" , "50"  },

	};

	#endregion


	/// <summary>
	/// Order matters here. listUpdate must exist before anything is registered. The two shared
	/// CollectData objects are registered before the Init calls. InitMissionData then loads or
	/// creates the daily missions and registers their counters. InitChengJiuData builds the
	/// achievement list before LoadChengJiuData restores saved states onto it.
	/// </summary>
	public MissionData() {
		dataStageStar = new CollectData();
		dataChengJiu = new CollectData();
		// Created first because AddCollectDataToList, called below and inside InitMissionData,
		// dereferences it.
		listUpdate = new List<CollectData>();

		AddCollectDataToList(dataStageStar);			/// delta update.
		AddCollectDataToList(dataChengJiu);

		// Each Init step sets GodBLL.ins.enum_MissionType_Load to its own table kind before
		// building MissionCondition rows, and the three steps run in this fixed order.
		InitStageStar();
		InitMissionData();
		InitChengJiuData();

		// Forces a collection once the three source tables have been set to null by the Init
		// calls.
		System.GC.Collect();
	}


	#region Delta Update.

	/// <summary>
	/// Every CollectData that receives AddOtherCount deltas: the stage star counters, the
	/// achievement counters and the dataMission of each active daily mission. The Contains check on
	/// add keeps entries unique.
	/// </summary>
	public List<CollectData> listUpdate;

	/// <summary>
	/// Null is ignored, and an object already present is not added again, so each registered
	/// CollectData gets each delta once even when callers register it twice, as CreateAllMission
	/// and GetNewMission both do.
	/// </summary>
	private void AddCollectDataToList( CollectData data ) {
		if ( data == null ) {
			return;
		}

		if ( !listUpdate.Contains(data) ) {
			listUpdate.Add(data);
		}
	}

	/// <summary>
	/// Null and unregistered objects are ignored. Once removed, a CollectData stops receiving
	/// AddOtherCount deltas.
	/// </summary>
	public void RemoveCollectDataInList( CollectData data ) {
		if ( data == null ) {
			return;
		}

		if ( listUpdate.Contains(data) ) {
			listUpdate.Remove(data);
		}
	}

	#endregion



	#region Stage Star.

	/// <summary>
	/// Converts every STAR_TEXT row into a MissionCondition in table order and then drops the text
	/// table. Rows past the reward columns use string.Empty, so the conversion has to tolerate
	/// empty fields.
	/// </summary>
	private void InitStageStar() {
		listStageStar = new List<MissionCondition>();
		GodBLL.ins.enum_MissionType_Load
			  = GodBLL.Enum_MissionType_Load.评星数据;

		MissionCondition tempCond = null;
		for ( int index = 0, iLength = STAR_TEXT.GetLength(0); index < iLength; index++ ) {
			tempCond = new MissionCondition(STAR_TEXT, index);
			listStageStar.Add(tempCond);
		}
		// After this point STAR_TEXT is null; listStageStar is the only source of star conditions.
		STAR_TEXT = null;		/// Gc.
	}

	/// <summary>
	/// Gets the star number.<br />
	/// 得到当前关卡达成的星数.
	/// </summary>
	/// <returns>The star number.</returns>
	/// <param name="saveStar">如果到达了新的星要不要马上存储? <br /> 如果是在游戏界面先更新数据的话就不要存盘,
	/// 否则会搞不清某颗星是不是新解锁的 .                                 </param>
	public int GetStarNum( bool saveStar ) {

#region PORTAL

		//===============================
		//		获得关卡星数
		//		每关 3 星
		//		获得每个任务的完成状态, 更新评星界面
		//===============================

#endregion

		int starNum = 0;

		// Clears the three "newly earned" flags so that only stars first earned in this call are
		// marked.
		ConstValue.arrNewStars[0] = ConstValue.arrNewStars[1] = ConstValue.arrNewStars[2] = false;

		// Star results are stored at row iStageIndex - 1, while InitStar picked the conditions
		// from STAGE_STAR row iStageIndex. For example, iStageIndex 1 uses conditions {95001,
		// 10001, 94001} and records them at arrStageStar row 0. The clamp bound comes from
		// STAGE_STAR's row count.
		int iIndex = ConstValue.iStageIndex - 1;
		iIndex = Mathf.Clamp(iIndex, 0, STAGE_STAR.GetLength(0) - 1);

		// Walks all three current conditions; null slots are skipped.
		int iLength = arrStageStarCondition.Length;
		MissionCondition mission = null;
		int iValueTemp = 0;
		for ( int i = 0; i < iLength; i++ ) {
			mission = arrStageStarCondition[i];
			// iValueTemp is shared across iterations and its value is ignored; only the bool
			// result counts.
			if ( mission != null && mission.IsMeetCondition(dataStageStar, ref iValueTemp) ) {
				// This method only ever sets arrTempStageStar entries to true and never clears
				// them.
				ConstValue.arrTempStageStar[i] = true;			/// 只由当前关卡评星数据更新.
				// A star already recorded for this stage is counted again but not flagged as new,
				// so arrNewStars marks only first-time stars. For example, if slot 0 was earned in
				// an earlier run and is met again, starNum rises but arrNewStars[0] stays false.
				if ( !ConstValue.arrStageStar[iIndex, i] ) {
					ConstValue.arrStageStar[iIndex, i] = true;
					ConstValue.arrNewStars[i] = true;
				}
				// Counts every met condition this run, whether or not it was earned before, so the
				// result ranges from 0 to 3.
				starNum++;
			}
		}

		// Passing false leaves arrStageStar changed only in memory, to be saved later through
		// GodBLL.SaveStageStar.
		if ( saveStar ) {
			GodBLL.SaveStageStar();
		}

		return starNum;
	}

	/// <summary>
	/// Must be called when a stage starts. It resets the shared stage counters, resolves the three
	/// star conditions of row iStageIndex and zeroes ConstValue.iStarNum.
	/// </summary>
	public void InitStar() {	/// enter new stage.
		dataStageStar.ResetAll();

		// The column count of STAGE_STAR, which is 3 for every row.
		int iLength = STAGE_STAR.GetLength(1);			/// 3.
		int missionID = 0;

		int iIndex = ConstValue.iStageIndex;
		// An index past the table uses its last row. Index 0 uses row {0, 0, 0}, whose IDs match
		// no condition, so all three slots stay null.
		iIndex = Mathf.Clamp(iIndex, 0, STAGE_STAR.GetLength(0) - 1);

		MissionCondition mission = null;

		/// get stage star condition.
		arrStageStarCondition = new MissionCondition[iLength];
		for ( int i = 0; i < iLength; i++ ) {
			missionID = STAGE_STAR[iIndex, i];
			// Takes the first STAR_TEXT row whose iID equals the ID; the same condition object can
			// fill slots on several stages.
			mission = listStageStar.FirstOrDefault(obj => obj.iID == missionID);
			if ( mission != null ) {
				arrStageStarCondition[i] = mission;
			}
		}

		isAddStar = true;
		ConstValue.iStarNum = 0;
	}

	/// <summary>
	/// Plain "value/target" text for slot index of the current stage, for example "12/20" when
	/// IsMeetCondition reports 12 against a target of 20. It returns "error" for an out-of-range
	/// index, an empty slot or missing counters.
	/// </summary>
	public string GetStageStarState( int index ) {
		if ( index < 0 || index >= arrStageStarCondition.Length
			 || arrStageStarCondition[index] == null || dataStageStar == null ) {
			return "error";
		}

		int iValue = 0;
		// Only the value written into iValue is used here; whether the condition is met is
		// ignored.
		arrStageStarCondition[index].IsMeetCondition(dataStageStar, ref iValue);

		System.Text.StringBuilder sb = new System.Text.StringBuilder();
		sb.Append(iValue);
		sb.Append("/");
		sb.Append(arrStageStarCondition[index].iConditionNum);

		return sb.ToString();
	}

	/// <summary>
	/// Gets the state of the stage star.
	/// 没完成的部分显示为红色 
	/// </summary>
	/// <returns>The stage star state.</returns>
	/// <param name="con">Con.</param>
	/// <param name="showAll">If set to <c>true</c> show all.</param>
	public string GetStageStarState( MissionCondition con, bool showAll ) {

		// Null gives "error", unlike the hidden types below, which give an empty string.
		if ( con == null ) {
			return "error";
		}

		// With showAll false, the four listed types return an empty string and all other types
		// fall through to the formatted text.
		if ( !showAll ) {		/// 非必要时不显示.
			switch ( con.type ) {
				case MissionCondition.missionType.ManXueTongGuan:
				case MissionCondition.missionType.SunXueYiDi:
				case MissionCondition.missionType.JiShaBOSS:
				case MissionCondition.missionType.JiShaBOSS_Time: {
					return string.Empty;
				}
			}
		}

		int iValue = 0;
		// Writes con.iID into the shared stage counters before the check, so later readers of
		// dataStageStar.ID_Star see the last condition formatted.
		dataStageStar.ID_Star = con.iID;
		con.IsMeetCondition(dataStageStar, ref iValue);

		System.Text.StringBuilder sb = new System.Text.StringBuilder();
		string equalString = string.Empty;
		string notEqualString = string.Empty;

		// For time-based types, success means a value at or under the target. The result is shown
		// all yellow only when ConstValue.isWinOrFail is true. For example, with a target of 120
		// and a value of 95, a win shows yellow "95/120", while a loss shows red "95", then "/",
		// then yellow "120".
		if ( con.type == MissionCondition.missionType.TongGuanShiJian
			 || con.type == MissionCondition.missionType.JiShaBOSS_Time ) {		/// Time <= con.iConditionNum == Success.
			if ( iValue <= con.iConditionNum ) {
				if ( ConstValue.isWinOrFail ) {
					equalString = ConstValue.strColor_yellow + iValue + "/" + con.iConditionNum + "[-]";
					sb.Append(equalString);
				} else {
					equalString = ConstValue.strColor_red + iValue + "[-]";
					notEqualString = ConstValue.strColor_yellow + con.iConditionNum + "[-]";
					sb.Append(equalString);
					sb.Append("/");
					sb.Append(notEqualString);
				}
			} else {
				equalString = ConstValue.strColor_red + iValue + "[-]";
				notEqualString = ConstValue.strColor_yellow + con.iConditionNum + "[-]";
				sb.Append(equalString);
				sb.Append("/");
				sb.Append(notEqualString);
			}
		} else if ( con.type == MissionCondition.missionType.ShiFangJiNeng_2 ) {
			if ( iValue < con.iConditionNum ) {
				if ( ConstValue.isWinOrFail ) {
					equalString = ConstValue.strColor_yellow + iValue + "/" + con.iConditionNum + "[-]";
					sb.Append(equalString);
				} else {
					equalString = ConstValue.strColor_red + iValue + "[-]";
					notEqualString = ConstValue.strColor_yellow + con.iConditionNum + "[-]";
					sb.Append(equalString);
					sb.Append("/");
					sb.Append(notEqualString);
				}
			} else {
				equalString = ConstValue.strColor_red + iValue + "[-]";
				notEqualString = ConstValue.strColor_yellow + con.iConditionNum + "[-]";
				sb.Append(equalString);
				sb.Append("/");
				sb.Append(notEqualString);
			}
		} else {
			if ( iValue >= con.iConditionNum ) {
				equalString = ConstValue.strColor_yellow + iValue + "/" + con.iConditionNum + "[-]";
				sb.Append(equalString);
			} else {
				equalString = ConstValue.strColor_red + iValue + "[-]";
				notEqualString = ConstValue.strColor_yellow + con.iConditionNum + "[-]";
				sb.Append(equalString);
				sb.Append("/");
				sb.Append(notEqualString);
			}
		}

		return sb.ToString();
	}

	#endregion



	#region Mission RiCang.

	/// <summary>
	/// Builds the daily mission definitions, transposes the order table into per-slot lists, and
	/// then restores or creates the three active missions. The order table must be read before it
	/// is nulled on the following lines.
	/// </summary>
	public void InitMissionData() {
		listMissionData = new List<MissionCondition>();
		GodBLL.ins.enum_MissionType_Load = GodBLL.Enum_MissionType_Load.日常任务;

		MissionCondition tempCond = null;
		int iLength = MISSION_RICHANG.GetLength(0);
		for ( int index = 0; index < iLength; index++ ) {
			tempCond = new MissionCondition(MISSION_RICHANG, index);
			listMissionData.Add(tempCond);
		}
		// Records the definition count before MISSION_RICHANG is nulled, since the table can no
		// longer be measured afterward.
		iMissionNum = listMissionData.Count;
		MISSION_RICHANG = null;			/// GC.

		/// Generate random mission list.
		index_mission_num_max[0] = 0;
		index_mission_num_max[1] = 0;
		index_mission_num_max[2] = 0;
		iLength = MISSION_RICHANG_ORDER.GetLength(0);
		missionRichangOrder = new string[bDaliyMissionNum, iLength];
		// Transposes the order table. For example, row 0 {"91001", "91002", "91003"} becomes
		// missionRichangOrder[0,0] = "91001", [1,0] = "91002" and [2,0] = "91003".
		for ( int j = 0; j < missionRichangOrder.GetLength(0); j++ ) {			/// levels.
			for ( int i = 0; i < iLength; i++ ) {		/// index.
				// A blank entry is neither copied nor counted, yet later entries keep their row
				// position. Counts therefore match positions only when a column's blanks are all
				// at the end.
				if ( !string.IsNullOrEmpty(MISSION_RICHANG_ORDER[i, j]) ) {
					index_mission_num_max[j]++;
					missionRichangOrder[j, i] = MISSION_RICHANG_ORDER[i, j];
				}
			}
		}
		MISSION_RICHANG_ORDER = null;

		// Runs last because it needs listMissionData, missionRichangOrder and
		// index_mission_num_max to be ready.
		InitCurrentMission();
	}

	/// <summary>
	/// A new, empty slot array comes first, so LoadMissionData fills it from saved data. Without
	/// saved IDs, the order is reset to 0 and three fresh missions are created.
	/// </summary>
	public void InitCurrentMission() {
		arrCurrentMissionData = new MissionCondition[bDaliyMissionNum];
		if ( !LoadMissionData() ) {
			ResetOrderMission();
			CreateAllMission();
		}
	}

	/// <summary>
	/// Puts every slot back at the start of its candidate list.
	/// </summary>
	public void ResetOrderMission() {
		index_mission_order[0] = 0;
		index_mission_order[1] = 0;
		index_mission_order[2] = 0;
	}

	/// <summary>
	/// Replaces all three active missions using the current order indexes. The index is passed
	/// unchanged, so index_mission_order must be changed beforehand to move to a different mission.
	/// </summary>
	public void CreateAllMission() {
		for ( int index = 0; index < arrCurrentMissionData.Length; index++ ) {
			// Clears and unregisters the outgoing mission's counters so they stop receiving
			// deltas. Its dataMission is set to null, and GetNewMission creates a new one if that
			// mission is picked again.
			if ( arrCurrentMissionData[index] != null ) {
				arrCurrentMissionData[index].dataMission.ResetAll();
				RemoveCollectDataInList(arrCurrentMissionData[index].dataMission);
				arrCurrentMissionData[index].dataMission = null;
			}
			// GetNewMission registers the new counters itself and also saves the order string; the
			// add below is skipped as a duplicate.
			arrCurrentMissionData[index] = GetNewMission(index, index_mission_order[index]);		/// random list.
			if ( arrCurrentMissionData[index] != null ) {
				AddCollectDataToList(arrCurrentMissionData[index].dataMission);			/// delta update.
			}
		}
		// Saves only the IDs and finished flags. The progress key is then deleted, so old progress
		// strings are never parsed onto the new missions on the next load.
		SaveMissionData(false);

		string key = Enum_PlayerPrefsKey.KeyMissionData.ToString();
		PlayerPrefs.DeleteKey(key);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Unregisters the old slot's counters and stores con. It neither registers con.dataMission nor
	/// saves, so con receives deltas only if its counters were registered elsewhere, as
	/// GetNewMission does.
	/// </summary>
	public void SetNewMission( MissionCondition con, int index ) {
		if ( arrCurrentMissionData[index] != null && arrCurrentMissionData[index].dataMission != null ) {
			RemoveCollectDataInList(arrCurrentMissionData[index].dataMission);
		}
		arrCurrentMissionData[index] = con;
	}

	/// <summary>
	/// Returns the mission at position index of slot missionLevel's list with cleared progress, and
	/// records that position. It returns null for a level outside 0 to 2 or an ID not found in
	/// listMissionData. In the not-found case the new position is kept in memory but not saved.
	/// </summary>
	public MissionCondition GetNewMission( int missionLevel, int index ) {

		if ( missionLevel < 0 || missionLevel > 2 ) {			/// 0:91	1:92	2:93
			return null;
		}

		// Once a slot has used every position in its column, further missions come from a random
		// index given by ConstTools.RandomInRange(5, 10), so later missions repeat from that part
		// of the list.
		if ( index >= index_mission_num_max[missionLevel] ) {
			index = ConstTools.RandomInRange(5, 10);			/// 随机索引的范围.
		}
		index_mission_order[missionLevel] = index;

		// The stored IDs are numeric text, so int.Parse succeeds for table entries; the lookup
		// compares against MissionCondition.iID.
		int iMissionID = int.Parse(missionRichangOrder[missionLevel, index]);

		for ( int index1 = 0; index1 < listMissionData.Count; index1++ ) {
			if ( listMissionData[index1].iID == iMissionID ) {
				MissionCondition mission = listMissionData[index1];
				// A mission seen before keeps its CollectData object but has all counts reset; a
				// first-time mission gets a new one.
				if ( mission.dataMission == null ) {
					mission.dataMission = new CollectData();
				} else {
					mission.dataMission.ResetAll();
				}
				AddCollectDataToList(mission.dataMission);		/// delta update.
				// Clears the finished flag left from an earlier time this mission was active.
				mission.attrFinish = false;		/// 1-27.

				// Starting with string.Empty makes every + a string concatenation, so '|' is added
				// as text and not summed with the ints. For example, positions [2, 0, 5] are saved
				// as "2|0|5".
				string str = string.Empty + index_mission_order[0] + '|' + index_mission_order[1] + '|' + index_mission_order[2];
				PlayerPrefs.SetString(Enum_PlayerPrefsKey.KeyMissionID_Order.ToString(), str);
				PlayerPrefs.Save();

				return mission;
			}
		}
		return null;
	}

	/// <summary>
	/// Same "value/target" coloring as GetMissionState. With showAll false, five single-run types,
	/// including the clear-time type, return an empty string.
	/// </summary>
	public string GetMissionRiChang( MissionCondition con, bool showAll ) {

		if ( con == null ) {
			return "error";
		}

		if ( !showAll ) {		/// 非必要时不显示.
			switch ( con.type ) {
				case MissionCondition.missionType.TongGuanShiJian:
				case MissionCondition.missionType.ManXueTongGuan:
				case MissionCondition.missionType.SunXueYiDi:
				case MissionCondition.missionType.JiShaBOSS:
				case MissionCondition.missionType.JiShaBOSS_Time: {
					return string.Empty;
				}
			}
		}

		System.Text.StringBuilder sb = ChangeColorStringBuilder(con);
		return sb.ToString();
	}

	#endregion



	#region Mission Check.

	/// <summary>
	/// Clears the progress of active missions that do not add up across runs and are not yet
	/// finished; finished ones keep their counts. It then saves IDs and progress.
	/// </summary>
	public void ResetNoAddUpMissionData() {
		int iLength = arrCurrentMissionData.Length;
		MissionCondition node = null;
		for ( int i = 0; i < iLength; i++ ) {
			node = arrCurrentMissionData[i];
			// Missions with isAddUp true keep accumulating across runs and are never cleared here.
			if ( node != null && !node.isAddUp && node.dataMission != null ) {		/// remove unfinished no add up Mission.
				if ( node.attrFinish ) {
					continue;
				}
				node.dataMission.ResetAll();
			}
		}
		SaveMissionData(true);
	}

	/// <summary>
	/// Checks the mission.<br />
	/// 检查日常任务的完成状态.
	/// </summary>
	public void CheckMission() {
		// Each slot is visited once per call. An already-finished slot is only counted, and an
		// unfinished one is tested against its own dataMission.
		missionFinshedNum = 0;

		MissionCondition node = null;
		int iLength = arrCurrentMissionData.Length;

		// Receives the value IsMeetCondition writes; only the bool result is used here.
		int iTemp = 0;				/// Used less.
		bool needSave = false;
		int index_mission_over_num = 0;
		for ( int index = 0; index < iLength; index++ ) {
			node = arrCurrentMissionData[index];
			// Reset on every call, so the flags always reflect the current slot contents.
			index_mission_over_bool[index] = false;
			if ( node != null && node.attrFinish ) {
				index_mission_over_bool[index] = true;
				index_mission_over_num++;
			} else if ( node != null && node.dataMission != null
						&& node.IsMeetCondition(node.dataMission, ref iTemp) ) {
				// The popup fires only on the call where the condition is first met, because
				// attrFinish is set right after and later calls take the branch above.
				UiShowView(node);
				node.attrFinish = true;
				needSave = true;
			}
		}
		missionFinshedNum = index_mission_over_num;

		// Nothing is written unless a mission newly finished in this pass.
		if ( needSave ) {		/// save mission only.
			SaveMissionData(true);
		}
	}


	/// <summary>
	/// Writes KeyMissionID as "id|flag" per slot joined by '*', for example
	/// "91001|0*92003|1*93002|0". An empty slot is written as "error". When saveAllData is true,
	/// each slot's GetMissionSaveData text is also written under KeyMissionData in the same slot
	/// order.
	/// </summary>
	public void SaveMissionData( bool saveAllData ) {
		// A null array means InitCurrentMission has not run yet, and nothing is written.
		if ( arrCurrentMissionData == null )
			return;

		string tempKey = Enum_PlayerPrefsKey.KeyMissionID.ToString();
		System.Text.StringBuilder sb = new System.Text.StringBuilder();

		string keyAllData = Enum_PlayerPrefsKey.KeyMissionData.ToString();
		string tempSaveString = null;
		System.Text.StringBuilder sbAllData = new System.Text.StringBuilder();

		int iLength = arrCurrentMissionData.Length;
		MissionCondition node = null;
		for ( int index = 0; index < iLength; index++ ) {
			node = arrCurrentMissionData[index];
			if ( node == null ) {
				sb.Append("error");
				sbAllData.Append("error");
			} else {
				sb.Append(node.iID);
				sb.Append('|');
				sb.Append(node.attrFinish ? 1 : 0);

				tempSaveString = node.GetMissionSaveData();
				sbAllData.Append(tempSaveString);
			}

			// Separators go only between entries, so three slots give exactly two '*' characters
			// and Split('*') on load yields three parts.
			if ( index + 1 < iLength ) {
				sb.Append('*');
				sbAllData.Append('*');
			}
		}

		PlayerPrefs.SetString(tempKey, sb.ToString());
		// CreateAllMission passes false here, so fresh missions overwrite only the ID list, and it
		// deletes the progress key separately.
		if ( saveAllData ) {
			PlayerPrefs.SetString(keyAllData, sbAllData.ToString());
		}
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Returns false only when KeyMissionID was never saved. Otherwise it restores slots by
	/// position from the saved IDs, gives each a new registered CollectData, and then overlays
	/// saved progress and order indexes. A slot whose part is "error", lacks '|' or names an
	/// unknown ID stays null.
	/// </summary>
	private bool LoadMissionData() {
		string key = Enum_PlayerPrefsKey.KeyMissionID.ToString();
		if ( PlayerPrefs.HasKey(key) ) {
			string str = PlayerPrefs.GetString(key);
			string[] arr = str.Split('*');

			MissionCondition con = null;
			int id = 0;
			int finish = 0;
			string[] arrTemp = null;

			int iLength = arr.Length;
			for ( int index = 0; index < iLength; index++ ) {
				if ( !arr[index].Equals("error") ) {
					arrTemp = arr[index].Split('|');
					if ( arrTemp.Length > 1 ) {
						// Both parts must be integer text; int.Parse throws on anything else.
						id = int.Parse(arrTemp[0]);
						finish = int.Parse(arrTemp[1]);
						con = listMissionData.FirstOrDefault(node => node.iID == id);
						if ( con != null ) {
							con.attrFinish = finish == 1;
							// Always a fresh CollectData, so progress comes only from the
							// KeyMissionData step below.
							con.dataMission = new CollectData();
							AddCollectDataToList(con.dataMission);
							arrCurrentMissionData[index] = con;
						}
					}
				}
			}

			key = Enum_PlayerPrefsKey.KeyMissionData.ToString();
			if ( PlayerPrefs.HasKey(key) ) {
				str = PlayerPrefs.GetString(key);
				arr = str.Split('*');

				// Pairs progress strings with slots by position and stops at the shorter of the
				// two, so an extra or missing saved part never indexes past either array.
				int iminValue = Mathf.Min(arr.Length, arrCurrentMissionData.Length);		/// used to be 3.
				for ( int index = 0; index < iminValue; index++ ) {
					if ( !arr[index].Equals("error") ) {
						con = arrCurrentMissionData[index];
						// Progress for a slot that failed to load above is skipped.
						if ( con != null ) {
							con.ParseMissionSaveData(arr[index]);
						}
					}
				}
			}
			str = null;


			// Expects the "a|b|c" form GetNewMission writes, with at most three integer parts; a
			// missing or empty key puts every slot back to position 0.
			str = PlayerPrefs.GetString(Enum_PlayerPrefsKey.KeyMissionID_Order.ToString());
			if ( string.IsNullOrEmpty(str) ) {
				ResetOrderMission();
			} else {
				arrTemp = str.Split('|');
				for ( int i = 0; i < arrTemp.Length; i++ ) {
					index_mission_order[i] = int.Parse(arrTemp[i]);
				}
			}

			return true;
		} else {
			return false;
		}
	}


	/// <summary>
	/// Builds the "done" text from the target alone, without using the counted value. Time types
	/// and general types show "target/target". ShiFangJiNeng_2 shows "(target-1)/target", so a
	/// target of 3 reads "2/3", the highest count that still meets a below-target condition.
	/// </summary>
	public System.Text.StringBuilder MissionComplete_StringBuilder( MissionCondition con ) {
		int iValue = 0;

		/// Done Condition.
		con.IsMeetCondition(con.dataMission, ref iValue);

		System.Text.StringBuilder sb = new System.Text.StringBuilder();
		string equalString = string.Empty;
		string notEqualString = string.Empty;

		if ( con.type == MissionCondition.missionType.TongGuanShiJian
			 ||	con.type == MissionCondition.missionType.JiShaBOSS_Time ) {
			Debug.Log("1111111111111con.iConditionNum: " + con.iConditionNum);
			equalString = ConstValue.strColor_yellow + con.iConditionNum + "/" + con.iConditionNum + "[-]";
			sb.Append(equalString);
		} else if ( con.type == MissionCondition.missionType.ShiFangJiNeng_2 ) {
			Debug.Log("22222222222con.iConditionNum: " + con.iConditionNum);
			equalString = ConstValue.strColor_yellow + (con.iConditionNum - 1) + "/" + con.iConditionNum + "[-]";
			sb.Append(equalString);
		} else {
			Debug.Log("33333333333con.iConditionNum: " + con.iConditionNum);
			equalString = ConstValue.strColor_yellow + con.iConditionNum + "/" + con.iConditionNum + "[-]";
			sb.Append(equalString);
		}

		return sb;
	}


	/// <summary>
	/// Null gives "error"; any other condition is formatted by ChangeColorStringBuilder whatever
	/// its type.
	/// </summary>
	public string GetMissionState( MissionCondition con ) {		// used for mission view.

		if ( con == null ) {
			return "error";
		}

		System.Text.StringBuilder sb = ChangeColorStringBuilder(con);
		return sb.ToString();
	}

	/// <summary>
	/// Same pass/fail rules as the stage star formatter, but with no win check: time types pass at
	/// or under the target, ShiFangJiNeng_2 passes strictly under it, and all others pass at or
	/// above it. A passing value is shown all yellow as "value/target". A failing value is red,
	/// followed by "/" and a yellow target; for example, 7 against 10 gives red "7" then yellow
	/// "/10".
	/// </summary>
	private System.Text.StringBuilder ChangeColorStringBuilder( MissionCondition con ) {
		int iValue = 0;

		// Reads the mission's own counters, so con.dataMission must belong to an active mission.
		con.IsMeetCondition(con.dataMission, ref iValue);

		System.Text.StringBuilder sb = new System.Text.StringBuilder();
		string equalString = string.Empty;
		string notEqualString = string.Empty;

		if ( con.type == MissionCondition.missionType.TongGuanShiJian
			 || con.type == MissionCondition.missionType.JiShaBOSS_Time ) {		/// Time <= con.iConditionNum == Success.
			if ( iValue <= con.iConditionNum ) {
				equalString = ConstValue.strColor_yellow + iValue + "/" + con.iConditionNum + "[-]";
				sb.Append(equalString);
			} else {
				equalString = ConstValue.strColor_red + iValue + "[-]";
				notEqualString = ConstValue.strColor_yellow + con.iConditionNum + "[-]";
				sb.Append(equalString);
				sb.Append("/");
				sb.Append(notEqualString);
			}
		} else if ( con.type == MissionCondition.missionType.ShiFangJiNeng_2 ) {
			if ( iValue < con.iConditionNum ) {
				equalString = ConstValue.strColor_yellow + iValue + "/" + con.iConditionNum + "[-]";
				sb.Append(equalString);
			} else {
				equalString = ConstValue.strColor_red + iValue + "[-]";
				notEqualString = ConstValue.strColor_yellow + con.iConditionNum + "[-]";
				sb.Append(equalString);
				sb.Append("/");
				sb.Append(notEqualString);
			}
		} else {
			if ( iValue >= con.iConditionNum ) {
				equalString = ConstValue.strColor_yellow + iValue + "/" + con.iConditionNum + "[-]";
				sb.Append(equalString);
			} else {
				equalString = ConstValue.strColor_red + iValue + "[-]";
				notEqualString = ConstValue.strColor_yellow + con.iConditionNum + "[-]";
				sb.Append(equalString);
				sb.Append("/");
				sb.Append(notEqualString);
			}
		}

		return sb;
	}

	#endregion


	#region Chengjiu View.

	/// <summary>
	/// Builds the flat achievement list and, in the same pass, the per-type lists in tableChengJiu.
	/// It then restores saved counters and states, which needs the list to exist first.
	/// </summary>
	private void InitChengJiuData() {
		tableChengJiu = new Hashtable();
		listChengJiu = new List<MissionCondition>();
		GodBLL.ins.enum_MissionType_Load = GodBLL.Enum_MissionType_Load.成就相关;

		MissionCondition tempCond = null;
		MissionCondition.missionType tempType;
		List<MissionCondition> tempList = null;

		for ( int index = arrChengJiuData.GetLength(0), i = 0; i < index; i++ ) {
			tempCond = new MissionCondition(arrChengJiuData, i);
			listChengJiu.Add(tempCond);

			tempType = tempCond.type;
			// The first row of a type creates its list; later rows of that type append to it,
			// keeping table order.
			if ( tableChengJiu.ContainsKey(tempType) ) {
				tempList = tableChengJiu[tempType] as List<MissionCondition>;
			} else {
				tempList = new List<MissionCondition>();
				tableChengJiu.Add(tempType, tempList);
			}
			tempList.Add(tempCond);
		}

		// After this the public arrChengJiuData field is null.
		arrChengJiuData = null;		/// GC

		LoadChengJiuData();
	}

	/// <summary>
	/// 由不同的类型的游戏性为依据, 检查成就数据.<br />
	///
	/// </summary>
	/// <param name="type">Type.</param>
	public void CheckChengJiu( Enum_ChengJiuCheckType type ) {

		// Stays null for EnumLength, which ends the method without checking anything.
		MissionCondition.missionType[] arr = null;
		switch ( type ) {
			case Enum_ChengJiuCheckType.PlayerControl: {
				arr = arrPlayerControlGroup;
				break;
			}
			case Enum_ChengJiuCheckType.PlayerAction: {
				arr = arrPlayerActionGroup;
				break;
			}
			case Enum_ChengJiuCheckType.EarnItem: {
				arr = arrEarnItemGroup;
				break;
			}
			case Enum_ChengJiuCheckType.KillEnemy: {
				arr = arrKillEnemyGroup;
				break;
			}
			// Only OtherCount reaches a group here; EnumLength and any other value leave arr null.
			default: {
				if ( type == Enum_ChengJiuCheckType.OtherCount ) {
					arr = arrOtherCountGroup;
				}
				break;
			}
		}

		if ( arr != null ) {
			List<MissionCondition> tempList = null;
			int iLength = arr.Length;
			int jLength = 0;
			MissionCondition.missionType tempType;
			MissionCondition node = null;

			int iValueTemp = 0;

			bool isComplete = false;
			int i = 0;
			int j = 0;
			for (; i < iLength; i++ ) {
				tempType = arr[i];
				// Group types that no achievement uses are skipped.
				if ( tableChengJiu.ContainsKey(tempType) ) {
					tempList = tableChengJiu[tempType] as List<MissionCondition>;
					jLength = tempList.Count;

					for ( j = 0; j < jLength; j++ ) {
						node = tempList[j];

						// Only Unfinished achievements are tested, so finished or claimed ones
						// never change state here.
						if ( node.enumChengJiuState == MissionCondition.Enum_ChengJiuState.Unfinished
							 && node.IsMeetCondition(dataChengJiu, ref iValueTemp) ) {
							node.enumChengJiuState = MissionCondition.Enum_ChengJiuState.Finished;
							isComplete = true;
						}
					}
				}
			}

			// Saves at most once per call, and only if at least one achievement moved to Finished.
			if ( isComplete ) {
				SaveChengJiuData();
			}
		}
	}

	/// <summary>
	/// Tests every Unfinished achievement, not just one group. With sort true it also reorders
	/// listChengJiu by state, and it saves when anything newly finished.
	/// </summary>
	public void CheckAllChengJiu( bool sort ) {
		int iLength = listChengJiu.Count;
		MissionCondition node = null;
		bool isComplete = false;
		int iValueTemp = 0;

		for ( int i = 0; i < iLength; i++ ) {
			node = listChengJiu[i];
			if ( node.enumChengJiuState == MissionCondition.Enum_ChengJiuState.Unfinished
				 && node.IsMeetCondition(dataChengJiu, ref iValueTemp) ) {
				node.enumChengJiuState = MissionCondition.Enum_ChengJiuState.Finished;
				isComplete = true;
			}
		}

		if ( sort ) {
			// OrderBy sorts by the numeric enum value and is stable, so achievements with equal
			// state keep their previous relative order.
			var data = listChengJiu.OrderBy(node1 => node1.enumChengJiuState);
			// listChengJiu now points at a new list; references to the old list do not see the new
			// order.
			listChengJiu = data.ToList();				/// 按钮状态排个序.
		}
		if ( isComplete ) {
			SaveChengJiuData();
		}
	}

	/// <summary>
	/// Marks con as claimed, adds its coins and points, and grants its award item. The current
	/// state is not checked and nothing is saved here; SaveChengJiuData or SaveAll writes the
	/// change. Returns false only for null.
	/// </summary>
	public bool LingQuChengJiu( MissionCondition con ) {
		if ( con == null ) {
			return false;
		}

		con.enumChengJiuState = MissionCondition.Enum_ChengJiuState.YiLingQu;
		GodBLL.publicData.JinBi_Add(con.iAwardMoney);
		GodBLL.publicData.attrChengJiu += con.iPoint;		/// add to va.

		if ( !string.IsNullOrEmpty(con.strAwardItem) ) {
			// The award string must contain '*', for example "20004*2", which splits into item
			// index 20004 and count 2.
			string[] tempString = con.strAwardItem.Split('*');

			int iTempIndex = 0;
			int iValueTemp = 0;
			// TryParse leaves 0 when a part is not an integer, so a bad part becomes item 0 or
			// count 0.
			int.TryParse(tempString[0], out iTempIndex);
			int.TryParse(tempString[1], out iValueTemp);
			GodBLL.publicData.ChangeItemNum(iTempIndex, iValueTemp);

			// Converts the item index through DaJu_EnumIndex_To_Int into an Enum_ItemID for the
			// analytics call.
			Enum_ItemID type = (Enum_ItemID)GodBLL.publicData.DaoJu_EnumIndex_To_Int(iTempIndex);
			CountTools.UM_OtherJiangLi(type, iValueTemp, 0, GA.BonusSource.成就奖励);
			// The coin analytics event is sent only in this branch, that is, when an award item
			// string is present.
			if ( con.iAwardMoney > 0 ) {
				CountTools.UM_EarnCoin(con.iAwardMoney, GA.BonusSource.成就奖励);
			}
		}
		return true;
	}



	/// <summary>
	/// Writes two keys. KeyChengJiuData holds the counters. KeyChengJiuState holds "id|state"
	/// entries joined by '*' in ascending ID order, for example "97001|0*97002|2", with state
	/// stored as the enum's int value.
	/// </summary>
	public void SaveChengJiuData() {
		string key = Enum_PlayerPrefsKey.KeyChengJiuData.ToString();
		string str = dataChengJiu.GetAllSaveData();
		PlayerPrefs.SetString(key, str);

		int iLength = listChengJiu.Count;
		MissionCondition node = null;
		System.Text.StringBuilder sb = new System.Text.StringBuilder();

		key = Enum_PlayerPrefsKey.KeyChengJiuState.ToString();
		// Sorting by ID keeps the saved string independent of any reordering CheckAllChengJiu has
		// done.
		var data1 = listChengJiu.OrderBy(node1 => node1.iID);
		List<MissionCondition> tempList = data1.ToList();			/// 保持 ID 递增状态.
		for ( int i = 0; i < iLength; i++ ) {
			node = tempList[i];
			if ( node != null ) {
				sb.Append(node.iID);
				sb.Append('|');
				sb.Append((int)node.enumChengJiuState);

				if ( i + 1 < iLength ) {
					sb.Append('*');
				}
			}
		}

		PlayerPrefs.SetString(key, sb.ToString());
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Each key is applied only if present, so a first run keeps the default counters and states.
	/// States are matched by ID, which makes their saved order irrelevant; unknown IDs and entries
	/// without '|' are ignored.
	/// </summary>
	private void LoadChengJiuData() {
		string key = Enum_PlayerPrefsKey.KeyChengJiuData.ToString();
		string str = null;
		if ( PlayerPrefs.HasKey(key) ) {
			str = PlayerPrefs.GetString(key);
			dataChengJiu.ParseSaveData(str);
		}

		key = Enum_PlayerPrefsKey.KeyChengJiuState.ToString();
		if ( PlayerPrefs.HasKey(key) ) {
			str = PlayerPrefs.GetString(key);
			if ( !string.IsNullOrEmpty(str) ) {
				var data = listChengJiu.OrderBy(node1 => node1.iID);
				List<MissionCondition> tempList = data.ToList();

				string[] tempStrArr = str.Split('*');		/// 每项.
				string[] arrTemp = null;					/// 每项 ID 与 状态.
				MissionCondition node = null;
				int jLength = tempStrArr.Length;
				int iTempID = 0;
				int iTempState = 0;
				for ( int j = 0; j < jLength; j++ ) {
					arrTemp = tempStrArr[j].Split('|');
					if ( arrTemp.Length > 1 ) {
						// Both parts must be integer text; int.Parse throws otherwise.
						iTempID = int.Parse(arrTemp[0]);
						iTempState = int.Parse(arrTemp[1]);
						node = tempList.FirstOrDefault(node1 => node1.iID == iTempID);
						if ( node != null ) {
							// The saved int is cast back to the enum without range checks, so the
							// numeric values of Enum_ChengJiuState must not change between saves
							// and loads.
							node.enumChengJiuState = (MissionCondition.Enum_ChengJiuState)iTempState;
						}
					}
				}
			}
		}
	}


	/// <summary>
	/// 必须在成就数据加载后调用
	/// </summary>
	/// <param name="con">Con.</param>
	public string GetChengJiuState( MissionCondition con ) {		/// used for chengjiu view
		// Null gives "error". The result is the colored current value, "/" and the plain target.
		if ( con == null ) {
			return "error";
		}

		int iValue = 0;
		con.IsMeetCondition(dataChengJiu, ref iValue);
		System.Text.StringBuilder sb = new System.Text.StringBuilder();

		// Negative values are shown as 0.
		if ( iValue < 0 ) {		/// 成就数据未加载完成.
			iValue = 0;
		}

		// For the ranking type a smaller number is better: a value at or under the target is
		// green, and values of 100000 or more collapse to red "10W+". For example, with a target
		// of 10, a value of 7 gives green "7/10" and 150000 gives red "10W+/10".
		if ( con.type == MissionCondition.missionType.PaiHangBang_MingCi ) {		/// 有最大显示
			if ( iValue <= con.iConditionNum ) {
				sb.Append(ConstValue.strColor_green + iValue + "[-]");
			} else if ( iValue >= 100000 ) {
				sb.Append(ConstValue.strColor_red + "10W+[-]");
			} else {
				sb.Append(ConstValue.strColor_red + iValue + "[-]");
			}
		} else {
			// Other types are green once the value reaches the target, for example 300 against
			// 300, and red below it.
			if ( iValue >= con.iConditionNum ) {
				sb.Append(ConstValue.strColor_green + iValue + "[-]");
			} else {
				sb.Append(ConstValue.strColor_red + iValue + "[-]");
			}
		}

		sb.Append("/");
		sb.Append(con.iConditionNum);
		return sb.ToString();
	}

	/// <summary>
	/// Null gives 0; otherwise it returns con.iPoint unchanged.
	/// </summary>
	public ushort GetChengJiuPoint( MissionCondition con ) {
		if ( con == null ) {
			return 0;
		}
		return con.iPoint;
	}

	#endregion


	#region Player Action Count.

	/// <summary>
	/// Adds the other count.
	/// </summary>
	/// <param name="type">Type.</param>
	/// <param name="delta">Delta.</param>
	public void AddOtherCount( CollectData.Enum_CountType type, int delta ) {
		// Sends the delta to every registered CollectData: the stage counters, the achievement
		// counters and the active daily missions' counters.
		for ( int i = listUpdate.Count, j = 0; j < i; j++ ) {
			listUpdate[j].AddOtherCount(type, delta);
		}
		// The rechecks run on GodBLL.missionData, not on this, so they act on these counters only
		// when this object is that shared instance. The OtherCount achievement group is empty, so
		// only the daily mission check can react here.
		GodBLL.missionData.CheckChengJiu(Enum_ChengJiuCheckType.OtherCount);
		GodBLL.missionData.CheckMission();
	}

	#endregion


	/// <summary>
	/// Queues a popup with the mission's description; CheckMission calls it once per newly finished
	/// mission.
	/// </summary>
	public void UiShowView( MissionCondition con ) {
		GamePopupBLL.AddMissionFinishPopup("已完成", con.description);
	}


	/// <summary>
	/// Writes daily mission IDs and progress, then the achievement counters and states, each
	/// followed by PlayerPrefs.Save.
	/// </summary>
	public void SaveAll() {
		SaveMissionData(true);
		SaveChengJiuData();
	}
}
