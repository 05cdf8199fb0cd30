using UnityEngine;

/// <summary>
/// 日常任务界面.
/// </summary>
public class MissonView : MonoBehaviour {
}
