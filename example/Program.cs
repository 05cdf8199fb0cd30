/*
 * Builds a scene with GodBLL and TimeCounter, each sent Awake and Start as it is added, then runs
 * a frame about every 20 ms until a console line or end of input arrives, and quits.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;

/// <summary>
/// 扮演引擎: 加入场景的两个组件, 运行帧, 直到读到一行输入或输入结束, 然后退出游戏.
/// </summary>
public class Program {

	public static void Main() {
		GameObject scene = new GameObject();
		scene.AddComponent<GodBLL>();
		scene.AddComponent<TimeCounter>();

		Task<string> input = Task.Run(() => Console.ReadLine());
		while ( !input.IsCompleted ) {
			Application.RunFrame();
			Thread.Sleep(20);
		}
		Application.Quit();
	}
}
