/*
 * Parses a music text one word at a time into play items (tempo, tone, key, octave, velocity and
 * pedal commands, single notes, rests and chords) and looks back over the text before the caret to
 * recover the command values in force there. All parsing state sits in one AnalysisParams object
 * that the Set… methods fill in and that Analize reads and updates as finished Key, Octave and
 * Velocity items go by. A caller resets it with InitializeParams, then sets time base, middle C,
 * key, octave, velocity and tone, and then feeds words to AnalizePlayText. It passes the same
 * currentPlayText by ref each time, and finished items come back through playText. SetMiddleC also
 * resets the default octave, so it must run before SetOctaveAndVelocity or a scanned Octave
 * command is overwritten.
 */
namespace ChordRichTextBoxClassLibrary
{
    using AccompClassLibrary;
    using ChordClassLibrary;
    using ChordPlay2ClassLibrary;
    using MiddleCComboBoxClassLibrary;
    using MidiPlayExClassLibrary;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// 音楽テキスト（テンポ、音色、ノートトラック、コードトラックの記述）を解析し、
    /// 再生データ（PlayText）と Standard MIDI File を作成します。
    /// </summary>
    public partial class TextMidi
    {
        #region 初期化
        /// <summary>
        /// テキスト MIDI オブジェクトを初期化します。
        /// </summary>
        /// <param name="chordRichTextBox">解析するテキストボックス</param>
        /// <param name="createSmfWorkCompleted">SMF 作成ワーカー完了後のイベントメソッド</param>
        public TextMidi(ChordRichTextBox chordRichTextBox, RunWorkerCompletedEventHandler createSmfWorkCompleted)
        {
            m_ChordRichTextBox = chordRichTextBox;
            m_PlayParams = new AnalysisParams();
            // The completion handler is given to the SMF worker here; Dispose cancels and disposes
            // that worker.
            InitializeCreateSmfWorker(createSmfWorkCompleted);
        }

        /// <summary>
        /// 使用されているすべてのリソースを解除します（作成中の SMF は中止します）。
        /// </summary>
        public void Dispose()
        {
            // CancelAsync only asks the worker to stop; Dispose follows at once without waiting
            // for it to finish.
            m_CreateSmfWorker.CancelAsync();
            m_CreateSmfWorker.Dispose();
        }
        #endregion

        #region 定数
        /// <summary>
        /// IsWord matches command names case-insensitively, and ScanCommand expects each one to be
        /// followed by "=" and a number.
        /// </summary>
        internal const string TempoCommand = "Tempo";  //テンポ（BPM）
        internal const string ToneCommand = "Tone";  //音色（GM 音色番号 1 ～ 128）
        internal const string KeyCommand = "Key";  //調号（シャープの数、フラットはマイナス）
        internal const string OctaveCommand = "Octave";  //オクターブ番号を省いた音符のオクターブ
        internal const string VelocityCommand = "Velocity";  //ベロシティ
        private const string PedalOnCommand = "PedOn";  //ダンパーペダルを踏む
        private const string PedalOffCommand = "PedOff";  //ダンパーペダルを離す
        /// <summary>
        /// Rest and no-chord words are compared with ==, so they match only in this exact case.
        /// </summary>
        private const string RestWord = "R";  //ノートトラックの休符
        private const string NoChordWord = "NC";  //コードトラックの休符

        private const int DefaultBpm = 120;  //テンポ命令がない時のテンポ
        private const int DefaultVelocity = 100;  //ベロシティ命令がない時のベロシティ
        /// <summary>
        /// These bounds serve both ScanCommand's range check and the CommandPlayText items made in
        /// Analize.
        /// </summary>
        internal const int MinimumTempo = 1, MaximumTempo = 1024;
        internal const int MinimumTone = 1, MaximumTone = 128;
        private const int MinimumKey = -7, MaximumKey = 7;
        private const int MinimumOctave = -2, MaximumOctave = 10;
        private const int MinimumVelocity = 1, MaximumVelocity = 127;

        /// <summary>
        /// SMF 作成時のコードの音域（ChordPlay2.Range の既定値と同じ）
        /// </summary>
        private const int DefaultRange = 48;

