/*
 * Shows a fixed-border dialog warning that the changed file cannot be saved while the license is
 * unconfirmed, and asks whether to close it. The Yes and No buttons carry DialogResult.Yes and
 * DialogResult.No, so the caller reads the choice from the dialog result. The constructor sets the
 * runtime title and the link target, Load gives focus to No, and Paint draws the warning icon.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace FormYesNoWarningMsgOfFreeVersionClassLibrary
{
    /// <summary>
    /// <para>アプリケーションエラーメッセージ用の.NET Frameworkの Windows アプリケーションベースフォームです。</para>
    /// </summary>
    public class FormYesNoWarningMsgOfFreeVersion : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label m_LabelThisProductIsFreeVersion;
        private System.Windows.Forms.Button m_YesButton;
        /// <summary>
        /// Kept invisible; only its Left and Top are read, as the point where the Paint handler
        /// draws the resource icon.
        /// </summary>
        private System.Windows.Forms.PictureBox m_WarningIconPictureBox;
        /// <summary>
        /// This button is both AcceptButton and CancelButton and gets focus on Load, so Enter, Esc
        /// and the initial focus all answer No.
        /// </summary>
        private System.Windows.Forms.Button m_NoButton;
        private System.Windows.Forms.Label m_LabelDoYouCloseFile;
        private LinkLabelExClassLibrary.LinkLabelEx m_LinkLabelToHomePageOfProductVersion;

        /// <summary>
        /// <para>FormYesNoWarningMsgクラスのインスタンスを、初期化します。</para>
        /// </summary>
        public FormYesNoWarningMsgOfFreeVersion()
        {
            InitializeComponent();
            // Replaces the designer's placeholder title with the resource text and the running
            // application's product name.
            this.Text = Project.Properties.Resources.ErrorMessage + " - " + Application.ProductName;
            // 製品版のリンクアドレスを、設定する。
            m_LinkLabelToHomePageOfProductVersion.LinkUrl = Project.Properties.Resources.UrlLicenseKeyForProductVersion;
        }

        /// <summary>
        /// <para>FormYesNoWarningMsgがロードされるときに発生します。</para>
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormYesNoWarningMsgOfFreeVersion_Load(object sender, EventArgs e)
        {
            // アクティブコントロールを設定する。
            this.ActiveControl = m_NoButton;
        }

    
        /// <summary>
        /// <para>.NETのウィンドウズアプリケーションベースフォームの描画が、必要のときに発生します。</para>
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks>
        /// <para>窓アイコンの描画を行うイベントハンドラです。</para>
        /// </remarks>
        private void FormYesNoWarningMsgOfFreeVersion_Paint(object sender, PaintEventArgs e)
        {
            // 窓アイコンの描画。
            e.Graphics.DrawIcon(Project.Properties.Resources.WarningIcon,
                                    m_WarningIconPictureBox.Left, m_WarningIconPictureBox.Top);
        }

        /// <summary>
        /// <para>使用中のリソースをすべてクリーンアップします。</para>
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // Container-held components are released only on an explicit dispose, not from a
            // finalizer; the base call then disposes the form and its controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormYesNoWarningMsgOfFreeVersion));
            this.m_LabelThisProductIsFreeVersion = new System.Windows.Forms.Label();
            this.m_YesButton = new System.Windows.Forms.Button();
            this.m_WarningIconPictureBox = new System.Windows.Forms.PictureBox();
            this.m_NoButton = new System.Windows.Forms.Button();
            this.m_LabelDoYouCloseFile = new System.Windows.Forms.Label();
            this.m_LinkLabelToHomePageOfProductVersion = new LinkLabelExClassLibrary.LinkLabelEx();
            ((System.ComponentModel.ISupportInitialize)(this.m_WarningIconPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // m_LabelThisProductIsFreeVersion
            // 
            this.m_LabelThisProductIsFreeVersion.Location = new System.Drawing.Point(62, 24);
            this.m_LabelThisProductIsFreeVersion.Name = "m_LabelThisProductIsFreeVersion";
            this.m_LabelThisProductIsFreeVersion.Size = new System.Drawing.Size(431, 28);
            this.m_LabelThisProductIsFreeVersion.TabIndex = 0;
            this.m_LabelThisProductIsFreeVersion.Text = "ファイルが変更されていますが、本製品は、EX版ライセンスが未認証であるため、ファイルを、保存することはできません。";
            // 
            // m_YesButton
            // 
            this.m_YesButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_YesButton.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.m_YesButton.Location = new System.Drawing.Point(157, 80);
            this.m_YesButton.Name = "m_YesButton";
            this.m_YesButton.Size = new System.Drawing.Size(100, 22);
            this.m_YesButton.TabIndex = 3;
            this.m_YesButton.Text = "はい";
            this.m_YesButton.UseVisualStyleBackColor = true;
            // 
            // m_WarningIconPictureBox
            // 
            this.m_WarningIconPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("m_WarningIconPictureBox.Image")));
            this.m_WarningIconPictureBox.Location = new System.Drawing.Point(16, 12);
            this.m_WarningIconPictureBox.Name = "m_WarningIconPictureBox";
            this.m_WarningIconPictureBox.Size = new System.Drawing.Size(32, 32);
            this.m_WarningIconPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.m_WarningIconPictureBox.TabIndex = 22;
            this.m_WarningIconPictureBox.TabStop = false;
            this.m_WarningIconPictureBox.Visible = false;
            // 
            // m_NoButton
            // 
            this.m_NoButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_NoButton.DialogResult = System.Windows.Forms.DialogResult.No;
            this.m_NoButton.Location = new System.Drawing.Point(262, 80);
            this.m_NoButton.Name = "m_NoButton";
            this.m_NoButton.Size = new System.Drawing.Size(100, 22);
            this.m_NoButton.TabIndex = 4;
            this.m_NoButton.Text = "いいえ";
            this.m_NoButton.UseVisualStyleBackColor = true;
            // 
            // m_LabelDoYouCloseFile
            // 
            this.m_LabelDoYouCloseFile.AutoSize = true;
            this.m_LabelDoYouCloseFile.Location = new System.Drawing.Point(63, 52);
            this.m_LabelDoYouCloseFile.Name = "m_LabelDoYouCloseFile";
            this.m_LabelDoYouCloseFile.Size = new System.Drawing.Size(110, 12);
            this.m_LabelDoYouCloseFile.TabIndex = 1;
            this.m_LabelDoYouCloseFile.Text = "ファイルを閉じますか？";
            // 
            // m_LinkLabelToHomePageOfProductVersion
            // 
            this.m_LinkLabelToHomePageOfProductVersion.AutoSize = true;
            this.m_LinkLabelToHomePageOfProductVersion.HoverColor = System.Drawing.Color.FromArgb(255, 128, 0);
            this.m_LinkLabelToHomePageOfProductVersion.LinkUrl = null;
            this.m_LinkLabelToHomePageOfProductVersion.Location = new System.Drawing.Point(320, 40);
            this.m_LinkLabelToHomePageOfProductVersion.Name = "m_LinkLabelToHomePageOfProductVersion";
            this.m_LinkLabelToHomePageOfProductVersion.Size = new System.Drawing.Size(162, 12);
            this.m_LinkLabelToHomePageOfProductVersion.TabIndex = 2;
            this.m_LinkLabelToHomePageOfProductVersion.TabStop = true;
            this.m_LinkLabelToHomePageOfProductVersion.Text = "EX版については、こちらをクリック！";
            // 
            // FormYesNoWarningMsgOfFreeVersion
            // 
            this.AcceptButton = this.m_NoButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_NoButton;
            this.ClientSize = new System.Drawing.Size(518, 115);
            this.Controls.Add(this.m_LinkLabelToHomePageOfProductVersion);
            this.Controls.Add(this.m_LabelDoYouCloseFile);
            this.Controls.Add(this.m_NoButton);
            this.Controls.Add(this.m_LabelThisProductIsFreeVersion);
            this.Controls.Add(this.m_YesButton);
            this.Controls.Add(this.m_WarningIconPictureBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormYesNoWarningMsgOfFreeVersion";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "エラーメッセージ - \"アプリケーションタイトル\"";
            this.Load += new System.EventHandler(this.FormYesNoWarningMsgOfFreeVersion_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.FormYesNoWarningMsgOfFreeVersion_Paint);
            ((System.ComponentModel.ISupportInitialize)(this.m_WarningIconPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
