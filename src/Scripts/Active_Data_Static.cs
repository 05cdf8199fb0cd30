/// <summary>
/// 活动需要的数量.
/// </summary>
public class Active_Data_Static {

	/// <summary>
	/// A single shared instance; both of its counts stay 0 until something sets them.
	/// </summary>
	public static Active_Data_Static ins = new Active_Data_Static();

	public int enterGameTimes_Need;
	public int starsNum_Need;
}
