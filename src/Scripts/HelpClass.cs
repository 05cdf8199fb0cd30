/*
 * Holds the game's static text tables and color codes, a small resource holder, plain coordinate
 * structs, and Read_Data_33, which turns row-and-column string tables into data nodes.
 * Read_Data_33.ReadData_BTB hands SetDataMethod to Read123.ReadBTB as the callback. SetDataMethod
 * picks a branch by Enum_ReadType, empties the matching list on GodBLL.publicData and refills it
 * from the rows. The item branch also rebuilds Text.arrItemName, arrItemMiaoShu and
 * arrItemIconName, so those three stay null until an item table has been read. Many cells go
 * through int.Parse or float.Parse, and a bad cell throws into SetDataMethod's catch, which only
 * logs it.
 */
using UnityEngine;
using System;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using BelvaLixLibrary;
using System.Xml.Serialization;
using dradevan.Tools;
using Debug = dradevan.Tools.Debug;

/// <summary>
/// Static UI text. The arrays are public and mutable, and the three item arrays below are replaced
/// whole whenever an item table is loaded.
/// </summary>
public class Text
{
#region text
	/// <summary>
	/// Filled by Read_Data_33.TongJi together with the next two arrays: index i holds data from
	/// item row i. All three are set back to null just before a reload, so readers must handle
	/// null.
	/// </summary>
	public static string[] arrItemName;
	public static string[] arrItemMiaoShu;
	public static string[] arrItemIconName;
	public static string[,] arrItemText_Endless;
	
	/// <summary>
	/// Entry 0 is empty, which leaves the three descriptions at indexes 1 to 3.
	/// </summary>
	public static string[] Text_Weapon_MiaoShu = new string[]{
		string.Empty,
		"升级武器可以提高技能的威力",
		"升级铠甲可以提高斗士的初始血量",
		"升级战靴可以提高斗士的怒气恢复"
	};
	
	/// <summary>
	/// Entries are read by position, so inserting one shifts every later index. The last two end
	/// with a newline.
	/// </summary>
	public static string[] textPublic = new string[]{
		"金币",
		"钻石",
		"人民币",
		"购买",
		"需要花费",
		"是否确定购买",
		"获得道具: ",
		"您的金币不足\n",
		"您的钻石不足\n"
	};
    #endregion
	
