/*
 * Represents the playback data parsed from the words of a music text: each item records its range
 * in the text, a step time in ticks to the next item, and whether its description is complete.
 * Items that need more words take them through Append, which returns 1 when it takes the word, 0
 * when the word belongs to something else, and a negative value when it is invalid. A NoteText
 * wraps a note, chord or rest and waits for a number word, then passes that length on through
 * SetLength. Play sends an item's MIDI messages and returns its step time, or -1 when a device
 * call fails. PostSelectTextMessage queues a message so the text box can select the item's text.
 */
namespace ChordRichTextBoxClassLibrary
{
    using MidiPlayExClassLibrary;
    using System;
    using System.Globalization;
    using System.Windows.Forms;

    #region PlayText
    /// <summary>
    /// 音楽テキストの単語から解析した再生データの基本クラスです。
    /// <para>テキスト上の位置（選択範囲）、ステップタイム（次の再生データまでのティック数）と、
    /// 記述が完結したかどうかを保持します。</para>
    /// </summary>
    public abstract class PlayText
    {
        /// <summary>
        /// 再生データのインスタンスを初期化します。
        /// </summary>
        /// <param name="hWnd">選択メッセージの送り先（選択しない時は IntPtr.Zero）</param>
        /// <param name="nSelectionStart">最初の単語の文字位置</param>
        /// <param name="nSelectionLength">単語の文字数</param>
        protected PlayText(IntPtr hWnd, int nSelectionStart, int nSelectionLength)
        {
            m_hWnd = hWnd;
            m_nSelectionStart = nSelectionStart;
            m_nSelectionLength = nSelectionLength;
        }

        //
        // 定数
        //
        private const int WmSelectText = 0x8001;  //文字列選択メッセージ（ChordRichTextBox.OnWmSelectText）

        //
        // フィールド変数
        //
        private IntPtr m_hWnd;  //選択メッセージの送り先
        /// <summary>
        /// Character position of the first word; it stays fixed while Extend grows only the length.
        /// </summary>
        private int m_nSelectionStart;  //テキスト上の開始位置
        private int m_nSelectionLength;  //テキスト上の文字数
        /// <summary>
        /// Stays 0 until SetLength, the PlayNoteOffText constructor or a caller sets it.
        /// </summary>
        private int m_nStepTime;  //次の再生データまでのステップタイム
        /// <summary>
        /// Subclasses set this: EmptyPlayText, PedalPlayText and PlayNoteOffText are complete when
        /// built, and the others only after Append or SetLength.
        /// </summary>
        protected bool m_fCompleted;  //記述が完結したかどうか

        /// <summary>
        /// 記述が完結しているかどうかを取得します。
        /// </summary>
        public bool Completed { get { return m_fCompleted; } }

        /// <summary>
        /// テキスト上の開始位置を取得します。
        /// </summary>
        public int SelectionStart { get { return m_nSelectionStart; } }

        /// <summary>
        /// テキスト上の文字数を取得します。
        /// </summary>
        public int SelectionLength { get { return m_nSelectionLength; } }

        /// <summary>
        /// 次の再生データまでのステップタイム（ティック数）を取得または設定します。
        /// </summary>
        public int StepTime
        {
            get { return m_nStepTime; }
            set { m_nStepTime = value; }
        }

        /// <summary>
        /// 記述が完結していない時のエラーメッセージを作成します。
        /// </summary>
        /// <returns>エラーメッセージが返ります。</returns>
        public virtual string CreateErrorMessage()
        {
            // Items that are complete from construction never need a message, so the base returns
            // an empty string.
            return string.Empty;
        }

        /// <summary>
        /// 記述中の再生データに続く単語を追加します。
        /// </summary>
        /// <param name="strWord">単語</param>
        /// <param name="nStart">単語の文字位置</param>
        /// <param name="strErrorMsg">エラーメッセージ</param>
        /// <returns>１：単語を追加しました。０：この再生データに続く単語ではありません。負値：値が不正です。</returns>
        internal virtual int Append(string strWord, int nStart, out string strErrorMsg)
        {
            // Returning 0 says this item takes no following words, so the word must start
            // something else.
            strErrorMsg = string.Empty;
            return 0;
        }

        /// <summary>
        /// 選択範囲を単語の終わりまで広げます。
        /// </summary>
        protected void Extend(int nStart, int nLength)
        {
            // The length runs from the first word to the end of the newest word, gaps included;
            // for example, a start of 10 and a word of 3 characters at 14 give 14 + 3 - 10 = 7.
            m_nSelectionLength = nStart + nLength - m_nSelectionStart;
        }

