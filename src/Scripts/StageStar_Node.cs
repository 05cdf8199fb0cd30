/// <summary>
/// 关卡评星奖励表的一行.
/// </summary>
public class StageStar_Node {

	public string[] strStageStarData;
}
