/*
 * Implements a modeless find-and-replace dialog that forwards each request to a target ChildForm
 * and keeps search-string histories and option checkboxes that can be saved to and loaded from an
 * XML file. The TargetChildForm property, the Show overload and UpdateClientRect keep control
 * enabling in line with whether a target exists and whether the find text is empty. Change
 * tracking combines m_fChanged, set by the checkbox handlers, with each ComboBoxEx's Changed flag,
 * and SaveConfig writes only when one of them is set. Closing by the user only hides the form, so
 * the same instance can be shown again later.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using ChildFormClassLibrary;
using ComboBoxExClassLibrary;
using FormExClassLibrary;
using UserExceptionClassLibrary;

namespace ReplaceFormClassLibrary
{
    public class ReplaceForm : FormEx
    {
        /// <summary>
        /// Null means no target; UpdateClientRect then disables every input control and both action
        /// buttons, and the click handlers dereference this without a null check, relying on those
        /// buttons being disabled.
        /// </summary>
        private ChildForm m_TargetChildForm;                //!< 対象の子フォーム
        /// <summary>
        /// Covers only the three checkboxes; edits to the combo box histories are tracked by their
        /// own Changed property, and SaveConfig checks all three flags.
        /// </summary>
        private bool m_fChanged;                            //!< 意味のある変更を加えたかどうかのフラグ
        private System.ComponentModel.IContainer components;
        private CheckBox m_CheckBoxFindWholeWord;
        private Button m_ButtonReplaceAll;
        private Button m_ReplaceButton;
        private Button m_CancelButton;
        private CheckBox m_CheckBoxFindMatchCase;
        private ComboBoxEx m_ComboBoxStringToFind;
        private Label m_LabelStringToFind;
        private ComboBoxEx m_ComboBoxStringToReplace;
        private Label m_LabelStringToReplace;
        private CheckBox m_CheckBoxFindInSelection;

        public ReplaceForm()
        {
            InitializeComponent();

            m_TargetChildForm = null;
            m_fChanged = false;
            // InitializeComponent sets Changed to true on both boxes, so they are cleared here to
            // start with nothing to save.
            m_ComboBoxStringToFind.Changed = false;
            m_ComboBoxStringToReplace.Changed = false;
            UpdateCaption();
            UpdateClientRect();
        }

        /// <summary>
        /// Returns 1 on success and -1 on any exception; after a failure part-way through, the
        /// strings and options read before the error stay in place and the change flags are left as
        /// they were.
        /// </summary>
        public int LoadConfig(String strConfigFileName)
        {
            int iResult = 1;
            XmlTextReader reader = null;

            try
            {
                // 初期化
                m_ComboBoxStringToFind.Items.Clear();
                m_ComboBoxStringToReplace.Items.Clear();

                // XmlResolver is set to null so the reader does not resolve external resources
                // named in the file.
                reader = new XmlTextReader(strConfigFileName);
                reader.XmlResolver = null;
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        // 要素内の情報を取得
                        switch (reader.LocalName)
                        {
                            case "MaxStringsToFind":
                                // MoveToAttribute(0) takes the first attribute whatever its name,
                                // so the value must be the first attribute of each element; the
                                // wrapper elements StringsToFind and StringsToReplace fall through
                                // to default and are skipped.
                                reader.MoveToAttribute(0);
                                m_ComboBoxStringToFind.MaxItems = int.Parse(reader.Value);
                                break;
                            case "MaxStringsToReplace":
                                reader.MoveToAttribute(0);
                                m_ComboBoxStringToReplace.MaxItems = int.Parse(reader.Value);
                                break;
                            case "StringToFind":
                                reader.MoveToAttribute(0);
                                m_ComboBoxStringToFind.AddString(reader.Value);
                                break;
                            case "StringToReplace":
                                reader.MoveToAttribute(0);
                                m_ComboBoxStringToReplace.AddString(reader.Value);
                                break;
                            case "FindMatchCase":
                                reader.MoveToAttribute(0);
                                m_CheckBoxFindMatchCase.Checked = bool.Parse(reader.Value);
                                break;
                            case "FindWholeWord":
                                reader.MoveToAttribute(0);
                                m_CheckBoxFindWholeWord.Checked = bool.Parse(reader.Value);
                                break;
                            case "FindInSelection":
                                reader.MoveToAttribute(0);
                                m_CheckBoxFindInSelection.Checked = bool.Parse(reader.Value);
                                break;
                            default:
                                break;
                        }
                    }
                }
                // Setting the checkboxes above fires their CheckedChanged handlers and AddString
                // may mark the boxes as changed, so all flags are reset to make freshly loaded
                // settings count as unchanged.
                m_fChanged = false;
                m_ComboBoxStringToFind.Changed = false;
                m_ComboBoxStringToReplace.Changed = false;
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
        /// Returns 1 after writing, 0 from the UserException when nothing has changed since the
        /// last load or save, and -1 on any other exception.
        /// </summary>
        public int SaveConfig(String strConfigFileName)
        {
            int iResult = 1;
            XmlTextWriter writer = null;

            try
            {
                // 意味のある変更が加えられていないかどうかを判定
                if (!m_fChanged && !m_ComboBoxStringToFind.Changed && !m_ComboBoxStringToReplace.Changed)
                {
                    throw new UserException(0);
                }

                writer = new XmlTextWriter(strConfigFileName, System.Text.Encoding.Unicode);
                writer.Formatting = Formatting.Indented;
                writer.Indentation = 4;

                // 要素の書込み
                writer.WriteStartDocument(true);
                writer.WriteStartElement("ReplaceFormInfo");

                writer.WriteStartElement("MaxStringsToFind");
                writer.WriteAttributeString("Value", m_ComboBoxStringToFind.MaxItems.ToString());
                writer.WriteEndElement();

                writer.WriteStartElement("StringsToFind");
                // Items are written from the last index down to the first; LoadConfig passes them
                // back to AddString in file order, so the order after reloading depends on where
                // AddString places each string.
                for (int i = m_ComboBoxStringToFind.Items.Count - 1; i >= 0; i--)
                {
                    writer.WriteStartElement("StringToFind");
                    writer.WriteAttributeString("Value", m_ComboBoxStringToFind.Items[i].ToString());
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();

                writer.WriteStartElement("MaxStringsToReplace");
                writer.WriteAttributeString("Value", m_ComboBoxStringToReplace.MaxItems.ToString());
                writer.WriteEndElement();

                writer.WriteStartElement("StringsToReplace");
                for (int i = m_ComboBoxStringToReplace.Items.Count - 1; i >= 0; i--)
                {
                    writer.WriteStartElement("StringToReplace");
                    writer.WriteAttributeString("Value", m_ComboBoxStringToReplace.Items[i].ToString());
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();

                writer.WriteStartElement("FindMatchCase");
                writer.WriteAttributeString("Value", m_CheckBoxFindMatchCase.Checked.ToString());
                writer.WriteEndElement();

                writer.WriteStartElement("FindWholeWord");
                writer.WriteAttributeString("Value", m_CheckBoxFindWholeWord.Checked.ToString());
                writer.WriteEndElement();

                writer.WriteStartElement("FindInSelection");
                writer.WriteAttributeString("Value", m_CheckBoxFindInSelection.Checked.ToString());
                writer.WriteEndElement();

                writer.WriteEndElement();
                writer.WriteEndDocument();

                m_fChanged = false;
                m_ComboBoxStringToFind.Changed = false;
                m_ComboBoxStringToReplace.Changed = false;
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
        /// If the dialog is already visible, it is only activated and the existing target is kept;
        /// targetChildForm is applied only when the form is shown fresh.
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
            // Setting Text raises TextChanged, which recomputes the Replace and Replace All button
            // states for the new find string.
            m_ComboBoxStringToFind.Text = strTarget;
            m_ComboBoxStringToFind.SelectAll();
            ActiveControl = m_ComboBoxStringToFind;
        }

        public void UpdateCaption()
        {
            Text = "置換" + (m_TargetChildForm != null ? " - " + m_TargetChildForm.Caption : String.Empty);
        }

        public void UpdateClientRect()
        {
            bool fTarget = m_TargetChildForm != null;
            // Example: with a target present and an empty find text, the inputs are enabled but
            // both action buttons stay disabled.
            bool fStringToFindLength = m_ComboBoxStringToFind.Text.Length > 0;
            m_LabelStringToFind.Enabled = fTarget;
            m_ComboBoxStringToFind.Enabled = fTarget;
            m_LabelStringToReplace.Enabled = fTarget;
            m_ComboBoxStringToReplace.Enabled = fTarget;
            m_CheckBoxFindWholeWord.Enabled = fTarget;
            m_CheckBoxFindMatchCase.Enabled = fTarget;
            m_CheckBoxFindInSelection.Enabled = fTarget;
            // OKボタンは、対象フォームが無いか、「置換するもの」の文字列が空だと無効
            m_ReplaceButton.Enabled = fTarget && fStringToFindLength;
            // ※検索対象が空だと効き目が表示されないので変
            m_ButtonReplaceAll.Enabled = fTarget && fStringToFindLength;
        }

        /// <summary>
        /// Requires an Owner, which the Show overload always supplies; an owner at (100,50) sized
        /// 800x600 and a 520x210 dialog give (100+140, 50+195) = (240,245).
        /// </summary>
        private void ReplaceForm_Shown(object sender, EventArgs e)
        {
            // メインウィンドウの中央の座標に移動させる
            Location = new Point(Owner.Location.X + (Owner.Width - Width) / 2,
                                 Owner.Location.Y + (Owner.Height - Height) / 2);
        }

        public ChildForm TargetChildForm
        {
            get
            {
                return m_TargetChildForm;
            }
            // Every assignment refreshes the caption and control states, so switching the target
            // document while the dialog is open keeps the UI consistent.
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
            bool fTarget = m_TargetChildForm != null;
            bool fStringToFindLength = ((ComboBox)sender).Text.Length > 0;
            // OKボタンは、対象フォームが無いか、「置換するもの」の文字列が空だと無効
            m_ReplaceButton.Enabled = fTarget && fStringToFindLength;
            // ※検索対象が空だと効き目が表示されないので変
            m_ButtonReplaceAll.Enabled = fTarget && fStringToFindLength;
        }

        private void ComboBoxStringToReplace_TextChanged(object sender, EventArgs e)
        {
            bool fTarget = m_TargetChildForm != null;
            // Reads the find box rather than the sender, because an empty replacement string is
            // allowed and only the find text decides the button state.
            bool fStringToFindLength = m_ComboBoxStringToFind.Text.Length > 0;
            // OKボタンは、対象フォームが無いか、「置換するもの」の文字列が空だと無効
            m_ReplaceButton.Enabled = fTarget && fStringToFindLength;
            // ※検索対象が空だと効き目が表示されないので変
            m_ButtonReplaceAll.Enabled = fTarget && fStringToFindLength;
        }

        private void ComboBoxStringToFind_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+A is handled by hand so that it selects the whole text in the box.
            if (e.Control && e.KeyCode == Keys.A)
            {
                ((ComboBox)sender).SelectAll();
            }
        }

        private void ComboBoxStringToReplace_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.A)
            {
                ((ComboBox)sender).SelectAll();
            }
        }

        private void CheckBoxFindMatchCase_CheckedChanged(object sender, EventArgs e)
        {
            m_fChanged = true;
        }

        private void CheckBoxFindWholeWord_CheckedChanged(object sender, EventArgs e)
        {
            m_fChanged = true;
        }

        private void CheckBoxFindInSelection_CheckedChanged(object sender, EventArgs e)
        {
            m_fChanged = true;
        }

        /// <summary>
        /// Both action buttons are enabled only when a target exists, so m_TargetChildForm is
        /// non-null here; afterwards, AddString() is called on both boxes and Activate() returns
        /// focus to this dialog.
        /// </summary>
        private void ReplaceButton_Click(object sender, EventArgs e)
        {
            // 置換を実行
            m_TargetChildForm.Replace(m_ComboBoxStringToFind.Text,
                                      m_ComboBoxStringToReplace.Text,
                                      m_CheckBoxFindMatchCase.Checked,
                                      m_CheckBoxFindWholeWord.Checked,
                                      m_CheckBoxFindInSelection.Checked);
            // 文字列を追加
            m_ComboBoxStringToFind.AddString();
            m_ComboBoxStringToReplace.AddString();
            // アクティブにする
            Activate();
        }

        private void ButtonReplaceAll_Click(object sender, EventArgs e)
        {
            // 全置換を実行
            m_TargetChildForm.ReplaceAll(m_ComboBoxStringToFind.Text,
                                         m_ComboBoxStringToReplace.Text,
                                         m_CheckBoxFindMatchCase.Checked,
                                         m_CheckBoxFindWholeWord.Checked,
                                         m_CheckBoxFindInSelection.Checked);
            // 文字列を追加
            m_ComboBoxStringToFind.AddString();
            m_ComboBoxStringToReplace.AddString();
            // アクティブにする
            Activate();
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The form is always hidden, but the close is cancelled only for UserClosing (the Cancel
        /// button, Esc through CancelButton, or the title-bar close), so the instance survives for
        /// reuse; other close reasons let it close.
        /// </summary>
        private void ReplaceForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // 自身を非表示にする
            Hide();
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

        private void InitializeComponent()
        {
            this.m_CheckBoxFindWholeWord = new System.Windows.Forms.CheckBox();
            this.m_ButtonReplaceAll = new System.Windows.Forms.Button();
            this.m_ReplaceButton = new System.Windows.Forms.Button();
            this.m_CancelButton = new System.Windows.Forms.Button();
            this.m_CheckBoxFindMatchCase = new System.Windows.Forms.CheckBox();
            this.m_ComboBoxStringToFind = new ComboBoxExClassLibrary.ComboBoxEx();
            this.m_LabelStringToFind = new System.Windows.Forms.Label();
            this.m_ComboBoxStringToReplace = new ComboBoxExClassLibrary.ComboBoxEx();
            this.m_LabelStringToReplace = new System.Windows.Forms.Label();
            this.m_CheckBoxFindInSelection = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // m_CheckBoxFindWholeWord
            // 
            this.m_CheckBoxFindWholeWord.AutoSize = true;
            this.m_CheckBoxFindWholeWord.Location = new System.Drawing.Point(26, 126);
            this.m_CheckBoxFindWholeWord.Name = "m_CheckBoxFindWholeWord";
            this.m_CheckBoxFindWholeWord.Size = new System.Drawing.Size(142, 16);
            this.m_CheckBoxFindWholeWord.TabIndex = 5;
            this.m_CheckBoxFindWholeWord.Text = "単語単位で検索する(&W)";
            this.m_CheckBoxFindWholeWord.UseVisualStyleBackColor = true;
            this.m_CheckBoxFindWholeWord.CheckedChanged += new System.EventHandler(this.CheckBoxFindWholeWord_CheckedChanged);
            // 
            // m_ButtonReplaceAll
            // 
            this.m_ButtonReplaceAll.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.m_ButtonReplaceAll.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_ButtonReplaceAll.Location = new System.Drawing.Point(404, 38);
            this.m_ButtonReplaceAll.Name = "m_ButtonReplaceAll";
            this.m_ButtonReplaceAll.Size = new System.Drawing.Size(100, 22);
            this.m_ButtonReplaceAll.TabIndex = 8;
            this.m_ButtonReplaceAll.Text = "すべて置換(&A)";
            this.m_ButtonReplaceAll.UseVisualStyleBackColor = true;
            this.m_ButtonReplaceAll.Click += new System.EventHandler(this.ButtonReplaceAll_Click);
            // 
            // m_ReplaceButton
            // 
            this.m_ReplaceButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.m_ReplaceButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_ReplaceButton.Location = new System.Drawing.Point(404, 12);
            this.m_ReplaceButton.Name = "m_ReplaceButton";
            this.m_ReplaceButton.Size = new System.Drawing.Size(100, 22);
            this.m_ReplaceButton.TabIndex = 7;
            this.m_ReplaceButton.Text = "置換(&R)";
            this.m_ReplaceButton.UseVisualStyleBackColor = true;
            this.m_ReplaceButton.Click += new System.EventHandler(this.ReplaceButton_Click);
            // 
            // m_CancelButton
            // 
            this.m_CancelButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.m_CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_CancelButton.Location = new System.Drawing.Point(404, 64);
            this.m_CancelButton.Name = "m_CancelButton";
            this.m_CancelButton.Size = new System.Drawing.Size(100, 22);
            this.m_CancelButton.TabIndex = 9;
            this.m_CancelButton.Text = "キャンセル";
            this.m_CancelButton.UseVisualStyleBackColor = true;
            this.m_CancelButton.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // m_CheckBoxFindMatchCase
            // 
            this.m_CheckBoxFindMatchCase.AutoSize = true;
            this.m_CheckBoxFindMatchCase.Location = new System.Drawing.Point(26, 106);
            this.m_CheckBoxFindMatchCase.Name = "m_CheckBoxFindMatchCase";
            this.m_CheckBoxFindMatchCase.Size = new System.Drawing.Size(172, 16);
            this.m_CheckBoxFindMatchCase.TabIndex = 4;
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
            // m_ComboBoxStringToReplace
            // 
            this.m_ComboBoxStringToReplace.Changed = true;
            this.m_ComboBoxStringToReplace.FormattingEnabled = true;
            this.m_ComboBoxStringToReplace.Location = new System.Drawing.Point(20, 74);
            this.m_ComboBoxStringToReplace.MaxDropDownItems = 16;
            this.m_ComboBoxStringToReplace.MaxItems = 16;
            this.m_ComboBoxStringToReplace.Name = "m_ComboBoxStringToReplace";
            this.m_ComboBoxStringToReplace.Size = new System.Drawing.Size(364, 20);
            this.m_ComboBoxStringToReplace.TabIndex = 3;
            this.m_ComboBoxStringToReplace.TextChanged += new System.EventHandler(this.ComboBoxStringToReplace_TextChanged);
            this.m_ComboBoxStringToReplace.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ComboBoxStringToReplace_KeyDown);
            // 
            // m_LabelStringToReplace
            // 
            this.m_LabelStringToReplace.AutoSize = true;
            this.m_LabelStringToReplace.Location = new System.Drawing.Point(19, 58);
            this.m_LabelStringToReplace.Name = "m_LabelStringToReplace";
            this.m_LabelStringToReplace.Size = new System.Drawing.Size(108, 12);
            this.m_LabelStringToReplace.TabIndex = 2;
            this.m_LabelStringToReplace.Text = "置換後の文字列(&P)：";
            // 
            // m_CheckBoxFindInSelection
            // 
            this.m_CheckBoxFindInSelection.AutoSize = true;
            this.m_CheckBoxFindInSelection.Location = new System.Drawing.Point(26, 146);
            this.m_CheckBoxFindInSelection.Name = "m_CheckBoxFindInSelection";
            this.m_CheckBoxFindInSelection.Size = new System.Drawing.Size(151, 16);
            this.m_CheckBoxFindInSelection.TabIndex = 6;
            this.m_CheckBoxFindInSelection.Text = "選択範囲のみ検索する(&S)";
            this.m_CheckBoxFindInSelection.UseVisualStyleBackColor = true;
            this.m_CheckBoxFindInSelection.CheckedChanged += new System.EventHandler(this.CheckBoxFindInSelection_CheckedChanged);
            // 
            // ReplaceForm
            // 
            this.AcceptButton = this.m_ReplaceButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_CancelButton;
            this.ClientSize = new System.Drawing.Size(514, 180);
            this.Controls.Add(this.m_CheckBoxFindInSelection);
            this.Controls.Add(this.m_ComboBoxStringToReplace);
            this.Controls.Add(this.m_LabelStringToReplace);
            this.Controls.Add(this.m_CheckBoxFindWholeWord);
            this.Controls.Add(this.m_ButtonReplaceAll);
            this.Controls.Add(this.m_ReplaceButton);
            this.Controls.Add(this.m_CancelButton);
            this.Controls.Add(this.m_CheckBoxFindMatchCase);
            this.Controls.Add(this.m_ComboBoxStringToFind);
            this.Controls.Add(this.m_LabelStringToFind);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ReplaceForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "置換 - \"ファイル名\"";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ReplaceForm_FormClosing);
            this.Shown += new System.EventHandler(this.ReplaceForm_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