        /// <summary>
        /// 再生データのテキストを選択するメッセージ（0x8001、WParam：開始位置、LParam：文字数）を
        /// テキストボックスのスレッドへ非同期に送ります。
        /// </summary>
        public void PostSelectTextMessage()
        {
            // EmptyPlayText, NoteText and PlayNoteOffText all pass a zero handle, so they never
            // ask for a selection.
            if (m_hWnd == IntPtr.Zero) return;
            // PostMessage is not available here, so the message goes to the control's own
            // window procedure through BeginInvoke, which queues it like PostMessage does.
            Control control = Control.FromHandle(m_hWnd);
            // WParam carries the start and LParam carries the length, both as IntPtr.
            Message msg = Message.Create(m_hWnd, WmSelectText, (IntPtr)m_nSelectionStart, (IntPtr)m_nSelectionLength);
            // BeginInvoke returns at once and runs the delegate later on the control's thread, so
            // the window procedure handles the message there and not on the calling thread.
            control.BeginInvoke((MethodInvoker)delegate { control.WindowTarget.OnMessage(ref msg); });
        }

        /// <summary>
        /// 再生データを MIDI 出力デバイスへ送ります。
        /// </summary>
        /// <param name="midiPlayEx">MIDI 出力デバイス</param>
        /// <returns>次の再生までのステップタイムが返ります（エラーの時は負値が返ります）。</returns>
        public abstract int Play(MidiPlayEx midiPlayEx);
    }
    #endregion

    #region EmptyPlayText
    /// <summary>
    /// 再生するものがない再生データです（解析中の再生データがない状態を表します）。
    /// </summary>
    public class EmptyPlayText : PlayText
    {
        /// <summary>
        /// A zero handle and an empty range: this item stands for "nothing being parsed" and never
        /// selects text.
        /// </summary>
        public EmptyPlayText() : base(IntPtr.Zero, 0, 0)
        {
            // Complete from the start, so it never reports a missing part.
            m_fCompleted = true;
        }

        public override int Play(MidiPlayEx midiPlayEx)
        {
            // Sends nothing and only passes the step time on.
            return StepTime;
        }
    }
    #endregion

    #region LengthPlayText
    /// <summary>
    /// 音長（ティック数）を後に続ける再生データ（音符、コード、休符）の基本クラスです。
    /// </summary>
    public abstract class LengthPlayText : PlayText
    {
        protected LengthPlayText(IntPtr hWnd, int nSelectionStart, int nSelectionLength) : base(hWnd, nSelectionStart, nSelectionLength) { }

        /// <summary>
        /// 音長を設定し、記述を完結させます。
        /// </summary>
        internal virtual void SetLength(int nLength, int nStart, int nWordLength)
        {
            // The length in ticks becomes the time to the next item.
            StepTime = nLength;
            // Grows the selection so that it also covers the number word that gave the length.
            Extend(nStart, nWordLength);
            m_fCompleted = true;
        }

        public override string CreateErrorMessage()
        {
            return "音長（ティック数）が指定されていません。";
        }
    }
    #endregion

    #region NoteText
    /// <summary>
    /// 音長の指定を待っている音符、コード、休符です。
    /// <para>続く数値の単語で音長が決まると、包んでいる再生データが完結します。</para>
    /// </summary>
    public class NoteText : PlayText
    {
        /// <summary>
        /// Copies the wrapped item's range but passes a zero handle, so only the wrapped item can
        /// select text.
        /// </summary>
        public NoteText(LengthPlayText playText) : base(IntPtr.Zero, playText.SelectionStart, playText.SelectionLength)
        {
            m_PlayText = playText;
        }

        /// <summary>
        /// Stays incomplete until Append passes it a length.
        /// </summary>
        private LengthPlayText m_PlayText;  //音長を待っている再生データ

        /// <summary>
        /// 音長を待っている再生データを取得します。
        /// </summary>
        public PlayText PlayText { get { return m_PlayText; } }

