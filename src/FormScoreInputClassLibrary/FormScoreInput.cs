/*
 * Lets the user choose a note length (optionally dotted) and an octave. A pitch button click
 * builds the note text through ScoreText, writes it into the target child form's selection with
 * space separators, and sounds the note once through the shared MidiPlayEx until the 500 ms timer
 * stops it. The rest button inserts a rest text of the same length without sound. Every setting
 * control raises m_fChanged; SaveConfig writes only when it is set, and LoadConfig clears it after
 * reading. The octave is kept as a note-number block (note number / 12), so changing MiddleC only
 * changes the displayed number.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using ChildFormClassLibrary;
using DeltaTimeComboBoxClassLibrary;
using FormExClassLibrary;
using MiddleCComboBoxClassLibrary;
using MidiPlayExClassLibrary;
using UserExceptionClassLibrary;

namespace FormScoreInputClassLibrary
{
    /// <summary>
    /// 楽譜入力ウィンドウ。音符の長さ（または休符）と音の高さを選ぶと、その音符のテキストを
    /// 対象の子フォームの入力位置に挿入し、一度鳴らします。閉じても破棄されずに非表示になり、
    /// 設定は設定ファイルに保存されます。
    /// </summary>
    public class FormScoreInput : FormEx
    {
        /// <summary>
        /// 音の高さのボタンの、オクターブの先頭からの半音数（ド レ ミ ファ ソ ラ シ）。
        /// </summary>
        private static readonly int[] PitchOffsets = { 0, 2, 4, 5, 7, 9, 11 };

        /// <summary>
        /// 音の高さのボタンの表示。
        /// </summary>
        private static readonly string[] PitchNames = { "ド", "レ", "ミ", "ファ", "ソ", "ラ", "シ" };

        /// <summary>
        /// PlayNote opens the device through this object for each note, and StopNote sends NoteOff
        /// through its MidiPlay.
        /// </summary>
        private MidiPlayEx m_MidiPlayEx;                    //!< MidiPlayEx クラス（MainForm と共有）
        private ChildForm m_TargetChildForm;                //!< 対象の子フォーム
        private bool m_fChanged;                            //!< 意味のある変更を加えたかどうかのフラグ
        private TimeBase m_TimeBase;                        //!< 分解能
        private MiddleC m_MiddleC;                          //!< オクターブ番号の数え方
        /// <summary>
        /// StopNote checks for -1, so only one NoteOff is sent for each successful NoteOn.
        /// </summary>
        private int m_nSoundingNoteNo;                      //!< 鳴らしている音のノート番号（無ければ -1）
        private System.ComponentModel.IContainer components;
        private GroupBox m_GroupBoxLength;
        private RadioButton[] m_aRadioButtonLength;
        private CheckBox m_CheckBoxDotted;
        private GroupBox m_GroupBoxPitch;
        private Button[] m_aPitchButton;
        private CheckBox m_CheckBoxSharp;
        private Label m_LabelOctave;
        private NumericUpDown m_NumericUpDownOctave;
        private Button m_RestButton;
        private Button m_CloseButton;
        private Timer m_NoteOffTimer;

        public FormScoreInput(ref MidiPlayEx midiPlayEx)
        {
            InitializeComponent();

            m_MidiPlayEx = midiPlayEx;
            m_TargetChildForm = null;
            // SetOctaveRange and UpdateLengthText below read these defaults, so they must be set
            // first.
            m_TimeBase = TimeBase.TimeBase480;
            m_MiddleC = MiddleC.C4;
            m_nSoundingNoteNo = -1;
            // オクターブの初期値は、ミドルC のオクターブ
            SetOctaveRange(5);
            UpdateLengthText();
            // SetOctaveRange above raises ValueChanged and so Setting_Changed, so the flag is
            // cleared only after all setup is done.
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
                // With no resolver, no external DTD or entity is fetched while reading.
                reader.XmlResolver = null;
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        // 要素内の情報を取得
                        switch (reader.LocalName)
                        {
                            // Each element's value is read from its first attribute, which
                            // SaveConfig writes as Value; the attribute name is not checked.
                            case "Length":
                                reader.MoveToAttribute(0);
                                // An index outside the radio buttons throws, and the whole load
                                // returns -1; settings read before that point stay applied.
                                m_aRadioButtonLength[int.Parse(reader.Value)].Checked = true;
                                break;
                            case "Dotted":
                                reader.MoveToAttribute(0);
                                m_CheckBoxDotted.Checked = bool.Parse(reader.Value);
                                break;
                            case "Sharp":
                                reader.MoveToAttribute(0);
                                m_CheckBoxSharp.Checked = bool.Parse(reader.Value);
                                break;
                            case "Octave":
                                reader.MoveToAttribute(0);
                                // The saved block is converted to the displayed number under the
                                // current MiddleC; a block outside 0 to 10 is outside the
                                // NumericUpDown range and throws.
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
                    // Code 0 is turned into the "no change" result by the UserException catch, so
                    // no file is created or overwritten.
                    throw new UserException(0);
                }

                // The file is written as UTF-16 and replaces any existing file.
                writer = new XmlTextWriter(strConfigFileName, System.Text.Encoding.Unicode);
                writer.Formatting = Formatting.Indented;
                writer.Indentation = 4;

                // 要素の書込み
                writer.WriteStartDocument(true);
                writer.WriteStartElement("FormScoreInputInfo");

                writer.WriteStartElement("Length");
                writer.WriteAttributeString("Value", LengthIndex.ToString());
                writer.WriteEndElement();

                writer.WriteStartElement("Dotted");
                writer.WriteAttributeString("Value", m_CheckBoxDotted.Checked.ToString());
                writer.WriteEndElement();

                writer.WriteStartElement("Sharp");
                writer.WriteAttributeString("Value", m_CheckBoxSharp.Checked.ToString());
                writer.WriteEndElement();

                // オクターブは、MiddleC に依らないノート番号のオクターブ（ノート番号 / 12）で保存する
                writer.WriteStartElement("Octave");
                // For example, an octave covering note numbers 60 to 71 is saved as 5 under every
                // MiddleC.
                writer.WriteAttributeString("Value", OctaveBlock.ToString());
                writer.WriteEndElement();

                writer.WriteEndElement();
                writer.WriteEndDocument();

                // The flag is cleared only after the whole document is written; if writing fails
                // it stays set, so a later save tries again.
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
        /// その長さとオクターブを選びます（音符を選択して開くと、その音符を書き換えられます）。
        /// </summary>
        public void Show(IWin32Window owner, ChildForm targetChildForm, String strTarget)
        {
            // When the window is already visible, the earlier target is kept, so text goes there
            // even when strTarget comes from another child form.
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
            // Only parsable note or rest text changes the selection; any other text leaves it as
            // it is. A rest gives note number -1, so only its length is applied.
            if (ScoreText.TryParse(strTarget, m_MiddleC, out nNoteNo, out nLength))
            {
                // A length that matches no plain or dotted length under the current TimeBase
                // changes nothing.
                SelectLength(nLength);
                if (nNoteNo >= 0)
                {
                    // For example, note number 64 gives block 5, the octave that starts at note
                    // number 60.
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
            set
            {
                m_TimeBase = value;
                // Only the labels change; the checked index stays, so the next inserted length
                // follows the new TimeBase.
                UpdateLengthText();
            }
        }

        /// <summary>
        /// オクターブ番号の数え方。音の高さは変えずに、表示するオクターブ番号が変わります。
        /// </summary>
        public MiddleC MiddleC
        {
            get { return m_MiddleC; }
            set
            {
                // The block is read under the old MiddleC before the switch; otherwise the same
                // displayed number would be read under the new counting and the pitch would shift.
                int nOctaveBlock = OctaveBlock;
                m_MiddleC = value;
                SetOctaveRange(nOctaveBlock);
            }
        }

        /// <summary>
        /// 選択中の長さのインデックス（ScoreText.LengthNames）。
        /// </summary>
        private int LengthIndex
        {
            // Returns -1 when no radio button is checked.
            get { return Array.FindIndex(m_aRadioButtonLength, radioButton => radioButton.Checked); }
        }

        /// <summary>
        /// 選択中のオクターブの先頭のノート番号 / 12。
        /// </summary>
        private int OctaveBlock
        {
            // Subtracting the number shown for block 0 inverts GetOctaveName, which is linear:
            // GetOctaveName(b) minus GetOctaveName(0) equals b.
            get { return (int)m_NumericUpDownOctave.Value - ScoreText.GetOctaveName(0, m_MiddleC); }
        }

        /// <summary>
        /// オクターブの範囲を MiddleC の番号で設定し、nOctaveBlock のオクターブを選びます。
        /// </summary>
        private void SetOctaveRange(int nOctaveBlock)
        {
            // Blocks 0 to 10 cover note numbers 0 to 131; PitchButton_Click clamps the top to 127.
            // The range is set before Value so that the value is checked against this MiddleC's
            // range.
            m_NumericUpDownOctave.Minimum = ScoreText.GetOctaveName(0, m_MiddleC);
            m_NumericUpDownOctave.Maximum = ScoreText.GetOctaveName(10, m_MiddleC);
            m_NumericUpDownOctave.Value = ScoreText.GetOctaveName(nOctaveBlock, m_MiddleC);
        }

        /// <summary>
        /// 長さ nLength（付点を含む）に当たる音符を選びます。当たる音符が無ければ何もしません。
        /// </summary>
        private void SelectLength(int nLength)
        {
            int nLengthIndex;
            bool fDotted;
            if (ScoreText.FindLength(m_TimeBase, nLength, out nLengthIndex, out fDotted))
            {
                m_aRadioButtonLength[nLengthIndex].Checked = true;
                m_CheckBoxDotted.Checked = fDotted;
            }
        }

        /// <summary>
        /// 長さのラジオボタンに、現在の分解能でのティック数を表示します。
        /// </summary>
        private void UpdateLengthText()
        {
            for (int i = 0; i < m_aRadioButtonLength.Length; i++)
            {
                // Index i shows the TimeBase value times 4, shifted right by i, so index 2 shows
                // the TimeBase value itself and index 5 shows an eighth of it.
                m_aRadioButtonLength[i].Text = String.Format("{0} ({1})", ScoreText.LengthNames[i], ScoreText.GetLength(m_TimeBase, i, false));
            }
        }

        public void UpdateCaption()
        {
            Text = "楽譜入力" + (m_TargetChildForm != null ? " - " + m_TargetChildForm.Caption : String.Empty);
        }

        /// <summary>
        /// 対象が無ければ、音の高さと休符のボタンを無効にします。
        /// </summary>
        public void UpdateClientRect()
        {
            // Length and close stay usable without a target; pitch and rest write into
            // m_TargetChildForm, so they are disabled while it is null.
            bool fTarget = m_TargetChildForm != null;
            m_GroupBoxPitch.Enabled = fTarget;
            m_RestButton.Enabled = fTarget;
        }

        /// <summary>
        /// テキストを対象の入力位置（選択範囲があれば、それと置き換え）に、前後の語と空白で区切って挿入します。
        /// </summary>
        private void InsertText(string strText)
        {
            // A space is added before the text only when the child form reports no split before
            // the selection start, and after it only when there is none after the selection end,
            // so the token stays apart from neighbouring words.
            m_TargetChildForm.SelectedText = (!m_TargetChildForm.IsSplitBeforeSelectionStart ? " " : String.Empty)
                                             + strText
                                             + (!m_TargetChildForm.IsSplitAfterSelectionEnd ? " " : String.Empty);
        }

        /// <summary>
        /// 音を一度鳴らします。鳴っている音があれば止めます。MIDI 出力デバイスを開けなければ鳴らしません。
        /// </summary>
        private void PlayNote(int nNoteNo)
        {
            // A second quick click cuts off the earlier note instead of leaving it sounding.
            StopNote();
            // The note is sent on channel 0 with velocity 100. The note and timer are recorded
            // only when both opening and NoteOn succeed, so StopNote sends no NoteOff for a note
            // that never started.
            if (m_MidiPlayEx.OpenMidiPlay() >= 0 && m_MidiPlayEx.MidiPlay.NoteOn(0, nNoteNo, 100) >= 0)
            {
                m_nSoundingNoteNo = nNoteNo;
                m_NoteOffTimer.Start();
            }
        }

        private void StopNote()
        {
            // Stopping the timer here makes the 500 ms count start again when PlayNote restarts
            // it.
            m_NoteOffTimer.Stop();
            if (m_nSoundingNoteNo >= 0)
            {
                m_MidiPlayEx.MidiPlay.NoteOff(0, m_nSoundingNoteNo);
                m_nSoundingNoteNo = -1;
            }
        }

        private void NoteOffTimer_Tick(object sender, EventArgs e)
        {
            StopNote();
        }

        private void PitchButton_Click(object sender, EventArgs e)
        {
            // The offset comes from the index of the clicked button, plus one semitone when sharp
            // is checked. For example, block 5, ミ (offset 4) and sharp give 60 + 4 + 1 = 65. The
            // result is clamped because block 10 reaches 131.
            int nNoteNo = Math.Min(127, OctaveBlock * 12 + PitchOffsets[Array.IndexOf(m_aPitchButton, sender)] + (m_CheckBoxSharp.Checked ? 1 : 0));
            // The text is inserted before the note is played, so it is inserted even when the MIDI
            // device cannot be opened.
            InsertText(ScoreText.MakeNoteText(nNoteNo, ScoreText.GetLength(m_TimeBase, LengthIndex, m_CheckBoxDotted.Checked), m_MiddleC));
            PlayNote(nNoteNo);
        }

        private void RestButton_Click(object sender, EventArgs e)
        {
            InsertText(ScoreText.MakeRestText(ScoreText.GetLength(m_TimeBase, LengthIndex, m_CheckBoxDotted.Checked)));
        }

        private void Setting_Changed(object sender, EventArgs e)
        {
            m_fChanged = true;
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// ユーザーが閉じたときは、閉じずに非表示にします。
        /// </summary>
        private void FormScoreInput_FormClosing(object sender, FormClosingEventArgs e)
        {
            // 自身を非表示にする
            Hide();
            // The window is hidden for any close reason, but only a user close is cancelled, so
            // closing the owner or the application still closes the form.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                // Closeメッセージと終了するボタンは無視
                e.Cancel = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The length radio buttons and pitch buttons are built in loops from ScoreText.LengthNames
        /// and PitchOffsets, so the array sizes follow those tables. The radio buttons sit three
        /// per row, and index 2 starts checked.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_GroupBoxLength = new System.Windows.Forms.GroupBox();
            this.m_aRadioButtonLength = new System.Windows.Forms.RadioButton[ScoreText.LengthNames.Length];
            this.m_CheckBoxDotted = new System.Windows.Forms.CheckBox();
            this.m_GroupBoxPitch = new System.Windows.Forms.GroupBox();
            this.m_aPitchButton = new System.Windows.Forms.Button[PitchOffsets.Length];
            this.m_CheckBoxSharp = new System.Windows.Forms.CheckBox();
            this.m_LabelOctave = new System.Windows.Forms.Label();
            this.m_NumericUpDownOctave = new System.Windows.Forms.NumericUpDown();
            this.m_RestButton = new System.Windows.Forms.Button();
            this.m_CloseButton = new System.Windows.Forms.Button();
            this.m_NoteOffTimer = new System.Windows.Forms.Timer(this.components);
            this.m_GroupBoxLength.SuspendLayout();
            this.m_GroupBoxPitch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_NumericUpDownOctave)).BeginInit();
            this.SuspendLayout();
            // 
            // m_aRadioButtonLength
            // 
            for (int i = 0; i < this.m_aRadioButtonLength.Length; i++)
            {
                this.m_aRadioButtonLength[i] = new System.Windows.Forms.RadioButton();
                this.m_aRadioButtonLength[i].AutoSize = true;
                this.m_aRadioButtonLength[i].Location = new System.Drawing.Point(12 + (i % 3) * 120, 20 + (i / 3) * 22);
                this.m_aRadioButtonLength[i].Name = "m_RadioButtonLength" + i;
                this.m_aRadioButtonLength[i].TabIndex = i;
                this.m_aRadioButtonLength[i].UseVisualStyleBackColor = true;
                this.m_aRadioButtonLength[i].CheckedChanged += new System.EventHandler(this.Setting_Changed);
                this.m_GroupBoxLength.Controls.Add(this.m_aRadioButtonLength[i]);
            }
            this.m_aRadioButtonLength[2].Checked = true;
            // 
            // m_CheckBoxDotted
            // 
            this.m_CheckBoxDotted.AutoSize = true;
            this.m_CheckBoxDotted.Location = new System.Drawing.Point(12, 66);
            this.m_CheckBoxDotted.Name = "m_CheckBoxDotted";
            this.m_CheckBoxDotted.TabIndex = 6;
            this.m_CheckBoxDotted.Text = "付点(&D)";
            this.m_CheckBoxDotted.UseVisualStyleBackColor = true;
            this.m_CheckBoxDotted.CheckedChanged += new System.EventHandler(this.Setting_Changed);
            // 
            // m_GroupBoxLength
            // 
            this.m_GroupBoxLength.Controls.Add(this.m_CheckBoxDotted);
            this.m_GroupBoxLength.Location = new System.Drawing.Point(12, 10);
            this.m_GroupBoxLength.Name = "m_GroupBoxLength";
            this.m_GroupBoxLength.Size = new System.Drawing.Size(380, 92);
            this.m_GroupBoxLength.TabIndex = 0;
            this.m_GroupBoxLength.TabStop = false;
            this.m_GroupBoxLength.Text = "音符の長さ";
            // 
            // m_aPitchButton
            // 
            for (int i = 0; i < this.m_aPitchButton.Length; i++)
            {
                this.m_aPitchButton[i] = new System.Windows.Forms.Button();
                this.m_aPitchButton[i].Location = new System.Drawing.Point(12 + i * 50, 20);
                this.m_aPitchButton[i].Name = "m_PitchButton" + i;
                this.m_aPitchButton[i].Size = new System.Drawing.Size(46, 30);
                this.m_aPitchButton[i].TabIndex = i;
                this.m_aPitchButton[i].Text = PitchNames[i];
                this.m_aPitchButton[i].UseVisualStyleBackColor = true;
                this.m_aPitchButton[i].Click += new System.EventHandler(this.PitchButton_Click);
                this.m_GroupBoxPitch.Controls.Add(this.m_aPitchButton[i]);
            }
            // 
            // m_CheckBoxSharp
            // 
            this.m_CheckBoxSharp.AutoSize = true;
            this.m_CheckBoxSharp.Location = new System.Drawing.Point(12, 60);
            this.m_CheckBoxSharp.Name = "m_CheckBoxSharp";
            this.m_CheckBoxSharp.TabIndex = 7;
            this.m_CheckBoxSharp.Text = "半音上げる(&S)";
            this.m_CheckBoxSharp.UseVisualStyleBackColor = true;
            this.m_CheckBoxSharp.CheckedChanged += new System.EventHandler(this.Setting_Changed);
            // 
            // m_LabelOctave
            // 
            this.m_LabelOctave.AutoSize = true;
            this.m_LabelOctave.Location = new System.Drawing.Point(200, 62);
            this.m_LabelOctave.Name = "m_LabelOctave";
            this.m_LabelOctave.TabIndex = 8;
            this.m_LabelOctave.Text = "オクターブ(&O)：";
            // 
            // m_NumericUpDownOctave
            // 
            this.m_NumericUpDownOctave.Location = new System.Drawing.Point(290, 58);
            this.m_NumericUpDownOctave.Name = "m_NumericUpDownOctave";
            this.m_NumericUpDownOctave.Size = new System.Drawing.Size(60, 19);
            this.m_NumericUpDownOctave.TabIndex = 9;
            this.m_NumericUpDownOctave.ValueChanged += new System.EventHandler(this.Setting_Changed);
            // 
            // m_GroupBoxPitch
            // 
            this.m_GroupBoxPitch.Controls.Add(this.m_CheckBoxSharp);
            this.m_GroupBoxPitch.Controls.Add(this.m_LabelOctave);
            this.m_GroupBoxPitch.Controls.Add(this.m_NumericUpDownOctave);
            this.m_GroupBoxPitch.Location = new System.Drawing.Point(12, 108);
            this.m_GroupBoxPitch.Name = "m_GroupBoxPitch";
            this.m_GroupBoxPitch.Size = new System.Drawing.Size(380, 88);
            this.m_GroupBoxPitch.TabIndex = 1;
            this.m_GroupBoxPitch.TabStop = false;
            this.m_GroupBoxPitch.Text = "音の高さ（クリックで挿入）";
            // 
            // m_RestButton
            // 
            this.m_RestButton.Location = new System.Drawing.Point(12, 206);
            this.m_RestButton.Name = "m_RestButton";
            this.m_RestButton.Size = new System.Drawing.Size(100, 22);
            this.m_RestButton.TabIndex = 2;
            this.m_RestButton.Text = "休符(&R)";
            this.m_RestButton.UseVisualStyleBackColor = true;
            this.m_RestButton.Click += new System.EventHandler(this.RestButton_Click);
            // 
            // m_CloseButton
            // 
            this.m_CloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_CloseButton.Location = new System.Drawing.Point(292, 206);
            this.m_CloseButton.Name = "m_CloseButton";
            this.m_CloseButton.Size = new System.Drawing.Size(100, 22);
            this.m_CloseButton.TabIndex = 3;
            this.m_CloseButton.Text = "閉じる";
            this.m_CloseButton.UseVisualStyleBackColor = true;
            this.m_CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // m_NoteOffTimer
            // 
            this.m_NoteOffTimer.Interval = 500;
            this.m_NoteOffTimer.Tick += new System.EventHandler(this.NoteOffTimer_Tick);
            // 
            // FormScoreInput
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_CloseButton;
            this.ClientSize = new System.Drawing.Size(404, 238);
            this.Controls.Add(this.m_GroupBoxLength);
            this.Controls.Add(this.m_GroupBoxPitch);
            this.Controls.Add(this.m_RestButton);
            this.Controls.Add(this.m_CloseButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormScoreInput";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "楽譜入力";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormScoreInput_FormClosing);
            this.m_GroupBoxLength.ResumeLayout(false);
            this.m_GroupBoxLength.PerformLayout();
            this.m_GroupBoxPitch.ResumeLayout(false);
            this.m_GroupBoxPitch.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_NumericUpDownOctave)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
