/*
 * Fires a callback on a fixed real-time interval; the caller must call UpdateIfFired every frame.
 */
using System;
using UnityEngine;

/// <summary>
/// シンプルな間隔計測クラス
/// </summary>
public class IntervalUpdater
{
    public IntervalUpdater(float updateInterval)
    {
        this.timeCounter = 0;
        this.updateInterval = updateInterval;
    }
    
    public float timeCounter { get; private set; }
    public float updateInterval { get; private set; }
    
    /// <summary>
    /// timeCounterが更新間隔を超えていたら、タイムカウンタ減算して、引数に指定した処理を実行する
    /// </summary>
    public void UpdateIfFired(Action onIntervalUpdate)
    {
        // Unscaled time, so a timeScale of zero does not stop the counting.
        timeCounter += Time.unscaledDeltaTime;
        
        // The check is strictly greater than, so a counter that exactly equals the interval waits
        // one more frame.
        if(timeCounter > updateInterval)
        {
            // Subtracting keeps the overshoot, so interval 1.0 and counter 1.02 leave 0.02 and
            // timing does not drift; at most one fire happens per call.
            timeCounter -= updateInterval;
            
            onIntervalUpdate.Call();
        }
    }
    
    /// <summary>
    /// 内部で保持しているタイムカンタをクリアする
    /// </summary>
    public void Clear()
    {
        timeCounter = 0f;
    }
}