	/// <summary>
	/// Each row has five columns, as the comment below lists. Rows are in id order from 0 to 32, so
	/// row i holds id i and [i, 4] is its texture name, where an empty cell means no texture.
	/// Description cells may carry bracketed hex color tags such as [00FFFF] closed by [-].
	/// </summary>
	public static string[,] arrItem_Name_MiaoShu = new string[,]{
	    //{"道具流水号", 
        //"道具名称"
		//"道具描述"
		//"治疗量(或者相关说明)"
        //"贴图名字"},
		
		{"0",
		"磁铁",
		"可以吸收附近的金币",
		string.Empty,
        "DaoJu_CiTie"},
		
		{"1",
		"灵光盾",
		"一定时间不受任何伤害",
		string.Empty,
        "DaoJu_HuDun"},
		
		{"2",
		"金币",
		"增加金钱",
		string.Empty,
        "Money"},	
		
		{"3",
		"能量豆",
		"可以增加能量，加满可以变身为重甲",
		string.Empty,
        "NengLiangKuai"},
		
		{"4",
		"字母/文字",
		"useless",
		string.Empty,
        string.Empty},
		
		{"5",
		"怒气道具",
		"useless",
		string.Empty,
        string.Empty},
		
		{"6",
		"技能道具",
		"useless",
		string.Empty,
        string.Empty},
		
		{"7",
		"生命饭团",
		"[00FFFF]游戏内使用，增加血量",
		"血量增加1点",
        string.Empty},
		
		{"8",
		"觉醒之剑",
		"[00FFFF]游戏内使用，增加怒气",
		"怒气增加120点",
		string.Empty},
		
		{"9",
		"重生御守",
		"复活已经死亡角色",
		string.Empty,
		string.Empty},		
		
		{"10",
		"能量应援",
		"吃能量豆效果加倍",
		string.Empty,
		"DaoJu_DoubleEnergy"},
		
		{"11",
		"疾风",
		"加速前冲一段时间",
		string.Empty,
		string.Empty},

		{"12",
		"进入幻境",
		"切屏，进入俯视角模式",
		string.Empty,
		"DaoJu_EnterHuanJing"},
		
		{"13",
		"土豪大礼包",
		"[00ff00]重生御守[-]X[ff0000]20[-]，[00ff00]铸甲结晶[-]X[ff0000]20[-]\n[00ff00]觉醒之剑[-]X[ff0000]20[-]，[00ff00]生命饭团[-]X[ff0000]20[-]\n[ffff00]金币[-]X[ff0000]10000[-]",
		string.Empty,
		string.Empty},
		
		{"14",
		"超值大礼包",
		"Has delete",
		string.Empty,
		string.Empty},

		{"15",
		"小财布君",
		"增加50金钱",
		string.Empty,
		string.Empty},
		
		{"16",
		"中财布君",
		"增加100金钱",
		string.Empty,
		string.Empty},
		
		{"17",
		"大财布君",
		"增加300金钱",
		string.Empty,
		string.Empty},
		
		{"18",
		"怒气豆",
		"增加怒气",
		string.Empty,
		"AngerItem"},
		
		{"19",
		"铸甲结晶",
		"[00FFFF]游戏中使用，加满能量",
		"能量增加120点",
		string.Empty},
		
		{"20",
		"骰子",
		"游戏中的骰子",
		string.Empty,
		"DaoJu_TouZi"},
		
		{"21",
		"辉煌帝斗士",
		string.Empty,
		string.Empty,
		string.Empty},
		
		{"22",
		"属性增加",
		"增加斗士防御",
		string.Empty,
		string.Empty},
		
		{"23",
		"血量增加",
		"增加斗士血量",
		string.Empty,
		string.Empty},
		
		{"24",
		"开局变身",
		"开局变身为重甲",
		string.Empty,
		string.Empty},
		
		{"25",
		"开局冲刺",
		"开局冲刺XX米",
		string.Empty,
		string.Empty},
		
		{"26",
		"死亡冲刺",
		"死亡冲刺XX米",
		string.Empty,
		string.Empty},
		
		{"27",
		"感恩大礼包",
		"Has delete",
		string.Empty,
		string.Empty},
		
		{"28",
		"激活码礼包",
		"金币200，重生御守2，生命饭团2",
		string.Empty,
		string.Empty},
		
		{"29",
		"满血复活大礼包",
		"[00FFFF]获得8个重生御守",
		string.Empty,
		string.Empty},
		
		{"30",
		"体验礼包",
		"重生御守1，铸甲结晶2，生命饭团2，觉醒之剑2",
		string.Empty,
		string.Empty},
		
		{"31",
		"元旦礼包",
		"[00ff00]解锁[-]-[ff0000]水神[-]，[00ff00]重生御守[-]X[FF0000]6[-]\n[ffff00]金币[-]X[ff0000]888[-]",
		string.Empty,
		string.Empty},	
		
		{"32",
		"狂怒",
		"进入狂怒状态",
		string.Empty,
		"DaoJu_KuangNu"}
	};
#region text_2
	#region 爽快闯
	/// <summary>
	/// Notice lines, each wrapped in one color tag pair.
	/// </summary>
	public static string[] arrGongGao = new string[]{
		"[00ffff]对游戏的UI进行了进一步调整。[-]",
		"[00ffff]新增了寻宝模式，玩家可以在寻宝模式中获得大量金钱。[-]",
		"[00ffff]选关界面增加了动态效果。[-]",
		"[00ffff]新增了一名冲客，同时对冲客属性进行了调整，增加了冲客满级属性。[-]",
		"[00ffff]游戏中新增了大量活动，欢迎玩家亲身体验。[-]"
	};
	
