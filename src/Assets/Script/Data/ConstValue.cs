/// <summary>
/// 全局数据: 当前关卡, 评星, 文字颜色.
/// </summary>
public class ConstValue {

	public static int iStageIndex;
	public static int iStarNum;
	public static bool isWinOrFail;								/// 关卡胜利.
	public static bool[] arrNewStars = new bool[3];					/// 本次新得到的星.
	public static bool[] arrTempStageStar = new bool[3];
	public static bool[,] arrStageStar = new bool[21, 3];			/// STAGE_STAR 每行 3 星.

	public const string strColor_yellow = "[ffff00]";
	public const string strColor_red = "[ff0000]";
	public const string strColor_green = "[00ff00]";
}
