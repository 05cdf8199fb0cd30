/*
 * Holds lists of table rows, along with coins, achievement points and item counts by item ID. Each
 * Clear method empties one table group's lists, with the five item lists cleared together, so that
 * a table can be read again without doubling its rows.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 玩家数据: 道具表, 任务表, 活动表, 金币, 成就点, 道具数量.
/// </summary>
public class PublicData {

	public List<DaoJu_Node_33> list_DaoJu_ShengJi = new List<DaoJu_Node_33>();
	public List<DaoJu_Node_33> list_DaoJu_ChuShou = new List<DaoJu_Node_33>();
	public List<DaoJu_Node_33> list_DaoJu_LiBao = new List<DaoJu_Node_33>();
	public List<DaoJu_Node_33> list_DaoJu_QiTa = new List<DaoJu_Node_33>();
	public List<DaoJu_Node_33> list_DaoJu_EachOf = new List<DaoJu_Node_33>();
	public List<MissionOther_Node_33> list_Mission_Other = new List<MissionOther_Node_33>();
	public List<StageStar_Node> List_JiangLi_Stage = new List<StageStar_Node>();
	public List<Active_Data_Node> List_Active_Data = new List<Active_Data_Node>();
	public List<Active_Data_Node> List_Active_Data_Drop = new List<Active_Data_Node>();
	public List<Active_Data_Node> List_Active_Data_ZhuanPan = new List<Active_Data_Node>();
	public List<MissionMain_Data_Node> list_Mission_Main = new List<MissionMain_Data_Node>();

	public int attrJinBi;												/// 金币.
	public int attrChengJiu;											/// 成就点.
	public Dictionary<int, int> dicItemNum = new Dictionary<int, int>();	/// 道具ID : 数量.

	public void ClearDaoJu_List() {
		list_DaoJu_ShengJi.Clear();
		list_DaoJu_ChuShou.Clear();
		list_DaoJu_LiBao.Clear();
		list_DaoJu_QiTa.Clear();
		list_DaoJu_EachOf.Clear();
	}

	public void ClearMission_List() {
		list_Mission_Other.Clear();
	}

	public void ClearStageStar_Mission_List() {
		List_JiangLi_Stage.Clear();
	}

	public void Clear_Active_Data_List() {
		List_Active_Data.Clear();
	}

	public void ClearMissionMain_List() {
		list_Mission_Main.Clear();
	}

	public void Clear_Active_Data_List_Drop() {
		List_Active_Data_Drop.Clear();
	}

	public void Clear_Active_Data_List_ZhuanPan() {
		List_Active_Data_ZhuanPan.Clear();
	}

	public void JinBi_Add( int num ) {
		attrJinBi += num;
	}

	/// <summary>
	/// A missing ID starts at 0, and there is no lower bound, so a count of 2 changed by -3 gives
	/// -1.
	/// </summary>
	public void ChangeItemNum( int itemId, int num ) {
		int count = 0;
		dicItemNum.TryGetValue(itemId, out count);
		dicItemNum[itemId] = count + num;
	}

	/// <summary>
	/// 道具ID对应的道具枚举, 没有此道具时为 999.
	/// </summary>
	public int DaoJu_EnumIndex_To_Int( int itemId ) {
		// Only list_DaoJu_EachOf is searched, and the first match wins, so duplicate IDs return
		// the earlier row's enumIndex.
		for ( int i = 0; i < list_DaoJu_EachOf.Count; i++ ) {
			if ( list_DaoJu_EachOf[i].itemId == itemId ) {
				return list_DaoJu_EachOf[i].enumIndex;
			}
		}
		return 999;
	}

	/// <summary>
	/// 主线任务进度的存档, 没有时存为空.
	/// </summary>
	public void Have_MissionMainPlayerPrefs() {
		string key = Enum_PlayerPrefsKey.KeyMissionMain.ToString();
		// Existing progress is left as it is; only a missing key is created with an empty value
		// and saved at once.
		if ( !PlayerPrefs.HasKey(key) ) {
			PlayerPrefs.SetString(key, string.Empty);
			PlayerPrefs.Save();
		}
	}
}