	/// <summary>
	/// Each row has two columns: the text and a numeric string. Rows with both cells empty still
	/// hold their positions, so every later row keeps a fixed index.
	/// </summary>
	public static string[,] arrStory = new string[,]{
		{
		"[FF0000]大魔王[-]利用城堡控制了城市！要想拯救城市，首先要击败镇守通往城堡的[FF0000]四魔将[-]。",
		"0"
		},
		
		{
		string.Empty,
		string.Empty
		},
		
		{
		string.Empty,
		string.Empty
		},
		
		{
		"[FF0000]恭喜获得新英雄[-]",
		"102"
		},

		{
		"[FF0000]毒魔将：\n        鬼魔将[-]怎么搞的，[FF0000]第7关[-]我要把你们一网打尽！       ",
		"1"
		},
		
		{
		string.Empty,
		string.Empty
		},
		
		{
		"[FF0000]毒魔将：\n        第7关[-]将开启无尽模式！",
		"1"
		},
		
		{
		string.Empty,
		string.Empty
		},
		
		{
		"[FF0000]鬼魔将：[-]\n        上次只是试试你的实力，[FF0000]第11关[-]就是你的终点！",
		"0"
		},		
		
		{
		string.Empty,
		string.Empty
		},	
		
		{
		"[FF0000]鬼魔将：\n        升级斗士[-]唤醒铠甲的潜能！  ",
		"0"
		},		
		
		{
		string.Empty,
		string.Empty
		},
		
		{
		"[FF0000]毒魔将：[-]\n        实力有所提升啊，[FF0000]第15关[-]不同以往！",
		"1"
		},		
		
		{
		string.Empty,
		string.Empty
		},	
		
		{
		"[FF0000]毒魔将：\n        升级装备[-]领悟超弹动！  ",
		"1"
		},	
		
		{
		string.Empty,
		string.Empty
		},
		
		{
		"[FF0000]鬼魔将：[-]\n        既然让你闯到这了，[FF0000]19关[-]是绝无可能通过的！",
		"0"
		},

		{
		string.Empty,
		string.Empty
		},
		
		{
		"[FF0000]鬼魔将：\n        升级道具[-]顺利完成关卡！  ",
		"0"
		},
		
		{
		string.Empty,
		string.Empty
		},
		
		{
		"[FF0000]鬼魔将：\n        大魔王[-]的力量正在消弱……",
		"0"
		}
	};
	#endregion
	/// <summary>
	/// Entry d is the digit d followed by "_a", for d from 0 to 9, so the array can be indexed
	/// directly by a digit value.
	/// </summary>
	public static string[] arrNumName_a = new string[]{
		"0_a",
		"1_a",
		"2_a",
		"3_a",
		"4_a",
		"5_a",
		"6_a",
		"7_a",
		"8_a",
		"9_a"
	};
	
	/// <summary>
	/// Loading tips, read by position.
	/// </summary>
	public static string[] arrLoadingInfo = new string[]{
		"关卡进度可以查看下方的进度条",
		"使用技能可以增加游戏人物速度",
		"想要跑得更快，就要给人物升级",
		"升级角色用一键满级比较超值",
		"当发觉速度不足时可以给冲客升级",
		"合理使用技能可以增加游戏乐趣",
		"寻宝模式可以获得丰厚的奖励",
		"无尽模式跑的越远得到的金钱越多",
		"还有更多的玩法将在后面开启",
		"可以通过双击屏幕释放技能",
		"关卡内游戏时间越短评星越高",
		"偷偷告诉你理工男的速度最快！",
		"满级的理工男接力就有一个护盾",
		"乐小白可以比别人多用一次加速哦",
		"广场舞大妈吸引力强劲，省心极了。",
		"无尽模式的时间吃到小闹钟可以补充",
		"冲客满级后，变身时有更强的能力哦",
		"试用角色无法升级，但是一键满级就不用再解锁了",
		"屏幕脏了，多玩玩游戏",
		"最强大脑模式可以产出关卡凭证",
		"记录仪可以帮助你记忆图标顺序",
		"道具升级可以提升游戏内吃到的道具效果",
		"直接购买礼包比单独购买物品更实惠",
		"礼包里的物品都是你最需要的",
		"主线任务的奖励相当丰厚",
		"刷新任务可以直接花费金币得到任务奖励",
		"关注活动公告，精彩活动开启时会有丰富的奖励"
	};
	#endregion
	
	/// <summary>
	/// These are consts, so each value is compiled into every place that uses it, and changing one
	/// requires rebuilding those callers.
	/// </summary>
	public const string Text_QuitGame = "是否退出游戏？";
	public const string Text_UnlockStage = "你拥有的星数足够解锁本关卡，是否现在解锁？";
	public const string Text_PayForUnlock = "解锁本关卡需要关卡星级X颗，是否前去获得？";
	public const string Text_HasFinished = "已完成";
	public const string Text_TouchScreen = "点击屏幕继续";
	public const string Text_TouchSkillButton = "点击右下角技能按钮";
	public const string Text_FunctionNotOpen = "功能未开启,敬请期待.";
	public const string Text_EarnItem = "获得道具:";
	public const string Text_EarnNonItem = "未中奖.";
	public const string Text_Message = "短信扣费文本信息界面";
	public const string Text_OverMission = "该等级任务已经全部完成";
	public const string Text_ErrorData = "error";
	public const string Text_Money = "金钱";
	public const string Text_UnlockRole = "去解锁";
	public const string Text_BaseName = "新宝贝儿";
	public const string Text_Confirm = "确定";
	public const string Text_Cancel = "取消";
	public const string Text_Message_Weapon_FullLevel = "是否直接升到满级";
	public const string Text_Message_BuyRole = "您没有达到解锁冲客的条件\n是否直接购买";
	public const string Text_Message_DaoJu_Once = "需[ff0000]2元[-]确定购买?";
	public const string Text_Message_MissionOk = "跳过本任务需[ff0000]2元[-]\n确定购买?";
	public const string Text_Info_NoPayChannel = "暂时无法支付,请稍后再试.";
	
