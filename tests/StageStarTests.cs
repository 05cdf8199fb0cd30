/*
 * Tests stage star ratings. InitStar loads the three conditions of ConstValue.iStageIndex, and
 * counts decide which are met, with clear-time stars also needing a win. GetStarNum returns the
 * star count, flags only the stars that are new, and with true saves all stars to the KeyStageStar
 * pref, which Restart reads back into ConstValue.arrStageStar.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using CountType = CollectData.Enum_CountType;

public class StageStarTests {

	/// Stage 1 entered, 18 energy beans, that many monsters, clear time 100.
	static MissionData PlayStageOne( int monsters ) {
		Game.Start();
		MissionData data = GodBLL.missionData;
		ConstValue.iStageIndex = 1;
		// The stage index is set before InitStar, which picks the conditions for that stage.
		data.InitStar();
		data.AddOtherCount(CountType.ChiNengLiangDou, 18);
		data.AddOtherCount(CountType.JiShaGuaiWu, monsters);
		data.AddOtherCount(CountType.TongGuanShiJian, 100);
		return data;
	}

	[Fact]
	public void StageStarsAreCountedFlaggedSavedAndReadBack() {
		MissionData data = PlayStageOne(20);
		Assert.Equal(new[] { 95001, 10001, 94001 }, data.arrStageStarCondition.Select(con => con.iID));
		// The clear-time condition 10001 counts only on a win.
		ConstValue.isWinOrFail = true;

		Assert.Equal(3, data.GetStarNum(true));
		Assert.Equal(new[] { true, true, true }, ConstValue.arrNewStars);
		Assert.True(ConstValue.arrStageStar[0, 0] && ConstValue.arrStageStar[0, 1] && ConstValue.arrStageStar[0, 2]);
		// The saved string begins with stage 1's three flags, followed by stage 2's three, which
		// are still unset.
		Assert.StartsWith("111000", PlayerPrefs.GetString(Enum_PlayerPrefsKey.KeyStageStar.ToString()));

		// The stars are already owned, so a second call marks none as new.
		Assert.Equal(3, data.GetStarNum(true));
		Assert.Equal(new[] { false, false, false }, ConstValue.arrNewStars);

		// The in-memory array is wiped, so the asserted stars can only come from the saved pref.
		ConstValue.arrStageStar = new bool[21, 3];
		Game.Restart();
		Assert.True(ConstValue.arrStageStar[0, 0] && ConstValue.arrStageStar[0, 1] && ConstValue.arrStageStar[0, 2]);
		Assert.False(ConstValue.arrStageStar[1, 0]);
	}

	[Fact]
	public void ClearTimeStarNeedsTheStageWon() {
		// 19 monsters fall one short of 94001, which 20 met in the first test.
		MissionData data = PlayStageOne(19);
		ConstValue.isWinOrFail = true;
		Assert.Equal(2, data.GetStarNum(false));
		Assert.Equal(new[] { true, true, false }, ConstValue.arrNewStars);

		ConstValue.isWinOrFail = false;
		// On a loss, the 100 s clear time no longer counts even though it is within 120.
		Assert.Equal(1, data.GetStarNum(false));
		Assert.Equal("[ff0000]100[-]/[ffff00]120[-]", data.GetStageStarState(data.arrStageStarCondition[1], true));
		// The index overload gives the same count and target without colour tags.
		Assert.Equal("100/120", data.GetStageStarState(1));
	}

	[Fact]
	public void ConditionRules() {
		Game.Start();
		MissionData data = GodBLL.missionData;
		ConstValue.iStageIndex = 7;
		data.InitStar();
		MissionCondition bossTime = data.arrStageStarCondition[0];		/// 17001: boss stage time <= 180.
		MissionCondition fewSkills = data.arrStageStarCondition[1];		/// 15003: skill fewer than 5 times.
		Assert.Equal(MissionCondition.missionType.JiShaBOSS_Time, bossTime.type);
		Assert.Equal(MissionCondition.missionType.ShiFangJiNeng_2, fewSkills.type);

		// This is a fresh counter, apart from the mission data, so the conditions can be checked
		// directly.
		CollectData count = new CollectData();
		count.AddOtherCount(CountType.TongGuanShiJian, 180);
		count.AddOtherCount(CountType.ShiFangJiNeng, 4);
		int value = 0;
		// Without a win, both time and skill conditions fail even though the counts are within
		// range.
		Assert.False(bossTime.IsMeetCondition(count, ref value));
		Assert.False(fewSkills.IsMeetCondition(count, ref value));

		ConstValue.isWinOrFail = true;
		// The limits are inclusive for time and strict for skills: 180 <= 180 holds, and 4 < 5
		// holds.
		Assert.True(bossTime.IsMeetCondition(count, ref value));
		Assert.Equal(180, value);
		Assert.True(fewSkills.IsMeetCondition(count, ref value));
		Assert.Equal(4, value);

		// 181 exceeds 180, and 5 is no longer fewer than 5.
		count.AddOtherCount(CountType.TongGuanShiJian, 1);
		count.AddOtherCount(CountType.ShiFangJiNeng, 1);
		Assert.False(bossTime.IsMeetCondition(count, ref value));
		Assert.False(fewSkills.IsMeetCondition(count, ref value));

		// With no data, the value is set to -1 and the check fails.
		Assert.False(bossTime.IsMeetCondition(null, ref value));
		Assert.Equal(-1, value);
	}
}
