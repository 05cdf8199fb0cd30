/*
 * Tests achievements. Counts move an achievement from Unfinished to Finished, and a claim moves it
 * to YiLingQu, giving points, coins and items and reporting them to the analytics log. The states
 * must also survive a quit and a restart that reads the saved prefs back. Each test starts from
 * deleted prefs through Game.Start.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using CountType = CollectData.Enum_CountType;
using State = MissionCondition.Enum_ChengJiuState;

public class ChengJiuTests {

	/// <summary>
	/// First throws if the loaded list has no achievement with that ID.
	/// </summary>
	static MissionCondition ChengJiu( int id ) {
		return GodBLL.missionData.listChengJiu.First(con => con.iID == id);
	}

	[Fact]
	public void ChengJiuAreCheckedClaimedSavedAndReadBack() {
		Game.Start();
		MissionData data = GodBLL.missionData;
		// 20 deaths meet 98001, which needs 20, but not 98002, which needs 40. The state strings
		// show the count in green when met and in red when not.
		data.AddOtherCount(CountType.JueSeSiWang, 20);
		data.CheckChengJiu(MissionData.Enum_ChengJiuCheckType.PlayerAction);
		Assert.Equal(State.Finished, ChengJiu(98001).enumChengJiuState);
		Assert.Equal(State.Unfinished, ChengJiu(98002).enumChengJiuState);
		Assert.Equal("[00ff00]20[-]/20", data.GetChengJiuState(ChengJiu(98001)));
		Assert.Equal("[ff0000]20[-]/40", data.GetChengJiuState(ChengJiu(98002)));

		// Game.Log captures the console, so the GA.Bonus report for the item can be checked.
		string log = Game.Log(() => Assert.True(data.LingQuChengJiu(ChengJiu(98001))));
		Assert.Equal(State.YiLingQu, ChengJiu(98001).enumChengJiuState);
		Assert.Equal(50, GodBLL.publicData.attrChengJiu);
		Assert.Equal(1, GodBLL.publicData.dicItemNum[20005]);
		Assert.Contains("GA.Bonus: 重生御守 x1", log);
		// A null claim returns false and gives no points, so the total stays at 50.
		Assert.False(data.LingQuChengJiu(null));
		Assert.Equal(50, GodBLL.publicData.attrChengJiu);

		var states = data.listChengJiu.Select(con => new { con.iID, con.enumChengJiuState }).OrderBy(con => con.iID).ToList();
		// Quit sends OnApplicationQuit to the components before Restart reruns GodBLL's Awake.
		// Every ID must come back with the same state.
		Application.Quit();
		Game.Restart();
		data = GodBLL.missionData;
		Assert.Equal(states, data.listChengJiu.Select(con => new { con.iID, con.enumChengJiuState }).OrderBy(con => con.iID));
		Assert.Equal("[00ff00]20[-]/20", data.GetChengJiuState(ChengJiu(98001)));
	}

	[Fact]
	public void RankIsMetFromFirstUpToItsPlace() {
		Game.Start();
		GodBLL.missionData.CheckAllChengJiu(true);
		// With all counts at 0, nothing is finished. A rank condition needs a value above 0.
		Assert.DoesNotContain(GodBLL.missionData.listChengJiu, con => con.enumChengJiuState != State.Unfinished);

		// A rank of 100 meets only the conditions whose limit is at least 100. 31004 allows at
		// most 10, so it stays red.
		GodBLL.missionData.AddOtherCount(CountType.PaiHangBang_MingCi, 100);
		GodBLL.missionData.CheckAllChengJiu(true);
		int[] finished = GodBLL.missionData.listChengJiu.Where(con => con.enumChengJiuState == State.Finished).Select(con => con.iID).ToArray();
		Assert.Equal(new[] { 31005, 31006, 31007, 31008, 31009 }, finished.OrderBy(id => id));
		Assert.Equal("[ff0000]100[-]/10", GodBLL.missionData.GetChengJiuState(ChengJiu(31004)));
	}

	[Fact]
	public void ClaimGivesMoneyItemsAndPoints() {
		Game.Start();
		MissionCondition mission = GodBLL.missionData.arrCurrentMissionData[0];		/// 91001: 200 gold, 20001*1, 2000 points.
		string log = Game.Log(() => GodBLL.missionData.LingQuChengJiu(mission));
		Assert.Equal(200, GodBLL.publicData.attrJinBi);
		Assert.Equal(1, GodBLL.publicData.dicItemNum[20001]);
		Assert.Equal(2000, GodBLL.publicData.attrChengJiu);
		// One claim makes two reports, one for the item and one for the coins.
		Assert.Contains("GA.Bonus: 生命饭团 x1", log);
		Assert.Contains("GA.Bonus: 200 coin", log);
	}
}