	public const string Text_XunBaoStage_Start = "Xunbao_";
}

#region Text_Color
/// <summary>
/// Six-digit hex color codes without brackets. Within each group, Low, Mid and High hold the same
/// value, so choosing between them changes nothing unless these values are edited.
/// </summary>
public static class TextColor
{
	public const string Red_LightLow = "ff0000";
	public const string Red_LightMid = "ff0000";
	public const string Red_LightHigh = "ff0000";
	
	public const string Red_DarkLow = "990000";
	public const string Red_DarkMid = "990000";
	public const string Red_DarkHigh = "990000";
	
	public const string Green_LightLow = "00ff00";
	public const string Green_LightMid = "00ff00";
	public const string Green_LightHigh = "00ff00";
	
	public const string Green_DarkLow = "009900";
	public const string Green_DarkMid = "009900";
	public const string Green_DarkHigh = "009900";
	
	public const string Blue_LightLow = "00ffff";
	public const string Blue_LightMid = "00ffff";
	public const string Blue_LightHigh = "00ffff";
	
	public const string Blue_DarkLow = "000099";
	public const string Blue_DarkMid = "000099";
	public const string Blue_DarkHigh = "000099";	
}

#endregion

/// <summary>
/// Loads a material and a texture that share one name, from the Resources folders Res/Materials/
/// and Res/Texture/. Resources.Load returns null when no asset exists at a path, so either field
/// can be null.
/// </summary>
public class ResNode
{
	public UnityEngine.Object material;
	public UnityEngine.Object texture;
	public string strName;
	
	public ResNode(string name)
	{
		 strName = name;
		 material = Resources.Load("Res/Materials/"+ name);
		 texture = Resources.Load("Res/Texture/"+name);
	}
	
	/// <summary>
	/// ResNode is not a MonoBehaviour, so Unity never calls this; its owner must call it to unload
	/// both assets. Afterwards the fields still refer to the unloaded objects.
	/// </summary>
	public void OnDestroy()
	{
		Resources.UnloadAsset(material);
		Resources.UnloadAsset(texture);
	}
}

/// <summary>
/// Converts tables read by Read123 into nodes stored on GodBLL.publicData. Each read type owns its
/// own lists, which are cleared before that type's rows are added.
/// </summary>
public class Read_Data_33
{
	/// <summary>
	/// cut_1 splits values inside one entry, as in "19*2" or "100*200*300"; cut_2 splits a list
	/// into entries, as in "19*2,7*3".
	/// </summary>
	private const char cut_1 = '*';
	private const char cut_2 = ',';

	public Enum_TypeData enumTypeData = Enum_TypeData.None;

	/// <summary>
	/// Chooses the branch in SetDataMethod, and therefore which publicData list is rebuilt.
	/// </summary>
	public enum Enum_ReadType
	{
		None = 0 ,
		读取道具,
		额外任务,
		关卡评星,
		活动内容,
		主线任务,
		活动掉落,
		活动转盘
	}

	/// <summary>
	/// Values match the number in column 4 of an item row. TongJi compares against them and
	/// TongJi_each casts to them to pick a category list.
	/// </summary>
	public enum Enum_TypeData
	{
		None = 0,
		道具_升级类型 = 1,
		道具_出售类型 = 2,
		道具_礼包类型 = 3,
		道具_其他类型 = 4,
		道具_试用人物 = 5
	}
	
	/// <summary>
	/// Passes SetDataMethod as the callback that receives the parsed table along with type.
	/// Exceptions thrown out of ReadBTB are logged and not rethrown, so the caller gets no failure
	/// signal.
	/// </summary>
	public void ReadData_BTB(string fileName , Read_Data_33.Enum_ReadType type)
	{
		try{
			Read123.ReadBTB(fileName , SetDataMethod , type);
		}
		catch( Exception ex )
		{
			Debug.LogError( ex.ToString() );
		}

	}
	
