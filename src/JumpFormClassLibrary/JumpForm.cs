/*
 * Asks for a line number to jump to. The caller sets FileName and MaxLine before showing the
 * dialog, and the NumericUpDown then limits entry to 1 through MaxLine. After OK the caller reads
 * LineNumber, which turns the shown one-based number into a zero-based index. Enter and Esc map to
 * the OK and Cancel buttons.
 */
using System;
using System.Windows.Forms;

namespace JumpFormClassLibrary
{
    /// <summary>
    /// <para>移動先の行番号を入力するダイアログです。</para>
    /// <para>行番号は、ステータスバーの表示と同じく 1 から MaxLine までで入力し、LineNumber は、ChildForm.Jump
    /// に渡す 0 から始まる行の番号を返します。</para>
    /// </summary>
    public class JumpForm : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label m_LabelLineNumber;
        private System.Windows.Forms.NumericUpDown m_NumericUpDownLineNumber;
        private System.Windows.Forms.Button m_OkButton;
        private System.Windows.Forms.Button m_CancelButton;

        /// <summary>
        /// <para>JumpForm クラスのインスタンスを、初期化します。</para>
        /// </summary>
        public JumpForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// <para>移動するドキュメントのタイトルです。ダイアログのタイトルに表示します。</para>
        /// </summary>
        public string FileName
        {
            set
            {
                // value must not be null, because its Length is read; an empty name leaves only
                // the base title.
                Text = "行へ移動" + (value.Length > 0 ? " - " + value : string.Empty);
            }
        }

        /// <summary>
        /// <para>入力できる最大の行番号 ( ドキュメントの行数 ) です。</para>
        /// </summary>
        public int MaxLine
        {
            // Until this is set, both Minimum and Maximum are 1, so 1 is the only number that can
            // be entered.
            set
            {
                // When Maximum drops below the current Value, NumericUpDown lowers Value to match,
                // so the entry stays in range.
                m_NumericUpDownLineNumber.Maximum = value;
                m_LabelLineNumber.Text = string.Format("行番号 (1 - {0})(&L)：", value);
            }
        }

        /// <summary>
        /// <para>移動先の行です。入力された行番号 1 が、0 になります。</para>
        /// </summary>
        public int LineNumber
        {
            get
            {
                // Example: entering 1 gives 0, and entering MaxLine gives MaxLine - 1.
                return (int)m_NumericUpDownLineNumber.Value - 1;
            }
        }

        /// <summary>
        /// <para>JumpForm がロードされるときに発生します。</para>
        /// </summary>
        private void JumpForm_Load(object sender, EventArgs e)
        {
            // 入力欄の数字を選択しておき、すぐに上書きできるようにする。
            m_NumericUpDownLineNumber.Select(0, m_NumericUpDownLineNumber.Text.Length);
            this.ActiveControl = m_NumericUpDownLineNumber;
        }

        /// <summary>
        /// <para>使用中のリソースをすべてクリーンアップします。</para>
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// NumericUpDown は 1 から MaxLine までの値しか受け付けないので、範囲外の行番号は入力できません。
        /// </summary>
        private void InitializeComponent()
        {
            this.m_LabelLineNumber = new System.Windows.Forms.Label();
            this.m_NumericUpDownLineNumber = new System.Windows.Forms.NumericUpDown();
            this.m_OkButton = new System.Windows.Forms.Button();
            this.m_CancelButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.m_NumericUpDownLineNumber)).BeginInit();
            this.SuspendLayout();
            // 
            // m_LabelLineNumber
            // 
            this.m_LabelLineNumber.AutoSize = true;
            this.m_LabelLineNumber.Location = new System.Drawing.Point(12, 14);
            this.m_LabelLineNumber.Name = "m_LabelLineNumber";
            this.m_LabelLineNumber.Size = new System.Drawing.Size(110, 12);
            this.m_LabelLineNumber.TabIndex = 0;
            this.m_LabelLineNumber.Text = "行番号 (1 - \"行数\")(&L)：";
            // 
            // m_NumericUpDownLineNumber
            // 
            this.m_NumericUpDownLineNumber.Location = new System.Drawing.Point(14, 32);
            this.m_NumericUpDownLineNumber.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.m_NumericUpDownLineNumber.Maximum = new decimal(new int[] { 1, 0, 0, 0 });
            this.m_NumericUpDownLineNumber.Name = "m_NumericUpDownLineNumber";
            this.m_NumericUpDownLineNumber.Size = new System.Drawing.Size(200, 19);
            this.m_NumericUpDownLineNumber.TabIndex = 1;
            this.m_NumericUpDownLineNumber.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // m_OkButton
            // 
            this.m_OkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_OkButton.Location = new System.Drawing.Point(232, 12);
            this.m_OkButton.Name = "m_OkButton";
            this.m_OkButton.Size = new System.Drawing.Size(100, 22);
            this.m_OkButton.TabIndex = 2;
            this.m_OkButton.Text = "OK";
            this.m_OkButton.UseVisualStyleBackColor = true;
            // 
            // m_CancelButton
            // 
            this.m_CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_CancelButton.Location = new System.Drawing.Point(232, 38);
            this.m_CancelButton.Name = "m_CancelButton";
            this.m_CancelButton.Size = new System.Drawing.Size(100, 22);
            this.m_CancelButton.TabIndex = 3;
            this.m_CancelButton.Text = "キャンセル";
            this.m_CancelButton.UseVisualStyleBackColor = true;
            // 
            // JumpForm
            // 
            this.AcceptButton = this.m_OkButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_CancelButton;
            this.ClientSize = new System.Drawing.Size(344, 72);
            this.Controls.Add(this.m_CancelButton);
            this.Controls.Add(this.m_OkButton);
            this.Controls.Add(this.m_NumericUpDownLineNumber);
            this.Controls.Add(this.m_LabelLineNumber);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "JumpForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "行へ移動 - \"ファイル名\"";
            this.Load += new System.EventHandler(this.JumpForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.m_NumericUpDownLineNumber)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
