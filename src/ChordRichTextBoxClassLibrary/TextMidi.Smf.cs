/*
 * Builds Standard MIDI Files from the text box's music text on a BackgroundWorker. CreateSmf
 * copies the text and settings into a CreateSmfWorkArgs and starts the worker. DoWork parses the
 * text into per-track PlayText lists with AnalizeText, then writes either one named file or, when
 * the name is empty, one temporary file for each accompaniment pattern, with the chord track
 * turned into accompaniment. CreateSmfData turns each track's items into tick-stamped SmfEvents,
 * sorts them and writes a format 1 file that starts with a conductor track. Progress lines and the
 * result go to the document form, which receives the list of created files or null.
 */
namespace ChordRichTextBoxClassLibrary
{
    using AccompClassLibrary;
    using FormExClassLibrary;
    using MiddleCComboBoxClassLibrary;
    using UserExceptionClassLibrary;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.Text;

    public partial class TextMidi
    {
        #region SMF 作成の引数
        /// <summary>
        /// SMF 作成ワーカーに渡す値です。
        /// </summary>
        private class CreateSmfWorkArgs
        {
            public string Title;  //楽曲のタイトル
            public string ArrangeStyle;  //アレンジスタイル名
            public string SmfName;  //SMF の絶対パス名（空文字列の時はアレンジの一時ファイル）
            public string Text;  //音楽テキスト
            public MusicalTime MusicalTime;  //アレンジの拍子
            public AccompChordItem AccompChordItem;  //アレンジスタイル
            public ushort TimeBase;  //タイムベース
            public MiddleC MiddleC;  //ドの表記法
            public int Transpose;  //移調する半音数
        }

        /// <summary>
        /// トラックごとの解析結果です。
        /// </summary>
        private class SmfTrack
        {
            public SmfTrack(int nTrackNo, int nOctave)
            {
                TrackNo = nTrackNo;
                Octave = nOctave;
            }

            public readonly int TrackNo;  //トラック番号
            public readonly List<PlayText> PlayTexts = new List<PlayText>();  //再生データ
            public int Octave;  //トラックのオクターブ
            public int Velocity = DefaultVelocity;  //トラックのベロシティ

            public string Name
            {
                // For example, track 3 is named "Track3".
                get { return (TrackNo == Tracks.ChordTrackNo) ? "ChordTrack" : (TrackNo == Tracks.HeaderTrackNo) ? "Header" : "Track" + TrackNo; }
            }
        }

        /// <summary>
        /// SMF のイベント（ティック位置順に並べて書き出します）です。
        /// </summary>
        private class SmfEvent
        {
            /// <summary>
            /// params lets callers list the status and data bytes one by one.
            /// </summary>
            public SmfEvent(int nTick, int nOrder, params byte[] byData)
            {
                Tick = nTick;
                Order = nOrder;
                Data = byData;
            }

            /// <summary>
            /// At the same tick, note offs are written first and the end of track last.
            /// </summary>
            public const int NoteOffOrder = 0, EventOrder = 1, EndOfTrackOrder = 2;  //同じ位置のイベントを書く順
            public readonly int Tick;  //ティック位置
            public readonly int Order;  //同じ位置のイベントを書く順
            public readonly byte[] Data;  //ステータスバイトからのデータ
        }
        #endregion

        #region フィールド変数
        private BackgroundWorker m_CreateSmfWorker;  //SMF 作成ワーカー
        /// <summary>
        /// Set on each CreateSmf call; the progress and completion handlers write through it.
        /// </summary>
        private FormEx m_FormEx;  //出力ウィンドウへ中継するドキュメントのフォーム
        private CreateSmfWorkArgs m_CreateSmfWorkArgs;  //作成中の SMF の引数
        #endregion

        #region SMF 作成
        /// <summary>
        /// SMF 作成ワーカーを初期化します。
        /// </summary>
        private void InitializeCreateSmfWorker(RunWorkerCompletedEventHandler createSmfWorkCompleted)
        {
            m_CreateSmfWorker = new BackgroundWorker();
            m_CreateSmfWorker.WorkerReportsProgress = true;
            // CreateSmfCancel depends on this; without it, CancelAsync throws.
            m_CreateSmfWorker.WorkerSupportsCancellation = true;
            m_CreateSmfWorker.DoWork += new DoWorkEventHandler(CreateSmfWork_DoWork);
            m_CreateSmfWorker.ProgressChanged += new ProgressChangedEventHandler(CreateSmfWork_ProgressChanged);
            // The caller's handler is added first, so it runs before CreateSmfWork_Completed.
            m_CreateSmfWorker.RunWorkerCompleted += createSmfWorkCompleted;
            m_CreateSmfWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(CreateSmfWork_Completed);
        }