	/// <summary>
	/// Each branch clears its target list before parsing, so reading the same table twice replaces
	/// the data instead of appending to it. If a row fails to parse, the catch logs the error and
	/// the list keeps only the rows added before that row. A null table only logs an error and
	/// leaves every list untouched.
	/// </summary>
	public void SetDataMethod(string[,] data , Read_Data_33.Enum_ReadType type)
	{
		try
		{
			if (data != null)
			{
				Debug.Log(type + "    data==== hang: " + data.GetLength(0) + "  lie: " + data.GetLength(1));
				switch (type)
				{
				case Enum_ReadType.读取道具:
					// Clearing the item arrays here means readers see null, not stale names, until
					// TongJi allocates the new ones.
					GodBLL.publicData.ClearDaoJu_List();
					//清除文字信息.
					Text.arrItemName = null;
					Text.arrItemMiaoShu = null;
					Text.arrItemIconName = null;
					TongJi(data);
					break;
				case Enum_ReadType.额外任务 :
					GodBLL.publicData.ClearMission_List();
					MissionOtherData(data);
					break;
				case Enum_ReadType.关卡评星:
					GodBLL.publicData.ClearStageStar_Mission_List();
					Init_StageStar(data);
					break;
				case Enum_ReadType.活动内容:
					GodBLL.publicData.Clear_Active_Data_List();
					Init_ActiveData(data);
					break;
				case Enum_ReadType.主线任务:
					GodBLL.publicData.ClearMissionMain_List();
					GodBLL.publicData.Have_MissionMainPlayerPrefs();
					Init_MissionMainData(data);
					break;
				case Enum_ReadType.活动掉落:
					GodBLL.publicData.Clear_Active_Data_List_Drop();
					Init_ActiveData_New61(data);
					break;
				case Enum_ReadType.活动转盘:
					
					GodBLL.publicData.Clear_Active_Data_List_ZhuanPan();
					Init_ActiveData_ZhuanPan_New61(data);
					break;
				}
			}
			else
			{
				Debug.LogError(">>>>>>>>>>>>read data error!!!");
			}
		}catch(Exception ex)
		{
			Debug.LogError( ex.ToString() );
		}

	}

	/// <summary>
	/// Copies each row whole into its own array, one node per row, with no parsing, so every cell
	/// stays a string.
	/// </summary>
	private void Init_MissionMainData(string[,] data)
	{
		for(int i = 0 ; i < data.GetLength(0) ; i++)
		{
			MissionMain_Data_Node tempData = new MissionMain_Data_Node();
			tempData.strMissionMainData = new string[data.GetLength(1)];

			for(int n = 0 ; n <  data.GetLength(1) ; n++)
			{
				tempData.strMissionMainData[n] = data[i ,n];
			}

			GodBLL.publicData.list_Mission_Main.Add(tempData);
		}	
	}

	/// <summary>
	/// Uses the same whole-row copy, into List_Active_Data_ZhuanPan. Unlike the drop branch, this
	/// one does not call ParseActivityData.
	/// </summary>
	private void Init_ActiveData_ZhuanPan_New61(string[,] data)
	{
		for(int i = 0 ; i < data.GetLength(0) ; i++)
		{
			Active_Data_Node tempData = new Active_Data_Node();
			tempData.strStageStarData = new string[data.GetLength(1)];
			
			for(int n = 0 ; n <  data.GetLength(1) ; n++)
			{
				tempData.strStageStarData[n] = data[i ,n];
			}

			GodBLL.publicData.List_Active_Data_ZhuanPan.Add(tempData);		
		}
	}

	/// <summary>
	/// The node is added before ParseActivityData runs. If parsing throws, that row stays in
	/// List_Active_Data_Drop and the remaining rows are skipped.
	/// </summary>
	private void Init_ActiveData_New61(string[,] data)
	{
		for(int i = 0 ; i < data.GetLength(0) ; i++)
		{
			Active_Data_Node tempData = new Active_Data_Node();
			tempData.strStageStarData = new string[data.GetLength(1)];
			
			for(int n = 0 ; n <  data.GetLength(1) ; n++)
			{
				tempData.strStageStarData[n] = data[i ,n];
			}

			GodBLL.publicData.List_Active_Data_Drop.Add(tempData);

			tempData.ParseActivityData();
		}
	}
	
	/// <summary>
	/// Keeps a row only when its column 0 text equals the ToString of some entry in
	/// GodBLL.ins.List_Active_ser. For example, with entries 101 and 102, a row starting "101" is
	/// kept and one starting "103" is dropped. The break stops at the first match, so a row is
	/// added at most once.
	/// </summary>
	private void Init_ActiveData(string[,] data)
	{
		for(int i = 0 ; i < data.GetLength(0) ; i++)
		{
			Active_Data_Node tempData = new Active_Data_Node();
			tempData.strStageStarData = new string[data.GetLength(1)];

			for(int n = 0 ; n <  data.GetLength(1) ; n++)
			{
				tempData.strStageStarData[n] = data[i ,n];
			}

			for(int n = 0 ; n < GodBLL.ins.List_Active_ser.Count ; n++)
			{
				if(tempData.strStageStarData[0].Equals(GodBLL.ins.List_Active_ser[n].ToString()))
				{
					GodBLL.publicData.List_Active_Data.Add(tempData);	
					break;
				}
			}	
		}	
	}

