/*
 * Shows output text in a tool window filled by a read-only, multiline text box. Callers add text
 * through AppendTextLine and AppendNewLine and remove it with ClearText. Setting TargetChildForm
 * rewrites the window title from that child form's caption. When the user closes the window, the
 * close is cancelled and the form is only hidden, so the same instance and its text are reused by
 * later Show calls.
 */
using System;
using System.Windows.Forms;
using ChildFormClassLibrary;
using FormExClassLibrary;

namespace OutputFormClassLibrary
{
    /// <summary>
    /// SMF 作成の経過を表示する出力ウィンドウです。閉じても破棄されずに非表示になり、
    /// 出力した文字列は次に表示したときも残ります。
    /// </summary>
    public class OutputForm : FormEx
    {
        /// <summary>
        /// Null means there is no target, and the title is then just "出力".
        /// </summary>
        private ChildForm m_TargetChildForm;                //!< SMF を作成している子フォーム
        private System.ComponentModel.IContainer components;
        private TextBox m_OutputTextBox;

        public OutputForm()
        {
            InitializeComponent();

            // The caption is built here so the title is already right before the first Show.
            m_TargetChildForm = null;
            UpdateCaption();
        }

        /// <summary>
        /// 表示中なら、アクティブにするだけです。
        /// </summary>
        public new void Show(IWin32Window owner)
        {
            // Form.Show(owner) raises InvalidOperationException on a form that is already visible,
            // so a visible window is only brought to the front.
            if (Visible)
            {
                Activate();
            }
            else
            {
                base.Show(owner);
            }
        }

        /// <summary>
        /// SMF を作成する子フォームを対象として表示します。SMF 作成の中止は、この対象に送られます。
        /// </summary>
        public void Show(IWin32Window owner, ChildForm targetChildForm)
        {
            // The target is set before showing, so the title already names the child form when the
            // window appears.
            TargetChildForm = targetChildForm;
            Show(owner);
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
            }
        }

        public void UpdateCaption()
        {
            // The caption is read only at this moment. For a target captioned "文書1" the title
            // becomes "出力 - 文書1", and a later rename of the child form shows only after
            // UpdateCaption runs again.
            Text = "出力" + (m_TargetChildForm != null ? " - " + m_TargetChildForm.Caption : String.Empty);
        }

        /// <summary>
        /// 出力をすべて消去します。
        /// </summary>
        public void ClearText()
        {
            m_OutputTextBox.Clear();
        }

        /// <summary>
        /// 文字列を 1 行追加します。
        /// </summary>
        public void AppendTextLine(OutputTextLineEventArgs e)
        {
            // Each call appends e.Text followed by exactly one line break at the end of the
            // existing text.
            m_OutputTextBox.AppendText(e.Text + Environment.NewLine);
        }

        /// <summary>
        /// 空行を追加します。
        /// </summary>
        public void AppendNewLine()
        {
            m_OutputTextBox.AppendText(Environment.NewLine);
        }

        /// <summary>
        /// ユーザーが閉じたときは、閉じずに非表示にします。
        /// </summary>
        private void OutputForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // 自身を非表示にする
            Hide();
            // Hide runs for every close reason, but only a user close is cancelled, so closes for
            // other reasons still let the form close.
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
        /// With WordWrap off and both scroll bars on, long lines scroll sideways instead of
        /// wrapping.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_OutputTextBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // m_OutputTextBox
            // 
            this.m_OutputTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.m_OutputTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_OutputTextBox.Location = new System.Drawing.Point(0, 0);
            this.m_OutputTextBox.Multiline = true;
            this.m_OutputTextBox.Name = "m_OutputTextBox";
            this.m_OutputTextBox.ReadOnly = true;
            this.m_OutputTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.m_OutputTextBox.Size = new System.Drawing.Size(560, 200);
            this.m_OutputTextBox.TabIndex = 0;
            this.m_OutputTextBox.WordWrap = false;
            // 
            // OutputForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(560, 200);
            this.Controls.Add(this.m_OutputTextBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "OutputForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "出力";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OutputForm_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
