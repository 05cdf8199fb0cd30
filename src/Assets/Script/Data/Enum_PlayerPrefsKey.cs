/// <summary>
/// 存档的键.
/// </summary>
public enum Enum_PlayerPrefsKey {
	KeyMissionData,
	KeyMissionID_Order,
	KeyMissionID,
	KeyChengJiuData,
	KeyChengJiuState,
	/// <summary>
	/// The value holds one '0' or '1' per star and is written by GodBLL.SaveStageStar.
	/// </summary>
	KeyStageStar,
	KeyMissionMain,
}