        /// <summary>
        /// The three note tables share one index: entry i of NoteNames or JapaneseNoteNames is
        /// NotePitches[i] semitones above C.
        /// </summary>
        private static readonly string[] NoteNames = { "C", "D", "E", "F", "G", "A", "B" };
        private static readonly string[] JapaneseNoteNames = { "ド", "レ", "ミ", "ファ", "ソ", "ラ", "シ" };
        private static readonly int[] NotePitches = { 0, 2, 4, 5, 7, 9, 11 };
        /// <summary>
        /// Holds indexes into NoteNames; a note's position here decides whether the key signature
        /// sharpens or flattens it (see GetNoteNo).
        /// </summary>
        private static readonly int[] SharpOrder = { 3, 0, 4, 1, 5, 2, 6 };  //調号のシャープが付く順（F C G D A E B）
        #endregion

        #region 解析パラメータ
        /// <summary>
        /// 単語を解析する時の設定値です。
        /// </summary>
        private class AnalysisParams
        {
            /// <summary>
            /// Stored here and exposed through the TimeBase property; Analize itself does not read
            /// it.
            /// </summary>
            public ushort TimeBase = 480;  //四分音符あたりのティック数
            public int MiddleOctave = 4;  //中央のド（ノート番号 60）のオクターブ番号
            public int Key = 0;  //調号
            public int Octave = 4;  //オクターブ番号を省いた音符のオクターブ
            public int Velocity = DefaultVelocity;  //ベロシティ
            public int Range = DefaultRange;  //コードの音域
        }
        #endregion

        #region フィールド変数
        private ChordRichTextBox m_ChordRichTextBox;  //解析するテキストボックス
        /// <summary>
        /// Shared by every Set… method and every Analize call, so values persist from one word to
        /// the next until InitializeParams replaces the object.
        /// </summary>
        private AnalysisParams m_PlayParams;  //再生用の解析パラメータ
        #endregion

        #region 再生データの解析
        /// <summary>
        /// 再生用の解析パラメータを既定値に戻します。
        /// </summary>
        public void InitializeParams()
        {
            // A fresh object puts every field back to its default, including Range and the
            // middle-C octave.
            m_PlayParams = new AnalysisParams();
        }

        /// <summary>
        /// タイムベース（四分音符あたりのティック数）を設定します。
        /// </summary>
        public int SetTimeBase(ushort wTimeBase, out string strErrorMsg)
        {
            strErrorMsg = string.Empty;
            // Only values defined in the DeltaTimeComboBox TimeBase enum are accepted; otherwise
            // the current time base is kept and -1 is returned.
            if (!Enum.IsDefined(typeof(DeltaTimeComboBoxClassLibrary.TimeBase), (int)wTimeBase))
            {
                strErrorMsg = string.Format("タイムベース {0} は使用できません。", wTimeBase);
                return -1;
            }
            m_PlayParams.TimeBase = wTimeBase;
            return 1;
        }

        /// <summary>
        /// 中央のドの表記法を設定します（オクターブ命令がない時のオクターブも中央のドのオクターブになります）。
        /// </summary>
        public int SetMiddleC(MiddleC middleC, out string strErrorMsg)
        {
            strErrorMsg = string.Empty;
            if (!Enum.IsDefined(typeof(MiddleC), middleC))
            {
                strErrorMsg = "ドの表記法が不正です。";
                return -1;
            }
            // Sets the default octave too, so a later SetOctaveAndVelocity can override it but an
            // earlier one would be lost.
            m_PlayParams.MiddleOctave = m_PlayParams.Octave = GetMiddleOctave(middleC);
            return 1;
        }

        /// <summary>
        /// 入力位置より前の最後の調号命令（Key = n）の調号を設定します。
        /// </summary>
        public int SetKey(out string strErrorMsg)
        {
            // The predicate accepts every track, so the last valid Key command before the caret
            // word wins wherever it is; Key stays unchanged if there is none.
            return ScanCommand(KeyCommand, MinimumKey, MaximumKey, nPart => true, ref m_PlayParams.Key, out strErrorMsg);
        }