        /// <summary>
        /// SMF の作成をバックグラウンドで開始します。
        /// <para>ファイル名を指定した時はその１ファイルを作成します。ファイル名が空文字列の時は、コードトラックを
        /// アレンジスタイルの伴奏パターンごとに伴奏にした一時ファイルを作成します。</para>
        /// <para>経過はドキュメントのフォームを通して出力ウィンドウに書き、終わると OnMdiChildCreateSmfWorkCompleted を呼びます。</para>
        /// </summary>
        /// <param name="strTitle">楽曲のタイトル</param>
        /// <param name="strSmfName">SMF の絶対パス名</param>
        /// <param name="musicalTime">アレンジの拍子</param>
        /// <param name="strArrangeStyle">アレンジスタイル名</param>
        /// <param name="accompChordItemCreator">アレンジスタイル</param>
        /// <param name="timeBase">タイムベース</param>
        /// <param name="middleC">ドの表記法</param>
        /// <param name="nTranspose">移調する半音数</param>
        /// <returns>作成を開始した時は 1、エラーの時は負値が返ります。</returns>
        public int CreateSmf(string strTitle, string strSmfName, MusicalTime musicalTime, string strArrangeStyle, AccompChordItem accompChordItemCreator, DeltaTimeComboBoxClassLibrary.TimeBase timeBase, MiddleC middleC, int nTranspose)
        {
            int nResult = 1;
            try
            {
                // The form is looked up on every start, so output goes to the form that holds the
                // control at that time.
                m_FormEx = (FormEx)m_ChordRichTextBox.FindForm();
                CreateSmfWorkArgs args = new CreateSmfWorkArgs();
                args.Title = strTitle;
                args.SmfName = strSmfName;
                // The text is read here on the calling thread, so the worker never touches the
                // control.
                args.Text = m_ChordRichTextBox.Text;
                args.MusicalTime = musicalTime;
                args.AccompChordItem = accompChordItemCreator;
                args.TimeBase = (ushort)timeBase;
                args.MiddleC = middleC;
                args.Transpose = nTranspose;
                args.ArrangeStyle = strArrangeStyle;

                m_FormEx.OnMdiChildClearOutputText(EventArgs.Empty);
                // Throws InvalidOperationException while a previous run is still busy; the catch
                // below turns that into -1 and an output line.
                m_CreateSmfWorker.RunWorkerAsync(args);
                // Set only once the worker has started: a refused second call leaves the running
                // work's title and style for its completion.
                m_CreateSmfWorkArgs = args;
            }
            catch (Exception e)
            {
                nResult = -1;
                m_FormEx.OnMdiChildAppendOutputTextLine(new OutputTextLineEventArgs("MIDI ファイルの作成を開始できません。" + e.Message));
            }
            return nResult;
        }

        /// <summary>
        /// SMF の作成を中止します（書きかけのファイルは残しません）。
        /// </summary>
        public void CreateSmfCancel()
        {
            // Only sets CancellationPending; DoWork checks it before each file, so a file already
            // being written is finished first and then deleted.
            m_CreateSmfWorker.CancelAsync();
        }

