namespace FormErrorMsgOfFreeVersionClassLibrary {
	partial class FormErrorMsgOfFreeVersion {
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing) {
			if(disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード

		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormErrorMsgOfFreeVersion));
			this.m_WarningIconPictureBox = new System.Windows.Forms.PictureBox();
			this.m_OkButton = new System.Windows.Forms.Button();
			this.m_LabelThisProductIsFreeVersion = new System.Windows.Forms.Label();
			this.m_LinkLabelToHomePageOfProductVersion = new LinkLabelExClassLibrary.LinkLabelEx();
			((System.ComponentModel.ISupportInitialize)(this.m_WarningIconPictureBox)).BeginInit();
			this.SuspendLayout();
			// 
			// m_WarningIconPictureBox
			// 
			this.m_WarningIconPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("m_WarningIconPictureBox.Image")));
			this.m_WarningIconPictureBox.Location = new System.Drawing.Point(16, 12);
			this.m_WarningIconPictureBox.Name = "m_WarningIconPictureBox";
			this.m_WarningIconPictureBox.Size = new System.Drawing.Size(32, 32);
			this.m_WarningIconPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.m_WarningIconPictureBox.TabIndex = 0;
			this.m_WarningIconPictureBox.TabStop = false;
			this.m_WarningIconPictureBox.Visible = false;
			// 
			// m_OkButton
			// 
			this.m_OkButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.m_OkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.m_OkButton.Location = new System.Drawing.Point(203, 81);
			this.m_OkButton.Name = "m_OkButton";
			this.m_OkButton.Size = new System.Drawing.Size(100, 22);
			this.m_OkButton.TabIndex = 2;
			this.m_OkButton.Text = "OK";
			this.m_OkButton.UseVisualStyleBackColor = true;
			// 
			// m_LabelThisProductIsFreeVersion
			// 
			this.m_LabelThisProductIsFreeVersion.Location = new System.Drawing.Point(62, 24);
			this.m_LabelThisProductIsFreeVersion.Name = "m_LabelThisProductIsFreeVersion";
			this.m_LabelThisProductIsFreeVersion.Size = new System.Drawing.Size(414, 34);
			this.m_LabelThisProductIsFreeVersion.TabIndex = 0;
			this.m_LabelThisProductIsFreeVersion.Text = "購入者名などのキーワードを変換するスクリプトを作成する場合は、EX版ライセンスを、\r\n認証してください。";
			// 
			// m_LinkLabelToHomePageOfProductVersion
			// 
			this.m_LinkLabelToHomePageOfProductVersion.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.m_LinkLabelToHomePageOfProductVersion.AutoSize = true;
			this.m_LinkLabelToHomePageOfProductVersion.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
			this.m_LinkLabelToHomePageOfProductVersion.LinkUrl = null;
			this.m_LinkLabelToHomePageOfProductVersion.Location = new System.Drawing.Point(299, 51);
			this.m_LinkLabelToHomePageOfProductVersion.Name = "m_LinkLabelToHomePageOfProductVersion";
			this.m_LinkLabelToHomePageOfProductVersion.Size = new System.Drawing.Size(162, 12);
			this.m_LinkLabelToHomePageOfProductVersion.TabIndex = 1;
			this.m_LinkLabelToHomePageOfProductVersion.TabStop = true;
			this.m_LinkLabelToHomePageOfProductVersion.Text = "EX版については、こちらをクリック！";
			// 
			// FormErrorMsgOfFreeVersion
			// 
			this.AcceptButton = this.m_OkButton;
			this.CancelButton = this.m_OkButton;
			this.ClientSize = new System.Drawing.Size(506, 116);
			this.Controls.Add(this.m_LinkLabelToHomePageOfProductVersion);
			this.Controls.Add(this.m_LabelThisProductIsFreeVersion);
			this.Controls.Add(this.m_OkButton);
			this.Controls.Add(this.m_WarningIconPictureBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormErrorMsgOfFreeVersion";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "エラーメッセージ - \"アプリケーションタイトル\"";
			this.Load += new System.EventHandler(this.FormErrorMsgOfFreeVersion_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.FormErrorMsgOfFreeVersion_Paint);
			((System.ComponentModel.ISupportInitialize)(this.m_WarningIconPictureBox)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Kept invisible. Moving it moves the warning icon that the Paint handler draws at its
		/// Left and Top.
		/// </summary>
		private System.Windows.Forms.PictureBox m_WarningIconPictureBox;
		private System.Windows.Forms.Button m_OkButton;
		private System.Windows.Forms.Label m_LabelThisProductIsFreeVersion;
		private LinkLabelExClassLibrary.LinkLabelEx m_LinkLabelToHomePageOfProductVersion;
	}
}