        /// <summary>
        /// 入力位置のトラック番号（入力位置の単語までの最後のトラック命令）を取得します。
        /// <para>トラック命令がない時は Tracks.HeaderTrackNo、ChordTrack は Tracks.ChordTrackNo です。</para>
        /// </summary>
        public int GetCurrentTrackNo(out int nCurrentTrackNo, out string strErrorMsg)
        {
            strErrorMsg = string.Empty;
            nCurrentTrackNo = Tracks.HeaderTrackNo;
            // Unlike ScanCommand, the caret word is included, so a track command the caret is on
            // already counts as the current track.
            string strText = GetTextBeforeCaret(true);
            foreach (TextWord word in Tracks.SplitWords(strText))
            {
                int nTrackNo;
                int nTrackCommand = Tracks.IsTrackCommand(word.Text, out nTrackNo, out strErrorMsg);
                if (nTrackCommand < 0)
                {
                    strErrorMsg += Environment.NewLine + Tracks.CreatePositionMessage(strText, word.Start);
                    return -1;
                }
                if (nTrackCommand > 0) nCurrentTrackNo = nTrackNo;
            }
            return 1;
        }

        /// <summary>
        /// 入力位置より前の、最初のトラック命令の前またはトラック内の最後のテンポ命令のテンポを取得します。
        /// </summary>
        /// <param name="nTrackNo">トラック番号</param>
        /// <param name="dwTempo">テンポ（四分音符あたりのマイクロ秒数）</param>
        /// <param name="strErrorMsg">エラーメッセージ</param>
        public int SetTempo(int nTrackNo, out uint dwTempo, out string strErrorMsg)
        {
            int nBpm = DefaultBpm;
            // Tempo commands in the header part or in this track both count, and the later one
            // wins; with none the tempo stays 120 BPM.
            int nResult = ScanCommand(TempoCommand, MinimumTempo, MaximumTempo, nPart => (nPart == nTrackNo) || (nPart == Tracks.HeaderTrackNo), ref nBpm, out strErrorMsg);
            // BPM to microseconds per quarter note: 120 gives 500000 and 1024 gives 58593; the
            // range check keeps nBpm at 1 or more.
            dwTempo = (uint)(60000000 / nBpm);
            return nResult;
        }

        /// <summary>
        /// 入力位置より前のトラック内の最後のオクターブ命令とベロシティ命令の値を設定します。
        /// <para>コードトラックはオクターブを使わないので何もしません（ベロシティは SetVelocity で設定します）。</para>
        /// </summary>
        public int SetOctaveAndVelocity(int nTrackNo, out string strErrorMsg)
        {
            strErrorMsg = string.Empty;
            // Returns 0 and leaves Octave and Velocity alone for the chord track.
            if (nTrackNo == Tracks.ChordTrackNo) return 0;
            // Only Octave commands inside this track count, not those in the header part.
            if (ScanCommand(OctaveCommand, MinimumOctave, MaximumOctave, nPart => nPart == nTrackNo, ref m_PlayParams.Octave, out strErrorMsg) < 0) return -1;
            return SetVelocity(nTrackNo, out strErrorMsg);
        }

        /// <summary>
        /// 入力位置より前のトラック内の最後のベロシティ命令の値を設定します。
        /// </summary>
        public int SetVelocity(int nTrackNo, out string strErrorMsg)
        {
            return ScanCommand(VelocityCommand, MinimumVelocity, MaximumVelocity, nPart => nPart == nTrackNo, ref m_PlayParams.Velocity, out strErrorMsg);
        }

        /// <summary>
        /// 入力位置より前のトラック内の最後の音色命令の音色（ない時はアコースティックピアノ）を MIDI 出力デバイスに設定します。
        /// </summary>
        public int SetToneNoEx(int nTrackNo, MidiPlay midiPlay, out string strErrorMsg)
        {
            // With no Tone command the tone is 1; the 1-based tone becomes a 0-based program
            // number for ProgramChange.
            int nTone = 1;
            if (ScanCommand(ToneCommand, MinimumTone, MaximumTone, nPart => nPart == nTrackNo, ref nTone, out strErrorMsg) < 0) return -1;
            if (midiPlay.ProgramChange(Tracks.GetChannel(nTrackNo), nTone - 1) < 0)
            {
                strErrorMsg = "音色を設定することができません。";
                return -1;
            }
            return 1;
        }