        internal override int Append(string strWord, int nStart, out string strErrorMsg)
        {
            strErrorMsg = string.Empty;
            int nLength;
            // NumberStyles.None accepts digits only, so "+5", "-5", " 5" and values too large for
            // int return 0. That means "not a length" and is not an error.
            if (!int.TryParse(strWord, NumberStyles.None, CultureInfo.InvariantCulture, out nLength)) return 0;
            // "0" parses as a number but is not a valid length, so it is rejected with -1 and a
            // message.
            if (nLength == 0)
            {
                strErrorMsg = "音長（ティック数）は 1 以上で指定してください。";
                return -1;
            }
            // The wrapped item takes the length as its step time and extends its selection;
            // PlayNoteOnText also starts its gate time from it.
            m_PlayText.SetLength(nLength, nStart, strWord.Length);
            // The wrapper and the wrapped item become complete together.
            m_fCompleted = true;
            return 1;
        }

        public override string CreateErrorMessage()
        {
            // The missing part is always the wrapped item's length, so its message is used.
            return m_PlayText.CreateErrorMessage();
        }

        public override int Play(MidiPlayEx midiPlayEx)
        {
            // Playing the wrapper plays the wrapped item and returns its step time.
            return m_PlayText.Play(midiPlayEx);
        }
    }
    #endregion

    #region PlayNoteOnText
    /// <summary>
    /// 音符またはコードの発音（ノートオン）です。
    /// <para>コードトラックのコードは、構成音すべてを同時に発音します。</para>
    /// </summary>
    public class PlayNoteOnText : LengthPlayText
    {
        /// <summary>
        /// ノートオンの再生データを初期化します。
        /// </summary>
        /// <param name="hWnd">選択メッセージの送り先</param>
        /// <param name="nSelectionStart">単語の文字位置</param>
        /// <param name="nSelectionLength">単語の文字数</param>
        /// <param name="nChannel">MIDI チャンネル（0 ～ 15）</param>
        /// <param name="nNoteNos">ノート番号（コードは構成音）</param>
        /// <param name="nVelocity">ベロシティ</param>
        public PlayNoteOnText(IntPtr hWnd, int nSelectionStart, int nSelectionLength, int nChannel, int[] nNoteNos, int nVelocity)
            : base(hWnd, nSelectionStart, nSelectionLength)
        {
            m_nChannel = nChannel;
            m_nNoteNos = nNoteNos;
            m_nVelocity = nVelocity;
        }

        private int m_nChannel;  //MIDI チャンネル
        private int[] m_nNoteNos;  //ノート番号
        private int m_nVelocity;  //ベロシティ
        /// <summary>
        /// Starts at the note's length in SetLength and shrinks as PlayingNoteTextList subtracts
        /// elapsed steps; at 0 or below the note is due to end.
        /// </summary>
        private int m_nGateTime;  //発音を続ける残りのティック数
        /// <summary>
        /// Set by PlayingNoteTextList and copied into StepTime when a PlayNoteOffText is built for
        /// this note.
        /// </summary>
        private int m_nNoteOffStepTime;  //ノートオフから次の再生データまでのステップタイム

        /// <summary>
        /// 発音を続ける残りのティック数（ゲートタイム）を取得します。
        /// <para>PlayingNoteTextList.ReduceGateTime が経過したステップタイムを差し引きます。</para>
        /// </summary>
        public int GateTime
        {
            get { return m_nGateTime; }
            internal set { m_nGateTime = value; }
        }

        /// <summary>
        /// このノートのノートオフから次の再生データまでのステップタイムを取得または設定します。
        /// </summary>
        internal int NoteOffStepTime
        {
            get { return m_nNoteOffStepTime; }
            set { m_nNoteOffStepTime = value; }
        }

        public int Channel { get { return m_nChannel; } }
        public int[] NoteNos { get { return m_nNoteNos; } }
        public int Velocity { get { return m_nVelocity; } }

        /// <summary>
        /// コードトラックのコードの時、伴奏に使う構成音を取得または設定します
        /// （AccompClassLibrary.ChordNoteType の順のノート番号、ない音は -1）。
        /// </summary>
        internal int[] ChordNoteNos { get; set; }

        /// <summary>
        /// コードトラックのコードの時、伴奏のベース音を取得または設定します。
        /// </summary>
        internal int BassNoteNo { get; set; }

        internal override void SetLength(int nLength, int nStart, int nWordLength)
        {
            base.SetLength(nLength, nStart, nWordLength);
            // The note sounds for its whole length unless PlayingNoteTextList reduces the gate
            // later.
            m_nGateTime = nLength;
        }

