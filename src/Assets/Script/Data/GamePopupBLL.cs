using Debug = dradevan.Tools.Debug;

/// <summary>
/// 弹窗. 这里没有弹窗界面, 弹窗显示为日志 "标题: 内容".
/// </summary>
public class GamePopupBLL {

	public static void AddMissionFinishPopup( string title, string text ) {
		Debug.Log(title + ": " + text);
	}
}
