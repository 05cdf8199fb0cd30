/*
 * Tests the data tables read from StreamingAssets. Each table fills its own list in PublicData.
 * Reading a table again must not add rows twice. Activities are kept only when the server lists
 * their ID, and a missing file logs an error while the loaded lists stay as they were.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using ReadType = Read_Data_33.Enum_ReadType;

public class DataTableTests {

	/// <summary>
	/// This is the path of a table file under StreamingAssets.
	/// </summary>
	static string Table( string name ) {
		return Application.streamingAssetsPath + "/" + name;
	}

	[Fact]
	public void SevenTablesLoad() {
		Game.Start();
		PublicData data = GodBLL.publicData;
		Assert.Equal(10, data.list_DaoJu_EachOf.Count);
		Assert.Equal(2, data.list_DaoJu_ShengJi.Count);
		Assert.Equal(5, data.list_DaoJu_ChuShou.Count);
		Assert.Single(data.list_DaoJu_LiBao);
		Assert.Single(data.list_DaoJu_QiTa);
		Assert.Equal(2, data.list_Mission_Other.Count);
		Assert.Equal(2, data.List_JiangLi_Stage.Count);
		// The activity list starts empty, because the server list opens no activity.
		Assert.Empty(data.List_Active_Data);
		Assert.Single(data.List_Active_Data_Drop);
		Assert.Equal(2, data.List_Active_Data_ZhuanPan.Count);
		Assert.Equal(2, data.list_Mission_Main.Count);
		Assert.Equal("重生御守", Text.arrItemName[4]);
		Assert.Equal(201, data.List_Active_Data_Drop[0].iID);
		Assert.Equal(1, data.List_Active_Data_Drop[0].num_Need);

		int[] rewards = { 20001, 20002, 20003, 20004, 20005, 40009, 40010, 40011, 40018, 40019 };
		// DaoJu_EnumIndex_To_Int maps an item ID to its enum index. For example, 20005 gives 9,
		// and an unknown ID such as 12345 gives 999.
		Assert.Equal(new[] { 7, 8, 19, 10, 9, 0, 1, 30, 2, 21 }, rewards.Select(data.DaoJu_EnumIndex_To_Int));
		Assert.Equal(999, data.DaoJu_EnumIndex_To_Int(12345));

		// Reading the same two tables again leaves the counts unchanged.
		new Read_Data_33().ReadData_BTB(Table("DaoJu.txt"), ReadType.读取道具);
		new Read_Data_33().ReadData_BTB(Table("MissionOther.txt"), ReadType.额外任务);
		Assert.Equal(10, data.list_DaoJu_EachOf.Count);
		Assert.Equal(2, data.list_Mission_Other.Count);
	}

	[Fact]
	public void GiftPackAndXTextsAreParsed() {
		Game.Start();
		PublicData data = GodBLL.publicData;
		DaoJu_Node_33 libao = data.list_DaoJu_LiBao[0];
		// The three gift-pack arrays run in parallel. Item i has count i and enum i, so 20005
		// comes once with enum 9, matching the mapping above.
		Assert.Equal(new[] { "20005", "20003", "20001", "20002" }, libao.id_libao);
		Assert.Equal(new[] { 1, 2, 2, 2 }, libao.num_libao);
		Assert.Equal(new[] { 9, 19, 7, 8 }, libao.enum_libao);

		DaoJu_Node_33 shengJi = data.list_DaoJu_ShengJi[0];
		Assert.Equal(new[] { 100, 200, 300 }, shengJi.jinbi_up);
		Assert.Equal(new[] { 5f, 6f, 7f }, shengJi.timeDelay);

		// The trial-character row, type 5, carries its own floating text.
		Assert.Equal("可试用3次", data.list_DaoJu_EachOf.First(node => node.iType == 5).text_piaoZi);
		Assert.Equal("登录游戏3天", data.list_Mission_Other[0].str_TextShow);
	}

	[Fact]
	public void ActivitiesAreKeptOnlyWhenTheServerOpensThem() {
		Game.Start();
		// Only the row whose ID the server opened is kept.
		GodBLL.ins.List_Active_ser.Add(102);
		new Read_Data_33().ReadData_BTB(Table("Active.txt"), ReadType.活动内容);
		Assert.Equal("102", GodBLL.publicData.List_Active_Data.Single().strStageStarData[0]);
	}

	[Fact]
	public void MissingTableIsLoggedAsAnError() {
		Game.Start();
		// With error set, Game.Log captures the error stream, where the exception is logged. The
		// 10 items already loaded stay.
		string log = Game.Log(() => new Read_Data_33().ReadData_BTB(Table("None.txt"), ReadType.读取道具), true);
		Assert.Contains("FileNotFoundException", log);
		Assert.Equal(10, GodBLL.publicData.list_DaoJu_EachOf.Count);
	}
}
