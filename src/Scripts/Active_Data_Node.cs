/// <summary>
/// 活动表 (活动内容, 活动掉落, 活动转盘) 的一行.
/// </summary>
public class Active_Data_Node {

	public string[] strStageStarData;
	public int iID;
	public int num_Need;

	/// <summary>
	/// 读出活动ID (第 0 列) 与需要的数量 (第 8 列).
	/// </summary>
	public void ParseActivityData() {
		iID = int.Parse(strStageStarData[0]);
		num_Need = int.Parse(strStageStarData[8]);
	}
}
