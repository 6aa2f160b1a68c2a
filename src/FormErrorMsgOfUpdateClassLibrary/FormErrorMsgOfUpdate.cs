/*
 * Builds a fixed OK-only message saying update checks are unavailable, showing the product name,
 * the current version, a home page link and an optional don't-show-again checkbox. The caller
 * reads DontShowThisMsgAgain after the dialog closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace FormErrorMsgOfUpdateClassLibrary
{
    /// <summary>
    /// アップデートは、インストールされた（ClickOnce で配置された）プログラムでのみ行えることを伝えるメッセージです。
    /// 起動時に表示するときは、「今後、このメッセージを表示しない」チェックボックスを付けます。
    /// </summary>
    public class FormErrorMsgOfUpdate : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Label m_LabelUpdateIsOnlyForInstalledVersion;
        private Label m_LabelVersion;
        private LinkLabelExClassLibrary.LinkLabelEx m_LinkLabelToHomePage;
        private CheckBox m_CheckBoxDontShowThisMsgAgain;
        private Button m_OkButton;

        /// <summary>
        /// FormErrorMsgOfUpdate（「今後、このメッセージを表示しない」を表示しない）
        /// </summary>
        public FormErrorMsgOfUpdate() : this(false)
        {
        }

        /// <summary>
        /// FormErrorMsgOfUpdate
        /// </summary>
        /// <param name="fShowDontShowThisMsgAgain">「今後、このメッセージを表示しない」を表示するか</param>
        public FormErrorMsgOfUpdate(bool fShowDontShowThisMsgAgain)
        {
            // InitializeComponent creates the controls, so every assignment below must follow it.
            InitializeComponent();

            this.Text = Project.Properties.Resources.ErrorMessage + " - " + Application.ProductName;
            m_LabelUpdateIsOnlyForInstalledVersion.Text = "この " + Application.ProductName + " は、インストールされていないため、アップデートを確認できません。"
                + Environment.NewLine + "最新版は、ホームページから、ダウンロードしてください。";
            // InitializeComponent が null にするので、その後に設定する。
            m_LinkLabelToHomePage.LinkUrl = Project.Properties.Resources.HomePageUrl;
            // When hidden, the checkbox still exists, and DontShowThisMsgAgain reports its Checked
            // value, which stays false unless set elsewhere.
            m_CheckBoxDontShowThisMsgAgain.Visible = fShowDontShowThisMsgAgain;
            // Fills the version label with the free-version suffix by default; setting FreeVersion
            // to false afterwards rewrites the label with the other suffix.
            FreeVersion = true;
        }

        /// <summary>
        /// フリー版か（バージョンの表示に添える）
        /// </summary>
        public bool FreeVersion
        {
            set
            {
                m_LabelVersion.Text = "現在のバージョン：Ver " + Application.ProductVersion + " "
                    + (value ? Project.Properties.Resources.FreeVersion : Project.Properties.Resources.ExVersion);
            }
        }

        /// <summary>
        /// 「今後、このメッセージを表示しない」がチェックされたか
        /// </summary>
        public bool DontShowThisMsgAgain
        {
            get
            {
                return m_CheckBoxDontShowThisMsgAgain.Checked;
            }
        }

        private void FormErrorMsgOfUpdate_Load(object sender, EventArgs e)
        {
            this.ActiveControl = m_OkButton;
        }

        /// <summary>
        /// Drawn on every paint at (16, 12), to the left of the labels that start at x 62, because
        /// no control holds the icon.
        /// </summary>
        private void FormErrorMsgOfUpdate_Paint(object sender, PaintEventArgs e)
        {
            // 警告アイコンの描画。
            e.Graphics.DrawIcon(Project.Properties.Resources.WarningIcon, 16, 12);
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

        /// <summary>
        /// The OK button is both AcceptButton and CancelButton, so Enter, Esc and a click all close
        /// the dialog with DialogResult.OK.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_LabelUpdateIsOnlyForInstalledVersion = new System.Windows.Forms.Label();
            this.m_LabelVersion = new System.Windows.Forms.Label();
            this.m_LinkLabelToHomePage = new LinkLabelExClassLibrary.LinkLabelEx();
            this.m_CheckBoxDontShowThisMsgAgain = new System.Windows.Forms.CheckBox();
            this.m_OkButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_LabelUpdateIsOnlyForInstalledVersion
            // 
            this.m_LabelUpdateIsOnlyForInstalledVersion.Location = new System.Drawing.Point(62, 20);
            this.m_LabelUpdateIsOnlyForInstalledVersion.Name = "m_LabelUpdateIsOnlyForInstalledVersion";
            this.m_LabelUpdateIsOnlyForInstalledVersion.Size = new System.Drawing.Size(440, 28);
            this.m_LabelUpdateIsOnlyForInstalledVersion.TabIndex = 0;
            // 
            // m_LabelVersion
            // 
            this.m_LabelVersion.AutoSize = true;
            this.m_LabelVersion.Location = new System.Drawing.Point(62, 56);
            this.m_LabelVersion.Name = "m_LabelVersion";
            this.m_LabelVersion.TabIndex = 1;
            // 
            // m_LinkLabelToHomePage
            // 
            this.m_LinkLabelToHomePage.AutoSize = true;
            this.m_LinkLabelToHomePage.HoverColor = System.Drawing.Color.FromArgb(255, 128, 0);
            this.m_LinkLabelToHomePage.LinkUrl = null;
            this.m_LinkLabelToHomePage.Location = new System.Drawing.Point(62, 76);
            this.m_LinkLabelToHomePage.Name = "m_LinkLabelToHomePage";
            this.m_LinkLabelToHomePage.TabIndex = 2;
            this.m_LinkLabelToHomePage.TabStop = true;
            this.m_LinkLabelToHomePage.Text = "ホームページを開くには、こちらをクリック！";
            // 
            // m_CheckBoxDontShowThisMsgAgain
            // 
            this.m_CheckBoxDontShowThisMsgAgain.AutoSize = true;
            this.m_CheckBoxDontShowThisMsgAgain.Location = new System.Drawing.Point(62, 100);
            this.m_CheckBoxDontShowThisMsgAgain.Name = "m_CheckBoxDontShowThisMsgAgain";
            this.m_CheckBoxDontShowThisMsgAgain.TabIndex = 3;
            this.m_CheckBoxDontShowThisMsgAgain.Text = "今後、このメッセージを表示しない(&D)";
            this.m_CheckBoxDontShowThisMsgAgain.UseVisualStyleBackColor = true;
            // 
            // m_OkButton
            // 
            this.m_OkButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_OkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_OkButton.Location = new System.Drawing.Point(212, 130);
            this.m_OkButton.Name = "m_OkButton";
            this.m_OkButton.Size = new System.Drawing.Size(100, 22);
            this.m_OkButton.TabIndex = 4;
            this.m_OkButton.Text = "OK";
            this.m_OkButton.UseVisualStyleBackColor = true;
            // 
            // FormErrorMsgOfUpdate
            // 
            this.AcceptButton = this.m_OkButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_OkButton;
            this.ClientSize = new System.Drawing.Size(524, 166);
            this.Controls.Add(this.m_LabelUpdateIsOnlyForInstalledVersion);
            this.Controls.Add(this.m_LabelVersion);
            this.Controls.Add(this.m_LinkLabelToHomePage);
            this.Controls.Add(this.m_CheckBoxDontShowThisMsgAgain);
            this.Controls.Add(this.m_OkButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormErrorMsgOfUpdate";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "エラーメッセージ - \"アプリケーションタイトル\"";
            this.Load += new System.EventHandler(this.FormErrorMsgOfUpdate_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.FormErrorMsgOfUpdate_Paint);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