        /// <summary>
        /// テキストボックスで選択している単語を解析します。
        /// </summary>
        /// <param name="richTextBox">単語を選択しているテキストボックス</param>
        /// <param name="hWnd">再生時に選択メッセージを送るウィンドウ</param>
        /// <param name="nTrackNo">単語のあるトラックのトラック番号</param>
        /// <param name="nTranspose">移調する半音数</param>
        /// <param name="nRange">コードの音域（ルート音を置くオクターブの最低音のノート番号、ChordPlay2.Range）</param>
        /// <param name="currentPlayText">記述中の再生データ（なければ EmptyPlayText）。テキストの最後の再生データは、単語が尽きた時にここに残ります。</param>
        /// <param name="playText">この単語が続きでなかったため記述を終えた再生データ（なければ EmptyPlayText）。完結していない時は記述が不正です。</param>
        /// <param name="strErrorMsg">エラーメッセージ</param>
        /// <returns>正常終了時は 1、エラーの時は負値が返ります。</returns>
        public int AnalizePlayText(RichTextBox richTextBox, IntPtr hWnd, int nTrackNo, int nTranspose, int nRange, ref PlayText currentPlayText, out PlayText playText, out string strErrorMsg)
        {
            // Range stays in the shared params, so it also holds for later words.
            m_PlayParams.Range = nRange;
            // The selected text is the word, and its selection start is its position in the text.
            return Analize(m_PlayParams, richTextBox.SelectedText, richTextBox.SelectionStart, hWnd, nTrackNo, nTranspose, ref currentPlayText, out playText, out strErrorMsg);
        }

        /// <summary>
        /// 再生用のタイムベース（四分音符あたりのティック数）を取得します。
        /// </summary>
        public ushort TimeBase { get { return m_PlayParams.TimeBase; } }
        #endregion

        #region 解析
        /// <summary>
        /// 単語を解析します。記述中の再生データに続く単語はその再生データに加え、
        /// そうでない単語は記述中の再生データを渡してから新しい再生データを始めます。
        /// </summary>
        private int Analize(AnalysisParams analysisParams, string strWord, int nStart, IntPtr hWnd, int nTrackNo, int nTranspose, ref PlayText currentPlayText, out PlayText playText, out string strErrorMsg)
        {
            // Empty by default, so an early return hands no item over.
            playText = new EmptyPlayText();
            strErrorMsg = string.Empty;

            // The item being written stays in currentPlayText, also once complete, until a word
            // that does not continue it; then it is handed over in playText. So the last item of
            // the text is still in currentPlayText when the words run out. An incomplete item
            // handed over is the caller's error.
            if (!(currentPlayText is EmptyPlayText))
            {
                if (!currentPlayText.Completed)
                {
                    // Negative means the word broke the item, positive means the word was
                    // absorbed, and zero means it does not continue the item, which then ends.
                    int nAppend = currentPlayText.Append(strWord, nStart, out strErrorMsg);
                    if (nAppend < 0) return -1;
                    if (nAppend > 0) return 1;
                }
                // A NoteText is a wrapper, and the item inside it is what gets handed over.
                playText = (currentPlayText is NoteText) ? ((NoteText)currentPlayText).PlayText : currentPlayText;
                currentPlayText = new EmptyPlayText();
                if (!playText.Completed) return 1;
                // A Key, Octave or Velocity value takes effect only here, when its item is
                // finished and handed over, so it applies from the next word on.
                ApplyCommand(analysisParams, playText);
            }

            int nTrackCommandNo;
            // A track command word yields no item of its own.
            if (Tracks.IsTrackCommand(strWord, out nTrackCommandNo, out strErrorMsg) != 0) return 1;
            int nChannel = Tracks.GetChannel(nTrackNo);

            // Commands are tried before notes or chords, so they work in the chord track as well.
            if (IsWord(strWord, TempoCommand)) currentPlayText = new TempoPlayText(hWnd, nStart);
            else if (IsWord(strWord, ToneCommand)) currentPlayText = new TonePlayText(hWnd, nStart, nChannel);
            else if (IsWord(strWord, KeyCommand)) currentPlayText = new CommandPlayText(hWnd, nStart, KeyCommand, MinimumKey, MaximumKey);
            else if (IsWord(strWord, OctaveCommand)) currentPlayText = new CommandPlayText(hWnd, nStart, OctaveCommand, MinimumOctave, MaximumOctave);
            else if (IsWord(strWord, VelocityCommand)) currentPlayText = new CommandPlayText(hWnd, nStart, VelocityCommand, MinimumVelocity, MaximumVelocity);
            else if (IsWord(strWord, PedalOnCommand)) currentPlayText = new PedalPlayText(hWnd, nStart, strWord.Length, nChannel, true);
            else if (IsWord(strWord, PedalOffCommand)) currentPlayText = new PedalPlayText(hWnd, nStart, strWord.Length, nChannel, false);
            else if (nTrackNo == Tracks.ChordTrackNo)
            {
                // In the chord track, "NC" is a rest and any other word must be a chord name.
                if (strWord == NoChordWord)
                {
                    currentPlayText = new NoteText(new RestPlayText(hWnd, nStart, strWord.Length));
                }
                else
                {
                    PlayNoteOnText playNoteOnText;
                    if (CreateChordNoteOnText(analysisParams, strWord, nStart, hWnd, nChannel, nTranspose, out playNoteOnText, out strErrorMsg) < 0) return -1;
                    currentPlayText = new NoteText(playNoteOnText);
                }
            }
            else if (strWord == RestWord)
            {
                currentPlayText = new NoteText(new RestPlayText(hWnd, nStart, strWord.Length));
            }
            else
            {
                int nNoteNo;
                if (GetNoteNo(analysisParams, strWord, nTranspose, out nNoteNo, out strErrorMsg) < 0) return -1;
                // A note track word becomes a one-note chord at the current velocity.
                currentPlayText = new NoteText(new PlayNoteOnText(hWnd, nStart, strWord.Length, nChannel, new int[] { nNoteNo }, analysisParams.Velocity));
            }
            return 1;
        }

