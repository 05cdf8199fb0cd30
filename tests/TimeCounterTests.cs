/*
 * Tests TimeCounter's keyed timers. The timers are driven by InvokeRepeating, which fires when
 * Game.RunFrames runs stub frames for real seconds. The tests cover one callback on timeout, keyed
 * callbacks, pausing only the timers that need it, adding, restarting and clearing time, and
 * ResNode loading by name. Time ranges are kept wide because frames land every few milliseconds.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class TimeCounterTests {

	/// <summary>
	/// xUnit creates a new test-class instance for each test, so each test gets an empty list. Each
	/// callback adds its parameter list here.
	/// </summary>
	List<List<object>> listCall = new List<List<object>>();

	void Call( List<object> listParam ) {
		listCall.Add(listParam);
	}

	static void StartTimeCounter() {
		// TimeCounter's state is static, so it is cleared first. AddComponent then sends Awake and
		// Start.
		TimeCounter.Clear();
		new GameObject().AddComponent<TimeCounter>();
	}

	[Fact]
	public void TimerCallsBackOnceWhenItRunsOut() {
		StartTimeCounter();
		List<object> listParam = new List<object> { "param" };
		int key = TimeCounter.AddTimeData(0.3f, Call, listParam, false);
		Assert.True(key >= 1000);
		Assert.True(TimeCounter.ContainsKey(key));

		// Nothing fires before 0.3 s. By 0.6 s exactly one call has arrived, with the same list
		// instance, and the key is gone.
		Game.RunFrames(0.15);
		Assert.Empty(listCall);
		Game.RunFrames(0.45);
		Assert.Same(listParam, Assert.Single(listCall));
		Assert.False(TimeCounter.ContainsKey(key));

		int keyCalled = 0;
		// A keyed callback receives its own timer's key.
		int keyWithKey = TimeCounter.AddTimeData(0.1f, (int k, List<object> p) => keyCalled = k, null, false);
		Game.RunFrames(0.3);
		Assert.Equal(keyWithKey, keyCalled);

		// A time this small is refused with -1 instead of a key.
		Assert.Equal(-1, TimeCounter.AddTimeData(0.000001f, Call, null, false));
	}

	[Fact]
	public void PausedTimerStandsStill() {
		StartTimeCounter();
		int key = TimeCounter.AddTimeData(0.5f, Call, null, true);
		int other = TimeCounter.AddTimeData(5f, Call, null, false);
		Game.RunFrames(0.1);
		float release = TimeCounter.GetReleaseTime(key);
		Assert.InRange(release, 0.1f, 0.45f);
		Assert.InRange(TimeCounter.GetTakenTime(key), 0.05f, 0.4f);

		// Only the timer added with needPause stops. The other keeps counting, as the check on
		// other shows.
		TimeCounter.PauseSomeCounter();
		float taken = TimeCounter.GetTakenTime(key);
		float otherTaken = TimeCounter.GetTakenTime(other);
		Game.RunFrames(0.6);
		Assert.Empty(listCall);
		// A paused timer returns its banked time, so the value is exactly equal.
		Assert.Equal(taken, TimeCounter.GetTakenTime(key));
		Assert.True(TimeCounter.GetTakenTime(other) > otherTaken + 0.5f);

		TimeCounter.ResumeTimeData(key);
		Assert.InRange(TimeCounter.GetTakenTime(key), taken, taken + 0.05f);
		Game.RunFrames(0.7);
		Assert.Single(listCall);

		// PauseTimeData stops even a timer added without needPause, so no second call comes.
		key = TimeCounter.AddTimeData(0.3f, Call, null, false);
		TimeCounter.PauseTimeData(key);
		Game.RunFrames(0.5);
		Assert.Single(listCall);
	}

	[Fact]
	public void AddSetAndClearTime() {
		StartTimeCounter();
		int key = TimeCounter.AddTimeData(0.2f, Call, null, false);
		// Adding to an existing key extends it: 0.2 + 0.3 = 0.5 s, under the same key.
		Assert.Equal(key, TimeCounter.AddTimeData(key, 0.3f, Call, null, false));
		Assert.InRange(TimeCounter.GetReleaseTime(key), 0.4f, 0.5f);
		Game.RunFrames(0.2);
		// SetTimeData restarts the count at 0.4 s, so the 0.2 s already run are dropped.
		Assert.Equal(key, TimeCounter.SetTimeData(key, 0.4f, Call, null, false));
		Assert.InRange(TimeCounter.GetReleaseTime(key), 0.35f, 0.4f);
		Game.RunFrames(0.2);
		Assert.Empty(listCall);
		Game.RunFrames(0.4);
		Assert.Single(listCall);

		key = TimeCounter.AddTimeData(0.2f, Call, null, false);
		TimeCounter.ClearTimeData(key);
		key = TimeCounter.AddTimeData(key, 0.2f, Call, null, false);		/// cleared: a new timer.
		Game.RunFrames(0.4);
		Assert.Equal(2, listCall.Count);
		int now = TimeCounter.AddTimeData(5f, Call, null, false);
		// ClearTimeDataAndCallback fires the callback at once instead of waiting 5 s.
		TimeCounter.ClearTimeDataAndCallback(now);
		Assert.Equal(3, listCall.Count);
		int all = TimeCounter.AddTimeData(0.2f, Call, null, false);
		// Clear drops every pending timer, so the 0.2 s timer never calls back.
		TimeCounter.Clear();
		Game.RunFrames(0.4);
		Assert.Equal(3, listCall.Count);
		Assert.False(TimeCounter.ContainsKey(key) || TimeCounter.ContainsKey(now) || TimeCounter.ContainsKey(all));
	}

	[Fact]
	public void ResNodeLoadsMaterialAndTexture() {
		// Empty files are enough, because the Resources stub matches a name with any extension.
		string resources = Path.Combine(System.AppContext.BaseDirectory, "Resources", "Res");
		Directory.CreateDirectory(Path.Combine(resources, "Materials"));
		Directory.CreateDirectory(Path.Combine(resources, "Texture"));
		File.WriteAllText(Path.Combine(resources, "Materials", "box.mat"), string.Empty);
		File.WriteAllText(Path.Combine(resources, "Texture", "box.png"), string.Empty);

		ResNode node = new ResNode("box");
		Assert.Equal("box", node.material.name);
		Assert.Equal("box", node.texture.name);
		// OnDestroy hands the loaded assets back to Resources.UnloadAsset.
		node.OnDestroy();

		// With no matching files, both loads are null.
		node = new ResNode("none");
		Assert.Null(node.material);
		Assert.Null(node.texture);
	}
}