	/// <summary>
	/// Reads column 0 as the id and column 8 as the value. Id 101 sets enterGameTimes_Need, id 102
	/// sets starsNum_Need, and any other id is ignored. Both cells go through int.Parse, so a blank
	/// or non-numeric cell throws.
	/// </summary>
	private void SetActiveData(Active_Data_Node node)
	{
		int ID = int.Parse(node.strStageStarData[0]);
		int b = int.Parse(node.strStageStarData[8]);

		switch(ID)
		{
		case 101:
			Active_Data_Static.ins.enterGameTimes_Need = b;
			break;
		case 102:
			Active_Data_Static.ins.starsNum_Need = b;
			break;
		}
	}
	
	/// <summary>
	/// Uses the same whole-row copy, into List_JiangLi_Stage.
	/// </summary>
	private void Init_StageStar(string[,] data)
	{
		for(int i = 0 ; i < data.GetLength(0) ; i++)
		{
			StageStar_Node tempData = new StageStar_Node();
			tempData.strStageStarData = new string[data.GetLength(1)];
			for(int n = 0 ; n <  data.GetLength(1) ; n++)
			{
				tempData.strStageStarData[n] = data[i ,n];
			}
			
			GodBLL.publicData.List_JiangLi_Stage.Add(tempData);
		}
	}
	
	/// <summary>
	/// Builds one mission per row from columns 0, 2, 3, 4, 5 and 6. Column 5 is the target count,
	/// and the current count starts at 0.
	/// </summary>
	private void MissionOtherData(string[,] data)
	{
		int hang = data.GetLength(0);
		System.Text.StringBuilder builder = new System.Text.StringBuilder();
		for(int i = 0 ; i < hang ; i++)
		{
			MissionOther_Node_33 missionOther_Node = new MissionOther_Node_33();
			
			missionOther_Node.str_MissionId = data[i , 0];
			missionOther_Node.str_MissionType = data[i , 3];
			
			missionOther_Node.str_TextShow = data[i , 4];
			missionOther_Node.i_num_finshed = int.Parse(data[i , 5]);
			missionOther_Node.i_num_curr = 0 ;
			
			
			// replace 'X' with the num of missionOther_Node.i_num_finshed.
			
			string[] s_temp = data[i , 4].Split( new char[]{'X'} );

			missionOther_Node.SetWord( s_temp );
			
			missionOther_Node.str_TextShow = string.Empty;
			
			// The column 4 text must contain at least one X, otherwise s_temp[1] throws; any text
			// after a second X is dropped. For example, "Run X m" with a target of 5 becomes "Run
			// 5 m".
			builder.Append( s_temp [0] );
			builder.Append( missionOther_Node.i_num_finshed );
			builder.Append( s_temp[ 1 ] );
			
			missionOther_Node.str_TextShow = builder.ToString();
			// The builder is shared across rows, so it is emptied after each use.
			builder.Remove( 0 , builder.Length);

			missionOther_Node.enumType = data[i , 2];
			
			//for fill missionOther_Node.enum_finshed_type;
			missionOther_Node.enum_finshed_type = MissionOther_Node_33.Enum_Finshed_Type.None;
			missionOther_Node.strIndex = data[i , 6];
			GodBLL.publicData.list_Mission_Other.Add(missionOther_Node);
		}
	}
	