        /// <summary>
        /// 完結した調号、オクターブ、ベロシティ命令の値を解析パラメータに設定します。
        /// </summary>
        private static void ApplyCommand(AnalysisParams analysisParams, PlayText playText)
        {
            CommandPlayText commandPlayText = playText as CommandPlayText;
            // Items that are not CommandPlayText, and commands with other names, leave the params
            // unchanged.
            if (commandPlayText == null) return;
            if (commandPlayText.Name == KeyCommand) analysisParams.Key = commandPlayText.Value;
            else if (commandPlayText.Name == OctaveCommand) analysisParams.Octave = commandPlayText.Value;
            else if (commandPlayText.Name == VelocityCommand) analysisParams.Velocity = commandPlayText.Value;
        }

        /// <summary>
        /// 音名（C D E F G A B またはド レ ミ ファ ソ ラ シ）、臨時記号（# ♯ b ♭ ♮）、オクターブ番号からなる単語のノート番号を求めます。
        /// <para>臨時記号のない音には調号が付き、オクターブ番号を省くとオクターブ命令のオクターブになります。</para>
        /// </summary>
        private static int GetNoteNo(AnalysisParams analysisParams, string strWord, int nTranspose, out int nNoteNo, out string strErrorMsg)
        {
            nNoteNo = 0;
            strErrorMsg = string.Empty;
            int nName = -1;
            int nIndex = 0;
            // For each index the English name is tried before the Japanese one, and the first
            // match stops the loop; nIndex is set to the name's length ("ファ" is 2).
            for (int i = 0; i < NoteNames.Length; i++)
            {
                if (strWord.StartsWith(NoteNames[i], StringComparison.Ordinal)) nIndex = NoteNames[nName = i].Length;
                else if (strWord.StartsWith(JapaneseNoteNames[i], StringComparison.Ordinal)) nIndex = JapaneseNoteNames[nName = i].Length;
                if (nName >= 0) break;
            }
            if (nName < 0)
            {
                strErrorMsg = "音符、休符、またはコマンドとして認識できない単語です。";
                return -1;
            }

            int nAccidental = 0;
            // At most one accidental character is read; a lowercase "b" is a flat, while an
            // uppercase "B" is the note name.
            bool fAccidental = (nIndex < strWord.Length) && ("#♯b♭♮".IndexOf(strWord[nIndex]) >= 0);
            if (fAccidental)
            {
                // A natural sign (♮) leaves nAccidental at 0 but still blocks the key signature.
                if ((strWord[nIndex] == '#') || (strWord[nIndex] == '♯')) nAccidental = 1;
                else if ((strWord[nIndex] == 'b') || (strWord[nIndex] == '♭')) nAccidental = -1;
                nIndex++;
            }
            else
            {
                // Key 2 sharpens the first two in SharpOrder (F, C); Key -1 flattens B only, since
                // 7 - 1 - 6 = 0 < 1.
                int nOrder = Array.IndexOf(SharpOrder, nName);
                if (nOrder < analysisParams.Key) nAccidental = 1;
                else if (SharpOrder.Length - 1 - nOrder < -analysisParams.Key) nAccidental = -1;
            }

            int nOctave = analysisParams.Octave;
            // Any text after the name and accidental must be a whole signed integer, so "C4" is
            // octave 4 and "C#x" is an error.
            if ((nIndex < strWord.Length) && !int.TryParse(strWord.Substring(nIndex), NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out nOctave))
            {
                strErrorMsg = "音符のオクターブ番号が不正です。";
                return -1;
            }

            // With MiddleOctave 4 and Key 0, "E5" gives 60 + 12 + 4 = 76; with Key -1, "B3" gives
            // 60 - 12 + 11 - 1 = 58.
            nNoteNo = 60 + (nOctave - analysisParams.MiddleOctave) * 12 + NotePitches[nName] + nAccidental + nTranspose;
            // The range is checked after transposing, so a legal note can fail once it is moved.
            if ((nNoteNo < 0) || (nNoteNo > 127))
            {
                strErrorMsg = "音符が MIDI の音域（ノート番号 0 ～ 127）を超えています。";
                return -1;
            }
            return 1;
        }

