/*
 * Shows a two-octave on-screen keyboard that inserts note or rest text into a target child form
 * and briefly sounds the clicked note through the shared MIDI player. A mouse press is hit-tested
 * to a semitone offset, which is added to the left-edge octave block times 12. ScoreText turns
 * that note number into text, InsertText places the text, PlayNote starts the note and a timer
 * stops it. The octave spinner shows octave names in the current MiddleC numbering, while
 * OctaveBlock and SetOctaveRange convert between those names and note-number blocks. The length,
 * dotted and octave controls set a dirty flag that decides whether SaveConfig writes anything.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using ChildFormClassLibrary;
using DeltaTimeComboBoxClassLibrary;
using FormExClassLibrary;
using FormScoreInputClassLibrary;
using MiddleCComboBoxClassLibrary;
using MidiPlayExClassLibrary;
using UserExceptionClassLibrary;

namespace FormKeyBoardInputClassLibrary
{
    /// <summary>
    /// キーボード入力ウィンドウ。2 オクターブの鍵盤の鍵をクリックすると、その音の、選んだ長さの音符の
    /// テキストを対象の子フォームの入力位置に挿入し、一度鳴らします。閉じても破棄されずに非表示になり、
    /// 設定は設定ファイルに保存されます。
    /// </summary>
    public class FormKeyBoardInput : FormEx
    {
        private const int Octaves = 2;                                  //!< 鍵盤のオクターブ数
        private const int WhiteKeyWidth = 24;                           //!< 白鍵の幅
        private const int WhiteKeyHeight = 100;                         //!< 白鍵の高さ
        private const int BlackKeyWidth = 14;                           //!< 黒鍵の幅
        private const int BlackKeyHeight = 60;                          //!< 黒鍵の高さ
        /// <summary>
        /// Indexed by white-key position 0 to 6 within an octave; HitTest and the painter use it to
        /// map a white key to semitones, e.g. index 3 gives 5.
        /// </summary>
        private static readonly int[] WhiteKeyOffsets = { 0, 2, 4, 5, 7, 9, 11 };   //!< 白鍵の、オクターブの先頭からの半音数
        /// <summary>
        /// Each entry is the white key whose right edge a black key straddles; indexes 2 and 6
        /// (offsets 4 and 11) are absent because no black key follows those white keys.
        /// </summary>
        private static readonly int[] BlackKeyWhiteIndexes = { 0, 1, 3, 4, 5 };     //!< 黒鍵の左にある白鍵（オクターブ内の番号）

        private MidiPlayEx m_MidiPlayEx;                    //!< MidiPlayEx クラス（MainForm と共有）
        private ChildForm m_TargetChildForm;                //!< 対象の子フォーム
        /// <summary>
        /// Set by the control change handlers and cleared at the end of construction, after a
        /// successful load and after a successful save; SaveConfig writes nothing while it is
        /// false.
        /// </summary>
        private bool m_fChanged;                            //!< 意味のある変更を加えたかどうかのフラグ
        private TimeBase m_TimeBase;                        //!< 分解能
        private MiddleC m_MiddleC;                          //!< オクターブ番号の数え方
        /// <summary>
        /// PlayNote sets it only after NoteOn succeeds, and StopNote resets it to -1; the painter
        /// compares it against each key, so -1 highlights none.
        /// </summary>
        private int m_nSoundingNoteNo;                      //!< 鳴らしている音のノート番号（無ければ -1）
        private System.ComponentModel.IContainer components;
        private PictureBox m_KeyBoardPictureBox;
        private Label m_LabelLength;
        private ComboBox m_ComboBoxLength;
        private CheckBox m_CheckBoxDotted;
        private Label m_LabelOctave;
        private NumericUpDown m_NumericUpDownOctave;
        private Button m_RestButton;
        private Button m_CloseButton;
        private Timer m_NoteOffTimer;

        /// <summary>
        /// The octave range and the length items must exist before SelectedIndex is set to 2. The
        /// form starts with no target, so UpdateClientRect disables the keyboard and the rest
        /// button.
        /// </summary>
        public FormKeyBoardInput(ref MidiPlayEx midiPlayEx)
        {
            InitializeComponent();

            m_MidiPlayEx = midiPlayEx;
            m_TargetChildForm = null;
            m_TimeBase = TimeBase.TimeBase480;
            m_MiddleC = MiddleC.C4;
            m_nSoundingNoteNo = -1;
            // 鍵盤の左端は、ミドルC のオクターブ
            SetOctaveRange(5);
            UpdateLengthText();
            m_ComboBoxLength.SelectedIndex = 2;
            // Setting the index and the spinner value above fires the change handlers, so the flag
            // can only be cleared at this point.
            m_fChanged = false;
            UpdateCaption();
            UpdateClientRect();
        }

        /// <summary>
        /// 成功なら 1、エラーなら -1 を返します。
        /// </summary>
        public int LoadConfig(String strConfigFileName)
        {
            int iResult = 1;
            XmlTextReader reader = null;

            try
            {
                reader = new XmlTextReader(strConfigFileName);
                // With no resolver set, references to external resources in the file are not
                // resolved.
                reader.XmlResolver = null;
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        // 要素内の情報を取得
                        switch (reader.LocalName)
                        {
                            case "Length":
                                reader.MoveToAttribute(0);
                                m_ComboBoxLength.SelectedIndex = int.Parse(reader.Value);
                                break;
                            case "Dotted":
                                reader.MoveToAttribute(0);
                                m_CheckBoxDotted.Checked = bool.Parse(reader.Value);
                                break;
                            case "Octave":
                                reader.MoveToAttribute(0);
                                SetOctaveRange(int.Parse(reader.Value));
                                break;
                            default:
                                break;
                        }
                    }
                }
                // 読み込みで立ったフラグを戻す
                m_fChanged = false;
            }
            catch (Exception)
            {
                iResult = -1;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                    reader = null;
                }
            }
            return iResult;
        }

        /// <summary>
        /// 書き込めば 1、変更が無ければ 0、エラーなら -1 を返します。
        /// </summary>
        public int SaveConfig(String strConfigFileName)
        {
            int iResult = 1;
            XmlTextWriter writer = null;

            try
            {
                // 意味のある変更が加えられていないかどうかを判定
                if (!m_fChanged)
                {
                    throw new UserException(0);
                }

                writer = new XmlTextWriter(strConfigFileName, System.Text.Encoding.Unicode);
                writer.Formatting = Formatting.Indented;
                writer.Indentation = 4;

                // 要素の書込み
                writer.WriteStartDocument(true);
                writer.WriteStartElement("FormKeyBoardInputInfo");

                writer.WriteStartElement("Length");
                writer.WriteAttributeString("Value", m_ComboBoxLength.SelectedIndex.ToString());
                writer.WriteEndElement();

                writer.WriteStartElement("Dotted");
                writer.WriteAttributeString("Value", m_CheckBoxDotted.Checked.ToString());
                writer.WriteEndElement();

                // オクターブは、MiddleC に依らないノート番号のオクターブ（ノート番号 / 12）で保存する
                writer.WriteStartElement("Octave");
                writer.WriteAttributeString("Value", OctaveBlock.ToString());
                writer.WriteEndElement();

                writer.WriteEndElement();
                writer.WriteEndDocument();

                m_fChanged = false;
            }
            catch (UserException ue)
            {
                iResult = ue.Code;
            }
            catch (Exception)
            {
                iResult = -1;
            }
            finally
            {
                if (writer != null)
                {
                    writer.Close();
                    writer = null;
                }
            }
            return iResult;
        }

        /// <summary>
        /// 表示中なら、アクティブにするだけで、対象は変えません。strTarget が音符か休符のテキストなら、
        /// その長さを選び、音符ならそのオクターブを鍵盤の左端にします。
        /// </summary>
        public void Show(IWin32Window owner, ChildForm targetChildForm, String strTarget)
        {
            if (Visible)
            {
                Activate();
            }
            else
            {
                TargetChildForm = targetChildForm;
                base.Show(owner);
            }
            int nNoteNo;
            int nLength;
            if (ScoreText.TryParse(strTarget, m_MiddleC, out nNoteNo, out nLength))
            {
                SelectLength(nLength);
                if (nNoteNo >= 0)
                {
                    SetOctaveRange(nNoteNo / 12);
                }
            }
        }

        public ChildForm TargetChildForm
        {
            get
            {
                return m_TargetChildForm;
            }
            // Setting null disables input through UpdateClientRect, and that is what lets
            // InsertText assume a target exists.
            set
            {
                // 対象の子フォームを設定
                m_TargetChildForm = value;
                // キャプションを更新
                UpdateCaption();
                // クライアント領域を更新
                UpdateClientRect();
            }
        }

        /// <summary>
        /// 分解能。音符の長さ（ティック数）は、これから求めます。
        /// </summary>
        public TimeBase TimeBase
        {
            get { return m_TimeBase; }
            // Only the displayed tick counts change; the selected index is kept, so the same
            // length entry stays selected with its recomputed count.
            set
            {
                m_TimeBase = value;
                UpdateLengthText();
            }
        }

        /// <summary>
        /// オクターブ番号の数え方。鍵盤の音の高さは変えずに、表示するオクターブ番号が変わります。
        /// </summary>
        public MiddleC MiddleC
        {
            get { return m_MiddleC; }
            set
            {
                // OctaveBlock must be read before m_MiddleC changes, because it converts the
                // spinner value using the current numbering; reading it afterwards would shift the
                // keyboard's pitch.
                int nOctaveBlock = OctaveBlock;
                m_MiddleC = value;
                SetOctaveRange(nOctaveBlock);
            }
        }

        /// <summary>
        /// 鍵盤の左端のオクターブの先頭のノート番号 / 12。
        /// </summary>
        private int OctaveBlock
        {
            // Undoes SetOctaveRange's conversion by subtracting the name of block 0, which relies
            // on GetOctaveName adding a fixed offset for each numbering. The keyboard's lowest
            // note is this value times 12.
            get { return (int)m_NumericUpDownOctave.Value - ScoreText.GetOctaveName(0, m_MiddleC); }
        }

        /// <summary>
        /// オクターブの範囲を MiddleC の番号で設定し、nOctaveBlock のオクターブを左端にします。
        /// 鍵盤の右端がノート番号 127 を越えない範囲です。
        /// </summary>
        private void SetOctaveRange(int nOctaveBlock)
        {
            // The range is set before Value so the new value is checked against the current
            // numbering; a block outside 0 to 8 makes the Value assignment throw.
            m_NumericUpDownOctave.Minimum = ScoreText.GetOctaveName(0, m_MiddleC);
            // The largest left-edge block is 10 - 2 = 8, i.e. note 96, so the top key is 96 + 23 =
            // 119; block 9 would reach 131, past the MIDI maximum of 127.
            m_NumericUpDownOctave.Maximum = ScoreText.GetOctaveName(10 - Octaves, m_MiddleC);
            m_NumericUpDownOctave.Value = ScoreText.GetOctaveName(nOctaveBlock, m_MiddleC);
        }

        /// <summary>
        /// 長さ nLength（付点を含む）に当たる音符を選びます。当たる音符が無ければ何もしません。
        /// </summary>
        private void SelectLength(int nLength)
        {
            int nLengthIndex;
            bool fDotted;
            // FindLength decides both the list index and whether a dot is needed; when it fails,
            // the current choices stay as they are.
            if (ScoreText.FindLength(m_TimeBase, nLength, out nLengthIndex, out fDotted))
            {
                m_ComboBoxLength.SelectedIndex = nLengthIndex;
                m_CheckBoxDotted.Checked = fDotted;
            }
        }

        /// <summary>
        /// 長さの項目に、現在の分解能でのティック数を表示します。選択は変えません。
        /// </summary>
        private void UpdateLengthText()
        {
            int nSelectedIndex = m_ComboBoxLength.SelectedIndex;
            // Clearing the items drops the selection, so the index is saved first and reapplied
            // after refilling.
            m_ComboBoxLength.Items.Clear();
            for (int i = 0; i < ScoreText.LengthNames.Length; i++)
            {
                // Entries show the undotted tick count; the dotted checkbox is applied only when
                // note or rest text is generated.
                m_ComboBoxLength.Items.Add(String.Format("{0} ({1})", ScoreText.LengthNames[i], ScoreText.GetLength(m_TimeBase, i, false)));
            }
            m_ComboBoxLength.SelectedIndex = nSelectedIndex;
        }

        public void UpdateCaption()
        {
            Text = "キーボード入力" + (m_TargetChildForm != null ? " - " + m_TargetChildForm.Caption : String.Empty);
        }

        /// <summary>
        /// 対象が無ければ、鍵盤と休符のボタンを無効にします。
        /// </summary>
        public void UpdateClientRect()
        {
            bool fTarget = m_TargetChildForm != null;
            m_KeyBoardPictureBox.Enabled = fTarget;
            m_RestButton.Enabled = fTarget;
        }

        /// <summary>
        /// 鍵盤上の点の鍵の、左端のオクターブの先頭からの半音数。鍵の外なら -1。
        /// </summary>
        private static int HitTest(Point point)
        {
            // The keys cover 24 × 7 × 2 = 336 by 100 pixels; points outside return -1, including
            // the extra pixel column of the picture box.
            if (point.X < 0 || point.X >= WhiteKeyWidth * 7 * Octaves || point.Y < 0 || point.Y >= WhiteKeyHeight)
            {
                return -1;
            }
            // 黒鍵は白鍵の上にあるので、先に調べる
            if (point.Y < BlackKeyHeight)
            {
                for (int nOctave = 0; nOctave < Octaves; nOctave++)
                {
                    foreach (int nWhiteIndex in BlackKeyWhiteIndexes)
                    {
                        if (GetBlackKeyRectangle(nOctave * 7 + nWhiteIndex).Contains(point))
                        {
                            return nOctave * 12 + WhiteKeyOffsets[nWhiteIndex] + 1;
                        }
                    }
                }
            }
            // Below or between the black keys, the white key is x / 24; for (30, 80) that is key
            // 1, so 1 / 7 × 12 + WhiteKeyOffsets[1] = 2. Key 7 starts the second octave: 7 / 7 ×
            // 12 + 0 = 12.
            int nWhiteKey = point.X / WhiteKeyWidth;
            return nWhiteKey / 7 * 12 + WhiteKeyOffsets[nWhiteKey % 7];
        }

        /// <summary>
        /// nWhiteKey 番目の白鍵の右にある黒鍵の矩形。
        /// </summary>
        private static Rectangle GetBlackKeyRectangle(int nWhiteKey)
        {
            // Centered on the boundary between white keys nWhiteKey and nWhiteKey + 1; for key 0
            // the left edge is 24 - 7 = 17.
            return new Rectangle((nWhiteKey + 1) * WhiteKeyWidth - BlackKeyWidth / 2, 0, BlackKeyWidth, BlackKeyHeight);
        }

        /// <summary>
        /// 鍵盤を描きます。鳴っている鍵は色を付けます。
        /// </summary>
        private void KeyBoardPictureBox_Paint(object sender, PaintEventArgs e)
        {
            // Converts the sounding note to an offset from the left edge; with nothing sounding,
            // or with a note outside the shown octaves, no key offset matches, so every key is
            // drawn plain.
            int nSounding = m_nSoundingNoteNo - OctaveBlock * 12;
            for (int nWhiteKey = 0; nWhiteKey < 7 * Octaves; nWhiteKey++)
            {
                // The height is one less than the box so the bottom border stays visible; the box
                // is one pixel wider than 336 for the right border.
                Rectangle rectangle = new Rectangle(nWhiteKey * WhiteKeyWidth, 0, WhiteKeyWidth, WhiteKeyHeight - 1);
                bool fSounding = (nWhiteKey / 7 * 12 + WhiteKeyOffsets[nWhiteKey % 7] == nSounding);
                e.Graphics.FillRectangle(fSounding ? Brushes.LightSkyBlue : Brushes.White, rectangle);
                e.Graphics.DrawRectangle(Pens.Black, rectangle);
            }
            // Black keys are painted after all white keys so they cover the white keys' edges.
            for (int nOctave = 0; nOctave < Octaves; nOctave++)
            {
                foreach (int nWhiteIndex in BlackKeyWhiteIndexes)
                {
                    bool fSounding = (nOctave * 12 + WhiteKeyOffsets[nWhiteIndex] + 1 == nSounding);
                    e.Graphics.FillRectangle(fSounding ? Brushes.SteelBlue : Brushes.Black, GetBlackKeyRectangle(nOctave * 7 + nWhiteIndex));
                }
            }
        }

        /// <summary>
        /// テキストを対象の入力位置（選択範囲があれば、それと置き換え）に、前後の語と空白で区切って挿入します。
        /// </summary>
        private void InsertText(string strText)
        {
            // A space is added only on a side where the target reports no separation. The target
            // cannot be null here, because the keyboard and rest button are disabled without one.
            m_TargetChildForm.SelectedText = (!m_TargetChildForm.IsSplitBeforeSelectionStart ? " " : String.Empty)
                                             + strText
                                             + (!m_TargetChildForm.IsSplitAfterSelectionEnd ? " " : String.Empty);
        }

        /// <summary>
        /// 音を一度鳴らします。鳴っている音があれば止めます。MIDI 出力デバイスを開けなければ鳴らしません。
        /// </summary>
        private void PlayNote(int nNoteNo)
        {
            // Stopping first leaves at most one note sounding and restarts the 500 ms timer for
            // the new note. NoteOn uses channel 0 and velocity 100; only a success records the
            // note, so a failed open leaves -1 and starts no timer.
            StopNote();
            if (m_MidiPlayEx.OpenMidiPlay() >= 0 && m_MidiPlayEx.MidiPlay.NoteOn(0, nNoteNo, 100) >= 0)
            {
                m_nSoundingNoteNo = nNoteNo;
                m_NoteOffTimer.Start();
            }
            m_KeyBoardPictureBox.Invalidate();
        }

        private void StopNote()
        {
            // Stopping the timer first keeps a pending tick from cutting off a note started right
            // after; NoteOff is sent only when a note was recorded.
            m_NoteOffTimer.Stop();
            if (m_nSoundingNoteNo >= 0)
            {
                m_MidiPlayEx.MidiPlay.NoteOff(0, m_nSoundingNoteNo);
                m_nSoundingNoteNo = -1;
                m_KeyBoardPictureBox.Invalidate();
            }
        }

        /// <summary>
        /// Fires 500 ms after PlayNote; StopNote stops the timer, so the tick does not repeat.
        /// </summary>
        private void NoteOffTimer_Tick(object sender, EventArgs e)
        {
            StopNote();
        }

        private void KeyBoardPictureBox_MouseDown(object sender, MouseEventArgs e)
        {
            int nKey = HitTest(e.Location);
            if (nKey >= 0)
            {
                // Adds the left-edge block: with block 5 and key offset 1, the note number is 5 ×
                // 12 + 1 = 61. The text is inserted even if the note then fails to sound.
                int nNoteNo = OctaveBlock * 12 + nKey;
                InsertText(ScoreText.MakeNoteText(nNoteNo, ScoreText.GetLength(m_TimeBase, m_ComboBoxLength.SelectedIndex, m_CheckBoxDotted.Checked), m_MiddleC));
                PlayNote(nNoteNo);
            }
        }

        private void RestButton_Click(object sender, EventArgs e)
        {
            // Uses the same length and dot choice as notes but sends no sound.
            InsertText(ScoreText.MakeRestText(ScoreText.GetLength(m_TimeBase, m_ComboBoxLength.SelectedIndex, m_CheckBoxDotted.Checked)));
        }

        private void Setting_Changed(object sender, EventArgs e)
        {
            m_fChanged = true;
        }

        private void NumericUpDownOctave_ValueChanged(object sender, EventArgs e)
        {
            m_fChanged = true;
            // Repaints because the highlight of a sounding note depends on the left-edge block.
            m_KeyBoardPictureBox.Invalidate();
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            // Goes through FormClosing, which only hides the form for user closes; Escape also
            // reaches here because this button is the CancelButton.
            Close();
        }

        /// <summary>
        /// ユーザーが閉じたときは、閉じずに非表示にします。
        /// </summary>
        private void FormKeyBoardInput_FormClosing(object sender, FormClosingEventArgs e)
        {
            // 自身を非表示にする
            Hide();
            // Hiding happens for every close reason, but only a user close is canceled. The
            // instance and its settings therefore survive for the next Show, while other reasons,
            // such as an application exit, let the form close.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                // Closeメッセージと終了するボタンは無視
                e.Cancel = true;
            }
        }

        /// <summary>
        /// The container disposes the note-off timer, which was created inside it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The keyboard box is sized from the key constants plus one pixel, and the timer's 500 ms
        /// interval sets how long each clicked note sounds.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_KeyBoardPictureBox = new System.Windows.Forms.PictureBox();
            this.m_LabelLength = new System.Windows.Forms.Label();
            this.m_ComboBoxLength = new System.Windows.Forms.ComboBox();
            this.m_CheckBoxDotted = new System.Windows.Forms.CheckBox();
            this.m_LabelOctave = new System.Windows.Forms.Label();
            this.m_NumericUpDownOctave = new System.Windows.Forms.NumericUpDown();
            this.m_RestButton = new System.Windows.Forms.Button();
            this.m_CloseButton = new System.Windows.Forms.Button();
            this.m_NoteOffTimer = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.m_KeyBoardPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_NumericUpDownOctave)).BeginInit();
            this.SuspendLayout();
            // 
            // m_KeyBoardPictureBox
            // 
            this.m_KeyBoardPictureBox.Location = new System.Drawing.Point(12, 12);
            this.m_KeyBoardPictureBox.Name = "m_KeyBoardPictureBox";
            this.m_KeyBoardPictureBox.Size = new System.Drawing.Size(WhiteKeyWidth * 7 * Octaves + 1, WhiteKeyHeight);
            this.m_KeyBoardPictureBox.TabIndex = 0;
            this.m_KeyBoardPictureBox.TabStop = false;
            this.m_KeyBoardPictureBox.Paint += new System.Windows.Forms.PaintEventHandler(this.KeyBoardPictureBox_Paint);
            this.m_KeyBoardPictureBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.KeyBoardPictureBox_MouseDown);
            // 
            // m_LabelLength
            // 
            this.m_LabelLength.AutoSize = true;
            this.m_LabelLength.Location = new System.Drawing.Point(12, 124);
            this.m_LabelLength.Name = "m_LabelLength";
            this.m_LabelLength.TabIndex = 1;
            this.m_LabelLength.Text = "長さ(&L)：";
            // 
            // m_ComboBoxLength
            // 
            this.m_ComboBoxLength.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_ComboBoxLength.FormattingEnabled = true;
            this.m_ComboBoxLength.Location = new System.Drawing.Point(70, 120);
            this.m_ComboBoxLength.Name = "m_ComboBoxLength";
            this.m_ComboBoxLength.Size = new System.Drawing.Size(130, 20);
            this.m_ComboBoxLength.TabIndex = 2;
            this.m_ComboBoxLength.SelectedIndexChanged += new System.EventHandler(this.Setting_Changed);
            // 
            // m_CheckBoxDotted
            // 
            this.m_CheckBoxDotted.AutoSize = true;
            this.m_CheckBoxDotted.Location = new System.Drawing.Point(212, 122);
            this.m_CheckBoxDotted.Name = "m_CheckBoxDotted";
            this.m_CheckBoxDotted.TabIndex = 3;
            this.m_CheckBoxDotted.Text = "付点(&D)";
            this.m_CheckBoxDotted.UseVisualStyleBackColor = true;
            this.m_CheckBoxDotted.CheckedChanged += new System.EventHandler(this.Setting_Changed);
            // 
            // m_LabelOctave
            // 
            this.m_LabelOctave.AutoSize = true;
            this.m_LabelOctave.Location = new System.Drawing.Point(12, 152);
            this.m_LabelOctave.Name = "m_LabelOctave";
            this.m_LabelOctave.TabIndex = 4;
            this.m_LabelOctave.Text = "左端のオクターブ(&O)：";
            // 
            // m_NumericUpDownOctave
            // 
            this.m_NumericUpDownOctave.Location = new System.Drawing.Point(140, 148);
            this.m_NumericUpDownOctave.Name = "m_NumericUpDownOctave";
            this.m_NumericUpDownOctave.Size = new System.Drawing.Size(60, 19);
            this.m_NumericUpDownOctave.TabIndex = 5;
            this.m_NumericUpDownOctave.ValueChanged += new System.EventHandler(this.NumericUpDownOctave_ValueChanged);
            // 
            // m_RestButton
            // 
            this.m_RestButton.Location = new System.Drawing.Point(12, 180);
            this.m_RestButton.Name = "m_RestButton";
            this.m_RestButton.Size = new System.Drawing.Size(100, 22);
            this.m_RestButton.TabIndex = 6;
            this.m_RestButton.Text = "休符(&R)";
            this.m_RestButton.UseVisualStyleBackColor = true;
            this.m_RestButton.Click += new System.EventHandler(this.RestButton_Click);
            // 
            // m_CloseButton
            // 
            this.m_CloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_CloseButton.Location = new System.Drawing.Point(249, 180);
            this.m_CloseButton.Name = "m_CloseButton";
            this.m_CloseButton.Size = new System.Drawing.Size(100, 22);
            this.m_CloseButton.TabIndex = 7;
            this.m_CloseButton.Text = "閉じる";
            this.m_CloseButton.UseVisualStyleBackColor = true;
            this.m_CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // m_NoteOffTimer
            // 
            this.m_NoteOffTimer.Interval = 500;
            this.m_NoteOffTimer.Tick += new System.EventHandler(this.NoteOffTimer_Tick);
            // 
            // FormKeyBoardInput
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_CloseButton;
            this.ClientSize = new System.Drawing.Size(361, 212);
            this.Controls.Add(this.m_KeyBoardPictureBox);
            this.Controls.Add(this.m_LabelLength);
            this.Controls.Add(this.m_ComboBoxLength);
            this.Controls.Add(this.m_CheckBoxDotted);
            this.Controls.Add(this.m_LabelOctave);
            this.Controls.Add(this.m_NumericUpDownOctave);
            this.Controls.Add(this.m_RestButton);
            this.Controls.Add(this.m_CloseButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormKeyBoardInput";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "キーボード入力";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormKeyBoardInput_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.m_KeyBoardPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_NumericUpDownOctave)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
