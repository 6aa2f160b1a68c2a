/*
 * Provides one modeless find window that hides instead of closing, so its search history and the
 * two option checkboxes survive between uses. Show picks the target child form only while the
 * window is hidden. The TargetChildForm setter refreshes the caption and enables or disables the
 * inputs. The two find buttons pass the text and options to that child form's FindDownward or
 * FindUpward, then record the text in the combo box history. LoadConfig and SaveConfig move the
 * history size, the history and the options through an XML file; SaveConfig skips writing unless
 * the checkbox flag or the combo box's own Changed flag is set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using ChildFormClassLibrary;
using ComboBoxExClassLibrary;
using FormExClassLibrary;
using UserExceptionClassLibrary;

namespace FindFormClassLibrary
{
    /// <summary>
    /// <para>モードレスの検索ウィンドウです。閉じても破棄せずに非表示にし、検索文字列の履歴とオプションを
    /// コンフィグファイルに保存します。</para>
    /// <para>検索は、対象の子フォームの FindDownward ( 次を検索 ) と FindUpward ( 前を検索 ) で行います。</para>
    /// </summary>
    public class FindForm : FormEx
    {
        /// <summary>
        /// Null means there is no target; UpdateClientRect then disables every input, and the find
        /// button handlers rely on this being non-null whenever those buttons are enabled.
        /// </summary>
        private ChildForm m_TargetChildForm;                //!< 対象の子フォーム
        /// <summary>
        /// Set by either checkbox's CheckedChanged handler and cleared at the end of LoadConfig and
        /// SaveConfig; SaveConfig writes only when this flag or the combo box's Changed flag is
        /// true.
        /// </summary>
        private bool m_fChanged;                            //!< 意味のある変更を加えたかどうかのフラグ
        private System.ComponentModel.IContainer components;
        private CheckBox m_CheckBoxFindWholeWord;
        private Button m_ButtonFindUpward;
        private Button m_ButtonFindDownward;
        private Button m_CancelButton;
        private CheckBox m_CheckBoxFindMatchCase;
        private ComboBoxEx m_ComboBoxStringToFind;
        private Label m_LabelStringToFind;

        /// <summary>
        /// <para>FindForm クラスのインスタンスを、初期化します。</para>
        /// </summary>
        public FindForm()
        {
            InitializeComponent();

            m_TargetChildForm = null;
            m_fChanged = false;
            // デザイナーが Changed を true にするので、ここで戻す。
            m_ComboBoxStringToFind.Changed = false;
            // These run after the fields are reset, so a new window shows the plain caption with
            // every input disabled until a target is assigned.
            UpdateCaption();
            UpdateClientRect();
        }

        /// <summary>
        /// <para>検索文字列の履歴とオプションを、コンフィグファイルから読み込みます。</para>
        /// </summary>
        /// <returns>
        /// 1        ： 成功。
        /// -1       ： 失敗。
        /// </returns>
        public int LoadConfig(String strConfigFileName)
        {
            // Stays 1 unless an exception reaches the catch below.
            int iResult = 1;
            XmlTextReader reader = null;

            try
            {
                // 初期化
                m_ComboBoxStringToFind.Items.Clear();

                // Any exception from here on ends the read with -1, such as a missing file,
                // malformed XML, or a value that int.Parse or bool.Parse rejects; the history has
                // already been cleared, and items and options read before the failure stay set.
                reader = new XmlTextReader(strConfigFileName);
                // With no resolver, external resources referenced by the file are not fetched
                // while reading.
                reader.XmlResolver = null;
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        // 要素内の情報を取得
                        switch (reader.LocalName)
                        {
                            case "MaxStringsToFind":
                                // MoveToAttribute(0) reads the element's first attribute whatever
                                // its name; SaveConfig writes each of these elements with a single
                                // Value attribute.
                                reader.MoveToAttribute(0);
                                m_ComboBoxStringToFind.MaxItems = int.Parse(reader.Value);
                                break;
                            // Each StringToFind element is added in file order; the StringsToFind
                            // wrapper and the root match no case and fall through to default.
                            case "StringToFind":
                                reader.MoveToAttribute(0);
                                m_ComboBoxStringToFind.AddString(reader.Value);
                                break;
                            // Setting Checked here fires CheckedChanged, which sets m_fChanged.
                            case "FindMatchCase":
                                reader.MoveToAttribute(0);
                                m_CheckBoxFindMatchCase.Checked = bool.Parse(reader.Value);
                                break;
                            case "FindWholeWord":
                                reader.MoveToAttribute(0);
                                m_CheckBoxFindWholeWord.Checked = bool.Parse(reader.Value);
                                break;
                            default:
                                break;
                        }
                    }
                }
                // 読み込みで立ったフラグを戻し、読み込んだだけの設定は保存しない。
                m_fChanged = false;
                m_ComboBoxStringToFind.Changed = false;
            }
            catch (Exception)
            {
                iResult = -1;
            }
            finally
            {
                // Runs on success and on failure, so the file is released either way.
                if (reader != null)
                {
                    reader.Close();
                    reader = null;
                }
            }
            return iResult;
        }

        /// <summary>
        /// <para>検索文字列の履歴とオプションを、コンフィグファイルに保存します。</para>
        /// </summary>
        /// <returns>
        /// 1        ： 成功。
        /// 0        ： 変更が無いので、保存しなかった。
        /// -1       ： 失敗。
        /// </returns>
        public int SaveConfig(String strConfigFileName)
        {
            int iResult = 1;
            XmlTextWriter writer = null;

            try
            {
                // 意味のある変更が加えられていないかどうかを判定
                if (!m_fChanged && !m_ComboBoxStringToFind.Changed)
                {
                    // UserException is used here as a jump to its catch, which returns its Code;
                    // the summary documents 0 as the no-change result, and no file is opened or
                    // touched.
                    throw new UserException(0);
                }

                // Creates or overwrites the file, written as UTF-16; if this throws, the result is
                // -1.
                writer = new XmlTextWriter(strConfigFileName, System.Text.Encoding.Unicode);
                writer.Formatting = Formatting.Indented;
                writer.Indentation = 4;

                // 要素の書込み
                writer.WriteStartDocument(true);
                writer.WriteStartElement("FindFormInfo");

                writer.WriteStartElement("MaxStringsToFind");
                writer.WriteAttributeString("Value", m_ComboBoxStringToFind.MaxItems.ToString());
                writer.WriteEndElement();

                writer.WriteStartElement("StringsToFind");
                // 古い順に書き込み、LoadConfig が AddString で先頭に積み直す。
                for (int i = m_ComboBoxStringToFind.Items.Count - 1; i >= 0; i--)
                {
                    // Example: Items "c", "b", "a" (index 0 first) are written as a, b, c;
                    // LoadConfig then adds each one at the front, giving c, b, a again.
                    writer.WriteStartElement("StringToFind");
                    writer.WriteAttributeString("Value", m_ComboBoxStringToFind.Items[i].ToString());
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();

                writer.WriteStartElement("FindMatchCase");
                // bool.ToString writes True or False, which bool.Parse in LoadConfig accepts.
                writer.WriteAttributeString("Value", m_CheckBoxFindMatchCase.Checked.ToString());
                writer.WriteEndElement();

                writer.WriteStartElement("FindWholeWord");
                writer.WriteAttributeString("Value", m_CheckBoxFindWholeWord.Checked.ToString());
                writer.WriteEndElement();

                writer.WriteEndElement();
                writer.WriteEndDocument();

                // Flags are cleared only after the whole document has been written, so a failed
                // save leaves them set and a later call tries again.
                m_fChanged = false;
                m_ComboBoxStringToFind.Changed = false;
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
        /// <para>検索ウィンドウを表示します。既に表示されている場合は、アクティブにするだけで、対象の子フォームは
        /// 変えません。どちらの場合も、検索文字列に strTarget を設定して選択します。</para>
        /// </summary>
        public void Show(IWin32Window owner, ChildForm targetChildForm, String strTarget)
        {
            if (Visible)
            {
                Activate();
            }
            else
            {
                // Assigning the target before base.Show means the caption and enabled state are
                // already right when the window first appears.
                TargetChildForm = targetChildForm;
                base.Show(owner);
            }
            // Setting Text fires TextChanged, which updates the find buttons for the new text; an
            // empty strTarget leaves them disabled.
            m_ComboBoxStringToFind.Text = strTarget;
            m_ComboBoxStringToFind.SelectAll();
            ActiveControl = m_ComboBoxStringToFind;
        }

        public void UpdateCaption()
        {
            // Example: a target whose Caption is "a.txt" gives "検索 - a.txt"; with no target, the
            // caption is just "検索".
            Text = "検索" + (m_TargetChildForm != null ? " - " + m_TargetChildForm.Caption : String.Empty);
        }

        /// <summary>
        /// <para>対象が無いときは、すべての入力を無効にします。検索ボタンは、検索文字列が空のときも無効です。</para>
        /// </summary>
        public void UpdateClientRect()
        {
            bool fTarget = m_TargetChildForm != null;
            m_LabelStringToFind.Enabled = fTarget;
            m_ComboBoxStringToFind.Enabled = fTarget;
            m_CheckBoxFindWholeWord.Enabled = fTarget;
            m_CheckBoxFindMatchCase.Enabled = fTarget;
            UpdateFindButtons();
        }

        /// <summary>
        /// <para>検索ボタンは、対象フォームが無いか、検索文字列が空だと無効です。</para>
        /// </summary>
        private void UpdateFindButtons()
        {
            // Called from UpdateClientRect and on every text change, so the buttons follow both
            // the target and the typed text.
            bool fEnabled = m_TargetChildForm != null && m_ComboBoxStringToFind.Text.Length > 0;
            m_ButtonFindDownward.Enabled = fEnabled;
            m_ButtonFindUpward.Enabled = fEnabled;
        }

        /// <summary>
        /// <para>メインウィンドウの中央に移動します。Shown の時点で Owner が設定されている必要があります。</para>
        /// </summary>
        private void FindForm_Shown(object sender, EventArgs e)
        {
            // メインウィンドウの中央の座標に移動させる
            Location = new Point(Owner.Location.X + (Owner.Width - Width) / 2,
                                 Owner.Location.Y + (Owner.Height - Height) / 2);
        }

        /// <summary>
        /// Assigning null disables the whole window but does not hide it.
        /// </summary>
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

        private void ComboBoxStringToFind_TextChanged(object sender, EventArgs e)
        {
            UpdateFindButtons();
        }

        private void ComboBoxStringToFind_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+A で、入力欄のテキストをすべて選択する。
            if (e.Control && e.KeyCode == Keys.A)
            {
                ((ComboBox)sender).SelectAll();
            }
        }

        private void CheckBoxFindMatchCase_CheckedChanged(object sender, EventArgs e)
        {
            // Any toggle counts as a change, even toggling back to the value that was loaded.
            m_fChanged = true;
        }

        private void CheckBoxFindWholeWord_CheckedChanged(object sender, EventArgs e)
        {
            m_fChanged = true;
        }

        /// <summary>
        /// <para>次を検索します。ボタンは、対象の子フォームがあるときだけ有効です。</para>
        /// </summary>
        private void ButtonFindDownward_Click(object sender, EventArgs e)
        {
            // 下方向に検索を実行
            m_TargetChildForm.FindDownward(m_ComboBoxStringToFind.Text,
                                           m_CheckBoxFindMatchCase.Checked,
                                           m_CheckBoxFindWholeWord.Checked);
            // 文字列を追加
            m_ComboBoxStringToFind.AddString();
            // アクティブにする
            Activate();
        }

        /// <summary>
        /// <para>前を検索します。</para>
        /// </summary>
        private void ButtonFindUpward_Click(object sender, EventArgs e)
        {
            // 上方向に検索を実行
            m_TargetChildForm.FindUpward(m_ComboBoxStringToFind.Text,
                                         m_CheckBoxFindMatchCase.Checked,
                                         m_CheckBoxFindWholeWord.Checked);
            // 文字列を追加
            m_ComboBoxStringToFind.AddString();
            // アクティブにする
            Activate();
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            // Close goes through FindForm_FormClosing, which hides the window and cancels the
            // close because the reason is UserClosing; Esc reaches here too, because this button
            // is the form's CancelButton.
            Close();
        }

        /// <summary>
        /// <para>常に非表示にします。ユーザが閉じた場合 ( キャンセルボタンを含む ) だけ閉じるのを取り消し、
        /// ウィンドウと履歴を残します。</para>
        /// </summary>
        private void FindForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // 自身を非表示にする
            Hide();
            // For other reasons, such as the owner or the application closing, the window is
            // hidden and the close goes ahead.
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
        /// Enter maps to the find-next button and Esc to the cancel button. The combo box's Changed
        /// = true and the placeholder caption set here are both overwritten by the constructor. The
        /// CenterParent start position is followed by the re-centering in FindForm_Shown.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_CheckBoxFindWholeWord = new System.Windows.Forms.CheckBox();
            this.m_ButtonFindUpward = new System.Windows.Forms.Button();
            this.m_ButtonFindDownward = new System.Windows.Forms.Button();
            this.m_CancelButton = new System.Windows.Forms.Button();
            this.m_CheckBoxFindMatchCase = new System.Windows.Forms.CheckBox();
            this.m_ComboBoxStringToFind = new ComboBoxExClassLibrary.ComboBoxEx();
            this.m_LabelStringToFind = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // m_CheckBoxFindWholeWord
            // 
            this.m_CheckBoxFindWholeWord.AutoSize = true;
            this.m_CheckBoxFindWholeWord.Location = new System.Drawing.Point(26, 78);
            this.m_CheckBoxFindWholeWord.Name = "m_CheckBoxFindWholeWord";
            this.m_CheckBoxFindWholeWord.Size = new System.Drawing.Size(142, 16);
            this.m_CheckBoxFindWholeWord.TabIndex = 3;
            this.m_CheckBoxFindWholeWord.Text = "単語単位で検索する(&W)";
            this.m_CheckBoxFindWholeWord.UseVisualStyleBackColor = true;
            this.m_CheckBoxFindWholeWord.CheckedChanged += new System.EventHandler(this.CheckBoxFindWholeWord_CheckedChanged);
            // 
            // m_ButtonFindUpward
            // 
            this.m_ButtonFindUpward.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.m_ButtonFindUpward.Location = new System.Drawing.Point(404, 38);
            this.m_ButtonFindUpward.Name = "m_ButtonFindUpward";
            this.m_ButtonFindUpward.Size = new System.Drawing.Size(100, 22);
            this.m_ButtonFindUpward.TabIndex = 5;
            this.m_ButtonFindUpward.Text = "前を検索(&P)";
            this.m_ButtonFindUpward.UseVisualStyleBackColor = true;
            this.m_ButtonFindUpward.Click += new System.EventHandler(this.ButtonFindUpward_Click);
            // 
            // m_ButtonFindDownward
            // 
            this.m_ButtonFindDownward.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.m_ButtonFindDownward.Location = new System.Drawing.Point(404, 12);
            this.m_ButtonFindDownward.Name = "m_ButtonFindDownward";
            this.m_ButtonFindDownward.Size = new System.Drawing.Size(100, 22);
            this.m_ButtonFindDownward.TabIndex = 4;
            this.m_ButtonFindDownward.Text = "次を検索(&N)";
            this.m_ButtonFindDownward.UseVisualStyleBackColor = true;
            this.m_ButtonFindDownward.Click += new System.EventHandler(this.ButtonFindDownward_Click);
            // 
            // m_CancelButton
            // 
            this.m_CancelButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.m_CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_CancelButton.Location = new System.Drawing.Point(404, 64);
            this.m_CancelButton.Name = "m_CancelButton";
            this.m_CancelButton.Size = new System.Drawing.Size(100, 22);
            this.m_CancelButton.TabIndex = 6;
            this.m_CancelButton.Text = "キャンセル";
            this.m_CancelButton.UseVisualStyleBackColor = true;
            this.m_CancelButton.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // m_CheckBoxFindMatchCase
            // 
            this.m_CheckBoxFindMatchCase.AutoSize = true;
            this.m_CheckBoxFindMatchCase.Location = new System.Drawing.Point(26, 58);
            this.m_CheckBoxFindMatchCase.Name = "m_CheckBoxFindMatchCase";
            this.m_CheckBoxFindMatchCase.Size = new System.Drawing.Size(172, 16);
            this.m_CheckBoxFindMatchCase.TabIndex = 2;
            this.m_CheckBoxFindMatchCase.Text = "大文字と小文字を区別する(&C)";
            this.m_CheckBoxFindMatchCase.UseVisualStyleBackColor = true;
            this.m_CheckBoxFindMatchCase.CheckedChanged += new System.EventHandler(this.CheckBoxFindMatchCase_CheckedChanged);
            // 
            // m_ComboBoxStringToFind
            // 
            this.m_ComboBoxStringToFind.Changed = true;
            this.m_ComboBoxStringToFind.FormattingEnabled = true;
            this.m_ComboBoxStringToFind.Location = new System.Drawing.Point(20, 26);
            this.m_ComboBoxStringToFind.MaxDropDownItems = 16;
            this.m_ComboBoxStringToFind.MaxItems = 16;
            this.m_ComboBoxStringToFind.Name = "m_ComboBoxStringToFind";
            this.m_ComboBoxStringToFind.Size = new System.Drawing.Size(364, 20);
            this.m_ComboBoxStringToFind.TabIndex = 1;
            this.m_ComboBoxStringToFind.TextChanged += new System.EventHandler(this.ComboBoxStringToFind_TextChanged);
            this.m_ComboBoxStringToFind.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ComboBoxStringToFind_KeyDown);
            // 
            // m_LabelStringToFind
            // 
            this.m_LabelStringToFind.AutoSize = true;
            this.m_LabelStringToFind.Location = new System.Drawing.Point(19, 10);
            this.m_LabelStringToFind.Name = "m_LabelStringToFind";
            this.m_LabelStringToFind.Size = new System.Drawing.Size(105, 12);
            this.m_LabelStringToFind.TabIndex = 0;
            this.m_LabelStringToFind.Text = "検索する文字列(&F)：";
            // 
            // FindForm
            // 
            this.AcceptButton = this.m_ButtonFindDownward;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_CancelButton;
            this.ClientSize = new System.Drawing.Size(514, 108);
            this.Controls.Add(this.m_CheckBoxFindWholeWord);
            this.Controls.Add(this.m_ButtonFindUpward);
            this.Controls.Add(this.m_ButtonFindDownward);
            this.Controls.Add(this.m_CancelButton);
            this.Controls.Add(this.m_CheckBoxFindMatchCase);
            this.Controls.Add(this.m_ComboBoxStringToFind);
            this.Controls.Add(this.m_LabelStringToFind);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FindForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "検索 - \"ファイル名\"";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FindForm_FormClosing);
            this.Shown += new System.EventHandler(this.FindForm_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