        public override int Play(MidiPlayEx midiPlayEx)
        {
            foreach (int nNoteNo in m_nNoteNos)
            {
                // Sends one note on per note number, so every note of a chord starts at the same
                // tick; the first failure returns -1 at once.
                if (midiPlayEx.MidiPlay.NoteOn(m_nChannel, nNoteNo, m_nVelocity) < 0) return -1;
            }
            // The step time to the next item, which may be shorter than the gate time when notes
            // overlap.
            return StepTime;
        }
    }
    #endregion

    #region PlayNoteOffText
    /// <summary>
    /// 発音を終える（ノートオフ）再生データです。
    /// </summary>
    public class PlayNoteOffText : PlayText
    {
        /// <summary>
        /// 発音中のノートのノートオフを初期化します。
        /// <para>ステップタイムは PlayingNoteTextList.ReduceGateTime が求めた、次のノートオフまたは次の再生データまでの時間です。</para>
        /// </summary>
        /// <param name="playNoteOnText">発音を終えるノートオン</param>
        public PlayNoteOffText(PlayNoteOnText playNoteOnText) : base(IntPtr.Zero, playNoteOnText.SelectionStart, playNoteOnText.SelectionLength)
        {
            m_PlayNoteOnText = playNoteOnText;
            // The step time is copied once here, so NoteOffStepTime must already be set (by
            // ReduceGateTime) before this constructor runs; later changes to it have no effect.
            StepTime = playNoteOnText.NoteOffStepTime;
            // Needs no following words, so it is complete at once.
            m_fCompleted = true;
        }

        private PlayNoteOnText m_PlayNoteOnText;  //発音を終えるノートオン

        public override int Play(MidiPlayEx midiPlayEx)
        {
            foreach (int nNoteNo in m_PlayNoteOnText.NoteNos)
            {
                // Sends a note off for the same note numbers and channel as the note on, ending
                // every note of a chord.
                if (midiPlayEx.MidiPlay.NoteOff(m_PlayNoteOnText.Channel, nNoteNo) < 0) return -1;
            }
            return StepTime;
        }
    }
    #endregion

    #region RestPlayText
    /// <summary>
    /// 休符（ノートトラックの R、コードトラックの NC）です。
    /// </summary>
    public class RestPlayText : LengthPlayText
    {
        public RestPlayText(IntPtr hWnd, int nSelectionStart, int nSelectionLength) : base(hWnd, nSelectionStart, nSelectionLength) { }

        public override int Play(MidiPlayEx midiPlayEx)
        {
            // A rest sends nothing and only takes up its step time.
            return StepTime;
        }
    }
    #endregion

    #region PedalPlayText
    /// <summary>
    /// ダンパーペダル（PedOn、PedOff）です。
    /// </summary>
    public class PedalPlayText : PlayText
    {
        public PedalPlayText(IntPtr hWnd, int nSelectionStart, int nSelectionLength, int nChannel, bool fOn) : base(hWnd, nSelectionStart, nSelectionLength)
        {
            m_nChannel = nChannel;
            m_fOn = fOn;
            // PedOn and PedOff are single words, so the item is complete at once.
            m_fCompleted = true;
        }

        /// <summary>
        /// ダンパーペダルのコントロール番号
        /// </summary>
        public const int DamperPedal = 64;

        private int m_nChannel;  //MIDI チャンネル
        private bool m_fOn;  //ペダルを踏む時は true

        public int Channel { get { return m_nChannel; } }

        /// <summary>
        /// コントロールチェンジの値（PedOn は 127、PedOff は 0）を取得します。
        /// </summary>
        public int Value { get { return m_fOn ? 127 : 0; } }

        public override int Play(MidiPlayEx midiPlayEx)
        {
            // Control change 64 with 127 presses the pedal and with 0 releases it.
            if (midiPlayEx.MidiPlay.ControlChange(m_nChannel, DamperPedal, Value) < 0) return -1;
            return StepTime;
        }
    }
    #endregion

    #region CommandPlayText
    /// <summary>
    /// 「命令 = 数値」の形の命令（Tempo、Tone、Key、Octave、Velocity）です。
    /// </summary>
    public class CommandPlayText : PlayText
    {
        /// <summary>
        /// 命令の再生データを初期化します。
        /// </summary>
        /// <param name="hWnd">選択メッセージの送り先</param>
        /// <param name="nSelectionStart">命令の文字位置</param>
        /// <param name="strName">命令名</param>
        /// <param name="nMinimum">値の最小値</param>
        /// <param name="nMaximum">値の最大値</param>
        public CommandPlayText(IntPtr hWnd, int nSelectionStart, string strName, int nMinimum, int nMaximum) : base(hWnd, nSelectionStart, strName.Length)
        {
            // The selection first covers only the command name; Append grows it over "=" and the
            // value.
            m_strName = strName;
            m_nMinimum = nMinimum;
            m_nMaximum = nMaximum;
        }

