/*
 * Shows a modal save prompt. The caller sets Message and passes the document titles to
 * SetConfirmItem, then shows the dialog; the button pressed comes back as DialogResult Yes, No or
 * Cancel, and Enter picks Yes.
 */
using System;
using System.Windows.Forms;

namespace FormConfirmSaveClassLibrary
{
    /// <summary>
    /// <para>変更されたドキュメントを保存するかどうかを確認するダイアログです。</para>
    /// <para>確認のメッセージの下に、対象のドキュメントのタイトルを一覧で表示し、はい ( Yes ) 、いいえ ( No ) 、キャンセル
    /// ( Cancel ) のいずれかを DialogResult で返します。</para>
    /// </summary>
    public class FormConfirmSave : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label m_LabelMessage;
        /// <summary>
        /// Only displays the titles; the dialog result does not depend on which entry is selected.
        /// </summary>
        private System.Windows.Forms.ListBox m_ListBoxConfirmItems;
        private System.Windows.Forms.Button m_YesButton;
        private System.Windows.Forms.Button m_NoButton;
        private System.Windows.Forms.Button m_CancelButton;

        /// <summary>
        /// <para>FormConfirmSave クラスのインスタンスを、初期化します。</para>
        /// </summary>
        public FormConfirmSave()
        {
            InitializeComponent();
            // デザイナーで設定した仮のタイトルを置き換える。
            this.Text = "保存の確認 - " + Application.ProductName;
        }

        /// <summary>
        /// <para>確認のメッセージです。</para>
        /// </summary>
        public string Message
        {
            // Write-only; the label keeps the designer placeholder text until this is set.
            set
            {
                m_LabelMessage.Text = value;
            }
        }

        /// <summary>
        /// <para>確認の対象 ( ドキュメントのタイトル ) を設定します。先頭の項目が選択されます。</para>
        /// </summary>
        /// <param name="items">ドキュメントのタイトル。一つ、または、複数。</param>
        public void SetConfirmItem(params string[] items)
        {
            // Clearing first makes each call replace the previous list rather than append to it;
            // with an empty array the list stays empty and nothing is selected.
            m_ListBoxConfirmItems.Items.Clear();
            m_ListBoxConfirmItems.Items.AddRange(items);
            if (items.Length > 0)
            {
                m_ListBoxConfirmItems.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// <para>FormConfirmSave がロードされるときに発生します。</para>
        /// </summary>
        private void FormConfirmSave_Load(object sender, EventArgs e)
        {
            // アクティブコントロールを設定する。
            this.ActiveControl = m_YesButton;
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
        /// 三つのボタンは DialogResult を持つので、どれを押しても ShowDialog が終わり、Yes、No、Cancel を返します。
        /// Esc は キャンセル です。
        /// </summary>
        private void InitializeComponent()
        {
            this.m_LabelMessage = new System.Windows.Forms.Label();
            this.m_ListBoxConfirmItems = new System.Windows.Forms.ListBox();
            this.m_YesButton = new System.Windows.Forms.Button();
            this.m_NoButton = new System.Windows.Forms.Button();
            this.m_CancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_LabelMessage
            // 
            this.m_LabelMessage.Location = new System.Drawing.Point(12, 12);
            this.m_LabelMessage.Name = "m_LabelMessage";
            this.m_LabelMessage.Size = new System.Drawing.Size(396, 28);
            this.m_LabelMessage.TabIndex = 0;
            this.m_LabelMessage.Text = "\"メッセージ\"";
            // 
            // m_ListBoxConfirmItems
            // 
            this.m_ListBoxConfirmItems.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.m_ListBoxConfirmItems.FormattingEnabled = true;
            this.m_ListBoxConfirmItems.HorizontalScrollbar = true;
            this.m_ListBoxConfirmItems.ItemHeight = 12;
            this.m_ListBoxConfirmItems.Location = new System.Drawing.Point(12, 44);
            this.m_ListBoxConfirmItems.Name = "m_ListBoxConfirmItems";
            this.m_ListBoxConfirmItems.Size = new System.Drawing.Size(396, 112);
            this.m_ListBoxConfirmItems.TabIndex = 1;
            // 
            // m_YesButton
            // 
            this.m_YesButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.m_YesButton.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.m_YesButton.Location = new System.Drawing.Point(102, 168);
            this.m_YesButton.Name = "m_YesButton";
            this.m_YesButton.Size = new System.Drawing.Size(100, 22);
            this.m_YesButton.TabIndex = 2;
            this.m_YesButton.Text = "はい(&Y)";
            this.m_YesButton.UseVisualStyleBackColor = true;
            // 
            // m_NoButton
            // 
            this.m_NoButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.m_NoButton.DialogResult = System.Windows.Forms.DialogResult.No;
            this.m_NoButton.Location = new System.Drawing.Point(205, 168);
            this.m_NoButton.Name = "m_NoButton";
            this.m_NoButton.Size = new System.Drawing.Size(100, 22);
            this.m_NoButton.TabIndex = 3;
            this.m_NoButton.Text = "いいえ(&N)";
            this.m_NoButton.UseVisualStyleBackColor = true;
            // 
            // m_CancelButton
            // 
            this.m_CancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.m_CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_CancelButton.Location = new System.Drawing.Point(308, 168);
            this.m_CancelButton.Name = "m_CancelButton";
            this.m_CancelButton.Size = new System.Drawing.Size(100, 22);
            this.m_CancelButton.TabIndex = 4;
            this.m_CancelButton.Text = "キャンセル";
            this.m_CancelButton.UseVisualStyleBackColor = true;
            // 
            // FormConfirmSave
            // 
            this.AcceptButton = this.m_YesButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_CancelButton;
            this.ClientSize = new System.Drawing.Size(420, 202);
            this.Controls.Add(this.m_CancelButton);
            this.Controls.Add(this.m_NoButton);
            this.Controls.Add(this.m_YesButton);
            this.Controls.Add(this.m_ListBoxConfirmItems);
            this.Controls.Add(this.m_LabelMessage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormConfirmSave";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "保存の確認 - \"アプリケーションタイトル\"";
            this.Load += new System.EventHandler(this.FormConfirmSave_Load);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
