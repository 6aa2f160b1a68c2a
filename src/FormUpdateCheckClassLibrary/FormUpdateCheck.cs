/*
 * Shows the current and available versions, which callers set through write-only properties, and
 * asks whether to update. The Yes and No buttons close the dialog with DialogResult.Yes or No
 * through their own DialogResult settings. Enter and Escape are mapped to them, and Yes takes
 * focus on load.
 */
using System;
using System.Windows.Forms;

namespace FormUpdateCheckClassLibrary
{
    /// <summary>
    /// 新しいバージョンがあることを知らせ、アップデートするかを尋ねるダイアログです。
    /// 「はい」で DialogResult.Yes、「いいえ」で DialogResult.No を返します。
    /// </summary>
    public class FormUpdateCheck : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Label m_LabelNewVersionIsAvailable;
        private Label m_LabelCurrentVersion;
        private Label m_LabelAvailableVersion;
        private Label m_LabelDoYouUpdate;
        private Button m_YesButton;
        private Button m_NoButton;

        /// <summary>
        /// FormUpdateCheck
        /// </summary>
        public FormUpdateCheck()
        {
            InitializeComponent();

            // Replaces the placeholder title set by the designer with the running application's
            // product name.
            this.Text = "アップデートの確認 - " + Application.ProductName;
        }

        /// <summary>
        /// 現在のバージョン
        /// </summary>
        public Version CurrentVersion
        {
            set
            {
                // Version.ToString prints only the components that were set, for example 1.2 or
                // 1.2.3.4.
                m_LabelCurrentVersion.Text = "現在のバージョン：" + value.ToString();
            }
        }

        /// <summary>
        /// 利用できるバージョン
        /// </summary>
        public Version AvailableVersion
        {
            set
            {
                m_LabelAvailableVersion.Text = "新しいバージョン：" + value.ToString();
            }
        }

        private void FormUpdateCheck_Load(object sender, EventArgs e)
        {
            // Yes gets focus on load, so pressing Space chooses to update, just as Enter does
            // through AcceptButton.
            this.ActiveControl = m_YesButton;
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        private void InitializeComponent()
        {
            this.m_LabelNewVersionIsAvailable = new System.Windows.Forms.Label();
            this.m_LabelCurrentVersion = new System.Windows.Forms.Label();
            this.m_LabelAvailableVersion = new System.Windows.Forms.Label();
            this.m_LabelDoYouUpdate = new System.Windows.Forms.Label();
            this.m_YesButton = new System.Windows.Forms.Button();
            this.m_NoButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_LabelNewVersionIsAvailable
            // 
            this.m_LabelNewVersionIsAvailable.AutoSize = true;
            this.m_LabelNewVersionIsAvailable.Location = new System.Drawing.Point(24, 20);
            this.m_LabelNewVersionIsAvailable.Name = "m_LabelNewVersionIsAvailable";
            this.m_LabelNewVersionIsAvailable.TabIndex = 0;
            this.m_LabelNewVersionIsAvailable.Text = "新しいバージョンを、利用できます。";
            // 
            // m_LabelCurrentVersion
            // 
            this.m_LabelCurrentVersion.AutoSize = true;
            this.m_LabelCurrentVersion.Location = new System.Drawing.Point(40, 48);
            this.m_LabelCurrentVersion.Name = "m_LabelCurrentVersion";
            this.m_LabelCurrentVersion.TabIndex = 1;
            this.m_LabelCurrentVersion.Text = "現在のバージョン：";
            // 
            // m_LabelAvailableVersion
            // 
            this.m_LabelAvailableVersion.AutoSize = true;
            this.m_LabelAvailableVersion.Location = new System.Drawing.Point(40, 68);
            this.m_LabelAvailableVersion.Name = "m_LabelAvailableVersion";
            this.m_LabelAvailableVersion.TabIndex = 2;
            this.m_LabelAvailableVersion.Text = "新しいバージョン：";
            // 
            // m_LabelDoYouUpdate
            // 
            this.m_LabelDoYouUpdate.AutoSize = true;
            this.m_LabelDoYouUpdate.Location = new System.Drawing.Point(24, 96);
            this.m_LabelDoYouUpdate.Name = "m_LabelDoYouUpdate";
            this.m_LabelDoYouUpdate.TabIndex = 3;
            this.m_LabelDoYouUpdate.Text = "アップデートしますか？";
            // 
            // m_YesButton
            // 
            this.m_YesButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_YesButton.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.m_YesButton.Location = new System.Drawing.Point(84, 128);
            this.m_YesButton.Name = "m_YesButton";
            this.m_YesButton.Size = new System.Drawing.Size(100, 22);
            this.m_YesButton.TabIndex = 4;
            this.m_YesButton.Text = "はい";
            this.m_YesButton.UseVisualStyleBackColor = true;
            // 
            // m_NoButton
            // 
            this.m_NoButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_NoButton.DialogResult = System.Windows.Forms.DialogResult.No;
            this.m_NoButton.Location = new System.Drawing.Point(190, 128);
            this.m_NoButton.Name = "m_NoButton";
            this.m_NoButton.Size = new System.Drawing.Size(100, 22);
            this.m_NoButton.TabIndex = 5;
            this.m_NoButton.Text = "いいえ";
            this.m_NoButton.UseVisualStyleBackColor = true;
            // 
            // FormUpdateCheck
            // 
            this.AcceptButton = this.m_YesButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_NoButton;
            this.ClientSize = new System.Drawing.Size(374, 164);
            this.Controls.Add(this.m_LabelNewVersionIsAvailable);
            this.Controls.Add(this.m_LabelCurrentVersion);
            this.Controls.Add(this.m_LabelAvailableVersion);
            this.Controls.Add(this.m_LabelDoYouUpdate);
            this.Controls.Add(this.m_YesButton);
            this.Controls.Add(this.m_NoButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormUpdateCheck";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "アップデートの確認 - \"アプリケーションタイトル\"";
            this.Load += new System.EventHandler(this.FormUpdateCheck_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
