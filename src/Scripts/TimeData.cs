/*
 * Holds one countdown timer. Elapsed time is read from scaled game time or from real time since
 * startup, and is split into two parts: the seconds banked before the last pause (takenTime) and
 * the seconds since the last start or resume (lastTime). Set and SetTime start the count. Pause
 * and Resume move time between those two fields, and AddTime stretches the target without
 * restarting. The class never polls itself: its owner must call IsTimeOut and then TimeOutMethod,
 * which fires whichever callback is stored.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 计时器数据: 一个倒数计时.
/// </summary>
public class TimeData {

	public delegate void TimeOut( List<object> listParam );
	public delegate void TimeOutWithKey( int key, List<object> listParam );

	public int iIndex;
	public bool isNeedPause;
	public string strName;

	private float needTime;
	private float takenTime;			/// 暂停前已过的时间.
	private float lastTime;				/// 上次开始或恢复的时刻.
	private bool isPause;
	private bool ignoreTimeScale;
	private TimeOut delegateEvent;
	private TimeOutWithKey delegateEventWithKey;
	private List<object> listParam;

	public TimeData( float needTime, TimeOut delegateEvent, List<object> listParam, int index, bool needPause, bool ignoreTimeScale ) {
		Set(needTime, delegateEvent, listParam, index, needPause, ignoreTimeScale);
	}

	public TimeData( float needTime, TimeOut delegateEvent, List<object> listParam, int index, bool needPause, bool ignoreTimeScale, string name ) {
		Set(needTime, delegateEvent, listParam, index, needPause, ignoreTimeScale, name);
	}

	public TimeData( float needTime, TimeOutWithKey delegateEvent, List<object> listParam, int index, bool needPause, bool ignoreTimeScale ) {
		Set(needTime, delegateEvent, listParam, index, needPause, ignoreTimeScale);
	}

	public void Set( float needTime, TimeOut delegateEvent, List<object> listParam, int index, bool needPause, bool ignoreTimeScale ) {
		Set(needTime, delegateEvent, listParam, index, needPause, ignoreTimeScale, null);
	}

	public void Set( float needTime, TimeOut delegateEvent, List<object> listParam, int index, bool needPause, bool ignoreTimeScale, string name ) {
		iIndex = index;
		isNeedPause = needPause;
		this.ignoreTimeScale = ignoreTimeScale;
		strName = name;
		// The pause is cleared before SetTime. Without this, a reused paused timer would keep
		// reporting its zeroed takenTime.
		isPause = false;
		SetTime(needTime, delegateEvent, listParam);
	}

	public void Set( float needTime, TimeOutWithKey delegateEvent, List<object> listParam, int index, bool needPause, bool ignoreTimeScale ) {
		// Set ends in SetCallback, which clears the keyed callback, so the keyed callback has to
		// be stored afterwards.
		Set(needTime, (TimeOut)null, listParam, index, needPause, ignoreTimeScale, null);
		delegateEventWithKey = delegateEvent;
	}

	private float attrNow {
		get { return ignoreTimeScale ? Time.realtimeSinceStartup : Time.time; }
	}

	/// <summary>
	/// 已过的时间 (不含暂停).
	/// </summary>
	public float attrTakenTime {
		// Example: 2 s ran before a pause, so takenTime is 2. After a resume at now = 10, a read
		// at 11.5 gives 2 + 11.5 - 10 = 3.5.
		get { return isPause ? takenTime : takenTime + attrNow - lastTime; }
	}

	/// <summary>
	/// 剩余时间.
	/// </summary>
	public float GetReleaseTime() {
		// This goes negative once the time has run out and the timer is still held.
		return needTime - attrTakenTime;
	}

	public bool IsTimeOut() {
		// A paused timer never reports a timeout, even when its banked time already reaches
		// needTime.
		return !isPause && attrTakenTime >= needTime;
	}

	public void TimeOutMethod() {
		// If both callbacks are set, the keyed one wins. If neither is set, nothing happens.
		if ( delegateEventWithKey != null ) {
			delegateEventWithKey(iIndex, listParam);
		} else if ( delegateEvent != null ) {
			delegateEvent(listParam);
		}
	}

	public void Pause() {
		if ( !isPause ) {
			takenTime = attrTakenTime;
			isPause = true;
		}
	}

	public void Resume() {
		if ( isPause ) {
			lastTime = attrNow;
			isPause = false;
		}
	}

	/// <summary>
	/// 加时, 换成新的回调与参数.
	/// </summary>
	public void AddTime( float needTime, TimeOut delegateEvent, List<object> listParam ) {
		// takenTime and lastTime are kept, so a 0.2 s timer given 0.3 s more ends 0.5 s after its
		// start.
		this.needTime += needTime;
		SetCallback(delegateEvent, null, listParam);
	}

	public void AddTime( float needTime, TimeOutWithKey delegateEvent, List<object> listParam ) {
		this.needTime += needTime;
		SetCallback(null, delegateEvent, listParam);
	}

	/// <summary>
	/// 以新的时间, 回调与参数重新开始.
	/// </summary>
	public void SetTime( float needTime, TimeOut delegateEvent, List<object> listParam ) {
		this.needTime = needTime;
		// isPause is left as it is. On a paused timer the count stays at 0 until Resume resets
		// lastTime.
		takenTime = 0f;
		lastTime = attrNow;
		SetCallback(delegateEvent, null, listParam);
	}

	public void Clear() {
		// Only the callbacks and parameters are dropped. The clock keeps running, so a later
		// TimeOutMethod does nothing.
		SetCallback(null, null, null);
	}

	private void SetCallback( TimeOut delegateEvent, TimeOutWithKey delegateEventWithKey, List<object> listParam ) {
		this.delegateEvent = delegateEvent;
		this.delegateEventWithKey = delegateEventWithKey;
		this.listParam = listParam;
	}
}