        /// <summary>
        /// コード名のノートオン（構成音を同時に発音）を作成します。
        /// <para>ルート音を音域（Range のノート番号から１オクターブ）に置き、ほかの構成音をその上に重ね、
        /// オンコードのベース音はその下のオクターブに置きます。</para>
        /// </summary>
        private static int CreateChordNoteOnText(AnalysisParams analysisParams, string strWord, int nStart, IntPtr hWnd, int nChannel, int nTranspose, out PlayNoteOnText playNoteOnText, out string strErrorMsg)
        {
            playNoteOnText = null;
            strErrorMsg = string.Empty;
            Chord chord = new Chord(strWord);
            // A word that Chord does not parse as a chord is an error here, because commands were
            // already ruled out.
            if (!chord.IsChord)
            {
                strErrorMsg = "コード、またはコマンドとして認識できない単語です。";
                return -1;
            }

            // Voiced as ChordPlay2 plays a chord.
            int nRoot = ChordPlay2.GetRootNoteNo(analysisParams.Range, chord.Root + nTranspose);
            // An on-chord's bass is its bass note placed by the range and moved down an octave;
            // otherwise the bass is the root an octave down.
            int nBass = chord.IsBase ? ChordPlay2.GetRootNoteNo(analysisParams.Range, chord.Base + nTranspose) - 12 : nRoot - 12;
            int[] noteNos = ChordPlay2.GetNoteNos(analysisParams.Range, chord.Base + nTranspose, chord.IsBase, chord.Root + nTranspose, new int[] { chord.Second, chord.Third, chord.Fourth, chord.Fifth, chord.Sixth, chord.Seventh, chord.Ninth, chord.Eleventh, chord.Thirteenth });
            // The whole chord is rejected if any one tone falls outside 0–127.
            if (noteNos.Any(nNoteNo => (nNoteNo < 0) || (nNoteNo > 127)))
            {
                strErrorMsg = "コードが MIDI の音域（ノート番号 0 ～ 127）を超えています。";
                return -1;
            }

            playNoteOnText = new PlayNoteOnText(hWnd, nStart, strWord.Length, nChannel, noteNos, analysisParams.Velocity);
            // The accompaniment reads the chord tones by role, in AccompClassLibrary.ChordNoteType
            // order (Unknown, Root, Third, Fifth, Sixth, Seventh); -1 is a tone the chord lacks.
            int[] nIntervals = { -1, 0, chord.Third, chord.Fifth, chord.Sixth, chord.Seventh };
            playNoteOnText.ChordNoteNos = new int[nIntervals.Length];
            // Slot 0 is always -1 and the Root slot is always nRoot; the other slots get nRoot
            // plus the interval only when the interval is above 0. With nRoot 48, Third 4, Fifth
            // 7, Sixth 0 and Seventh 10 this gives {-1, 48, 52, 55, -1, 58}.
            for (int i = 0; i < nIntervals.Length; i++) playNoteOnText.ChordNoteNos[i] = ((i == (int)ChordNoteType.Root) || (nIntervals[i] > 0)) ? nRoot + nIntervals[i] : -1;
            playNoteOnText.BassNoteNo = nBass;
            return 1;
        }