        private string m_strName;  //命令名
        private int m_nMinimum;  //値の最小値
        private int m_nMaximum;  //値の最大値
        /// <summary>
        /// Append reads two words in turn: first "=", then the value.
        /// </summary>
        private bool m_fEqual;  //"=" を読んだかどうか
        private int m_nValue;  //値

        public string Name { get { return m_strName; } }
        public int Value { get { return m_nValue; } }

        internal override int Append(string strWord, int nStart, out string strErrorMsg)
        {
            strErrorMsg = string.Empty;
            // For example, with "Tempo = 120" the word "=" sets the flag and "120" is then checked
            // and stored. Any other first word returns 0, which leaves the command incomplete.
            if (!m_fEqual)
            {
                if (strWord != "=") return 0;
                m_fEqual = true;
            }
            else
            {
                int nValue;
                // AllowLeadingSign accepts a leading "-" or "+", so negative values such as -3
                // parse. A word that is not a number returns 0.
                if (!int.TryParse(strWord, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out nValue)) return 0;
                // Both bounds are inclusive; a value outside them is rejected with -1 and is not
                // stored.
                if ((nValue < m_nMinimum) || (nValue > m_nMaximum))
                {
                    strErrorMsg = CreateRangeErrorMessage(m_strName, m_nMinimum, m_nMaximum);
                    return -1;
                }
                m_nValue = nValue;
                m_fCompleted = true;
            }
            // Both "=" and the value extend the selection, so it ends at the last word taken.
            Extend(nStart, strWord.Length);
            return 1;
        }

        /// <summary>
        /// 命令の値が範囲外の時のエラーメッセージを作成します。
        /// </summary>
        internal static string CreateRangeErrorMessage(string strName, int nMinimum, int nMaximum)
        {
            return string.Format("{0} の値は {1} ～ {2} の範囲で指定してください。", strName, nMinimum, nMaximum);
        }

        public override string CreateErrorMessage()
        {
            // The message names whichever piece is missing: the value after "=", or the "="
            // itself.
            return m_fEqual ? string.Format("{0} の値が指定されていません。", m_strName) : string.Format("{0} の後に \"=\" がありません。", m_strName);
        }

        public override int Play(MidiPlayEx midiPlayEx)
        {
            // Sends nothing to the device; TempoPlayText does not override this, and TonePlayText
            // does.
            return StepTime;
        }
    }
    #endregion

    #region TempoPlayText
    /// <summary>
    /// テンポ命令（Tempo = BPM）です。
    /// </summary>
    public class TempoPlayText : CommandPlayText
    {
        /// <summary>
        /// Its Tempo property turns BPM into microseconds per quarter note, 60,000,000 / BPM; for
        /// example, 120 gives 500,000.
        /// </summary>
        public TempoPlayText(IntPtr hWnd, int nSelectionStart) : base(hWnd, nSelectionStart, TextMidi.TempoCommand, TextMidi.MinimumTempo, TextMidi.MaximumTempo) { }

        /// <summary>
        /// テンポ（四分音符あたりのマイクロ秒数）を取得します。
        /// </summary>
        public uint Tempo { get { return (uint)(60000000 / Value); } }
    }
    #endregion

    #region TonePlayText
    /// <summary>
    /// 音色命令（Tone = GM 音色番号 1 ～ 128）です。
    /// </summary>
    public class TonePlayText : CommandPlayText
    {
        public TonePlayText(IntPtr hWnd, int nSelectionStart, int nChannel) : base(hWnd, nSelectionStart, TextMidi.ToneCommand, TextMidi.MinimumTone, TextMidi.MaximumTone)
        {
            m_nChannel = nChannel;
        }

        private int m_nChannel;  //MIDI チャンネル

        public int Channel { get { return m_nChannel; } }

        public override int Play(MidiPlayEx midiPlayEx)
        {
            // Tone counts from 1 to 128 and program change numbers count from 0, so Tone = 1 sends
            // program 0.
            if (midiPlayEx.MidiPlay.ProgramChange(m_nChannel, Value - 1) < 0) return -1;
            return StepTime;
        }
    }
    #endregion
}
