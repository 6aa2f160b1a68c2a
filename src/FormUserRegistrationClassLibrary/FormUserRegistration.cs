/*
 * Shows a fixed dialog that asks the user to register on the home page and returns OK or Cancel.
 * The constructor fills the title, message and link target from the product name and the home-page
 * resource, and Load moves focus to the link. Each button carries its own DialogResult, so a click
 * closes the dialog with that result without any handler, and Esc acts as the later button.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace FormUserRegistrationClassLibrary
{
    /// <summary>
    /// ユーザ登録をお願いするダイアログです。登録はホームページの登録ページで行い、
    /// 利用者が「登録しました」を押すと DialogResult.OK を返します。
    /// </summary>
    public class FormUserRegistration : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Label m_LabelPleaseRegister;
        private LinkLabelExClassLibrary.LinkLabelEx m_LinkLabelToRegistrationPage;
        private Button m_RegisteredButton;
        private Button m_LaterButton;

        /// <summary>
        /// FormUserRegistration
        /// </summary>
        public FormUserRegistration()
        {
            InitializeComponent();

            // Replaces the designer's placeholder title, so it has to run after
            // InitializeComponent.
            this.Text = "ユーザ登録 - " + Application.ProductName;
            m_LabelPleaseRegister.Text = Application.ProductName + " をご利用いただき、ありがとうございます。" + Environment.NewLine
                + "ホームページのユーザ登録ページから、ユーザ登録をお願いいたします。" + Environment.NewLine
                + "登録が済みましたら、「登録しました」をクリックしてください。";
            // ユーザ登録ページは、ホームページの registration/ にある。
            m_LinkLabelToRegistrationPage.LinkUrl = new Uri(new Uri(Project.Properties.Resources.HomePageUrl), "registration/").ToString();
        }

        private void FormUserRegistration_Load(object sender, EventArgs e)
        {
            this.ActiveControl = m_LinkLabelToRegistrationPage;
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
            this.m_LabelPleaseRegister = new System.Windows.Forms.Label();
            this.m_LinkLabelToRegistrationPage = new LinkLabelExClassLibrary.LinkLabelEx();
            this.m_RegisteredButton = new System.Windows.Forms.Button();
            this.m_LaterButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_LabelPleaseRegister
            // 
            this.m_LabelPleaseRegister.Location = new System.Drawing.Point(24, 20);
            this.m_LabelPleaseRegister.Name = "m_LabelPleaseRegister";
            this.m_LabelPleaseRegister.Size = new System.Drawing.Size(440, 44);
            this.m_LabelPleaseRegister.TabIndex = 0;
            // 
            // m_LinkLabelToRegistrationPage
            // 
            this.m_LinkLabelToRegistrationPage.AutoSize = true;
            this.m_LinkLabelToRegistrationPage.HoverColor = System.Drawing.Color.FromArgb(255, 128, 0);
            this.m_LinkLabelToRegistrationPage.LinkUrl = null;
            this.m_LinkLabelToRegistrationPage.Location = new System.Drawing.Point(24, 76);
            this.m_LinkLabelToRegistrationPage.Name = "m_LinkLabelToRegistrationPage";
            this.m_LinkLabelToRegistrationPage.TabIndex = 1;
            this.m_LinkLabelToRegistrationPage.TabStop = true;
            this.m_LinkLabelToRegistrationPage.Text = "ユーザ登録ページを開くには、こちらをクリック！";
            // 
            // m_RegisteredButton
            // 
            this.m_RegisteredButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_RegisteredButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_RegisteredButton.Location = new System.Drawing.Point(138, 108);
            this.m_RegisteredButton.Name = "m_RegisteredButton";
            this.m_RegisteredButton.Size = new System.Drawing.Size(100, 22);
            this.m_RegisteredButton.TabIndex = 2;
            this.m_RegisteredButton.Text = "登録しました(&R)";
            this.m_RegisteredButton.UseVisualStyleBackColor = true;
            // 
            // m_LaterButton
            // 
            this.m_LaterButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_LaterButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_LaterButton.Location = new System.Drawing.Point(244, 108);
            this.m_LaterButton.Name = "m_LaterButton";
            this.m_LaterButton.Size = new System.Drawing.Size(100, 22);
            this.m_LaterButton.TabIndex = 3;
            this.m_LaterButton.Text = "後で登録する(&L)";
            this.m_LaterButton.UseVisualStyleBackColor = true;
            // 
            // FormUserRegistration
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_LaterButton;
            this.ClientSize = new System.Drawing.Size(488, 144);
            this.Controls.Add(this.m_LabelPleaseRegister);
            this.Controls.Add(this.m_LinkLabelToRegistrationPage);
            this.Controls.Add(this.m_RegisteredButton);
            this.Controls.Add(this.m_LaterButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormUserRegistration";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ユーザ登録 - \"アプリケーションタイトル\"";
            this.Load += new System.EventHandler(this.FormUserRegistration_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
