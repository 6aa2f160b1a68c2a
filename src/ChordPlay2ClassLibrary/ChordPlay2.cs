/*
 * Plays a chord through a MIDI output device: Play turns chord tones into note numbers, builds a
 * time-ordered list of note-on and note-off events, sends the time-zero events at once and leaves
 * the rest to a multimedia timer callback. The event list, its cursor, the elapsed time and the
 * list of sounding notes are shared between the caller's thread and the timer callback, and the
 * code shown touches them only under m_Lock. Stop resets all of that and sends note-offs for
 * anything still sounding, and Play calls it first, so every chord starts from empty state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MidiOutClassLibrary;
using MidiPlayExClassLibrary;
using MultiMediaTimerClassLibrary;

namespace ChordPlay2ClassLibrary
{
    /// <summary>
    /// コードの構成音を MIDI 出力デバイスで鳴らすコード専用プレイヤーです。
    /// <para>Play はすぐに戻り、音の開始と停止は MultiMediaTimer のスレッドで行います。</para>
    /// </summary>
    public class ChordPlay2
    {
        #region 定数
        /// <summary>
        /// Program change, note-ons and note-offs all go to this one channel.
        /// </summary>
        private const int Channel = 0;  //コードを鳴らす MIDI チャンネル
        #endregion

        #region 構造体
        /// <summary>
        /// 再生開始からの時刻（ミリ秒）に送るノート オンまたはノート オフです。
        /// </summary>
        private struct NoteEvent
        {
            public int m_nTime;
            public int m_nNoteNo;
            public bool m_fNoteOn;

            public NoteEvent(int nTime, int nNoteNo, bool fNoteOn)
            {
                m_nTime = nTime;
                m_nNoteNo = nNoteNo;
                m_fNoteOn = fNoteOn;
            }
        }
        #endregion

        #region フィールド変数
        private MidiPlayEx m_MidiPlayEx;  //MIDI 出力デバイス
        private MultiMediaTimer m_MultiMediaTimer = new MultiMediaTimer();  //発音・消音のタイマー
        private GmProgram m_GmProgram = GmProgram.AcousticGrandPiano;  //音色
        private int m_nMilliSeconds = 1000;  //和音を鳴らし続ける時間（ミリ秒）
        private int m_nMilliSecondsOfEachSoundInArpeggio = 100;  //アルペジオで次の音を鳴らすまでの時間（ミリ秒）
        private int m_nVelocity = 100;  //ベロシティ
        private int m_nRange = 48;  //ルート音を置くオクターブの最低音のノート番号
        /// <summary>
        /// SendNoteEvents stops at the first event later than the elapsed time, so the list must
        /// stay in time order; Play appends the note-ons first and then the note-offs at the latest
        /// time.
        /// </summary>
        private List<NoteEvent> m_NoteEvents = new List<NoteEvent>();  //送るノート イベント（時刻順）
        private int m_nNoteEventIndex;  //次に送るノート イベントのインデックス
        private int m_nElapsedTime;  //再生開始からの経過時間（ミリ秒）
        private List<int> m_PlayingNoteNos = new List<int>();  //発音中のノート番号
        private readonly object m_Lock = new object();  //UI スレッドとタイマーのスレッドの排他
        #endregion

        #region コンストラクタ
        /// <summary>
        /// 指定の MIDI 出力デバイスで鳴らすプレイヤーを作成します。
        /// </summary>
        public ChordPlay2(ref MidiPlayEx midiPlayEx)
        {
            m_MidiPlayEx = midiPlayEx;
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// 音色を設定します。
        /// </summary>
        public GmProgram GmProgram { set { m_GmProgram = value; } }

        /// <summary>
        /// 和音を鳴らし続ける時間（ミリ秒）を設定します。アルペジオでは最後の音を鳴らしてからの時間です。
        /// </summary>
        public int MilliSeconds { set { m_nMilliSeconds = value; } }

        /// <summary>
        /// アルペジオで次の音を鳴らすまでの時間（ミリ秒）を設定します。
        /// </summary>
        public int MilliSecondsOfEachSoundInArpeggio { set { m_nMilliSecondsOfEachSoundInArpeggio = value; } }

        /// <summary>
        /// ベロシティ（1 ～ 127）を設定します。
        /// </summary>
        public int Velocity { set { m_nVelocity = value; } }

        /// <summary>
        /// 再生範囲を取得または設定します。
        /// <para>ルート音を置くオクターブの最低音のノート番号です。ルート音はこの音から１オクターブの中で鳴らし、
        /// 移調しても音域が上下に離れていきません。ベース音はその下のオクターブで鳴らします。</para>
        /// </summary>
        public int Range
        {
            get { return m_nRange; }
            set { m_nRange = value; }
        }
        #endregion

        #region メソッド
        /// <summary>
        /// コードを鳴らします。前のコードが鳴っている時は止めてから鳴らします。
        /// </summary>
        /// <param name="nBase">ベース音の音名（0：C ～ 11：B）</param>
        /// <param name="fIsBase">ベース音を鳴らす時は true</param>
        /// <param name="nRoot">ルート音の音名（0：C ～ 11：B。移調で範囲を外れた値は 12 で割った余りとします）</param>
        /// <param name="nSecond">２度の音のルートからの半音数（0 はその音なし。以下同じ）</param>
        /// <param name="nThird">３度の音のルートからの半音数</param>
        /// <param name="nFourth">４度の音のルートからの半音数</param>
        /// <param name="nFifth">５度の音のルートからの半音数</param>
        /// <param name="nSixth">６度の音のルートからの半音数</param>
        /// <param name="nSeventh">７度の音のルートからの半音数</param>
        /// <param name="nNinth">９度の音のルートからの半音数</param>
        /// <param name="nEleventh">１１度の音のルートからの半音数</param>
        /// <param name="nThirteenth">１３度の音のルートからの半音数</param>
        /// <param name="fArpeggio">低い音から順に鳴らす時は true、同時に鳴らす時は false</param>
        /// <returns>正常終了時は 1、エラーの時は負値が返ります。</returns>
        public int Play(int nBase, bool fIsBase, int nRoot, int nSecond, int nThird, int nFourth, int nFifth, int nSixth, int nSeventh, int nNinth, int nEleventh, int nThirteenth, bool fArpeggio)
        {
            // Clears the previous chord's events, cursor and elapsed time and silences its notes;
            // without this the new events would be appended after the old ones.
            Stop();
            // Failures return -1 to -4 in step order, so the caller can tell which step failed.
            if (m_MidiPlayEx.OpenMidiPlay() < 0) return -1;
            if (m_MidiPlayEx.MidiPlay.ProgramChange(Channel, (int)m_GmProgram) < 0) return -2;
            uint dwPeriod;
            // The timer runs at the minimum period it reports, and TimerProc adds the timer's
            // period to the elapsed time on each call.
            if (m_MultiMediaTimer.GetMinimumPeriod(out dwPeriod) < 0) return -3;

            // GetNoteNos drops zero intervals and sorts the result, so an arpeggio always climbs
            // from the lowest note.
            int[] noteNos = GetNoteNos(m_nRange, nBase, fIsBase, nRoot, new int[] { nSecond, nThird, nFourth, nFifth, nSixth, nSeventh, nNinth, nEleventh, nThirteenth });

            //
            // ノート オンとノート オフの時刻
            //
            lock (m_Lock)
            {
                int nStep = fArpeggio ? m_nMilliSecondsOfEachSoundInArpeggio : 0;
                for (int i = 0; i < noteNos.Length; i++) m_NoteEvents.Add(new NoteEvent(i * nStep, noteNos[i], true));
                // Example: three notes, a 100 ms step and a 1000 ms hold give note-ons at 0, 100
                // and 200 and all note-offs at 1200; without arpeggio the step is 0, so all start
                // at 0 and stop at 1000.
                int nNoteOffTime = (noteNos.Length - 1) * nStep + m_nMilliSeconds;
                foreach (int nNoteNo in noteNos) m_NoteEvents.Add(new NoteEvent(nNoteOffTime, nNoteNo, false));
                // Elapsed time is 0 here, so the time-0 note-ons go out before the timer starts;
                // for a block chord that is every note-on.
                SendNoteEvents();  //時刻 0 の音を鳴らす
            }
            if (m_MultiMediaTimer.Start(dwPeriod, TimerProc) < 0)
            {
                // Stop sends note-offs for the notes already started at time 0.
                Stop();
                return -4;
            }
            return 1;
        }

        /// <summary>
        /// 鳴っている音をすぐに止めます。
        /// </summary>
        public void Stop()
        {
            lock (m_Lock)
            {
                m_MultiMediaTimer.Stop();
                // Only notes that actually got a note-on are switched off, because SendNoteEvents
                // records them in m_PlayingNoteNos.
                foreach (int nNoteNo in m_PlayingNoteNos) m_MidiPlayEx.MidiPlay.NoteOff(Channel, nNoteNo);
                m_PlayingNoteNos.Clear();
                m_NoteEvents.Clear();
                m_nNoteEventIndex = 0;
                m_nElapsedTime = 0;
            }
        }

        /// <summary>
        /// 鳴っている音を止めて、プレイヤーを解放します。
        /// </summary>
        public void Dispose()
        {
            Stop();
        }

        /// <summary>
        /// タイマーの周期ごとに経過時間を進め、時刻になったノート イベントを送ります。すべて送ったらタイマーを止めます。
        /// </summary>
        private void TimerProc(uint uId, uint uMsg, uint dwUser, uint dwParam1, uint dwParam2)
        {
            lock (m_Lock)
            {
                // Time advances by the nominal period per callback rather than by a clock reading;
                // with a 1 ms period, a 100 ms arpeggio step is reached after 100 callbacks.
                m_nElapsedTime += (int)m_MultiMediaTimer.Period;
                SendNoteEvents();
                // Once the cursor passes the last event, the timer is stopped.
                if (m_nNoteEventIndex >= m_NoteEvents.Count) m_MultiMediaTimer.Stop();
            }
        }

        /// <summary>
        /// 経過時間までのノート イベントを送ります（m_Lock の中で呼び出します）。
        /// </summary>
        private void SendNoteEvents()
        {
            MidiPlay midiPlay = m_MidiPlayEx.MidiPlay;
            for (; (m_nNoteEventIndex < m_NoteEvents.Count) && (m_NoteEvents[m_nNoteEventIndex].m_nTime <= m_nElapsedTime); m_nNoteEventIndex++)
            {
                NoteEvent noteEvent = m_NoteEvents[m_nNoteEventIndex];
                if (noteEvent.m_fNoteOn)
                {
                    midiPlay.NoteOn(Channel, noteEvent.m_nNoteNo, m_nVelocity);
                    m_PlayingNoteNos.Add(noteEvent.m_nNoteNo);
                }
                else
                {
                    midiPlay.NoteOff(Channel, noteEvent.m_nNoteNo);
                    // Remove drops one occurrence; GetNoteNos removes duplicates, so each note
                    // number appears once.
                    m_PlayingNoteNos.Remove(noteEvent.m_nNoteNo);
                }
            }
        }

        /// <summary>
        /// 和音を鳴らす音のノート番号を低い順に返します。
        /// <para>根音は nRange から 1 オクターブの中に、ほかの音（根音からの半音数、0 はなし）はその上に、
        /// オンコードのベース音はその下のオクターブに置きます。</para>
        /// </summary>
        public static int[] GetNoteNos(int nRange, int nBase, bool fIsBase, int nRoot, int[] nIntervals)
        {
            // Example: range 48 and root 2 (D) give 48 + Modulo(-46) = 50, and root 14 gives the
            // same 50.
            int nRootNoteNo = GetRootNoteNo(nRange, nRoot);
            List<int> noteNos = new List<int>();
            // The bass uses the same folding one octave lower, so bass 4 (E) with range 48 becomes
            // 52 - 12 = 40, below the root's octave.
            if (fIsBase) noteNos.Add(GetRootNoteNo(nRange, nBase) - 12);
            noteNos.Add(nRootNoteNo);
            foreach (int nInterval in nIntervals)
            {
                if (nInterval > 0) noteNos.Add(nRootNoteNo + nInterval);
            }
            // Distinct merges intervals that land on the same note, and the ascending order is
            // what Play relies on for arpeggio order.
            return noteNos.Distinct().OrderBy(nNoteNo => nNoteNo).ToArray();
        }

        /// <summary>
        /// 根音（0 ～ 11 の外でもよい）を nRange から 1 オクターブの中に置いたノート番号を返します。
        /// </summary>
        public static int GetRootNoteNo(int nRange, int nRoot)
        {
            return nRange + Modulo(nRoot - nRange);
        }

        /// <summary>
        /// 半音数を 12 で割った余り（0 ～ 11）を返します。
        /// </summary>
        private static int Modulo(int nSemitones)
        {
            // C#'s % keeps the sign of the dividend, so adding 12 and taking the remainder again
            // maps -46 to -10, then to 2.
            return ((nSemitones % 12) + 12) % 12;
        }
        #endregion
    }
}