        private static bool IsWord(string strWord, string strCommand)
        {
            // An ordinal, case-insensitive comparison of the whole word: "tempo" and "TEMPO" both
            // match.
            return string.Equals(strWord, strCommand, StringComparison.OrdinalIgnoreCase);
        }

        private static int GetMiddleOctave(MiddleC middleC)
        {
            // Converts the enum value to an octave number: a MiddleC value of 1 gives octave 4.
            return (int)middleC + 3;
        }
        #endregion

        #region 入力位置より前の命令
        /// <summary>
        /// テキストの先頭から入力位置の単語の前まで（fIncludeCaretWord が true の時は入力位置の単語の終わりまで）を取得します。
        /// </summary>
        private string GetTextBeforeCaret(bool fIncludeCaretWord)
        {
            string strText = m_ChordRichTextBox.Text;
            // SelectionStart is clamped so Substring stays within the text.
            int nIndex = Math.Min(m_ChordRichTextBox.SelectionStart, strText.Length);
            // true moves forward to the end of the caret word; false moves back to its start. For
            // "Key = 2" with the caret on "2", false returns "Key = ", which ScanCommand cannot
            // read as a full command.
            if (fIncludeCaretWord) while ((nIndex < strText.Length) && !Tracks.IsBlank(strText[nIndex])) nIndex++;
            else while ((nIndex > 0) && !Tracks.IsBlank(strText[nIndex - 1])) nIndex--;
            return strText.Substring(0, nIndex);
        }

        /// <summary>
        /// 入力位置より前の、対象トラック内の最後の「命令 = 数値」の値を取得します。
        /// </summary>
        /// <param name="strName">命令名</param>
        /// <param name="nMinimum">値の最小値</param>
        /// <param name="nMaximum">値の最大値</param>
        /// <param name="isTargetTrack">対象トラックかどうかを判定するメソッド</param>
        /// <param name="nValue">命令の値（命令がない時は変わりません）</param>
        /// <param name="strErrorMsg">エラーメッセージ</param>
        private int ScanCommand(string strName, int nMinimum, int nMaximum, Predicate<int> isTargetTrack, ref int nValue, out string strErrorMsg)
        {
            strErrorMsg = string.Empty;
            string strText = GetTextBeforeCaret(false);
            List<TextWord> words = Tracks.SplitWords(strText);
            // Words before the first track command belong to the header part.
            int nTrackNo = Tracks.HeaderTrackNo;
            for (int i = 0; i < words.Count; i++)
            {
                int nTrackCommandNo;
                // Every word is checked for a track command, and an invalid track number anywhere
                // before the caret stops the scan with -1 and a position.
                int nTrackCommand = Tracks.IsTrackCommand(words[i].Text, out nTrackCommandNo, out strErrorMsg);
                if (nTrackCommand < 0)
                {
                    strErrorMsg += Environment.NewLine + Tracks.CreatePositionMessage(strText, words[i].Start);
                    return -1;
                }
                if (nTrackCommand > 0) nTrackNo = nTrackCommandNo;
                // A command needs its name, then "=", then one more word; SplitWords always splits
                // "=" out, so "Key=2" also matches.
                if (!isTargetTrack(nTrackNo) || !IsWord(words[i].Text, strName) || (i + 2 >= words.Count) || (words[i + 1].Text != "=")) continue;

                int nCommandValue;
                // A value that is not a number is skipped without an error.
                if (!int.TryParse(words[i + 2].Text, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out nCommandValue)) continue;
                // An out-of-range value is an error reported at the value's position, not the
                // command's.
                if ((nCommandValue < nMinimum) || (nCommandValue > nMaximum))
                {
                    strErrorMsg = CommandPlayText.CreateRangeErrorMessage(strName, nMinimum, nMaximum) + Environment.NewLine + Tracks.CreatePositionMessage(strText, words[i + 2].Start);
                    return -1;
                }
                // Later matches overwrite earlier ones, so the last one before the caret wins.
                nValue = nCommandValue;
            }
            return 1;
        }
        #endregion
    }
}