	/// <summary>
	/// Every row reads columns 0, 1, 2, 4, 5, 6, 7 and 10, and the icon name is the column 7 cell,
	/// the same value as enum_name. The three Text arrays are sized to the row count and filled in
	/// row order, so Text.arrItemName[i] belongs to row i, not to item id i.
	/// </summary>
	private void TongJi(string[,] data)
	{
		int hang = data.GetLength(0);
		Text.arrItemName = new string[hang];
        Text.arrItemMiaoShu = new string[hang];
        Text.arrItemIconName = new string[hang];

		for(int i = 0 ; i < hang  ; i++)
		{
			DaoJu_Node_33 daoJu_Node = new DaoJu_Node_33();
			
			daoJu_Node.itemId = int.Parse(data[i , 0]);
			daoJu_Node.textName = data[i , 1]; 
			daoJu_Node.iconName_bg = data[i , 2];
			daoJu_Node.iType = int.Parse(data[i , 4]);
			daoJu_Node.text_miaoShu = data[i , 5]; 
			daoJu_Node.text_piaoZi = data[i , 6];
			daoJu_Node.enum_name = data[i , 7];
			daoJu_Node.enumIndex = int.Parse(data[i , 10]);
			daoJu_Node.iconName = daoJu_Node.enum_name;

			Text.arrItemName[i] = data[i , 1];
            Text.arrItemMiaoShu[i] = data[i , 5];
            Text.arrItemIconName[i] = daoJu_Node.iconName;
			
			
			// Only upgrade items (type 1) read columns 8, 9 and 11. Column 11 is parsed with the
			// invariant culture, so a decimal point reads the same on any device locale.
			if(daoJu_Node.iType == (int)Enum_TypeData.道具_升级类型)                
			{
				//金币类型需要转换
				daoJu_Node.jinbi_up = TongJi_JinBi_Up( data[i , 8] );
				//时间变化需要转换
				daoJu_Node.timeDelay = TongJi_TimeDelay( data[i , 9] );
                daoJu_Node.timeDelay_LevelUp = float.Parse(data[i, 11], System.Globalization.CultureInfo.InvariantCulture);
            }

			// Trial items (type 5) reuse column 9 as an integer count and put it in place of the X
			// in the column 6 text; for example, "X uses" with 3 becomes "3 uses". The text needs
			// at least one X, or s_temp[1] throws.
			if( daoJu_Node.iType == (int)Enum_TypeData.道具_试用人物)
			{
				daoJu_Node.times_shiyong = int.Parse( data[i , 9] );
				daoJu_Node.roleType_level = data[i , 12];

				string[] s_temp = daoJu_Node.text_piaoZi.Split(new char[]{'X'});
				
				daoJu_Node.text_piaoZi = string.Empty;
				daoJu_Node.text_piaoZi = s_temp [0] + daoJu_Node.times_shiyong + s_temp [1];
			}
			else if(daoJu_Node.iType == (int)Enum_TypeData.道具_礼包类型)               
			{
				// For gift items, column 6 holds the contents list instead of display text. The
				// whole table is passed so the content ids can be looked up in it.
				TongJi_LiBao(daoJu_Node, data[i , 6], data);
			}
			// Runs for every row, after the type-specific fields have been set.
			TongJi_each( daoJu_Node );
		}
	}

	/// <summary>
	/// Parses a list such as "19*2,7*3" into parallel arrays: id_libao ["19","7"], num_libao [2,3],
	/// and enum_libao values from GetDaojuEnum. Every entry needs a '*' followed by an integer. An
	/// empty string yields one empty entry and throws at s_temp2[1].
	/// </summary>
	private void TongJi_LiBao(DaoJu_Node_33 node, string str, string[,] data)
	{
		string[] s_temp;

		if( str.Split(new char[]{cut_2}) == null )
		{
			s_temp = new string[1];
		}
		else
		{
			s_temp = str.Split(new char[]{cut_2});
		}
		node.id_libao = new string[s_temp.Length];
		node.num_libao = new int[s_temp.Length];
		node.enum_libao = new int[s_temp.Length];
		
		for(int i = 0 ; i < s_temp.Length ; i++)
		{			
			string[] s_temp2 = s_temp[i].Split( new char[]{cut_1} );
			node.id_libao[i] = s_temp2[0];
			node.num_libao[i] = int.Parse( s_temp2[1] );
			
			node.enum_libao[i] = GetDaojuEnum(s_temp2[0], data);
		}
	}

	/// <summary>
	/// 获得道具ID对应的道具枚举
	/// </summary>
	/// <param name="strID">道具ID</param>
	/// <returns>道具枚举</returns>
	private int GetDaojuEnum(string strID, string[,] data)
	{
		// "999" maps straight to 999, and an id absent from column 0 also returns 999, so callers
		// can't tell the two cases apart. Otherwise column 10 of the first matching row is parsed.
		// The search scans every row, so each gift entry costs one full pass over the table.
		if(strID.Equals("999"))
		{
			return 999;
		}
		
		// 遍历道具ID
		for(int i=0; i<data.GetLength(0); i++)
		{
			if( strID.Equals(data[i , 0]) )
			{
				return int.Parse(data[i , 10]);
			}
		}
		
		return 999;
	}
	
	/// <summary>
	/// Splits on '*' into integers, so "100*200*300" gives [100, 200, 300]. Any part that isn't an
	/// integer throws, including the empty part left by a trailing '*'.
	/// </summary>
	private int[] TongJi_JinBi_Up(string str)
	{
		string[] s_temp = str.Split(new char[]{cut_1});
		int[] i_temp = new int[s_temp.Length];
		
		for(int i = 0 ; i < s_temp.Length ; i++)
		{
			i_temp[i] = int.Parse(s_temp[i]);
		}
		return i_temp;
	}
	
