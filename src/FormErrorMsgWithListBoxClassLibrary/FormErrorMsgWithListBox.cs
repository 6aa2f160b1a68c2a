/*
 * A dialog form that shows one error message in a top label and the failed items in a scrollable
 * list below it. The caller sets ErrorMsg and calls SetErrorItems before showing it; both write
 * straight into controls that InitializeComponent creates, so they only work after construction.
 */
using System;
using System.Windows.Forms;

namespace FormErrorMsgWithListBoxClassLibrary
{
    /// <summary>
    /// <para>エラーメッセージの下に、エラーになった項目を一覧で表示するダイアログです。</para>
    /// <para>複数のファイルを開くときや、移調するときに、一部でエラーが発生した場合に利用します。</para>
    /// </summary>
    public class FormErrorMsgWithListBox : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label m_LabelErrorMsg;
        private System.Windows.Forms.ListBox m_ListBoxErrorItems;
        private System.Windows.Forms.Button m_OkButton;

        /// <summary>
        /// <para>FormErrorMsgWithListBox クラスのインスタンスを、初期化します。</para>
        /// </summary>
        public FormErrorMsgWithListBox()
        {
            // InitializeComponent sets a placeholder caption, so the title below must be assigned
            // after it or it would be overwritten.
            InitializeComponent();
            // デザイナーで設定した仮のタイトルを置き換える。
            this.Text = "エラーメッセージ - " + Application.ProductName;
        }

        /// <summary>
        /// <para>エラーメッセージです。</para>
        /// </summary>
        public string ErrorMsg
        {
            set
            {
                // Write-only; the value goes straight into the label and is never read back.
                m_LabelErrorMsg.Text = value;
            }
        }

        /// <summary>
        /// <para>エラーになった項目 ( ファイル名とエラーの内容など ) を設定します。</para>
        /// </summary>
        /// <param name="items">エラーになった項目。</param>
        public void SetErrorItems(string[] items)
        {
            // Clearing first makes each call replace the list instead of appending to it.
            m_ListBoxErrorItems.Items.Clear();
            m_ListBoxErrorItems.Items.AddRange(items);
        }

        /// <summary>
        /// <para>使用中のリソースをすべてクリーンアップします。</para>
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never creates a container, so components stays null and only
            // base.Dispose runs, which disposes the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// OK ボタンは AcceptButton と CancelButton を兼ねるので、Enter でも Esc でも閉じます。
        /// </summary>
        private void InitializeComponent()
        {
            this.m_LabelErrorMsg = new System.Windows.Forms.Label();
            this.m_ListBoxErrorItems = new System.Windows.Forms.ListBox();
            this.m_OkButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_LabelErrorMsg
            // 
            this.m_LabelErrorMsg.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.m_LabelErrorMsg.Location = new System.Drawing.Point(12, 12);
            this.m_LabelErrorMsg.Name = "m_LabelErrorMsg";
            this.m_LabelErrorMsg.Size = new System.Drawing.Size(496, 28);
            this.m_LabelErrorMsg.TabIndex = 0;
            this.m_LabelErrorMsg.Text = "\"エラーメッセージ\"";
            // 
            // m_ListBoxErrorItems
            // 
            this.m_ListBoxErrorItems.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.m_ListBoxErrorItems.FormattingEnabled = true;
            this.m_ListBoxErrorItems.HorizontalScrollbar = true;
            this.m_ListBoxErrorItems.ItemHeight = 12;
            this.m_ListBoxErrorItems.Location = new System.Drawing.Point(12, 44);
            this.m_ListBoxErrorItems.Name = "m_ListBoxErrorItems";
            this.m_ListBoxErrorItems.Size = new System.Drawing.Size(496, 160);
            this.m_ListBoxErrorItems.TabIndex = 1;
            // 
            // m_OkButton
            // 
            this.m_OkButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_OkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_OkButton.Location = new System.Drawing.Point(210, 216);
            this.m_OkButton.Name = "m_OkButton";
            this.m_OkButton.Size = new System.Drawing.Size(100, 22);
            this.m_OkButton.TabIndex = 2;
            this.m_OkButton.Text = "OK";
            this.m_OkButton.UseVisualStyleBackColor = true;
            // 
            // FormErrorMsgWithListBox
            // 
            this.AcceptButton = this.m_OkButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_OkButton;
            this.ClientSize = new System.Drawing.Size(520, 250);
            this.Controls.Add(this.m_OkButton);
            this.Controls.Add(this.m_ListBoxErrorItems);
            this.Controls.Add(this.m_LabelErrorMsg);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(320, 200);
            this.Name = "FormErrorMsgWithListBox";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "エラーメッセージ - \"アプリケーションタイトル\"";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
