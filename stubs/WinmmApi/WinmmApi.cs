// Stand-in for winmm.dll (MIDI out and the multimedia timer), which this machine (Mono on Linux) does not have.
// It offers one MIDI out device, "stand-in MIDI out", that sounds nothing: it records every short message it is
// sent (GetSentMessages) and writes each as one line on standard error ("midiOutShortMsg 0x00403C90").
// The timer calls its callback from its own thread, which waits against Stopwatch due times.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace WinmmApiClassLibrary
{
    /// <summary>
    /// winmm.dll の MIDI 出力とマルチメディア タイマーの代替です。
    /// </summary>
    public static class WinmmApi
    {
        #region 定数
        public const uint MMSYSERR_NOERROR = 0;
        public const uint MMSYSERR_BADDEVICEID = 2;
        public const uint MMSYSERR_INVALHANDLE = 5;
        public const uint MMSYSERR_INVALPARAM = 11;
        public const uint TIMERR_NOERROR = 0;
        public const uint TIMERR_NOCANDO = 97;
        public const uint TIME_PERIODIC = 1;
        public const uint CALLBACK_NULL = 0;

        private const string DeviceName = "stand-in MIDI out";  //唯一の MIDI 出力デバイス名
        private const uint PeriodMin = 1;  //タイマーの最小分解能（ミリ秒）
        private const uint PeriodMax = 1000000;  //タイマーの最大分解能（ミリ秒）
        #endregion

        #region 構造体・デリゲート
        public struct MIDIOUTCAPS
        {
            public string szPname;
        }

        public struct TIMECAPS
        {
            public uint wPeriodMin;
        }

        public delegate void TimeProc(uint uTimerID, uint uMsg, UIntPtr dwUser, UIntPtr dw1, UIntPtr dw2);
        #endregion

        #region MIDI 出力
        private static readonly object m_Lock = new object();
        private static readonly HashSet<IntPtr> m_OpenHandles = new HashSet<IntPtr>();  //オープン中のハンドル
        private static readonly List<uint> m_SentMessages = new List<uint>();  //送られたショートメッセージ
        private static int m_nNextHandle = 0x1000;

        public static uint midiOutGetNumDevs()
        {
            // This always reports one device, whatever is installed, whereas winmm counts the
            // system's MIDI output devices.
            return 1;
        }

        public static uint midiOutGetDevCaps(int uDeviceID, out MIDIOUTCAPS lpMidiOutCaps, uint cbMidiOutCaps)
        {
            lpMidiOutCaps = new MIDIOUTCAPS();
            if ((uDeviceID < 0) || (uDeviceID >= midiOutGetNumDevs())) return MMSYSERR_BADDEVICEID;
            lpMidiOutCaps.szPname = DeviceName;
            return MMSYSERR_NOERROR;
        }

        /// <summary>
        /// dwCallback, dwInstance and dwFlags are never read, so no MOM_OPEN or MOM_CLOSE
        /// notification is sent as winmm can send them.
        /// </summary>
        public static uint midiOutOpen(out IntPtr lphmo, int uDeviceID, IntPtr dwCallback, IntPtr dwInstance, uint dwFlags)
        {
            lphmo = IntPtr.Zero;
            if ((uDeviceID < 0) || (uDeviceID >= midiOutGetNumDevs())) return MMSYSERR_BADDEVICEID;
            lock (m_Lock)
            {
                lphmo = new IntPtr(m_nNextHandle++);
                m_OpenHandles.Add(lphmo);
            }
            return MMSYSERR_NOERROR;
        }

        public static uint midiOutShortMsg(IntPtr hmo, uint dwMsg)
        {
            lock (m_Lock)
            {
                if (!m_OpenHandles.Contains(hmo)) return MMSYSERR_INVALHANDLE;
                // Nothing is sounded: the message is only recorded and logged, whereas winmm
                // passes it to the device.
                m_SentMessages.Add(dwMsg);
                Console.Error.WriteLine("midiOutShortMsg 0x{0:X8}", dwMsg);
            }
            return MMSYSERR_NOERROR;
        }

        public static uint midiOutReset(IntPtr hmo)
        {
            lock (m_Lock)
            {
                if (!m_OpenHandles.Contains(hmo)) return MMSYSERR_INVALHANDLE;
                // Only a line is written. winmm's midiOutReset turns off every note on every
                // channel, while here no note-off message is sent or recorded.
                Console.Error.WriteLine("midiOutReset");
            }
            return MMSYSERR_NOERROR;
        }

        public static uint midiOutClose(IntPtr hmo)
        {
            lock (m_Lock)
            {
                if (!m_OpenHandles.Remove(hmo)) return MMSYSERR_INVALHANDLE;
            }
            return MMSYSERR_NOERROR;
        }

        /// <summary>
        /// オープン中のデバイスへ送られたすべてのショートメッセージを、送られた順に返します（代替デバイスのみ）。
        /// </summary>
        public static uint[] GetSentMessages()
        {
            lock (m_Lock)
            {
                return m_SentMessages.ToArray();
            }
        }

        /// <summary>
        /// 記録したショートメッセージを消去します（代替デバイスのみ）。
        /// </summary>
        public static void ClearSentMessages()
        {
            lock (m_Lock)
            {
                m_SentMessages.Clear();
            }
        }
        #endregion

        #region マルチメディア タイマー
        /// <summary>
        /// timeSetEvent で作成したタイマー イベント１つ分です。
        /// </summary>
        private class TimerEvent
        {
            public uint m_dwId;
            public uint m_dwDelay;
            public bool m_fPeriodic;
            public TimeProc m_TimeProc;
            public UIntPtr m_dwUser;
            public ManualResetEvent m_KillEvent = new ManualResetEvent(false);

            /// <summary>
            /// 期限の時刻（Stopwatch のティック）まで待ち、コールバックを呼び出します。
            /// </summary>
            public void Run()
            {
                Stopwatch stopwatch = Stopwatch.StartNew();
                long lDelayTicks = m_dwDelay * Stopwatch.Frequency / 1000;
                long lDueTicks = lDelayTicks;
                do
                {
                    long lWaitTicks;
                    while ((lWaitTicks = lDueTicks - stopwatch.ElapsedTicks) > 0)
                    {
                        // 端数は切り上げて待つ（期限を過ぎてから呼び出す）
                        int nWaitMilliSeconds = (int)((lWaitTicks * 1000 + Stopwatch.Frequency - 1) / Stopwatch.Frequency);
                        if (m_KillEvent.WaitOne(nWaitMilliSeconds)) return;
                    }
                    if (m_KillEvent.WaitOne(0)) return;
                    m_TimeProc(m_dwId, 0, m_dwUser, UIntPtr.Zero, UIntPtr.Zero);
                    lDueTicks += lDelayTicks;
                }
                while (m_fPeriodic);
                lock (m_TimerEvents) m_TimerEvents.Remove(m_dwId);
            }
        }

        private static readonly Dictionary<uint, TimerEvent> m_TimerEvents = new Dictionary<uint, TimerEvent>();
        private static uint m_dwNextTimerId = 1;

        public static uint timeGetDevCaps(out TIMECAPS ptc, uint cbtc)
        {
            ptc.wPeriodMin = PeriodMin;
            return TIMERR_NOERROR;
        }

        public static uint timeBeginPeriod(uint uPeriod)
        {
            return ((uPeriod < PeriodMin) || (uPeriod > PeriodMax)) ? TIMERR_NOCANDO : TIMERR_NOERROR;
        }

        public static uint timeEndPeriod(uint uPeriod)
        {
            return ((uPeriod < PeriodMin) || (uPeriod > PeriodMax)) ? TIMERR_NOCANDO : TIMERR_NOERROR;
        }

        /// <summary>
        /// タイマー イベントを開始します。失敗した時は 0 が返ります。
        /// </summary>
        public static uint timeSetEvent(uint uDelay, uint uResolution, TimeProc lpTimeProc, UIntPtr dwUser, uint fuEvent)
        {
            // uResolution is never read, whereas winmm takes it as the event's timing resolution.
            if ((uDelay < PeriodMin) || (uDelay > PeriodMax) || (lpTimeProc == null)) return 0;
            TimerEvent timerEvent = new TimerEvent();
            timerEvent.m_dwDelay = uDelay;
            timerEvent.m_fPeriodic = ((fuEvent & TIME_PERIODIC) == TIME_PERIODIC);
            timerEvent.m_TimeProc = lpTimeProc;
            timerEvent.m_dwUser = dwUser;
            lock (m_TimerEvents)
            {
                timerEvent.m_dwId = m_dwNextTimerId++;
                m_TimerEvents.Add(timerEvent.m_dwId, timerEvent);
            }
            Thread thread = new Thread(timerEvent.Run);
            thread.IsBackground = true;
            thread.Start();
            return timerEvent.m_dwId;
        }

        /// <summary>
        /// タイマー イベントを停止します。コールバックの中からも呼び出せます。
        /// </summary>
        public static uint timeKillEvent(uint uTimerID)
        {
            TimerEvent timerEvent;
            lock (m_TimerEvents)
            {
                if (!m_TimerEvents.TryGetValue(uTimerID, out timerEvent)) return MMSYSERR_INVALPARAM;
                m_TimerEvents.Remove(uTimerID);
            }
            timerEvent.m_KillEvent.Set();
            return TIMERR_NOERROR;
        }
        #endregion
    }
}
