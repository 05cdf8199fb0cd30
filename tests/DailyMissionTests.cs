/*
 * Tests the three daily mission slots. Jump counts finish a mission once and log its popup once.
 * One-stage missions lose their counts on reset, while adding-up ones keep them. The slots, their
 * order indexes and their counts are saved and read back on restart.
 */
using System.Linq;
using Xunit;
using CountType = CollectData.Enum_CountType;

public class DailyMissionTests {

	[Fact]
	public void DailyMissionsAreCountedCheckedSavedAndReadBack() {
		Game.Start();
		MissionData data = GodBLL.missionData;
		Assert.Equal(new[] { 91001, 91002, 91003 }, data.arrCurrentMissionData.Select(con => con.iID));
		Assert.Equal(new[] { "跳跃2次", "跳跃10次", "跳跃20次" }, data.arrCurrentMissionData.Select(con => con.description));

		// Reaching 2 jumps finishes 91001, and the popup is logged exactly once.
		string log = Game.Log(() => data.AddOtherCount(CountType.TiaoYue, 2));
		Assert.Single(log.Split('\n'), line => line.Trim() == "已完成: 跳跃2次");
		Assert.True(data.arrCurrentMissionData[0].attrFinish);
		// Checking again logs nothing, because a finished mission is not reported twice.
		Assert.DoesNotContain("已完成", Game.Log(() => data.CheckMission()));
		Assert.Equal(1, data.missionFinshedNum);
		// An unfinished mission shows its count in red and its target in yellow.
		Assert.Equal("[ff0000]2[-]/[ffff00]10[-]", data.GetMissionState(data.arrCurrentMissionData[1]));

		// Restart keeps the prefs, so the slots and counts come back from the save.
		Game.Restart();
		data = GodBLL.missionData;
		Assert.Equal(new[] { 91001, 91002, 91003 }, data.arrCurrentMissionData.Select(con => con.iID));
		Assert.True(data.arrCurrentMissionData[0].attrFinish);
		Assert.False(data.arrCurrentMissionData[1].attrFinish);
		Assert.Equal("[ff0000]2[-]/[ffff00]10[-]", data.GetMissionState(data.arrCurrentMissionData[1]));
	}

	[Fact]
	public void OneStageMissionsAreResetAndAddingUpOnesKept() {
		Game.Start();
		MissionData data = GodBLL.missionData;
		// Order index 12 gives 91007, a one-stage mission that needs 5 jumps. It is put in slot 0.
		MissionCondition oneStage = data.GetNewMission(0, 12);
		Assert.Equal(91007, oneStage.iID);
		data.SetNewMission(oneStage, 0);

		data.AddOtherCount(CountType.TiaoYue, 3);
		// The reset zeroes 91007's 3 jumps, while 91002 in slot 1 keeps its 3.
		data.ResetNoAddUpMissionData();
		Assert.Equal("[ff0000]0[-]/[ffff00]5[-]", data.GetMissionState(oneStage));
		Assert.Equal("[ff0000]3[-]/[ffff00]10[-]", data.GetMissionState(data.arrCurrentMissionData[1]));

		data.AddOtherCount(CountType.TiaoYue, 5);		/// finished: kept.
		data.ResetNoAddUpMissionData();
		Assert.True(oneStage.attrFinish);
		// A finished mission shows count and target together in yellow.
		Assert.Equal("[ffff00]5/5[-]", data.GetMissionState(oneStage));

		data.GetNewMission(0, 999);						/// past the list: a random one from 5 to 9.
		// Slot 0's order index is recorded in index_mission_order.
		Assert.InRange(data.index_mission_order[0], 5, 9);
	}

	[Fact]
	public void MissionsSaveAndLoad() {
		Game.Start();
		Game.Restart();									/// created, not yet saved in full.
		MissionData data = GodBLL.missionData;
		data.AddOtherCount(CountType.TiaoYue, 2);
		Assert.True(data.arrCurrentMissionData[0].attrFinish);

		// The new mission takes slot 0 and slot 2 is emptied. The 2 jumps made before do not count
		// toward 91007.
		data.SetNewMission(data.GetNewMission(0, 12), 0);
		data.SetNewMission(null, 2);
		data.AddOtherCount(CountType.TiaoYue, 3);
		data.SaveMissionData(true);

		Game.Restart();
		data = GodBLL.missionData;
		Assert.Equal(91007, data.arrCurrentMissionData[0].iID);
		Assert.Null(data.arrCurrentMissionData[2]);
		// Slot 0 keeps order index 12, and the emptied slot reads back as null with index 0.
		Assert.Equal(new[] { 12, 0, 0 }, data.index_mission_order);
		Assert.Equal("[ff0000]3[-]/[ffff00]5[-]", data.GetMissionState(data.arrCurrentMissionData[0]));

		data.AddOtherCount(CountType.TiaoYue, 2);		/// read-back counts go on counting.
		Assert.True(data.arrCurrentMissionData[0].attrFinish);
	}
}