	/// <summary>
	/// Uses the same split as TongJi_JinBi_Up but produces floats, parsed with the invariant
	/// culture so "0.5" reads as one half regardless of device locale.
	/// </summary>
	private float[] TongJi_TimeDelay(string str)
	{
		string[] s_temp = str.Split(new char[]{cut_1});
		float[] f_temp = new float[s_temp.Length];
		
		for(int i = 0 ; i < s_temp.Length ; i++)
		{
			f_temp[i] = float.Parse(s_temp[i], System.Globalization.CultureInfo.InvariantCulture);
		}
		return f_temp;
	}
	
	/// <summary>
	/// Types 1 to 4 also go into their category list. Trial items (5) and any other value go only
	/// into list_DaoJu_EachOf, which receives every row.
	/// </summary>
	private void TongJi_each(DaoJu_Node_33 node)
	{
		Enum_TypeData enumTypeData = (Enum_TypeData)node.iType ;
		switch(enumTypeData)
		{
		case Enum_TypeData.道具_升级类型:
			GodBLL.publicData.list_DaoJu_ShengJi.Add(node);
			break;
		case Enum_TypeData.道具_出售类型:
			GodBLL.publicData.list_DaoJu_ChuShou.Add(node);
			break;
		case Enum_TypeData.道具_礼包类型:
			GodBLL.publicData.list_DaoJu_LiBao.Add(node);
			break;
		case Enum_TypeData.道具_其他类型:
			GodBLL.publicData.list_DaoJu_QiTa.Add(node);
			break;
		case Enum_TypeData.道具_试用人物:
			break;
		}
		
		GodBLL.publicData.list_DaoJu_EachOf.Add(node);
	}


	public enum Enum_ID_LiBao
	{
		None          = 30000,
		冲关大礼包     = 30001,
		复活大礼包     = 30002,
		新手礼包       = 30003,
		体验礼包       = 30004,
		新年礼包       = 30005,
		挑战大礼包     = 30006,
		碎片礼包       = 30007,
		理工男礼包     = 30008,
		蓝海豚金币     = 40005,
		独家预约礼包_360 =30009,
		新手兑换礼包   = 30010,
		安徽台独家礼包 = 30011, 
		补偿礼包A      = 30012,
		补偿礼包B      = 30013,
		补偿礼包C      = 30014,
		补偿礼包D      = 30015,
		补偿礼包E      = 30016,
		超值礼包_360   = 30017,
		超值礼包       = 30018,
		土豪礼包       = 30019,
		特权礼包       = 30020,
		爽快礼包       = 30021,
		快感礼包       = 30022,
		新手礼包_360   = 30023,
		独家礼包_360   = 30024,
		儿童节礼包   = 30025,
		端午节礼包  = 30026
		
	}
}
#region 常用类型
#region point
/// <summary>
/// A plain value pair whose ToString prints "[x,y]", so new PointInt(3, 4) prints "[3,4]".
/// </summary>
public struct PointInt
{
	public PointInt(int a_x, int a_y)
	{
		x = a_x;
		y = a_y;
	}
	
	public int x;
	public int y;
	
	public override string ToString()
	{
		return "[" + x + "," + y + "]";
	}
}

public struct PointFloat
{
	public PointFloat(float a_x, float a_y)
	{
		x = a_x;
		y = a_y;
	}
	
	public float x;
	public float y;
	
	/// <summary>
	/// Concatenation formats the floats with the current culture, so in a locale with a decimal
	/// comma the point (1.5, 2) prints as "[1,5,2]".
	/// </summary>
	public override string ToString()
	{
		return "[" + x + "," + y + "]";
	}	
}

/// <summary>
/// Same shape as PointFloat, but the second field is named z, and ToString prints "[x,z]".
/// </summary>
public struct PointFloatXZ
{
    public PointFloatXZ(float a_x, float a_z)
	{
		x = a_x;
		z = a_z;
	}
	
	public float x;
	public float z;
	
	public override string ToString()
	{
		return "[" + x + "," + z + "]";
	}	
}

public struct PointDouble
{
	public PointDouble(double a_x, double a_y)
	{
		x = a_x;
		y = a_y;
	}
	
	public double x;
	public double y;
	
	public override string ToString()
	{
		return "[" + x + "," + y + "]";
	}	
}

/// <summary>
/// Holds two floats named up and down, with no ToString override.
/// </summary>
public struct VectorUpAndDown
{
	public VectorUpAndDown(float a_up, float a_down)
	{
		up = a_up;
		down = a_down;	
	}
	
	public float up;
	public float down;
}

#endregion
#endregion
