/*
 * Runs a ClickOnce update as soon as the dialog appears. The caller assigns ApplicationDeployment
 * before showing it. The Shown handler shows a waiting message and calls Update synchronously. It
 * then puts the outcome or the exception text in the label and enables OK, which closes the dialog
 * with DialogResult.OK.
 */
using System;
using System.Deployment.Application;
using System.Windows.Forms;

namespace UpdateFormClassLibrary
{
    /// <summary>
    /// ClickOnce の配置から新しいバージョンをダウンロードしてアップデートし、
    /// 再起動するように伝えるダイアログです。表示されると、すぐにアップデートを始めます。
    /// </summary>
    public class UpdateForm : Form
    {
        private System.ComponentModel.IContainer components = null;
        private ApplicationDeployment m_ApplicationDeployment;  //!< アップデートする配置
        private Label m_LabelMessage;
        private Button m_OkButton;

        /// <summary>
        /// UpdateForm
        /// </summary>
        public UpdateForm()
        {
            InitializeComponent();

            this.Text = "アップデート - " + Application.ProductName;
            m_ApplicationDeployment = null;
        }

        /// <summary>
        /// アップデートする配置
        /// </summary>
        public ApplicationDeployment ApplicationDeployment
        {
            set
            {
                m_ApplicationDeployment = value;
            }
        }

        /// <summary>
        /// 表示されたときに、アップデートを行い、結果を表示します。
        /// </summary>
        private void UpdateForm_Shown(object sender, EventArgs e)
        {
            m_LabelMessage.Text = "アップデートしています。しばらくお待ちください...";
            // Refresh paints the waiting text now. Update blocks the UI thread until it returns,
            // so without this the text would not appear.
            this.Refresh();

            try
            {
                // Update returns true when a newer version was installed and false when there is
                // none. An unassigned deployment throws here, and the catch below reports it.
                if (m_ApplicationDeployment.Update())
                {
                    m_LabelMessage.Text = "アップデートが完了しました。" + Environment.NewLine
                        + "新しいバージョンは、" + Application.ProductName + " を再起動すると使用できます。";
                }
                else
                {
                    m_LabelMessage.Text = "最新バージョンを使用しています。";
                }
            }
            catch (Exception exception)
            {
                m_LabelMessage.Text = "アップデートできませんでした。" + Environment.NewLine + exception.Message;
            }

            // OK starts disabled in the designer and is enabled only after the attempt. The form
            // has no control box, so it cannot be dismissed mid-update from its title bar.
            m_OkButton.Enabled = true;
            this.ActiveControl = m_OkButton;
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
            this.m_LabelMessage = new System.Windows.Forms.Label();
            this.m_OkButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_LabelMessage
            // 
            this.m_LabelMessage.Location = new System.Drawing.Point(24, 20);
            this.m_LabelMessage.Name = "m_LabelMessage";
            this.m_LabelMessage.Size = new System.Drawing.Size(380, 60);
            this.m_LabelMessage.TabIndex = 0;
            // 
            // m_OkButton
            // 
            this.m_OkButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_OkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_OkButton.Enabled = false;
            this.m_OkButton.Location = new System.Drawing.Point(164, 92);
            this.m_OkButton.Name = "m_OkButton";
            this.m_OkButton.Size = new System.Drawing.Size(100, 22);
            this.m_OkButton.TabIndex = 1;
            this.m_OkButton.Text = "OK";
            this.m_OkButton.UseVisualStyleBackColor = true;
            // 
            // UpdateForm
            // 
            this.AcceptButton = this.m_OkButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(428, 128);
            this.ControlBox = false;
            this.Controls.Add(this.m_LabelMessage);
            this.Controls.Add(this.m_OkButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UpdateForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "アップデート - \"アプリケーションタイトル\"";
            this.Shown += new System.EventHandler(this.UpdateForm_Shown);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
