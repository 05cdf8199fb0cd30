/*
 * Game component whose Awake stores itself as the shared instance, creates player data, restores
 * stage stars from a saved '0'/'1' string, reads the data tables from StreamingAssets and then
 * creates the mission data. On quit it saves the missions. Other classes reach all of this through
 * the static fields, which stay empty until Awake has run.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 游戏主脚本: 玩家数据, 关卡评星, 数据表, 任务数据.
/// </summary>
public class GodBLL : MonoBehaviour {

	public enum Enum_MissionType_Load {
		评星数据,
		日常任务,
		成就相关
	}

	public static GodBLL ins;
	public static PublicData publicData;
	public static MissionData missionData;

	public Enum_MissionType_Load enum_MissionType_Load;
	public List<int> List_Active_ser = new List<int>();		/// 服务器开启的活动 ID (没有服务器, 为空).

	void Awake() {
		ins = this;
		publicData = new PublicData();

		/// 读取关卡评星.
		string str = PlayerPrefs.GetString(Enum_PlayerPrefsKey.KeyStageStar.ToString());
		// Stars are read row by row, with k stepping through the string, and a short or missing
		// save leaves the rest false; for example, "110" gives stage 0 its first two stars.
		for ( int i = 0, k = 0; i < ConstValue.arrStageStar.GetLength(0); i++ ) {
			for ( int j = 0; j < ConstValue.arrStageStar.GetLength(1); j++, k++ ) {
				ConstValue.arrStageStar[i, j] = k < str.Length && str[k] == '1';
			}
		}

		/// 读取数据表.
		string path = Application.streamingAssetsPath + "/";
		Read_Data_33 readData = new Read_Data_33();
		readData.ReadData_BTB(path + "DaoJu.txt", Read_Data_33.Enum_ReadType.读取道具);
		readData.ReadData_BTB(path + "MissionOther.txt", Read_Data_33.Enum_ReadType.额外任务);
		readData.ReadData_BTB(path + "StageStar.txt", Read_Data_33.Enum_ReadType.关卡评星);
		readData.ReadData_BTB(path + "Active.txt", Read_Data_33.Enum_ReadType.活动内容);
		readData.ReadData_BTB(path + "MissionMain.txt", Read_Data_33.Enum_ReadType.主线任务);
		readData.ReadData_BTB(path + "ActiveDrop.txt", Read_Data_33.Enum_ReadType.活动掉落);
		readData.ReadData_BTB(path + "ActiveZhuanPan.txt", Read_Data_33.Enum_ReadType.活动转盘);

		missionData = new MissionData();
	}

	void OnApplicationQuit() {
		missionData.SaveAll();
	}

	public static void SaveStageStar() {
		System.Text.StringBuilder sb = new System.Text.StringBuilder();
		// A foreach over a 2D array visits it row by row, the same order in which Awake reads the
		// string back.
		foreach ( bool star in ConstValue.arrStageStar ) {
			sb.Append(star ? '1' : '0');
		}
		PlayerPrefs.SetString(Enum_PlayerPrefsKey.KeyStageStar.ToString(), sb.ToString());
		PlayerPrefs.Save();
	}
}
