/// <summary>
/// 道具表的一行.
/// </summary>
public class DaoJu_Node_33 {

	public int itemId;
	public string textName;
	public string iconName_bg;
	public string iconName;
	public int iType;						/// Read_Data_33.Enum_TypeData.
	public string text_miaoShu;
	public string text_piaoZi;
	public string enum_name;
	public int enumIndex;					/// dradevan.Item.Enum_ItemID.

	public int[] jinbi_up;					/// 升级类型: 各级金币.
	public float[] timeDelay;				/// 升级类型: 各级时间.
	public float timeDelay_LevelUp;

	public int times_shiyong;				/// 试用人物: 试用次数.
	public string roleType_level;

	public string[] id_libao;				/// 礼包类型: 内容道具ID, 数量, 枚举.
	public int[] num_libao;
	public int[] enum_libao;
}
