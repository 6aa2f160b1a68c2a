/*
 * Runs a periodic winmm timer: Start raises the timer resolution with timeBeginPeriod, registers a
 * periodic event with timeSetEvent, and forwards each tick to the caller's delegate on the timer
 * thread. Stop kills the event and ends the resolution with the same period. A non-zero
 * m_dwTimerId means the timer is running; Stop swaps it to 0 under a lock so the cleanup happens
 * once.
 */
using System;
using System.Runtime.InteropServices;
using WinmmApiClassLibrary;

namespace MultiMediaTimerClassLibrary
{
    /// <summary>
    /// MultiMediaTimer が周期ごとに呼び出すタイマー割り込み処理です（タイマーのスレッドで実行されます）。
    /// </summary>
    public delegate void TimerProcDelegate(uint uId, uint uMsg, uint dwUser, uint dwParam1, uint dwParam2);

    /// <summary>
    /// マルチメディア タイマー（timeSetEvent）による周期タイマーです。
    /// </summary>
    public class MultiMediaTimer
    {
        #region フィールド変数
        private uint m_dwTimerId;  //タイマー ID（停止中は 0）
        private uint m_dwPeriod;  //周期（ミリ秒）
        private TimerProcDelegate m_TimerProc;  //呼び出し先
        private WinmmApi.TimeProc m_TimeProc;  //タイマーに渡すコールバック（実行中に回収されないよう保持する）
        private readonly object m_Lock = new object();  //UI スレッドとタイマーのスレッドからの Stop を排他する
        #endregion

        #region プロパティ
        /// <summary>
        /// タイマーが動作中かどうかを取得します。
        /// </summary>
        public bool IsRunning { get { return m_dwTimerId != 0; } }

        /// <summary>
        /// Start で指定した周期（ミリ秒）を取得します。
        /// </summary>
        public uint Period { get { return m_dwPeriod; } }
        #endregion

        #region メソッド
        /// <summary>
        /// タイマーの最小周期（ミリ秒）を取得します。
        /// </summary>
        /// <returns>正常終了時は 1、エラーの時は負値が返ります。</returns>
        public int GetMinimumPeriod(out uint dwPeriod)
        {
            WinmmApi.TIMECAPS timeCaps;
            dwPeriod = 0;
            // On failure dwPeriod stays 0 and -1 is returned.
            if (WinmmApi.timeGetDevCaps(out timeCaps, (uint)Marshal.SizeOf(typeof(WinmmApi.TIMECAPS))) != WinmmApi.TIMERR_NOERROR) return -1;
            dwPeriod = timeCaps.wPeriodMin;
            return 1;
        }

        /// <summary>
        /// 指定の周期でタイマーを開始します。動作中のタイマーは停止してから開始します。
        /// </summary>
        /// <param name="dwPeriod">周期（ミリ秒）</param>
        /// <param name="timerProc">周期ごとに呼び出す処理</param>
        /// <returns>正常終了時は 1、エラーの時は負値が返ります。</returns>
        public int Start(uint dwPeriod, TimerProcDelegate timerProc)
        {
            // Stopping first ends the previous timeBeginPeriod with its own period before
            // m_dwPeriod is overwritten.
            Stop();
            if (WinmmApi.timeBeginPeriod(dwPeriod) != WinmmApi.TIMERR_NOERROR) return -1;
            m_dwPeriod = dwPeriod;
            m_TimerProc = timerProc;
            m_TimeProc = new WinmmApi.TimeProc(TimeProc);
            // Both the delay and the resolution are dwPeriod. A zero ID means failure; the period
            // request is then undone and m_dwTimerId stays 0, so IsRunning is false.
            if ((m_dwTimerId = WinmmApi.timeSetEvent(dwPeriod, dwPeriod, m_TimeProc, UIntPtr.Zero, WinmmApi.TIME_PERIODIC)) == 0)
            {
                WinmmApi.timeEndPeriod(dwPeriod);
                return -2;
            }
            return 1;
        }

        /// <summary>
        /// タイマーを停止します（タイマー割り込み処理の中からも呼び出せます）。
        /// </summary>
        public void Stop()
        {
            uint dwTimerId;
            lock (m_Lock)
            {
                // The swap is atomic, so when the UI thread and the timer thread both call Stop,
                // only one of them sees the ID and calls timeKillEvent and timeEndPeriod, keeping
                // the begin and end calls balanced.
                dwTimerId = m_dwTimerId;
                m_dwTimerId = 0;
            }
            if (dwTimerId == 0) return;
            WinmmApi.timeKillEvent(dwTimerId);
            WinmmApi.timeEndPeriod(m_dwPeriod);
        }

        private void TimeProc(uint uTimerID, uint uMsg, UIntPtr dwUser, UIntPtr dw1, UIntPtr dw2)
        {
            m_TimerProc(uTimerID, uMsg, (uint)dwUser, (uint)dw1, (uint)dw2);
        }
        #endregion
    }
}
