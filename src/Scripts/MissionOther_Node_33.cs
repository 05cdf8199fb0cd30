/// <summary>
/// 额外任务表的一行.
/// </summary>
public class MissionOther_Node_33 {

	public enum Enum_Finshed_Type {
		None
	}

	public string str_MissionId;
	public string str_MissionType;
	public string str_TextShow;
	public int i_num_finshed;
	public int i_num_curr;
	public string enumType;
	public Enum_Finshed_Type enum_finshed_type;
	public string strIndex;
	public string[] arrWord;				/// 描述文字以 'X' 分开的各段.

	/// <summary>
	/// Stores the caller's array reference, not a copy, so later changes to its elements show in
	/// arrWord.
	/// </summary>
	public void SetWord( string[] word ) {
		arrWord = word;
	}
}