        /// <summary>
        /// SMF 作成ワーカーの処理です。
        /// </summary>
        private void CreateSmfWork_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = (BackgroundWorker)sender;
            CreateSmfWorkArgs args = (CreateSmfWorkArgs)e.Argument;
            List<string> smfNames = new List<string>();  //作成した SMF
            try
            {
                worker.ReportProgress(0, string.Format("\"{0}\" の MIDI ファイルを作成しています...", args.Title));

                AnalysisParams analysisParams = new AnalysisParams();
                analysisParams.TimeBase = args.TimeBase;
                analysisParams.MiddleOctave = GetMiddleOctave(args.MiddleC);
                List<SmfTrack> smfTracks;
                string strErrorMsg;
                // A parse error becomes an exception. The catch below deletes any files and
                // rethrows it, so the completion handler prints its message.
                if (AnalizeText(analysisParams, args.Text, args.Transpose, out smfTracks, out strErrorMsg) < 0) throw new UserException(-1, strErrorMsg);
                foreach (SmfTrack smfTrack in smfTracks)
                {
                    // Each track's line counts only its note ons.
                    worker.ReportProgress(10, string.Format("    {0} ： 音符 {1} 個", smfTrack.Name, smfTrack.PlayTexts.Count(playText => playText is PlayNoteOnText)));
                }

                if (args.SmfName.Length > 0)
                {
                    if (worker.CancellationPending) throw new OperationCanceledException();
                    // Pattern -1 keeps the chord track's chords as written.
                    File.WriteAllBytes(args.SmfName, CreateSmfData(args, smfTracks, -1));
                    smfNames.Add(args.SmfName);
                    worker.ReportProgress(100, "作成しました： " + args.SmfName);
                }
                else
                {
                    // Temporary mode needs a chord track to arrange, so it fails with -2 when
                    // there is none.
                    if (!smfTracks.Exists(smfTrack => smfTrack.TrackNo == Tracks.ChordTrackNo)) throw new UserException(-2, "アレンジするコードトラックがありません。");
                    for (int nPattern = 0; nPattern < args.AccompChordItem.PatternCount; nPattern++)
                    {
                        if (worker.CancellationPending) throw new OperationCanceledException();
                        byte[] bySmf = CreateSmfData(args, smfTracks, nPattern);
                        // A random name in the temp folder with a ".mid" extension.
                        string strTempSmfName = Path.Combine(Path.GetTempPath(), Path.ChangeExtension(Path.GetRandomFileName(), ".mid"));
                        File.WriteAllBytes(strTempSmfName, bySmf);
                        smfNames.Add(strTempSmfName);
                        // The percentage grows with each pattern; with 3 patterns it reports 33,
                        // 66 and 100.
                        worker.ReportProgress((nPattern + 1) * 100 / args.AccompChordItem.PatternCount, string.Format("{0} - {1} を作成しました： {2}", args.AccompChordItem.Name, args.AccompChordItem.GetPatternName(nPattern), strTempSmfName));
                    }
                }
                e.Result = new CreateSmfWorkResult(args.SmfName, smfNames.ToArray());
            }
            catch (OperationCanceledException)
            {
                DeleteFiles(smfNames);
                // Setting Cancel makes the completion see Cancelled, without an error.
                e.Cancel = true;
            }
            catch (Exception)
            {
                // Files already written are removed before the error is passed on, so a failed run
                // leaves no files.
                DeleteFiles(smfNames);
                throw;
            }
        }

        private static void DeleteFiles(List<string> fileNames)
        {
            foreach (string strFileName in fileNames) File.Delete(strFileName);
        }

