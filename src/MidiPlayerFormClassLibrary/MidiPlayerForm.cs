/*
 * Reads a Standard MIDI File (format 0 or 1) into two parallel arrays of send times in
 * microseconds and packed short messages, then plays them back from a multimedia timer callback.
 * OpenSmf parses the bytes through ReadSmf, which walks each track with ReadTrack, merges all
 * tracks by tick, and converts ticks to time along the tempo map. Play opens the shared MidiPlayEx
 * device and starts the timer, and TimerProc sends every message whose time has come, then
 * advances the elapsed clock. Stop and UpdateClientRect can run on the timer thread, so button
 * updates are marshalled back to the UI thread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using FormExClassLibrary;
using MidiPlayExClassLibrary;
using MultiMediaTimerClassLibrary;
using UserExceptionClassLibrary;

namespace MidiPlayerFormClassLibrary
{
    /// <summary>
    /// 1 つの SMF（フォーマット 0 と 1）を読み込み、そのイベントを MultiMediaTimer の割り込みごとに
    /// テンポどおりの時刻で MidiPlayEx に送って演奏するフォームです。
    /// MidiPlayerParentForm の中に、枠なしの子として置かれます。
    /// </summary>
    public class MidiPlayerForm : FormEx
    {
        #region SMF のイベント
        /// <summary>
        /// 読み込み中の 1 イベントです。Order はファイル内の出現順で、同じ時刻のイベントの順序を保ちます。
        /// </summary>
        private struct SmfEvent
        {
            public long Tick;           //!< 先頭からのティック
            public int Order;           //!< 出現順
            public uint Message;        //!< ショートメッセージ（テンポのときは 0）
            public uint Tempo;          //!< テンポ（4 分音符のマイクロ秒数。ショートメッセージのときは 0）
        }
        #endregion

        //
        // フィールド変数
        //
        private MidiPlayEx m_MidiPlayEx;            //!< MidiPlayEx クラス
        private MultiMediaTimer m_MultiMediaTimer;  //!< 再生用タイマー
        private string m_strTitle;                  //!< タイトル
        private string m_strSmfName;                //!< 読み込んだ SMF のファイル名
        private string m_strLastError;              //!< 最後のエラーメッセージ
        /// <summary>
        /// Parallel to m_adwMessage: both arrays have the same length and are sorted by time, and
        /// index i of one belongs to index i of the other.
        /// </summary>
        private long[] m_alTime;                    //!< 各ショートメッセージを送る時刻（マイクロ秒）
        private uint[] m_adwMessage;                //!< ショートメッセージ（時刻順）
        /// <summary>
        /// Written by Play before the timer starts and afterwards only by TimerProc.
        /// </summary>
        private int m_nEventIndex;                  //!< 次に送るショートメッセージのインデックス
        private long m_lElapsedTime;                //!< 再生開始からの経過時間（マイクロ秒）

        private System.ComponentModel.IContainer components;
        private Label m_LabelTitle;
        private Label m_LabelLength;
        private Button m_PlayButton;
        private Button m_StopButton;

        /// <summary>
        /// Keeps the passed MidiPlayEx rather than creating one, so the device handle it opens and
        /// closes is shared with the caller.
        /// </summary>
        public MidiPlayerForm(ref MidiPlayEx midiPlayEx)
        {
            InitializeComponent();

            m_MidiPlayEx = midiPlayEx;
            m_MultiMediaTimer = new MultiMediaTimer();
            m_strTitle = String.Empty;
            m_strSmfName = String.Empty;
            m_strLastError = String.Empty;
            // Empty arrays instead of null, so the Length checks in Play, TimerProc and
            // UpdateClientRect work before any file is loaded.
            m_alTime = new long[0];
            m_adwMessage = new uint[0];
            UpdateClientRect();
        }

        /// <summary>
        /// 表示するタイトルです。
        /// </summary>
        public string Title
        {
            get { return m_strTitle; }
            set
            {
                m_strTitle = value;
                m_LabelTitle.Text = value;
            }
        }

        /// <summary>
        /// 読み込んだ SMF のファイル名です。
        /// </summary>
        public string SmfName
        {
            get { return m_strSmfName; }
        }

        /// <summary>
        /// 再生中かどうかです。
        /// </summary>
        public bool IsPlaying
        {
            get { return m_MultiMediaTimer.IsRunning; }
        }

        #region SMF の読み込み
        /// <summary>
        /// SMF を読み込みます。再生中なら停止します。読み込めないときは UserException を投げ、
        /// それまでの曲はそのまま残ります。
        /// </summary>
        /// <param name="strTitle">表示するタイトル</param>
        /// <param name="strSmfName">SMF のファイル名</param>
        public void OpenSmf(string strTitle, string strSmfName)
        {
            // Playback stops first, because the arrays the timer callback reads are replaced
            // below.
            Stop();

            // Parses into local lists, so a failed read leaves the previous song's arrays and name
            // untouched.
            List<long> listTime = new List<long>();
            List<uint> listMessage = new List<uint>();
            try
            {
                ReadSmf(File.ReadAllBytes(strSmfName), listTime, listMessage);
            }
            catch (UserException)
            {
                // Rethrows format errors from ReadSmf with their own code and message; any other
                // failure, such as a missing file or an index past the end of the data, is wrapped
                // as code -1.
                throw;
            }
            catch (Exception e)
            {
                throw new UserException(-1, "SMF を読み込むことができません。" + Environment.NewLine + strSmfName + Environment.NewLine + e.Message);
            }

            m_alTime = listTime.ToArray();
            m_adwMessage = listMessage.ToArray();
            m_strSmfName = strSmfName;
            Title = strTitle;

            // 演奏時間は、最後のイベントの時刻
            long lSeconds = (m_alTime.Length > 0 ? m_alTime[m_alTime.Length - 1] : 0) / 1000000;
            m_LabelLength.Text = String.Format("演奏時間  {0:D2}:{1:D2}", lSeconds / 60, lSeconds % 60);
            UpdateClientRect();
        }

        /// <summary>
        /// SMF のバイト列を、時刻（マイクロ秒）順のショートメッセージにします。
        /// テンポ（メタイベント 0x51）は時刻の計算にだけ使い、その他のメタイベントとシステムエクスクルーシブは読み飛ばします。
        /// </summary>
        private static void ReadSmf(byte[] abData, List<long> listTime, List<uint> listMessage)
        {
            int nPos = 0;
            if (ReadChunkType(abData, ref nPos) != "MThd")
            {
                throw new UserException(-2, "SMF ではありません。");
            }
            int nHeaderLength = ReadNumber(abData, ref nPos, 4);
            int nFormat = ReadNumber(abData, ref nPos, 2);
            int nTracks = ReadNumber(abData, ref nPos, 2);
            int nDivision = ReadNumber(abData, ref nPos, 2);
            // Jumps past the whole header: 4 bytes of chunk type plus 4 bytes of length plus
            // nHeaderLength, so any extra header bytes are skipped.
            nPos = 8 + nHeaderLength;
            if (nFormat > 1)
            {
                throw new UserException(-3, String.Format("フォーマット {0} の SMF には対応していません。", nFormat));
            }
            // A set high bit means SMPTE time units. Zero is also rejected because nDivision is
            // the divisor when ticks are converted to microseconds.
            if ((nDivision & 0x8000) != 0 || nDivision == 0)
            {
                throw new UserException(-4, "SMPTE 形式の時間単位の SMF には対応していません。");
            }

            List<SmfEvent> listEvent = new List<SmfEvent>();
            int nTrack = 0;
            // Only MTrk chunks count toward nTracks, so unknown chunks between tracks do not use
            // up the track count.
            while (nTrack < nTracks)
            {
                string strChunkType = ReadChunkType(abData, ref nPos);
                int nLength = ReadNumber(abData, ref nPos, 4);
                int nEnd = nPos + nLength;
                if (strChunkType == "MTrk")
                {
                    ReadTrack(abData, nPos, nEnd, listEvent);
                    nTrack++;
                }
                // MTrk 以外の未知のチャンクは読み飛ばす
                nPos = nEnd;
            }

            // 全トラックをティック順に並べる。同じティックでは出現順（先のトラックが先）。
            listEvent.Sort(delegate(SmfEvent a, SmfEvent b)
            {
                // List.Sort is not stable, so Order breaks ties. Because Order comes from the
                // shared list's count, events from an earlier track always have lower Order values
                // than those of later tracks.
                return a.Tick != b.Tick ? a.Tick.CompareTo(b.Tick) : a.Order.CompareTo(b.Order);
            });

            // テンポマップに沿ってティックをマイクロ秒にする（テンポの初期値は 120 BPM）
            uint dwTempo = 500000;
            long lTick = 0;
            long lTime = 0;
            foreach (SmfEvent smfEvent in listEvent)
            {
                // The interval since the previous event is converted with the tempo in force
                // before this event. Multiplying before dividing keeps precision: 480 ticks at
                // 500000 µs per quarter with division 480 gives 480 * 500000 / 480 = 500000 µs.
                lTime += (smfEvent.Tick - lTick) * dwTempo / nDivision;
                lTick = smfEvent.Tick;
                // Tempo events only change the rate for later intervals and are not added to the
                // output.
                if (smfEvent.Tempo != 0)
                {
                    dwTempo = smfEvent.Tempo;
                }
                else
                {
                    listTime.Add(lTime);
                    listMessage.Add(smfEvent.Message);
                }
            }
        }

        /// <summary>
        /// 1 トラック（nPos から nEnd の手前まで）のイベントを listEvent に加えます。ランニングステータスに対応します。
        /// </summary>
        private static void ReadTrack(byte[] abData, int nPos, int nEnd, List<SmfEvent> listEvent)
        {
            long lTick = 0;
            // A value below 0x80 means no status has been read yet in this track.
            uint bStatus = 0;
            while (nPos < nEnd)
            {
                lTick += ReadVariableLength(abData, ref nPos);
                // A byte of 0x80 or more is a new status. A smaller byte is running status, which
                // reuses the last channel status; it is rejected if there is none yet, or if the
                // last status was meta or SysEx (0xF0 and up).
                if (abData[nPos] >= 0x80)
                {
                    bStatus = abData[nPos++];
                }
                else if (bStatus < 0x80 || bStatus >= 0xF0)
                {
                    throw new UserException(-5, "SMF のイベントが不正です。");
                }

                if (bStatus == 0xFF)
                {
                    // メタイベント
                    byte bType = abData[nPos++];
                    int nLength = ReadVariableLength(abData, ref nPos);
                    // The tempo is three big-endian bytes; for example 0x07 0xA1 0x20 gives 500000
                    // µs per quarter note.
                    if (bType == 0x51 && nLength == 3)
                    {
                        listEvent.Add(new SmfEvent
                        {
                            Tick = lTick,
                            Order = listEvent.Count,
                            Tempo = (uint)(abData[nPos] << 16 | abData[nPos + 1] << 8 | abData[nPos + 2])
                        });
                    }
                    else if (bType == 0x2F)
                    {
                        // エンドオブトラック
                        break;
                    }
                    // Skips the meta data, including the tempo bytes that were just read in place.
                    nPos += nLength;
                }
                else if (bStatus == 0xF0 || bStatus == 0xF7)
                {
                    // システムエクスクルーシブ
                    int nLength = ReadVariableLength(abData, ref nPos);
                    nPos += nLength;
                }
                else
                {
                    // チャンネルメッセージ（プログラムチェンジとチャンネルプレッシャーはデータ 1 バイト）
                    uint dwMessage = bStatus | (uint)abData[nPos++] << 8;
                    // Masking with 0xE0 maps both 0xCn (program change) and 0xDn (channel
                    // pressure) to 0xC0; for example 0xD3 & 0xE0 = 0xC0. These two have a single
                    // data byte, and every other channel status has two.
                    if ((bStatus & 0xE0) != 0xC0)
                    {
                        // Packs the message the way midiOutShortMsg expects: status in the low
                        // byte, then data 1, then data 2. For example 0x90, 0x3C, 0x64 gives
                        // 0x00643C90.
                        dwMessage |= (uint)abData[nPos++] << 16;
                    }
                    listEvent.Add(new SmfEvent { Tick = lTick, Order = listEvent.Count, Message = dwMessage });
                }
            }
        }

        private static string ReadChunkType(byte[] abData, ref int nPos)
        {
            // Reads four bytes as ASCII, so "MThd" and "MTrk" can be compared as strings.
            string strType = Encoding.ASCII.GetString(abData, nPos, 4);
            nPos += 4;
            return strType;
        }

        /// <summary>
        /// ビッグエンディアンの nBytes バイトの数を読みます。
        /// </summary>
        private static int ReadNumber(byte[] abData, ref int nPos, int nBytes)
        {
            int nValue = 0;
            for (int i = 0; i < nBytes; i++)
            {
                // For example the bytes 0x01 0xE0 give (1 << 8) | 0xE0 = 480.
                nValue = nValue << 8 | abData[nPos++];
            }
            return nValue;
        }

        /// <summary>
        /// 可変長数値（7 ビットずつ、最上位ビットが継続）を読みます。
        /// </summary>
        private static int ReadVariableLength(byte[] abData, ref int nPos)
        {
            int nValue = 0;
            byte b;
            do
            {
                b = abData[nPos++];
                // For example 0x81 0x00 gives (1 << 7) | 0 = 128, and a single byte below 0x80 is
                // its own value.
                nValue = nValue << 7 | (b & 0x7F);
            } while ((b & 0x80) != 0);
            return nValue;
        }
        #endregion

        #region 再生
        /// <summary>
        /// 先頭から再生を開始します。
        /// </summary>
        /// <returns>１：再生を開始しました。０：再生中か、曲が無いので開始しませんでした。負値：エラー（m_strLastError）。</returns>
        public int Play()
        {
            int nResult = 1;
            try
            {
                // Code 0 is used as a quiet early exit: it is returned without setting
                // m_strLastError.
                if (m_MultiMediaTimer.IsRunning || m_adwMessage.Length == 0)
                {
                    throw new UserException(0);
                }
                if (m_MidiPlayEx.OpenMidiPlay() < 0)
                {
                    throw new UserException(-1, "MIDI 出力デバイスをオープンすることができません。");
                }
                uint dwPeriod;
                if (m_MultiMediaTimer.GetMinimumPeriod(out dwPeriod) < 0)
                {
                    throw new UserException(-2, "再生を開始することができません。");
                }
                // The index and clock are reset before Start, so the first callback begins from
                // the top of the song.
                m_nEventIndex = 0;
                m_lElapsedTime = 0;
                if (m_MultiMediaTimer.Start(dwPeriod, TimerProc) < 0)
                {
                    throw new UserException(-3, "再生を開始することができません。");
                }
            }
            catch (UserException e)
            {
                // Only negative codes are errors whose message is kept for the caller.
                if ((nResult = e.Code) < 0)
                {
                    m_strLastError = e.Message;
                }
            }
            UpdateClientRect();
            return nResult;
        }

        /// <summary>
        /// 再生中なら停止し、MIDI 出力をリセットします。
        /// </summary>
        public void Stop()
        {
            if (m_MultiMediaTimer.IsRunning)
            {
                m_MultiMediaTimer.Stop();
                // Reset runs only when the timer was running, so calling Stop while idle sends
                // nothing to the device.
                m_MidiPlayEx.MidiPlay.Reset();
            }
            UpdateClientRect();
        }

        /// <summary>
        /// MultiMediaTimer の割り込み処理。時刻になったショートメッセージをすべて送り、
        /// 最後まで送ったら停止します。
        /// </summary>
        private void TimerProc(uint uId, uint uMsg, uint dwUser, uint dwParam1, uint dwParam2)
        {
            try
            {
                // Sends every message that is due in one callback, so several notes with the same
                // time go out together. Because the clock advances only after this loop, messages
                // at time 0 are sent on the first callback.
                while (m_nEventIndex < m_adwMessage.Length && m_alTime[m_nEventIndex] <= m_lElapsedTime)
                {
                    if (m_MidiPlayEx.MidiPlay.ShortMessage(m_adwMessage[m_nEventIndex]) < 0)
                    {
                        throw new UserException(-1);
                    }
                    m_nEventIndex++;
                }
                // Period is treated as milliseconds here; with a 1 ms period the clock grows by
                // 1000 µs per callback.
                m_lElapsedTime += m_MultiMediaTimer.Period * 1000L;
                // 最後まで送ったら停止する
                if (m_nEventIndex >= m_adwMessage.Length)
                {
                    // Called on the timer thread; the button update inside Stop is passed to the
                    // UI thread through UpdateClientRect.
                    Stop();
                }
            }
            catch (Exception)
            {
                // 送れなかったときも停止する
                Stop();
            }
        }
        #endregion

        private delegate void UpdateClientRectDelegate();

        /// <summary>
        /// ボタンの使用可否を更新します。タイマーのスレッドからも呼ばれます。
        /// </summary>
        public void UpdateClientRect()
        {
            if (InvokeRequired)
            {
                // BeginInvoke queues the update and returns at once, so the timer thread does not
                // wait for the UI thread.
                BeginInvoke(new UpdateClientRectDelegate(UpdateClientRect));
                return;
            }
            bool fPlaying = m_MultiMediaTimer.IsRunning;
            // Play is enabled only when the timer is idle and a song with at least one message is
            // loaded.
            m_PlayButton.Enabled = !fPlaying && m_adwMessage.Length > 0;
            m_StopButton.Enabled = fPlaying;
        }

        private void PlayButton_Click(object sender, EventArgs e)
        {
            if (Play() < 0)
            {
                // A return of 0 (already playing or no song) shows no message box.
                ErrMsg(m_strLastError);
            }
        }

        private void StopButton_Click(object sender, EventArgs e)
        {
            Stop();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Playback stops before the components are released, so the timer callback is not
                // left running.
                Stop();
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.m_LabelTitle = new System.Windows.Forms.Label();
            this.m_LabelLength = new System.Windows.Forms.Label();
            this.m_PlayButton = new System.Windows.Forms.Button();
            this.m_StopButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_LabelTitle
            // 
            this.m_LabelTitle.AutoEllipsis = true;
            this.m_LabelTitle.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont, System.Drawing.FontStyle.Bold);
            this.m_LabelTitle.Location = new System.Drawing.Point(12, 12);
            this.m_LabelTitle.Name = "m_LabelTitle";
            this.m_LabelTitle.Size = new System.Drawing.Size(296, 16);
            this.m_LabelTitle.TabIndex = 0;
            // 
            // m_LabelLength
            // 
            this.m_LabelLength.AutoSize = true;
            this.m_LabelLength.Location = new System.Drawing.Point(12, 38);
            this.m_LabelLength.Name = "m_LabelLength";
            this.m_LabelLength.Size = new System.Drawing.Size(89, 12);
            this.m_LabelLength.TabIndex = 1;
            this.m_LabelLength.Text = "演奏時間  00:00";
            // 
            // m_PlayButton
            // 
            this.m_PlayButton.Location = new System.Drawing.Point(12, 64);
            this.m_PlayButton.Name = "m_PlayButton";
            this.m_PlayButton.Size = new System.Drawing.Size(100, 22);
            this.m_PlayButton.TabIndex = 2;
            this.m_PlayButton.Text = "再生(&P)";
            this.m_PlayButton.UseVisualStyleBackColor = true;
            this.m_PlayButton.Click += new System.EventHandler(this.PlayButton_Click);
            // 
            // m_StopButton
            // 
            this.m_StopButton.Location = new System.Drawing.Point(118, 64);
            this.m_StopButton.Name = "m_StopButton";
            this.m_StopButton.Size = new System.Drawing.Size(100, 22);
            this.m_StopButton.TabIndex = 3;
            this.m_StopButton.Text = "停止(&S)";
            this.m_StopButton.UseVisualStyleBackColor = true;
            this.m_StopButton.Click += new System.EventHandler(this.StopButton_Click);
            // 
            // MidiPlayerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(320, 100);
            this.Controls.Add(this.m_LabelTitle);
            this.Controls.Add(this.m_LabelLength);
            this.Controls.Add(this.m_PlayButton);
            this.Controls.Add(this.m_StopButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "MidiPlayerForm";
            this.ShowInTaskbar = false;
            this.Text = "MIDI プレイヤー";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
