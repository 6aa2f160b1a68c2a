/*
 * Shows a fixed-size, white startup window with no control box and no taskbar button, centred on
 * the screen. Its constructor first builds the designer layout, then fills two labels from the
 * application's product name and version, so the placeholder texts set in InitializeComponent
 * never reach the user.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SplashFormClassLibrary
{
    /// <summary>
    /// プログラムの起動中に表示するウィンドウです。MainForm が MainForm_Load で閉じます。
    /// </summary>
    public class SplashForm : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Label m_LabelProductName;
        private Label m_LabelVersion;
        private Label m_LabelStarting;

        /// <summary>
        /// SplashForm
        /// </summary>
        public SplashForm()
        {
            InitializeComponent();

            // InitializeComponent must already have run, because it creates the labels; before it,
            // these fields are null.
            m_LabelProductName.Text = Application.ProductName;
            m_LabelVersion.Text = "Ver " + Application.ProductVersion;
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
            this.m_LabelProductName = new System.Windows.Forms.Label();
            this.m_LabelVersion = new System.Windows.Forms.Label();
            this.m_LabelStarting = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // m_LabelProductName
            // 
            this.m_LabelProductName.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.FontFamily, 20F, System.Drawing.FontStyle.Bold);
            this.m_LabelProductName.Location = new System.Drawing.Point(24, 40);
            this.m_LabelProductName.Name = "m_LabelProductName";
            this.m_LabelProductName.Size = new System.Drawing.Size(352, 40);
            this.m_LabelProductName.TabIndex = 0;
            this.m_LabelProductName.Text = "\"アプリケーションタイトル\"";
            this.m_LabelProductName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_LabelVersion
            // 
            this.m_LabelVersion.Location = new System.Drawing.Point(24, 88);
            this.m_LabelVersion.Name = "m_LabelVersion";
            this.m_LabelVersion.Size = new System.Drawing.Size(352, 16);
            this.m_LabelVersion.TabIndex = 1;
            this.m_LabelVersion.Text = "Ver";
            this.m_LabelVersion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_LabelStarting
            // 
            this.m_LabelStarting.Location = new System.Drawing.Point(24, 140);
            this.m_LabelStarting.Name = "m_LabelStarting";
            this.m_LabelStarting.Size = new System.Drawing.Size(352, 16);
            this.m_LabelStarting.TabIndex = 2;
            this.m_LabelStarting.Text = "起動しています。しばらくお待ちください...";
            this.m_LabelStarting.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // SplashForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(400, 180);
            this.Controls.Add(this.m_LabelProductName);
            this.Controls.Add(this.m_LabelVersion);
            this.Controls.Add(this.m_LabelStarting);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.ControlBox = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SplashForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = string.Empty;
            this.ResumeLayout(false);
        }

        #endregion
    }
}