        /// <summary>
        /// SMF 作成の経過を出力ウィンドウに書きます。
        /// </summary>
        private void CreateSmfWork_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            // UserState always carries the line of text passed to ReportProgress.
            m_FormEx.OnMdiChildAppendOutputTextLine(new OutputTextLineEventArgs((string)e.UserState));
        }

        /// <summary>
        /// SMF 作成ワーカー完了後、結果を出力ウィンドウに書き、ドキュメントのフォームへ完了を知らせます。
        /// <para>中止やエラーの時は、作成した SMF のリストは null です。</para>
        /// </summary>
        private void CreateSmfWork_Completed(object sender, RunWorkerCompletedEventArgs e)
        {
            string[] strSmfNames = null;
            // The checks run in this order because reading Result after a cancel or an error
            // throws.
            if (e.Cancelled) m_FormEx.OnMdiChildAppendOutputTextLine(new OutputTextLineEventArgs("MIDI ファイルの作成を中止しました。"));
            else if (e.Error != null) m_FormEx.OnMdiChildAppendOutputTextLine(new OutputTextLineEventArgs("MIDI ファイルを作成できません。" + Environment.NewLine + e.Error.Message));
            else strSmfNames = ((CreateSmfWorkResult)e.Result).SmfNames;
            m_FormEx.OnMdiChildAppendOutputNewLine(EventArgs.Empty);
            // Title and style come from the last run that started, with a null file list on a
            // cancel or error.
            m_FormEx.OnMdiChildCreateSmfWorkCompleted(new CreateSmfWorkCompletedEventArgs(strSmfNames, m_CreateSmfWorkArgs.Title, m_CreateSmfWorkArgs.ArrangeStyle));
        }
        #endregion

        #region テキストの解析
        /// <summary>
        /// テキスト全体をトラックごとの再生データに解析します。
        /// </summary>
        private int AnalizeText(AnalysisParams analysisParams, string strText, int nTranspose, out List<SmfTrack> smfTracks, out string strErrorMsg)
        {
            smfTracks = new List<SmfTrack>();
            // The text starts in the header track at the middle octave for the chosen notation.
            SmfTrack smfTrack = new SmfTrack(Tracks.HeaderTrackNo, analysisParams.MiddleOctave);
            smfTracks.Add(smfTrack);
            analysisParams.Octave = smfTrack.Octave;
            // Holds the item still being described; Analize replaces it and hands back the
            // finished item in playText.
            PlayText currentPlayText = new EmptyPlayText();
            foreach (TextWord word in Tracks.SplitWords(strText))
            {
                int nTrackNo;
                // A negative result is an invalid track command, and a positive one switches to
                // track nTrackNo.
                int nTrackCommand = Tracks.IsTrackCommand(word.Text, out nTrackNo, out strErrorMsg);
                PlayText playText;
                // The || stops before Analize when the track command is invalid, and both failures
                // get the position added.
                if ((nTrackCommand < 0) || (Analize(analysisParams, word.Text, word.Start, IntPtr.Zero, smfTrack.TrackNo, nTranspose, ref currentPlayText, out playText, out strErrorMsg) < 0))
                {
                    strErrorMsg += Environment.NewLine + Tracks.CreatePositionMessage(strText, word.Start);
                    return -1;
                }
                // The item finished by this word still belongs to the track in use before any
                // switch.
                if (AddPlayText(smfTrack, playText, strText, out strErrorMsg) < 0) return -1;
                if (nTrackCommand > 0)
                {
                    // Each track keeps its own octave and velocity, also when the text returns to it.
                    smfTrack.Octave = analysisParams.Octave;
                    smfTrack.Velocity = analysisParams.Velocity;
                    // Returning to a track reuses its SmfTrack, and a new track starts at the
                    // middle octave.
                    smfTrack = smfTracks.Find(track => track.TrackNo == nTrackNo);
                    if (smfTrack == null) smfTracks.Add(smfTrack = new SmfTrack(nTrackNo, analysisParams.MiddleOctave));
                    analysisParams.Octave = smfTrack.Octave;
                    analysisParams.Velocity = smfTrack.Velocity;
                }
            }
            // A note still waiting for its length is unwrapped, so the note itself is added, or
            // its missing-length message is reported.
            if (currentPlayText is NoteText) currentPlayText = ((NoteText)currentPlayText).PlayText;
            return AddPlayText(smfTrack, currentPlayText, strText, out strErrorMsg);
        }

        /// <summary>
        /// 記述を終えた再生データをトラックに加えます（完結していない時はエラーです）。
        /// </summary>
        private static int AddPlayText(SmfTrack smfTrack, PlayText playText, string strText, out string strErrorMsg)
        {
            strErrorMsg = string.Empty;
            // EmptyPlayText means nothing was being described and is skipped without error.
            if (playText is EmptyPlayText) return 1;
            if (!playText.Completed)
            {
                // The message names the missing part and the position of the item's first word.
                strErrorMsg = "コマンドの記述が不正です。" + playText.CreateErrorMessage() + Environment.NewLine + Tracks.CreatePositionMessage(strText, playText.SelectionStart);
                return -1;
            }
            smfTrack.PlayTexts.Add(playText);
            return 1;
        }
        #endregion

        #region SMF データ
        /// <summary>
        /// フォーマット１の SMF データを作成します。
        /// <para>コンダクタートラック（タイトル、拍子、調号、テンポ）と、イベントのあるテキストのトラックごとに１トラックです。</para>
        /// </summary>
        /// <param name="args">SMF 作成の引数</param>
        /// <param name="smfTracks">トラックごとの再生データ</param>
        /// <param name="nPattern">コードトラックを伴奏にする伴奏パターンの番号（負値の時はコードをそのまま鳴らします）</param>
        private static byte[] CreateSmfData(CreateSmfWorkArgs args, List<SmfTrack> smfTracks, int nPattern)
        {
            List<SmfEvent> conductorEvents = new List<SmfEvent>();
            // Meta event 0x03 (track name) carries the title as Shift JIS bytes.
            conductorEvents.Add(CreateMetaEvent(0, 0x03, Encoding.GetEncoding("shift_jis").GetBytes(args.Title)));
            // A time signature is written only when arranging: 3/4 for triple time and 4/4
            // otherwise. The denominator byte 2 stands for 2^2.
            if (nPattern >= 0) conductorEvents.Add(CreateMetaEvent(0, 0x58, (byte)(args.MusicalTime == MusicalTime.TripleTime ? 3 : 4), 2, 24, 8));
            // Every file starts at DefaultBpm; Tempo commands add further tempo events later.
            conductorEvents.Add(CreateTempoEvent(0, (uint)(60000000 / DefaultBpm)));

            List<List<SmfEvent>> tracks = new List<List<SmfEvent>>();
            tracks.Add(conductorEvents);
            foreach (SmfTrack smfTrack in smfTracks)
            {
                List<SmfEvent> events = new List<SmfEvent>();
                // Each track starts with its name, such as "ChordTrack".
                events.Add(CreateMetaEvent(0, 0x03, Encoding.ASCII.GetBytes(smfTrack.Name)));
                int nTick = 0;  //再生データの位置
                foreach (PlayText playText in smfTrack.PlayTexts)
                {
                    if (playText is PlayNoteOnText)
                    {
                        PlayNoteOnText playNoteOnText = (PlayNoteOnText)playText;
                        if ((nPattern >= 0) && (smfTrack.TrackNo == Tracks.ChordTrackNo))
                        {
                            List<int[]> accompNotes = new List<int[]>();
                            // The accompaniment fills the chord's step time from its tick. Each
                            // returned entry is {tick, gate time, note number}, as AddNoteEvents
                            // shows.
                            args.AccompChordItem.CreateAccompNotes(nPattern, args.MusicalTime, args.TimeBase, nTick, playNoteOnText.StepTime, playNoteOnText.ChordNoteNos, playNoteOnText.BassNoteNo, accompNotes);
                            foreach (int[] accompNote in accompNotes) AddNoteEvents(events, playNoteOnText.Channel, accompNote[2], playNoteOnText.Velocity, accompNote[0], accompNote[1]);
                        }
                        else
                        {
                            // The note's GateTime sets how long it sounds.
                            foreach (int nNoteNo in playNoteOnText.NoteNos) AddNoteEvents(events, playNoteOnText.Channel, nNoteNo, playNoteOnText.Velocity, nTick, playNoteOnText.GateTime);
                        }
                    }
                    else if (playText is TonePlayText)
                    {
                        // Program change on the item's channel; the Tone value is lowered by one
                        // as in Play.
                        events.Add(new SmfEvent(nTick, SmfEvent.EventOrder, (byte)(0xC0 | ((TonePlayText)playText).Channel), (byte)(((TonePlayText)playText).Value - 1)));
                    }
                    else if (playText is PedalPlayText)
                    {
                        events.Add(new SmfEvent(nTick, SmfEvent.EventOrder, (byte)(0xB0 | ((PedalPlayText)playText).Channel), PedalPlayText.DamperPedal, (byte)((PedalPlayText)playText).Value));
                    }
                    else if (playText is TempoPlayText)
                    {
                        // Tempo changes from any track go into the conductor track at that track's
                        // tick.
                        conductorEvents.Add(CreateTempoEvent(nTick, ((TempoPlayText)playText).Tempo));
                    }
                    else if ((playText is CommandPlayText) && (((CommandPlayText)playText).Name == KeyCommand))
                    {
                        // Key signature meta event: the cast through sbyte keeps negative values,
                        // so -2 becomes 0xFE; the second byte is 0.
                        conductorEvents.Add(CreateMetaEvent(nTick, 0x59, (byte)(sbyte)((CommandPlayText)playText).Value, 0));
                    }
                    // Every item, rests included, moves the track position on by its step time.
                    nTick += playText.StepTime;
                }
                // The end of the track is put after the last step, so a closing rest is kept.
                events.Add(new SmfEvent(nTick, SmfEvent.EndOfTrackOrder, 0xFF, 0x2F, 0x00));
                // Every track has a name and an end of track, so a track with only those two
                // events is left out of the file.
                if (events.Count > 2) tracks.Add(events);
            }

            // The conductor track ends at its own latest event.
            conductorEvents.Add(new SmfEvent(conductorEvents.Max(ev => ev.Tick), SmfEvent.EndOfTrackOrder, 0xFF, 0x2F, 0x00));

            MemoryStream stream = new MemoryStream();
            stream.Write(Encoding.ASCII.GetBytes("MThd"), 0, 4);
            // Header chunk: length 6, format 1, the track count, then the time base as ticks per
            // quarter note.
            WriteBigEndian(stream, 6, 4);
            WriteBigEndian(stream, 1, 2);
            WriteBigEndian(stream, tracks.Count, 2);
            WriteBigEndian(stream, args.TimeBase, 2);
            foreach (List<SmfEvent> events in tracks) WriteTrack(stream, events);
            return stream.ToArray();
        }

        private static void AddNoteEvents(List<SmfEvent> events, int nChannel, int nNoteNo, int nVelocity, int nTick, int nGateTime)
        {
            // A note on at the item's tick and a note off with velocity 0 after the gate time.
            // NoteOffOrder puts that off before a new note on at the same tick.
            events.Add(new SmfEvent(nTick, SmfEvent.EventOrder, (byte)(0x90 | nChannel), (byte)nNoteNo, (byte)nVelocity));
            events.Add(new SmfEvent(nTick + nGateTime, SmfEvent.NoteOffOrder, (byte)(0x80 | nChannel), (byte)nNoteNo, 0));
        }

        private static SmfEvent CreateTempoEvent(int nTick, uint dwTempo)
        {
            // The low 24 bits of the tempo, high byte first; 500,000 gives 07 A1 20.
            return CreateMetaEvent(nTick, 0x51, (byte)(dwTempo >> 16), (byte)(dwTempo >> 8), (byte)dwTempo);
        }

        /// <summary>
        /// Meta event layout: 0xFF, the type, the data length as a variable-length number, then the
        /// data.
        /// </summary>
        private static SmfEvent CreateMetaEvent(int nTick, byte byType, params byte[] byData)
        {
            List<byte> data = new List<byte>();
            data.Add(0xFF);
            data.Add(byType);
            data.AddRange(CreateVariableLength(byData.Length));
            data.AddRange(byData);
            return new SmfEvent(nTick, SmfEvent.EventOrder, data.ToArray());
        }

        /// <summary>
        /// トラックチャンク（"MTrk"、長さ、デルタタイム付きのイベント）を書きます。
        /// </summary>
        private static void WriteTrack(MemoryStream stream, List<SmfEvent> events)
        {
            // OrderBy is stable: at one tick, note offs come first, then the events in the order
            // they were added, and the end of the track last.
            List<byte> track = new List<byte>();
            int nTick = 0;
            foreach (SmfEvent smfEvent in events.OrderBy(ev => ev.Tick).ThenBy(ev => ev.Order))
            {
                // The delta time is the gap from the previous event in sorted order. The first
                // event is measured from tick 0.
                track.AddRange(CreateVariableLength(smfEvent.Tick - nTick));
                track.AddRange(smfEvent.Data);
                nTick = smfEvent.Tick;
            }
            stream.Write(Encoding.ASCII.GetBytes("MTrk"), 0, 4);
            // The chunk length counts only the event bytes that follow it.
            WriteBigEndian(stream, track.Count, 4);
            stream.Write(track.ToArray(), 0, track.Count);
        }

        private static void WriteBigEndian(MemoryStream stream, int nValue, int nBytes)
        {
            // Writes the high byte first; the value 6 in 4 bytes gives 00 00 00 06.
            for (int i = nBytes - 1; i >= 0; i--) stream.WriteByte((byte)(nValue >> (8 * i)));
        }

        /// <summary>
        /// 可変長数値（７ビットずつ、最後以外のバイトは最上位ビットが 1）を作成します。
        /// </summary>
        private static byte[] CreateVariableLength(int nValue)
        {
            List<byte> bytes = new List<byte>();
            // The last byte has its top bit clear, and earlier bytes are put in front with it set.
            // For example, 200 gives 0x81 0x48 and 0 gives 0x00.
            bytes.Insert(0, (byte)(nValue & 0x7F));
            while ((nValue >>= 7) > 0) bytes.Insert(0, (byte)((nValue & 0x7F) | 0x80));
            return bytes.ToArray();
        }
        #endregion
    }
}
