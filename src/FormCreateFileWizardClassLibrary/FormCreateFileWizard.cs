/*
 * A modal "new file" dialog that hands the caller the starting text for a new document. The caller
 * reads the result through CreateFileText, which loads the embedded resource named by the selected
 * radio button's Tag and decodes it as Shift_JIS. The check box handlers enable or disable the
 * controls that depend on each option. CreateFileText_Old builds a template from the numeric,
 * check box and combo settings instead. The constructor must run InitializeComponent before the
 * two range initialisers, because those write to controls that InitializeComponent creates.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using System.Resources;

using ComboBoxGmProgramClassLibrary;

namespace FormCreateFileWizardClassLibrary
{
    public class FormCreateFileWizard : Form
    {
        /// <summary>
        /// Set to true by the constructor directly, so the FreeVersion setter's focus change does
        /// not run at construction.
        /// </summary>
        private bool m_fFreeVersion;

        public FormCreateFileWizard()
        {
            this.InitializeComponent();

            // 初期化
            this.m_fFreeVersion = true;
            // Runs after InitializeComponent and replaces the designer's Minimum and Maximum for
            // both spinners with the TextMidi and Tracks limits.
            this.InitializeNumericUpDownInsertTempo();
            this.InitializeNumericUpDownInsertTracks();
        }

        private void InitializeNumericUpDownInsertTempo()
        {
            this.m_NumericUpDownInsertTempo.Minimum = ChordRichTextBoxClassLibrary.TextMidi.MinimumTempo;
            this.m_NumericUpDownInsertTempo.Maximum = ChordRichTextBoxClassLibrary.TextMidi.MaximumTempo;

            // The label shows the same limits as Minimum and Maximum above.
            this.m_LabelTempoRange.Text = string.Format("( {0} ～ {1} )", ChordRichTextBoxClassLibrary.TextMidi.MinimumTempo, ChordRichTextBoxClassLibrary.TextMidi.MaximumTempo);
        }

        private void InitializeNumericUpDownInsertTracks()
        {
            this.m_NumericUpDownInsertTracks.Minimum = 1;
            // The spinner range comes from Tracks.MaxTrackNo, but the label below is a fixed
            // literal rather than being built from that value.
            this.m_NumericUpDownInsertTracks.Maximum = ChordRichTextBoxClassLibrary.Tracks.MaxTrackNo;

            this.m_LabelRangeOfNumberOfTracks.Text = "( 1 ～ 256 )";
        }

        /// <summary>
        /// Setting this property also moves keyboard focus. True focuses the radio button for
        /// templates without keywords, and false focuses the one for templates with keywords.
        /// </summary>
        public bool FreeVersion
        {
            get
            {
                return this.m_fFreeVersion;
            }
            set
            {
                // The assignment happens inside the condition, so the field is stored before the
                // focus branch is chosen.
                if ((this.m_fFreeVersion = value) == true)
                {
                    this.ActiveControl = this.m_RadioButtonCreateTemplateFileWithoutKeywords;
                }
                else
                {
                    this.ActiveControl = this.m_RadioButtonCreateTemplateFileWithKeywords;
                }
            }
        }

        private void FormCreateFileWizard_Shown(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Enables the settings group box to match the Checked state of whichever radio button
        /// raised the event.
        /// </summary>
        private void RadioButtonCreateTemplateFile_CheckedChanged(object sender, EventArgs e)
        {
            this.m_GroupBoxSettingsOfTemplateFile.Enabled = ((RadioButton)sender).Checked;
        }

        private void CheckBoxInsertTempoCommand_CheckedChanged(object sender, EventArgs e)
        {
            this.m_NumericUpDownInsertTempo.Enabled = this.m_LabelTempoRange.Enabled = ((CheckBox)sender).Checked;
        }

        private void CheckBoxInsertTrackCommand_CheckedChanged(object sender, EventArgs e)
        {
            this.m_NumericUpDownInsertTracks.Enabled = this.m_LabelRangeOfNumberOfTracks.Enabled = ((CheckBox)sender).Checked;
            // The tone check box, the tone combo and the note label follow the track check box
            // directly. Re-checking tracks therefore enables the combo even when the tone check
            // box is unchecked.
            this.m_CheckBoxInsertToneCommand.Enabled = this.m_ComboBoxGmProgram.Enabled = this.m_LabelInsertToneCommandInAllAddTracks.Enabled = ((CheckBox)sender).Checked;
        }

        private void CheckBoxInsertToneCommand_CheckedChanged(object sender, EventArgs e)
        {
            this.m_ComboBoxGmProgram.Enabled = this.m_LabelInsertToneCommandInAllAddTracks.Enabled = ((CheckBox)sender).Checked;
        }

        private void CheckBoxInsertChordTrackCommand_CheckedChanged(object sender, EventArgs e)
        {
            this.m_CheckBoxInsertToneCommandOfChordTrack.Enabled = this.m_ComboBoxGmProgramOfChordTrack.Enabled = ((CheckBox)sender).Checked;
        }

        private void CheckBoxInsertToneCommandOfChordTrack_CheckedChanged(object sender, EventArgs e)
        {
            this.m_ComboBoxGmProgramOfChordTrack.Enabled = ((CheckBox)sender).Checked;
        }

        /// <summary>
        /// The buttons are tested in a fixed order: without keywords, then with keywords. If
        /// neither is checked, the empty-file button is returned without checking its state.
        /// </summary>
        private RadioButton GetCheckedRadioButtonCreateFile()
        {
            RadioButton radioButton;

            if (this.m_RadioButtonCreateTemplateFileWithoutKeywords.Checked == true)
            {
                radioButton = this.m_RadioButtonCreateTemplateFileWithoutKeywords;
            }
            else if (this.m_RadioButtonCreateTemplateFileWithKeywords.Checked == true)
            {
                radioButton = this.m_RadioButtonCreateTemplateFileWithKeywords;
            }
            else
            {
                radioButton = this.m_RadioButtonCreateEmptyFile;
            }

            return radioButton;
        }

        /// <summary>
        /// Returns string.Empty whenever the resource cannot be read. For example, the empty-file
        /// button has no Tag, so GetManifestResourceStream(null) throws ArgumentNullException and
        /// the catch below yields an empty text. An unknown resource name returns a null stream,
        /// which makes the StreamReader constructor throw and also ends in an empty string.
        /// </summary>
        public string CreateFileText()
        {
            string strFileText = string.Empty;
            Stream strm = null;
            StreamReader reader = null;

            try
            {
                Assembly assembly = Assembly.GetExecutingAssembly();

                // The Tag must hold the exact manifest resource name, including its namespace
                // prefix.
                strm = assembly.GetManifestResourceStream((string)this.GetCheckedRadioButtonCreateFile().Tag);
                reader = new StreamReader(strm, Encoding.GetEncoding("Shift_JIS"));
                strFileText = reader.ReadToEnd();
            }
            catch (Exception)
            {
                // Every exception is swallowed here, so callers cannot tell a read failure apart
                // from the empty-file choice.
                strFileText = string.Empty;
            }
            finally
            {
                if (reader != null)
                {
                    // Closing the reader also closes strm. The separate close below still covers a
                    // stream opened before the reader was built.
                    reader.Close();
                    reader.Dispose();
                    reader = null;
                }

                if (strm != null)
                {
                    strm.Close();
                    strm.Dispose();
                    strm = null;
                }
            }

            return strFileText;
        }

        /// <summary>
        /// Produces text only when the radio button for templates without keywords is checked; any
        /// other choice returns an empty string. Sections are appended in a fixed order: blank
        /// lines and a title comment, then an optional Tempo line, then the optional per-track
        /// blocks, then an optional chord track block.
        /// </summary>
        public string CreateFileText_Old()
        {
            StringBuilder sb = new StringBuilder();

            if (this.m_RadioButtonCreateTemplateFileWithoutKeywords.Checked == true)
            {
                sb.AppendLine();
                sb.AppendLine();
                sb.AppendLine("//タイトル");
                sb.AppendLine();
                sb.AppendLine();
                sb.AppendLine();
                sb.AppendLine();

                if (this.m_CheckBoxInsertTempoCommand.Checked == true)
                {
                    // Writes the spinner's decimal Value as-is. For example, the designer default
                    // of 64 gives "Tempo = 64".
                    sb.AppendLine(string.Format("Tempo = {0} //テンポを BPM = {0} に設定します。", this.m_NumericUpDownInsertTempo.Value));

                    sb.AppendLine();
                    sb.AppendLine();
                    sb.AppendLine();
                    sb.AppendLine();
                }

                if (this.m_CheckBoxInsertTrackCommand.Checked == true)
                {
                    // The int counter is compared with the decimal Value and headers are numbered
                    // from 1. For example, a Value of 3 emits Track1, Track2 and Track3.
                    for (int i = 0; i < this.m_NumericUpDownInsertTracks.Value; i++)
                    {
                        sb.AppendLine("//--------------------------------------------------------------------------------");
                        sb.AppendLine(string.Format("//トラック{0}", i + 1));

                        sb.AppendLine(string.Format("Track{0}", i + 1));
                        sb.AppendLine();
                        if (this.m_CheckBoxInsertToneCommand.Checked == true)
                        {
                            MidiOutClassLibrary.GmProgram gmProgram = this.m_ComboBoxGmProgram.SelectedGmProgram;

                            // The Tone number is the enum's numeric value plus one, so program 0
                            // is written as "Tone = 1". The display name comes from indexing the
                            // Items of a newly constructed ComboBoxGmProgram by the zero-based
                            // value. This assumes item order matches enum values.
                            sb.AppendLine(string.Format("Tone = {0} //音色を {1} に設定します。", int.Parse(gmProgram.ToString("D")) + 1, ((ItemObjectGmProgram)new ComboBoxGmProgram().Items[int.Parse(gmProgram.ToString("D"))]).GmProgramName));
                            sb.AppendLine();
                        }

                        sb.AppendLine("//ここにメロディなどの音楽データを入力します。");
                        sb.AppendLine("//例) ド 480 レ 480 ミ 480 ファ 480 ソ 480 ラ 480 シ 480 ド5 480");

                        sb.AppendLine();
                        sb.AppendLine();
                        sb.AppendLine();
                        sb.AppendLine();
                    }
                }

                // At most one chord track block is added, always after all numbered tracks.
                if (this.m_CheckBoxInsertChordTrackCommand.Checked == true)
                {
                    sb.AppendLine("//--------------------------------------------------------------------------------");
                    sb.AppendLine("//コードトラック");

                    sb.AppendLine("ChordTrack");
                    sb.AppendLine();
                    if (this.m_CheckBoxInsertToneCommandOfChordTrack.Checked == true)
                    {
                        MidiOutClassLibrary.GmProgram gmProgram = this.m_ComboBoxGmProgramOfChordTrack.SelectedGmProgram;

                        // Uses the same zero-based to one-based conversion and name lookup as the
                        // per-track Tone line.
                        sb.AppendLine(string.Format("Tone = {0} //音色を {1} に設定します。", int.Parse(gmProgram.ToString("D")) + 1, ((ItemObjectGmProgram)new ComboBoxGmProgram().Items[int.Parse(gmProgram.ToString("D"))]).GmProgramName));
                        sb.AppendLine();
                    }

                    sb.AppendLine("//ここにコード進行を入力します。");
                    sb.AppendLine("//例) C 960 G7 960 C 1960");
                }
            }

            return sb.ToString();
        }

        protected override void Dispose(bool disposing)
        {
            // The component container is disposed only during explicit disposal and only if it
            // exists.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the designer defaults. The settings group box starts hidden at a negative vertical
        /// position. The two template radio buttons carry resource names in Tag, while the
        /// empty-file button carries none. The tempo and track spinner limits set here are
        /// overwritten by the constructor's initialisers.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCreateFileWizard));
            this.m_OkButton = new System.Windows.Forms.Button();
            this.m_CancelButton = new System.Windows.Forms.Button();
            this.m_GroupBoxSettingsOfTemplateFile = new System.Windows.Forms.GroupBox();
            this.m_LabelRangeOfNumberOfTracks = new System.Windows.Forms.Label();
            this.m_ComboBoxGmProgram = new ComboBoxGmProgramClassLibrary.ComboBoxGmProgram();
            this.m_NumericUpDownInsertTracks = new System.Windows.Forms.NumericUpDown();
            this.m_ComboBoxGmProgramOfChordTrack = new ComboBoxGmProgramClassLibrary.ComboBoxGmProgram();
            this.m_LabelInsertToneCommandInAllAddTracks = new System.Windows.Forms.Label();
            this.m_CheckBoxInsertToneCommandOfChordTrack = new System.Windows.Forms.CheckBox();
            this.m_CheckBoxInsertToneCommand = new System.Windows.Forms.CheckBox();
            this.m_LabelTempoRange = new System.Windows.Forms.Label();
            this.m_CheckBoxInsertTrackCommand = new System.Windows.Forms.CheckBox();
            this.m_CheckBoxInsertTempoCommand = new System.Windows.Forms.CheckBox();
            this.m_CheckBoxInsertChordTrackCommand = new System.Windows.Forms.CheckBox();
            this.m_NumericUpDownInsertTempo = new System.Windows.Forms.NumericUpDown();
            this.m_GroupBoxTemplateType = new System.Windows.Forms.GroupBox();
            this.m_PictureBoxTemplateFilePurple = new System.Windows.Forms.PictureBox();
            this.m_RadioButtonCreateTemplateFileWithKeywords = new System.Windows.Forms.RadioButton();
            this.m_PictureBoxTemplateFileBlue = new System.Windows.Forms.PictureBox();
            this.m_PictureBoxEmptyFile = new System.Windows.Forms.PictureBox();
            this.m_RadioButtonCreateTemplateFileWithoutKeywords = new System.Windows.Forms.RadioButton();
            this.m_RadioButtonCreateEmptyFile = new System.Windows.Forms.RadioButton();
            this.m_GroupBoxSettingsOfTemplateFile.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_NumericUpDownInsertTracks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_NumericUpDownInsertTempo)).BeginInit();
            this.m_GroupBoxTemplateType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_PictureBoxTemplateFilePurple)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_PictureBoxTemplateFileBlue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_PictureBoxEmptyFile)).BeginInit();
            this.SuspendLayout();
            // 
            // m_OkButton
            // 
            this.m_OkButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_OkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_OkButton.Location = new System.Drawing.Point(362, 130);
            this.m_OkButton.Name = "m_OkButton";
            this.m_OkButton.Size = new System.Drawing.Size(112, 22);
            this.m_OkButton.TabIndex = 3;
            this.m_OkButton.Text = "OK";
            this.m_OkButton.UseVisualStyleBackColor = true;
            // 
            // m_CancelButton
            // 
            this.m_CancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_CancelButton.Location = new System.Drawing.Point(478, 130);
            this.m_CancelButton.Name = "m_CancelButton";
            this.m_CancelButton.Size = new System.Drawing.Size(112, 22);
            this.m_CancelButton.TabIndex = 4;
            this.m_CancelButton.Text = "キャンセル";
            this.m_CancelButton.UseVisualStyleBackColor = true;
            // 
            // m_GroupBoxSettingsOfTemplateFile
            // 
            this.m_GroupBoxSettingsOfTemplateFile.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_GroupBoxSettingsOfTemplateFile.Controls.Add(this.m_LabelRangeOfNumberOfTracks);
            this.m_GroupBoxSettingsOfTemplateFile.Controls.Add(this.m_ComboBoxGmProgram);
            this.m_GroupBoxSettingsOfTemplateFile.Controls.Add(this.m_NumericUpDownInsertTracks);
            this.m_GroupBoxSettingsOfTemplateFile.Controls.Add(this.m_ComboBoxGmProgramOfChordTrack);
            this.m_GroupBoxSettingsOfTemplateFile.Controls.Add(this.m_LabelInsertToneCommandInAllAddTracks);
            this.m_GroupBoxSettingsOfTemplateFile.Controls.Add(this.m_CheckBoxInsertToneCommandOfChordTrack);
            this.m_GroupBoxSettingsOfTemplateFile.Controls.Add(this.m_CheckBoxInsertToneCommand);
            this.m_GroupBoxSettingsOfTemplateFile.Controls.Add(this.m_LabelTempoRange);
            this.m_GroupBoxSettingsOfTemplateFile.Controls.Add(this.m_CheckBoxInsertTrackCommand);
            this.m_GroupBoxSettingsOfTemplateFile.Controls.Add(this.m_CheckBoxInsertTempoCommand);
            this.m_GroupBoxSettingsOfTemplateFile.Controls.Add(this.m_CheckBoxInsertChordTrackCommand);
            this.m_GroupBoxSettingsOfTemplateFile.Controls.Add(this.m_NumericUpDownInsertTempo);
            this.m_GroupBoxSettingsOfTemplateFile.Location = new System.Drawing.Point(18, -56);
            this.m_GroupBoxSettingsOfTemplateFile.Name = "m_GroupBoxSettingsOfTemplateFile";
            this.m_GroupBoxSettingsOfTemplateFile.Size = new System.Drawing.Size(566, 176);
            this.m_GroupBoxSettingsOfTemplateFile.TabIndex = 2;
            this.m_GroupBoxSettingsOfTemplateFile.TabStop = false;
            this.m_GroupBoxSettingsOfTemplateFile.Text = "テンプレートファイルの設定";
            this.m_GroupBoxSettingsOfTemplateFile.Visible = false;
            // 
            // m_LabelRangeOfNumberOfTracks
            // 
            this.m_LabelRangeOfNumberOfTracks.AutoSize = true;
            this.m_LabelRangeOfNumberOfTracks.Location = new System.Drawing.Point(204, 54);
            this.m_LabelRangeOfNumberOfTracks.Name = "m_LabelRangeOfNumberOfTracks";
            this.m_LabelRangeOfNumberOfTracks.Size = new System.Drawing.Size(65, 12);
            this.m_LabelRangeOfNumberOfTracks.TabIndex = 5;
            this.m_LabelRangeOfNumberOfTracks.Text = "( 1 ～ 256 )";
            // 
            // m_ComboBoxGmProgram
            // 
            this.m_ComboBoxGmProgram.FormattingEnabled = true;
            this.m_ComboBoxGmProgram.Location = new System.Drawing.Point(140, 78);
            this.m_ComboBoxGmProgram.Name = "m_ComboBoxGmProgram";
            this.m_ComboBoxGmProgram.Size = new System.Drawing.Size(184, 20);
            this.m_ComboBoxGmProgram.TabIndex = 7;
            // 
            // m_NumericUpDownInsertTracks
            // 
            this.m_NumericUpDownInsertTracks.Location = new System.Drawing.Point(116, 50);
            this.m_NumericUpDownInsertTracks.Maximum = new decimal(new int[] {
            256,
            0,
            0,
            0});
            this.m_NumericUpDownInsertTracks.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_NumericUpDownInsertTracks.Name = "m_NumericUpDownInsertTracks";
            this.m_NumericUpDownInsertTracks.Size = new System.Drawing.Size(80, 19);
            this.m_NumericUpDownInsertTracks.TabIndex = 4;
            this.m_NumericUpDownInsertTracks.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // m_ComboBoxGmProgramOfChordTrack
            // 
            this.m_ComboBoxGmProgramOfChordTrack.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_ComboBoxGmProgramOfChordTrack.FormattingEnabled = true;
            this.m_ComboBoxGmProgramOfChordTrack.Location = new System.Drawing.Point(352, 130);
            this.m_ComboBoxGmProgramOfChordTrack.Name = "m_ComboBoxGmProgramOfChordTrack";
            this.m_ComboBoxGmProgramOfChordTrack.Size = new System.Drawing.Size(184, 20);
            this.m_ComboBoxGmProgramOfChordTrack.TabIndex = 11;
            // 
            // m_LabelInsertToneCommandInAllAddTracks
            // 
            this.m_LabelInsertToneCommandInAllAddTracks.AutoSize = true;
            this.m_LabelInsertToneCommandInAllAddTracks.Location = new System.Drawing.Point(24, 102);
            this.m_LabelInsertToneCommandInAllAddTracks.Name = "m_LabelInsertToneCommandInAllAddTracks";
            this.m_LabelInsertToneCommandInAllAddTracks.Size = new System.Drawing.Size(311, 12);
            this.m_LabelInsertToneCommandInAllAddTracks.TabIndex = 8;
            this.m_LabelInsertToneCommandInAllAddTracks.Text = "( ※追加するトラックすべてに、指定の音色コマンドを追加します。)";
            // 
            // m_CheckBoxInsertToneCommandOfChordTrack
            // 
            this.m_CheckBoxInsertToneCommandOfChordTrack.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_CheckBoxInsertToneCommandOfChordTrack.AutoSize = true;
            this.m_CheckBoxInsertToneCommandOfChordTrack.Checked = true;
            this.m_CheckBoxInsertToneCommandOfChordTrack.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_CheckBoxInsertToneCommandOfChordTrack.Location = new System.Drawing.Point(210, 134);
            this.m_CheckBoxInsertToneCommandOfChordTrack.Name = "m_CheckBoxInsertToneCommandOfChordTrack";
            this.m_CheckBoxInsertToneCommandOfChordTrack.Size = new System.Drawing.Size(142, 16);
            this.m_CheckBoxInsertToneCommandOfChordTrack.TabIndex = 10;
            this.m_CheckBoxInsertToneCommandOfChordTrack.Text = "コードトラックの音色(&O) ：";
            this.m_CheckBoxInsertToneCommandOfChordTrack.UseVisualStyleBackColor = true;
            this.m_CheckBoxInsertToneCommandOfChordTrack.CheckedChanged += new System.EventHandler(this.CheckBoxInsertToneCommandOfChordTrack_CheckedChanged);
            // 
            // m_CheckBoxInsertToneCommand
            // 
            this.m_CheckBoxInsertToneCommand.AutoSize = true;
            this.m_CheckBoxInsertToneCommand.Checked = true;
            this.m_CheckBoxInsertToneCommand.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_CheckBoxInsertToneCommand.Location = new System.Drawing.Point(24, 82);
            this.m_CheckBoxInsertToneCommand.Name = "m_CheckBoxInsertToneCommand";
            this.m_CheckBoxInsertToneCommand.Size = new System.Drawing.Size(115, 16);
            this.m_CheckBoxInsertToneCommand.TabIndex = 6;
            this.m_CheckBoxInsertToneCommand.Text = "トラックの音色(&N) ：";
            this.m_CheckBoxInsertToneCommand.UseVisualStyleBackColor = true;
            this.m_CheckBoxInsertToneCommand.CheckedChanged += new System.EventHandler(this.CheckBoxInsertToneCommand_CheckedChanged);
            // 
            // m_LabelTempoRange
            // 
            this.m_LabelTempoRange.AutoSize = true;
            this.m_LabelTempoRange.Location = new System.Drawing.Point(204, 26);
            this.m_LabelTempoRange.Name = "m_LabelTempoRange";
            this.m_LabelTempoRange.Size = new System.Drawing.Size(71, 12);
            this.m_LabelTempoRange.TabIndex = 2;
            this.m_LabelTempoRange.Text = "( 1 ～ 1024 )";
            // 
            // m_CheckBoxInsertTrackCommand
            // 
            this.m_CheckBoxInsertTrackCommand.AutoSize = true;
            this.m_CheckBoxInsertTrackCommand.Checked = true;
            this.m_CheckBoxInsertTrackCommand.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_CheckBoxInsertTrackCommand.Location = new System.Drawing.Point(24, 54);
            this.m_CheckBoxInsertTrackCommand.Name = "m_CheckBoxInsertTrackCommand";
            this.m_CheckBoxInsertTrackCommand.Size = new System.Drawing.Size(93, 16);
            this.m_CheckBoxInsertTrackCommand.TabIndex = 3;
            this.m_CheckBoxInsertTrackCommand.Text = "トラック数(&R) ：";
            this.m_CheckBoxInsertTrackCommand.UseVisualStyleBackColor = true;
            this.m_CheckBoxInsertTrackCommand.CheckedChanged += new System.EventHandler(this.CheckBoxInsertTrackCommand_CheckedChanged);
            // 
            // m_CheckBoxInsertTempoCommand
            // 
            this.m_CheckBoxInsertTempoCommand.AutoSize = true;
            this.m_CheckBoxInsertTempoCommand.Checked = true;
            this.m_CheckBoxInsertTempoCommand.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_CheckBoxInsertTempoCommand.Location = new System.Drawing.Point(24, 26);
            this.m_CheckBoxInsertTempoCommand.Name = "m_CheckBoxInsertTempoCommand";
            this.m_CheckBoxInsertTempoCommand.Size = new System.Drawing.Size(77, 16);
            this.m_CheckBoxInsertTempoCommand.TabIndex = 0;
            this.m_CheckBoxInsertTempoCommand.Text = "テンポ(&T) ：";
            this.m_CheckBoxInsertTempoCommand.UseVisualStyleBackColor = true;
            this.m_CheckBoxInsertTempoCommand.CheckedChanged += new System.EventHandler(this.CheckBoxInsertTempoCommand_CheckedChanged);
            // 
            // m_CheckBoxInsertChordTrackCommand
            // 
            this.m_CheckBoxInsertChordTrackCommand.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_CheckBoxInsertChordTrackCommand.AutoSize = true;
            this.m_CheckBoxInsertChordTrackCommand.Checked = true;
            this.m_CheckBoxInsertChordTrackCommand.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_CheckBoxInsertChordTrackCommand.Location = new System.Drawing.Point(24, 134);
            this.m_CheckBoxInsertChordTrackCommand.Name = "m_CheckBoxInsertChordTrackCommand";
            this.m_CheckBoxInsertChordTrackCommand.Size = new System.Drawing.Size(150, 16);
            this.m_CheckBoxInsertChordTrackCommand.TabIndex = 9;
            this.m_CheckBoxInsertChordTrackCommand.Text = "コードトラックを追加する(&C)";
            this.m_CheckBoxInsertChordTrackCommand.UseVisualStyleBackColor = true;
            this.m_CheckBoxInsertChordTrackCommand.CheckedChanged += new System.EventHandler(this.CheckBoxInsertChordTrackCommand_CheckedChanged);
            // 
            // m_NumericUpDownInsertTempo
            // 
            this.m_NumericUpDownInsertTempo.Location = new System.Drawing.Point(116, 22);
            this.m_NumericUpDownInsertTempo.Maximum = new decimal(new int[] {
            1024,
            0,
            0,
            0});
            this.m_NumericUpDownInsertTempo.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_NumericUpDownInsertTempo.Name = "m_NumericUpDownInsertTempo";
            this.m_NumericUpDownInsertTempo.Size = new System.Drawing.Size(80, 19);
            this.m_NumericUpDownInsertTempo.TabIndex = 1;
            this.m_NumericUpDownInsertTempo.Value = new decimal(new int[] {
            64,
            0,
            0,
            0});
            // 
            // m_GroupBoxTemplateType
            // 
            this.m_GroupBoxTemplateType.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_GroupBoxTemplateType.Controls.Add(this.m_PictureBoxTemplateFilePurple);
            this.m_GroupBoxTemplateType.Controls.Add(this.m_RadioButtonCreateTemplateFileWithKeywords);
            this.m_GroupBoxTemplateType.Controls.Add(this.m_PictureBoxTemplateFileBlue);
            this.m_GroupBoxTemplateType.Controls.Add(this.m_PictureBoxEmptyFile);
            this.m_GroupBoxTemplateType.Controls.Add(this.m_RadioButtonCreateTemplateFileWithoutKeywords);
            this.m_GroupBoxTemplateType.Controls.Add(this.m_RadioButtonCreateEmptyFile);
            this.m_GroupBoxTemplateType.Location = new System.Drawing.Point(12, 10);
            this.m_GroupBoxTemplateType.Name = "m_GroupBoxTemplateType";
            this.m_GroupBoxTemplateType.Size = new System.Drawing.Size(578, 110);
            this.m_GroupBoxTemplateType.TabIndex = 7;
            this.m_GroupBoxTemplateType.TabStop = false;
            this.m_GroupBoxTemplateType.Tag = "";
            this.m_GroupBoxTemplateType.Text = "テンプレートの種類";
            // 
            // m_PictureBoxTemplateFilePurple
            // 
            this.m_PictureBoxTemplateFilePurple.Image = ((System.Drawing.Image)(resources.GetObject("m_PictureBoxTemplateFilePurple.Image")));
            this.m_PictureBoxTemplateFilePurple.Location = new System.Drawing.Point(28, 72);
            this.m_PictureBoxTemplateFilePurple.Name = "m_PictureBoxTemplateFilePurple";
            this.m_PictureBoxTemplateFilePurple.Size = new System.Drawing.Size(16, 16);
            this.m_PictureBoxTemplateFilePurple.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.m_PictureBoxTemplateFilePurple.TabIndex = 12;
            this.m_PictureBoxTemplateFilePurple.TabStop = false;
            // 
            // m_RadioButtonCreateTemplateFileWithKeywords
            // 
            this.m_RadioButtonCreateTemplateFileWithKeywords.AutoSize = true;
            this.m_RadioButtonCreateTemplateFileWithKeywords.Location = new System.Drawing.Point(50, 74);
            this.m_RadioButtonCreateTemplateFileWithKeywords.Name = "m_RadioButtonCreateTemplateFileWithKeywords";
            this.m_RadioButtonCreateTemplateFileWithKeywords.Size = new System.Drawing.Size(277, 16);
            this.m_RadioButtonCreateTemplateFileWithKeywords.TabIndex = 11;
            this.m_RadioButtonCreateTemplateFileWithKeywords.Tag = "Project.MailTemplateForProductVersion.txt";
            this.m_RadioButtonCreateTemplateFileWithKeywords.Text = "キーワードを使用したテンプレートファイルを作成する(&T)";
            this.m_RadioButtonCreateTemplateFileWithKeywords.UseVisualStyleBackColor = true;
            // 
            // m_PictureBoxTemplateFileBlue
            // 
            this.m_PictureBoxTemplateFileBlue.Image = ((System.Drawing.Image)(resources.GetObject("m_PictureBoxTemplateFileBlue.Image")));
            this.m_PictureBoxTemplateFileBlue.Location = new System.Drawing.Point(28, 48);
            this.m_PictureBoxTemplateFileBlue.Name = "m_PictureBoxTemplateFileBlue";
            this.m_PictureBoxTemplateFileBlue.Size = new System.Drawing.Size(16, 16);
            this.m_PictureBoxTemplateFileBlue.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.m_PictureBoxTemplateFileBlue.TabIndex = 10;
            this.m_PictureBoxTemplateFileBlue.TabStop = false;
            // 
            // m_PictureBoxEmptyFile
            // 
            this.m_PictureBoxEmptyFile.Image = ((System.Drawing.Image)(resources.GetObject("m_PictureBoxEmptyFile.Image")));
            this.m_PictureBoxEmptyFile.Location = new System.Drawing.Point(28, 24);
            this.m_PictureBoxEmptyFile.Name = "m_PictureBoxEmptyFile";
            this.m_PictureBoxEmptyFile.Size = new System.Drawing.Size(16, 16);
            this.m_PictureBoxEmptyFile.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.m_PictureBoxEmptyFile.TabIndex = 9;
            this.m_PictureBoxEmptyFile.TabStop = false;
            // 
            // m_RadioButtonCreateTemplateFileWithoutKeywords
            // 
            this.m_RadioButtonCreateTemplateFileWithoutKeywords.AutoSize = true;
            this.m_RadioButtonCreateTemplateFileWithoutKeywords.Checked = true;
            this.m_RadioButtonCreateTemplateFileWithoutKeywords.Location = new System.Drawing.Point(50, 50);
            this.m_RadioButtonCreateTemplateFileWithoutKeywords.Name = "m_RadioButtonCreateTemplateFileWithoutKeywords";
            this.m_RadioButtonCreateTemplateFileWithoutKeywords.Size = new System.Drawing.Size(288, 16);
            this.m_RadioButtonCreateTemplateFileWithoutKeywords.TabIndex = 8;
            this.m_RadioButtonCreateTemplateFileWithoutKeywords.TabStop = true;
            this.m_RadioButtonCreateTemplateFileWithoutKeywords.Tag = "Project.MailTemplateForFreeVersion.txt";
            this.m_RadioButtonCreateTemplateFileWithoutKeywords.Text = "キーワードを使用しないテンプレートファイルを作成する(&T)";
            this.m_RadioButtonCreateTemplateFileWithoutKeywords.UseVisualStyleBackColor = true;
            // 
            // m_RadioButtonCreateEmptyFile
            // 
            this.m_RadioButtonCreateEmptyFile.AutoSize = true;
            this.m_RadioButtonCreateEmptyFile.Location = new System.Drawing.Point(50, 26);
            this.m_RadioButtonCreateEmptyFile.Name = "m_RadioButtonCreateEmptyFile";
            this.m_RadioButtonCreateEmptyFile.Size = new System.Drawing.Size(146, 16);
            this.m_RadioButtonCreateEmptyFile.TabIndex = 7;
            this.m_RadioButtonCreateEmptyFile.Text = "空のファイルを作成する(&E)";
            this.m_RadioButtonCreateEmptyFile.UseVisualStyleBackColor = true;
            // 
            // FormCreateFileWizard
            // 
            this.AcceptButton = this.m_OkButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_CancelButton;
            this.ClientSize = new System.Drawing.Size(602, 164);
            this.Controls.Add(this.m_GroupBoxTemplateType);
            this.Controls.Add(this.m_GroupBoxSettingsOfTemplateFile);
            this.Controls.Add(this.m_CancelButton);
            this.Controls.Add(this.m_OkButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormCreateFileWizard";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "新規作成";
            this.Shown += new System.EventHandler(this.FormCreateFileWizard_Shown);
            this.m_GroupBoxSettingsOfTemplateFile.ResumeLayout(false);
            this.m_GroupBoxSettingsOfTemplateFile.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_NumericUpDownInsertTracks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_NumericUpDownInsertTempo)).EndInit();
            this.m_GroupBoxTemplateType.ResumeLayout(false);
            this.m_GroupBoxTemplateType.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_PictureBoxTemplateFilePurple)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_PictureBoxTemplateFileBlue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_PictureBoxEmptyFile)).EndInit();
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Button m_OkButton;
        private System.Windows.Forms.Button m_CancelButton;
        /// <summary>
        /// Holds every template option. Its Enabled state is driven by
        /// RadioButtonCreateTemplateFile_CheckedChanged.
        /// </summary>
        private System.Windows.Forms.GroupBox m_GroupBoxSettingsOfTemplateFile;
        private System.Windows.Forms.NumericUpDown m_NumericUpDownInsertTracks;
        private System.Windows.Forms.NumericUpDown m_NumericUpDownInsertTempo;
        private ComboBoxGmProgram m_ComboBoxGmProgram;
        private ComboBoxGmProgram m_ComboBoxGmProgramOfChordTrack;
        private System.Windows.Forms.CheckBox m_CheckBoxInsertChordTrackCommand;
        private System.Windows.Forms.Label m_LabelInsertToneCommandInAllAddTracks;
        private System.Windows.Forms.CheckBox m_CheckBoxInsertToneCommandOfChordTrack;
        private System.Windows.Forms.CheckBox m_CheckBoxInsertToneCommand;
        private System.Windows.Forms.Label m_LabelTempoRange;
        private System.Windows.Forms.CheckBox m_CheckBoxInsertTrackCommand;
        private System.Windows.Forms.CheckBox m_CheckBoxInsertTempoCommand;
        private System.Windows.Forms.Label m_LabelRangeOfNumberOfTracks;
        private System.Windows.Forms.GroupBox m_GroupBoxTemplateType;
        private System.Windows.Forms.PictureBox m_PictureBoxTemplateFilePurple;
        private System.Windows.Forms.PictureBox m_PictureBoxEmptyFile;
        /// <summary>
        /// Checked by default, so it is the selection CreateFileText uses when the user changes
        /// nothing.
        /// </summary>
        private System.Windows.Forms.RadioButton m_RadioButtonCreateTemplateFileWithoutKeywords;
        private System.Windows.Forms.RadioButton m_RadioButtonCreateEmptyFile;
        private System.Windows.Forms.PictureBox m_PictureBoxTemplateFileBlue;
        private System.Windows.Forms.RadioButton m_RadioButtonCreateTemplateFileWithKeywords;
    }
}
