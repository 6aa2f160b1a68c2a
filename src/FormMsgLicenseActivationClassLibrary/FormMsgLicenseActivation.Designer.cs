namespace FormMsgLicenseActivationClassLibrary {
	partial class FormMsgLicenseActivation {
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing) {
			if(disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード

		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMsgLicenseActivation));
			this.m_LabelMsgLicenseActivation = new System.Windows.Forms.Label();
			this.m_OkButton = new System.Windows.Forms.Button();
			this.m_PictureBoxIconLicenseActivation = new System.Windows.Forms.PictureBox();
			this.m_LinkLabelToHomePageOfCompareFreeWithProduct = new LinkLabelExClassLibrary.LinkLabelEx();
			((System.ComponentModel.ISupportInitialize)(this.m_PictureBoxIconLicenseActivation)).BeginInit();
			this.SuspendLayout();
			// 
			// m_LabelMsgLicenseActivation
			// 
			this.m_LabelMsgLicenseActivation.AutoSize = true;
			this.m_LabelMsgLicenseActivation.Location = new System.Drawing.Point(66, 24);
			this.m_LabelMsgLicenseActivation.Name = "m_LabelMsgLicenseActivation";
			this.m_LabelMsgLicenseActivation.Size = new System.Drawing.Size(434, 12);
			this.m_LabelMsgLicenseActivation.TabIndex = 0;
			this.m_LabelMsgLicenseActivation.Text = "EX版ライセンスの認証手続きを完了しました。EX版の、すべての機能をご利用いただけます。";
			// 
			// m_OkButton
			// 
			this.m_OkButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.m_OkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.m_OkButton.Location = new System.Drawing.Point(223, 70);
			this.m_OkButton.Name = "m_OkButton";
			this.m_OkButton.Size = new System.Drawing.Size(100, 22);
			this.m_OkButton.TabIndex = 2;
			this.m_OkButton.Text = "OK";
			this.m_OkButton.UseVisualStyleBackColor = true;
			// 
			// m_PictureBoxIconLicenseActivation
			// 
			this.m_PictureBoxIconLicenseActivation.Image = ((System.Drawing.Image)(resources.GetObject("m_PictureBoxIconLicenseActivation.Image")));
			this.m_PictureBoxIconLicenseActivation.Location = new System.Drawing.Point(20, 12);
			this.m_PictureBoxIconLicenseActivation.Name = "m_PictureBoxIconLicenseActivation";
			this.m_PictureBoxIconLicenseActivation.Size = new System.Drawing.Size(32, 32);
			this.m_PictureBoxIconLicenseActivation.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.m_PictureBoxIconLicenseActivation.TabIndex = 4;
			this.m_PictureBoxIconLicenseActivation.TabStop = false;
			// 
			// m_LinkLabelToHomePageOfCompareFreeWithProduct
			// 
			this.m_LinkLabelToHomePageOfCompareFreeWithProduct.AutoSize = true;
			this.m_LinkLabelToHomePageOfCompareFreeWithProduct.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
			this.m_LinkLabelToHomePageOfCompareFreeWithProduct.LinkUrl = null;
			this.m_LinkLabelToHomePageOfCompareFreeWithProduct.Location = new System.Drawing.Point(300, 40);
			this.m_LinkLabelToHomePageOfCompareFreeWithProduct.Name = "m_LinkLabelToHomePageOfCompareFreeWithProduct";
			this.m_LinkLabelToHomePageOfCompareFreeWithProduct.Size = new System.Drawing.Size(196, 12);
			this.m_LinkLabelToHomePageOfCompareFreeWithProduct.TabIndex = 1;
			this.m_LinkLabelToHomePageOfCompareFreeWithProduct.TabStop = true;
			this.m_LinkLabelToHomePageOfCompareFreeWithProduct.Text = "EX版の詳細については、こちらをクリック！";
			// 
			// FormMsgLicenseActivation
			// 
			this.AcceptButton = this.m_OkButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.m_OkButton;
			this.ClientSize = new System.Drawing.Size(547, 105);
			this.Controls.Add(this.m_LinkLabelToHomePageOfCompareFreeWithProduct);
			this.Controls.Add(this.m_LabelMsgLicenseActivation);
			this.Controls.Add(this.m_OkButton);
			this.Controls.Add(this.m_PictureBoxIconLicenseActivation);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormMsgLicenseActivation";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "メッセージ - \"アプリケーションタイトル\"";
			this.Load += new System.EventHandler(this.FormMsgLicenseActivationForProductVersion_Load);
			((System.ComponentModel.ISupportInitialize)(this.m_PictureBoxIconLicenseActivation)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private System.Windows.Forms.Label m_LabelMsgLicenseActivation;
		private System.Windows.Forms.Button m_OkButton;
		private System.Windows.Forms.PictureBox m_PictureBoxIconLicenseActivation;
		private LinkLabelExClassLibrary.LinkLabelEx m_LinkLabelToHomePageOfCompareFreeWithProduct;
	}
}
