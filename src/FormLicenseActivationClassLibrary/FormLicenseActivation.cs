/*
 * Takes a license key typed by the user, checks it with the supplied LicenseKey object, saves it
 * and confirms success, closing with OK only when both steps succeed. Each failure is shown in the
 * red error label and the dialog stays open for another try; Cancel closes it without any check.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using FormMsgLicenseActivationClassLibrary;
using LicenseKeyClassLibrary;
using UserExceptionClassLibrary;

namespace FormLicenseActivationClassLibrary
{
    /// <summary>
    /// EX版のライセンスキーを入力して認証するダイアログです。
    /// 認証され、保存されたキーだけが DialogResult.OK で閉じます。
    /// 認められないキーはエラーを表示し、ダイアログは開いたままです。
    /// </summary>
    public class FormLicenseActivation : Form
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Must be set through LicenseKey before Activate is clicked; while it is null, a click
        /// ends in the general catch and shows the generic failure message.
        /// </summary>
        private LicenseKey m_LicenseKey;    //!< 認証に使うライセンスキー
        private Label m_LabelInputLicenseKey;
        private TextBox m_TextBoxLicenseKey;
        private Label m_LabelError;
        private LinkLabelExClassLibrary.LinkLabelEx m_LinkLabelToHomePageOfProductVersion;
        private Button m_ActivateButton;
        private Button m_CancelButton;

        /// <summary>
        /// FormLicenseActivation
        /// </summary>
        public FormLicenseActivation()
        {
            InitializeComponent();

            this.Text = Application.ProductName + " のライセンス認証";
            // InitializeComponent が null にするので、その後に設定する。
            m_LinkLabelToHomePageOfProductVersion.LinkUrl = Project.Properties.Resources.UrlLicenseKeyForProductVersion;
            m_LicenseKey = null;
        }

        /// <summary>
        /// 認証に使うライセンスキー。認証されたキーは、このオブジェクトが保存します。
        /// </summary>
        public LicenseKey LicenseKey
        {
            set
            {
                m_LicenseKey = value;
            }
        }

        /// <summary>
        /// 入力されたキーを認証し、保存します。認証と保存ができたときだけ OK で閉じます。
        /// </summary>
        private void ActivateButton_Click(object sender, EventArgs e)
        {
            try
            {
                string strLicenseKey = m_TextBoxLicenseKey.Text;

                // Checking comes before saving, so a key that fails Activate is never written; the
                // codes -1 and -2 only carry the message shown below.
                if (!m_LicenseKey.Activate(strLicenseKey, true))
                {
                    throw new UserException(-1, "ライセンスキーが正しくありません。入力したライセンスキーを、確認してください。");
                }

                if (m_LicenseKey.SaveLicenseKeyFile(strLicenseKey) < 0)
                {
                    throw new UserException(-2, "ライセンスキーを、保存できませんでした。");
                }

                // The confirmation dialog is modal and disposed before DialogResult is set, so the
                // caller sees OK only after the user dismisses it.
                using (FormMsgLicenseActivation formMsgLicenseActivation = new FormMsgLicenseActivation())
                {
                    formMsgLicenseActivation.ShowDialog(this);
                }

                // Setting DialogResult closes a form that was shown with ShowDialog.
                this.DialogResult = DialogResult.OK;
            }
            catch (UserException exception)
            {
                m_LabelError.Text = exception.Message;
                // Selecting the text lets the user type a corrected key over the rejected one.
                m_TextBoxLicenseKey.SelectAll();
                m_TextBoxLicenseKey.Focus();
            }
            catch (Exception)
            {
                m_LabelError.Text = "ライセンスキーを、認証できませんでした。";
            }
        }

        private void FormLicenseActivation_Load(object sender, EventArgs e)
        {
            // Puts the cursor in the key box when the dialog opens, and Enter then presses
            // Activate because it is the AcceptButton.
            this.ActiveControl = m_TextBoxLicenseKey;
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
            this.m_LabelInputLicenseKey = new System.Windows.Forms.Label();
            this.m_TextBoxLicenseKey = new System.Windows.Forms.TextBox();
            this.m_LabelError = new System.Windows.Forms.Label();
            this.m_LinkLabelToHomePageOfProductVersion = new LinkLabelExClassLibrary.LinkLabelEx();
            this.m_ActivateButton = new System.Windows.Forms.Button();
            this.m_CancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_LabelInputLicenseKey
            // 
            this.m_LabelInputLicenseKey.AutoSize = true;
            this.m_LabelInputLicenseKey.Location = new System.Drawing.Point(24, 20);
            this.m_LabelInputLicenseKey.Name = "m_LabelInputLicenseKey";
            this.m_LabelInputLicenseKey.TabIndex = 0;
            this.m_LabelInputLicenseKey.Text = "EX版のライセンスキーを、入力してください(&K)：";
            // 
            // m_TextBoxLicenseKey
            // 
            this.m_TextBoxLicenseKey.Location = new System.Drawing.Point(24, 40);
            this.m_TextBoxLicenseKey.Name = "m_TextBoxLicenseKey";
            this.m_TextBoxLicenseKey.Size = new System.Drawing.Size(420, 19);
            this.m_TextBoxLicenseKey.TabIndex = 1;
            // 
            // m_LabelError
            // 
            this.m_LabelError.ForeColor = System.Drawing.Color.Red;
            this.m_LabelError.Location = new System.Drawing.Point(24, 66);
            this.m_LabelError.Name = "m_LabelError";
            this.m_LabelError.Size = new System.Drawing.Size(420, 28);
            this.m_LabelError.TabIndex = 2;
            // 
            // m_LinkLabelToHomePageOfProductVersion
            // 
            this.m_LinkLabelToHomePageOfProductVersion.AutoSize = true;
            this.m_LinkLabelToHomePageOfProductVersion.HoverColor = System.Drawing.Color.FromArgb(255, 128, 0);
            this.m_LinkLabelToHomePageOfProductVersion.LinkUrl = null;
            this.m_LinkLabelToHomePageOfProductVersion.Location = new System.Drawing.Point(24, 98);
            this.m_LinkLabelToHomePageOfProductVersion.Name = "m_LinkLabelToHomePageOfProductVersion";
            this.m_LinkLabelToHomePageOfProductVersion.TabIndex = 3;
            this.m_LinkLabelToHomePageOfProductVersion.TabStop = true;
            this.m_LinkLabelToHomePageOfProductVersion.Text = "EX版のライセンスキーについては、こちらをクリック！";
            // 
            // m_ActivateButton
            // 
            this.m_ActivateButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_ActivateButton.Location = new System.Drawing.Point(132, 128);
            this.m_ActivateButton.Name = "m_ActivateButton";
            this.m_ActivateButton.Size = new System.Drawing.Size(100, 22);
            this.m_ActivateButton.TabIndex = 4;
            this.m_ActivateButton.Text = "認証(&A)";
            this.m_ActivateButton.UseVisualStyleBackColor = true;
            this.m_ActivateButton.Click += new System.EventHandler(this.ActivateButton_Click);
            // 
            // m_CancelButton
            // 
            this.m_CancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_CancelButton.Location = new System.Drawing.Point(238, 128);
            this.m_CancelButton.Name = "m_CancelButton";
            this.m_CancelButton.Size = new System.Drawing.Size(100, 22);
            this.m_CancelButton.TabIndex = 5;
            this.m_CancelButton.Text = "キャンセル";
            this.m_CancelButton.UseVisualStyleBackColor = true;
            // 
            // FormLicenseActivation
            // 
            this.AcceptButton = this.m_ActivateButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_CancelButton;
            this.ClientSize = new System.Drawing.Size(470, 164);
            this.Controls.Add(this.m_LabelInputLicenseKey);
            this.Controls.Add(this.m_TextBoxLicenseKey);
            this.Controls.Add(this.m_LabelError);
            this.Controls.Add(this.m_LinkLabelToHomePageOfProductVersion);
            this.Controls.Add(this.m_ActivateButton);
            this.Controls.Add(this.m_CancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormLicenseActivation";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ライセンス認証 - \"アプリケーションタイトル\"";
            this.Load += new System.EventHandler(this.FormLicenseActivation_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
