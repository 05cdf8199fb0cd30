/*
 * Runs countdown timers kept in static lists and checks them from a MonoBehaviour every 0.1
 * seconds, calling each timer's callback once it times out. Callers get an integer id from
 * AddTimeData or SetTimeData and use it to extend, pause, resume, query or clear that timer.
 * Removal is deferred: clearing or timing out puts a timer on listDeleBuffer, Run takes it out of
 * listData on its next pass, and the object goes into listDataBuffer for GetTimeData to reuse. The
 * lists are static and shared by every instance, and callbacks only fire while some TimeCounter's
 * Run is being invoked.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using Debug = dradevan.Tools.Debug;

public class TimeCounter : MonoBehaviour
{
    /// <summary>
    /// Live timers, including ones already queued for deletion, until the next Run removes them.
    /// </summary>
    private static List<TimeData> listData = new List<TimeData>();
    /// <summary>
    /// The id the next new timer receives; the first timer gets 1000.
    /// </summary>
    private static int iIndex = 1000;
    /// <summary>
    /// Pool of removed TimeData objects, which GetTimeData reuses from the end.
    /// </summary>
    private static List<TimeData> listDataBuffer = new List<TimeData>();
    /// <summary>
    /// Timers waiting for Run to take them out of listData; the same timer may appear twice.
    /// </summary>
    private static List<TimeData> listDeleBuffer = new List<TimeData>();

	/// <summary>
	/// 计时器:倒数.
	/// </summary>
	void Start ()
    {
		// Zero delay and a 0.1 second repeat, so a timeout is noticed up to about a tenth of a
		// second after it happens.
		InvokeRepeating("Run" , 0f , 0.1f);
    }
	
	public static void Clear()
	{
		ClearAll();
	}

    /// <summary>
    /// 数据是否存在
    /// </summary >
    /// <param name="key">检查ID</param >
    /// <returns>ture:存在 -- false:不存在</returns >
    public static bool ContainsKey(int key)
    {
        // Searches listData directly, so a timer cleared or timed out since the last Run still
        // counts as present. GetLiveTimeData is the lookup that excludes those.
        TimeData node = listData.FirstOrDefault(n => (n.iIndex == key));
        if (node == null)
        {
            return false;
        }

        return true;
    }
    
	/// <summary>
    /// 清除计时器数据
    /// </summary>
    public static void ClearTimeData(int key)
    {
        // Finds the timer even if it is already queued, so clearing it twice queues it twice. Run
        // copes with this because the second Remove fails.
        TimeData data = listData.FirstOrDefault(n => (n.iIndex == key));

        if (data != null)
        {
            data.Clear();
            AddNodeToDeleList(data);
        }
    }
    
    public static void ClearTimeDataAndCallback(int key)
    {
        TimeData data = GetLiveTimeData(key);

        if (data != null)
        {
			// Fires the callback immediately, before clearing, instead of waiting for the time to
			// run out. A timer already queued for deletion is not found, so nothing fires for it.
			data.TimeOutMethod();
            data.Clear();
            AddNodeToDeleList(data);
        }
    }
    
    /// <summary>
    /// Empties listData at once rather than waiting for Run. The queued timers then fail Run's
    /// Remove and are not returned to the pool, so new timers are built fresh until the pool
    /// refills.
    /// </summary>
    private static void ClearAll()
    {
        for (int i = 0; i < listData.Count; i++)
        {
            listData[i].Clear();
            AddNodeToDeleList(listData[i]);
        }
		
		listData.Clear();
	}
	
	
	/// <summary>
    /// 暂停计时器
    /// </summary >
    /// <param name="key">计时器ID</param >
	public static void PauseTimeData(int key)
	{
        TimeData data = listData.FirstOrDefault(n => (n.iIndex == key));

        if (data != null)
        {
            data.Pause();
        }
	}

    /// <summary>
    /// 恢复计时器
    /// </summary >
    /// <param name="key">计时器ID</param >
    public static void ResumeTimeData(int key)
	{
		TimeData data = listData.FirstOrDefault(n => (n.iIndex == key));
	
        if (data != null)
        {
            data.Resume();
        }
	}

	/// <summary>
    /// 暂停所有计时器
    /// </summary >
	public static void PauseAllCounter()
	{
		for (int i = 0; i < listData.Count; i++)
		{
			listData[i].Pause();
		}
	}
	
	/// <summary>
    /// 恢复所有计时器
    /// </summary >
	public static void ResumeAllCounter()
	{
		for (int i = 0; i < listData.Count; i++)
		{
			listData[i].Resume();
		}
	}
	
	/// <summary>
    /// 暂停特定计时器
    /// </summary >
	public static void PauseSomeCounter()
	{
		for (int i = 0; i < listData.Count; i++)
		{
			// Timers whose isNeedPause is false keep running through PauseSomeCounter, and
			// ResumeSomeCounter leaves them alone.
			if (listData[i].isNeedPause)
			{
				listData[i].Pause();
			}
		}
	}
	
	/// <summary>
    /// 恢复特定计时器
    /// </summary >
	public static void ResumeSomeCounter()
	{
		for (int i = 0; i < listData.Count; i++)
		{
			if (listData[i].isNeedPause)
			{
				listData[i].Resume();
			}
		}
	}
	
	/// <summary>
    /// 获取剩余时间
    /// </summary >
    /// <param name="key">计时器ID</param >
    public static float GetReleaseTime(int key)
    {
        // An unknown key returns 0, so check ContainsKey when that difference matters.
        TimeData node = listData.FirstOrDefault(n => (n.iIndex == key));
        
        if (node != null)
        {
            return node.GetReleaseTime();
        }

        return 0f;
    }
    
    /// <summary>
    /// 获取此计时器已过的时间
	/// </summary>
    public static float GetTakenTime(int key)
    {
		TimeData node = listData.FirstOrDefault(n => (n.iIndex == key));

        if (node != null)
        {
            return node.attrTakenTime;
        }

		return 0f;
	}

    /// <summary >
    /// 添加数据
    /// </summary >
    /// <param name="key">计时器ID - -如果存在就进行加时.</param >
    /// <param name="needTime">时间单位:秒</param >
    /// <param name="delegateEvent">TimeOut Time Out回调</param >
    /// <returns></returns >
    public static int AddTimeData(int key, float needTime, TimeData.TimeOutWithKey delegateEvent
        , List<object> listParam, bool needPause)
    {
        // A time below 0.00001 seconds does nothing and returns key unchanged. If no live timer
        // has this key, a new one is made with a fresh id, so the result can differ from key:
        // AddTimeData(5, 2f, ...) with no timer 5 returns the next id, such as 1000. Callers must
        // keep the returned value.
        if (needTime < 0.00001f)
        {
            return key;
        }

        TimeData data = GetLiveTimeData(key);
        
        if (data != null)
        {
            // An existing live timer is extended through AddTime rather than restarted.
            data.AddTime(needTime, delegateEvent, listParam);
            return key;
        }

        return AddTimeData(needTime, delegateEvent, listParam, needPause);
    }
	
	public static int AddTimeData(int key, float needTime, TimeData.TimeOut delegateEvent
        , List<object> listParam, bool needPause)
    {
        if (needTime < 0.00001f)
        {
            return key;
        }

        TimeData data = GetLiveTimeData(key);
        
        if (data != null)
        {
            data.AddTime(needTime, delegateEvent, listParam);
            return key;
        }

        return AddTimeData(needTime, delegateEvent, listParam, needPause);
    }
    
    /// <summary>
    /// 设置计时器
    /// </summary>
    /// <param name="key">计时器ID</param>
    public static int SetTimeData(int key, float needTime, TimeData.TimeOut delegateEvent
        , List<object> listParam, bool needPause)
    {
        if (needTime < 0.00001f)
        {
            return key;
        }

        TimeData data = GetLiveTimeData(key);
        
        if (data != null)
        {
            // Unlike AddTimeData, an existing timer goes through SetTime instead of AddTime; the
            // missing-key path is the same.
            data.SetTime(needTime, delegateEvent, listParam);
            return key;
        }

        return AddTimeData(needTime, delegateEvent, listParam, needPause);
    }

    /// <summary >
    /// 添加数据
    /// </summary >
    /// <param name="needTime">时间单位:秒</param >
    /// <param name="delegateEvent">TimeOut Time Out回调</param >
    /// <returns></returns >
    public static int AddTimeData(float needTime, TimeData.TimeOutWithKey delegateEvent
        , List<object> listParam, bool needPause)
    {
        // Without a key, a time below 0.00001 seconds returns -1 instead, and no timer is created.
        if (needTime < 0.00001f)
        {
            return -1;
        }

        TimeData data = GetTimeData(needTime, delegateEvent, listParam, needPause, false);

        return data.iIndex;
    }
	
	public static int AddTimeData(float needTime, TimeData.TimeOut delegateEvent
        , List<object> listParam, bool needPause)
    {
        if (needTime < 0.00001f)
        {
            return -1;
        }

        TimeData data = GetTimeData(needTime, delegateEvent, listParam, needPause, false);

        return data.iIndex;
    }
	
	public static int AddTimeData(float needTime, TimeData.TimeOut delegateEvent
        , List<object> listParam, bool needPause, string name)
    {
        if (needTime < 0.00001f)
        {
            return -1;
        }

        // Only this overload passes a name through, and it fixes ignoreTimeScale to false.
        TimeData data = GetTimeData(needTime, delegateEvent, listParam, needPause, false, name);

        return data.iIndex;
    }

    private static TimeData GetTimeData(float needTime, TimeData.TimeOut delegateEvent
        , List<object> listParam, bool needPause, bool ignoreTimeScale, string name)
    {
        TimeData data = null;
        // Takes the last pooled object when there is one and resets it with Set. Removing from the
        // end avoids shifting the rest of the list.
        if (listDataBuffer.Count > 0)
        {
            int lastIndex = listDataBuffer.Count - 1;
            data = listDataBuffer[lastIndex];
            data.Set(needTime, delegateEvent, listParam, iIndex, needPause, ignoreTimeScale, name);
            listDataBuffer.RemoveAt(lastIndex);
        }
        else
        {
            data = new TimeData(needTime, delegateEvent, listParam, iIndex, needPause, ignoreTimeScale, name);
        }

        // The id is taken from iIndex before iIndex advances, so the first timer gets 1000 and the
        // next 1001.
        iIndex = GetNextIndex();
        
        listData.Add(data);

        return data;
    }
	
	public static int AddTimeData(float needTime, TimeData.TimeOut delegateEvent
        , List<object> listParam, bool needPause, bool ignoreTimeScale)
    {
        if (needTime < 0.00001f)
        {
            return -1;
        }

        TimeData data = GetTimeData(needTime, delegateEvent, listParam, needPause, ignoreTimeScale);

        return data.iIndex;
    }
	
    private static TimeData GetTimeData(float needTime, TimeData.TimeOutWithKey delegateEvent
        , List<object> listParam, bool needPause, bool ignoreTimeScale)
    {
        TimeData data = null;
        if (listDataBuffer.Count > 0)
        {
            int lastIndex = listDataBuffer.Count - 1;
            data = listDataBuffer[lastIndex];
            data.Set(needTime, delegateEvent, listParam, iIndex, needPause, ignoreTimeScale);
            listDataBuffer.RemoveAt(lastIndex);
        }
        else
        {
            data = new TimeData(needTime, delegateEvent, listParam, iIndex, needPause, ignoreTimeScale);
        }

        iIndex = GetNextIndex();
        
        listData.Add(data);

        return data;
    }
	
	private static TimeData GetTimeData(float needTime, TimeData.TimeOut delegateEvent
        , List<object> listParam, bool needPause, bool ignoreTimeScale)
    {
        TimeData data = null;
        if (listDataBuffer.Count > 0)
        {
            int lastIndex = listDataBuffer.Count - 1;
            data = listDataBuffer[lastIndex];
            data.Set(needTime, delegateEvent, listParam, iIndex, needPause, ignoreTimeScale);
            listDataBuffer.RemoveAt(lastIndex);
        }
        else
        {
            data = new TimeData(needTime, delegateEvent, listParam, iIndex, needPause, ignoreTimeScale);
        }

        iIndex = GetNextIndex();
        
        listData.Add(data);

        return data;
    }

    /// <summary>
    /// 获取下一次的ID
    /// </summary>
    /// <returns></returns>
    private static int GetNextIndex()
    {
        // Counts up and wraps to 0 instead of overflowing. From int.MaxValue - 1, the increment
        // reaches int.MaxValue, fails the test, and the next id is 0.
        iIndex = (++iIndex) < int.MaxValue ? iIndex : 0;
        return iIndex;
    }

    /// <summary>
    /// 按ID查找计时器, 不含待删队列中的
    /// </summary>
    private static TimeData GetLiveTimeData(int key)
    {
        // Excludes timers queued in listDeleBuffer, so a timer cleared or timed out since the last
        // Run can't be extended; AddTimeData and SetTimeData create a new one instead.
        return listData.FirstOrDefault(n => (n.iIndex == key && !listDeleBuffer.Contains(n)));
    }

    /// <summary >
    /// 增加节点到待删队列
    /// </summary >
    /// <param name="node">增加的数据</param >
    private static void AddNodeToDeleList(TimeData node)
    {
        listDeleBuffer.Add(node);
    }
    
    /// <summary>
    /// 记录
    /// </summary>
    void Run()
    {
        // With no live timers nothing runs, so anything in listDeleBuffer waits until a timer
        // exists again.
        if (listData.Count == 0)
        {
            return;
        }
		        
        //处理删除数据队列
        TimeData data = null;
        int i = listDeleBuffer.Count - 1;
        for (; i >= 0; --i)
        {
            data = listDeleBuffer[i];
            // Only a timer still present in listData goes to the pool. A timer queued twice is
            // pooled once, and one already dropped by ClearAll is not pooled at all.
            if (listData.Remove(data))
            {
                listDataBuffer.Add(data);
            }
        }
        
        //清空delete队列
        listDeleBuffer.Clear();
		
        //计算timedata,是否time out
        i = listData.Count - 1;
        // Walking backward means timers a callback adds land beyond i and are first checked on the
        // next tick.
        for (; i >= 0; --i)
        {
            // The continue lets i count down until it is back in range, instead of indexing past
            // the end of a shortened list.
            if (i >= listData.Count)        //回调中已清空
            {
                continue;
            }
            data = listData[i];
            if (data.IsTimeOut())
            {
				try
				{
					// A throwing callback is logged so the remaining timers still get checked. The
					// timer is queued either way, and it is not checked again before Run removes
					// it.
					data.TimeOutMethod(); 
				}
				catch(System.Exception e)
				{
					Debug.LogError(e.ToString());
				}
                AddNodeToDeleList(data);
            }
        }
    }

}
