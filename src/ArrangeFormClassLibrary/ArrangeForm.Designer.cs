using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using FormExClassLibrary;

using MusicalTimeComboBoxClassLibrary;
using ArrangeStyleComboBoxClassLibrary;

namespace ArrangeFormClassLibrary
{
    public class ArrangeForm : FormEx
    {
        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="strFileTitle">ファイル名</param>
        /// <param name="nSelectedIndexOfMusicalTimeComboBox">拍子コンボボックスの選択インデックス</param>
        /// <param name="nSelectedIndexOfArrangeStyleComboBox">アレンジスタイルコンボボックスの選択インデックス</param>
        public ArrangeForm(string strFileTitle, int nSelectedIndexOfMusicalTimeComboBox, int nSelectedIndexOfArrangeStyleComboBox)
        {
            InitializeComponent();

            this.Text = "アレンジ - " + Path.GetFileName(strFileTitle);

            SelectedIndexOfMusicalTimeComboBox = nSelectedIndexOfMusicalTimeComboBox;
            SelectedIndexOfArrangeStyleComboBox = nSelectedIndexOfArrangeStyleComboBox;
        }

        /// <summary>
        /// 拍子コンボボックスの選択インデックスを取得または設定します。
        /// </summary>
        public int SelectedIndexOfMusicalTimeComboBox
        {
            get { return m_MusicalTimeComboBox.SelectedIndex; }
            set { m_MusicalTimeComboBox.SelectedIndex = value; }
        }

        /// <summary>
        /// アレンジスタイルコンボボックスの選択インデックスを取得または設定します。
        /// </summary>
        public int SelectedIndexOfArrangeStyleComboBox
        {
            get { return m_ArrangeStyleComboBox.SelectedIndex; }
            set { m_ArrangeStyleComboBox.SelectedIndex = value; }
        }

        #region フォームのデザイナーで作成したコード

        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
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

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ArrangeForm));
            this.m_ArrangeButton = new System.Windows.Forms.Button();
            this.m_CancelButton = new System.Windows.Forms.Button();
            this.m_ArrangeGroupBox = new System.Windows.Forms.GroupBox();
            this.m_LabelExecArrange = new System.Windows.Forms.Label();
            this.m_ArrangeIconPictureBox = new System.Windows.Forms.PictureBox();
            this.m_MusicalTimeComboBox = new MusicalTimeComboBoxClassLibrary.MusicalTimeComboBox();
            this.m_LabelMusicalTime = new System.Windows.Forms.Label();
            this.m_ArrangeStyleComboBox = new ArrangeStyleComboBoxClassLibrary.ArrangeStyleComboBox();
            this.m_LabelArrangeStyle = new System.Windows.Forms.Label();
            this.m_ArrangeGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ArrangeIconPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // m_ArrangeButton
            // 
            this.m_ArrangeButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_ArrangeButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_ArrangeButton.Location = new System.Drawing.Point(247, 181);
            this.m_ArrangeButton.Name = "m_ArrangeButton";
            this.m_ArrangeButton.Size = new System.Drawing.Size(112, 22);
            this.m_ArrangeButton.TabIndex = 1;
            this.m_ArrangeButton.Text = "アレンジを実行";
            this.m_ArrangeButton.UseVisualStyleBackColor = true;
            // 
            // m_CancelButton
            // 
            this.m_CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_CancelButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_CancelButton.Location = new System.Drawing.Point(363, 181);
            this.m_CancelButton.Name = "m_CancelButton";
            this.m_CancelButton.Size = new System.Drawing.Size(100, 22);
            this.m_CancelButton.TabIndex = 2;
            this.m_CancelButton.Text = "キャンセル";
            this.m_CancelButton.UseVisualStyleBackColor = true;
            // 
            // m_ArrangeGroupBox
            // 
            this.m_ArrangeGroupBox.Controls.Add(this.m_LabelExecArrange);
            this.m_ArrangeGroupBox.Controls.Add(this.m_ArrangeIconPictureBox);
            this.m_ArrangeGroupBox.Controls.Add(this.m_MusicalTimeComboBox);
            this.m_ArrangeGroupBox.Controls.Add(this.m_LabelMusicalTime);
            this.m_ArrangeGroupBox.Controls.Add(this.m_ArrangeStyleComboBox);
            this.m_ArrangeGroupBox.Controls.Add(this.m_LabelArrangeStyle);
            this.m_ArrangeGroupBox.Location = new System.Drawing.Point(12, 10);
            this.m_ArrangeGroupBox.Name = "m_ArrangeGroupBox";
            this.m_ArrangeGroupBox.Size = new System.Drawing.Size(450, 160);
            this.m_ArrangeGroupBox.TabIndex = 0;
            this.m_ArrangeGroupBox.TabStop = false;
            this.m_ArrangeGroupBox.Text = "アレンジ";
            // 
            // m_LabelExecArrange
            // 
            this.m_LabelExecArrange.AutoSize = true;
            this.m_LabelExecArrange.Location = new System.Drawing.Point(72, 36);
            this.m_LabelExecArrange.Name = "m_LabelExecArrange";
            this.m_LabelExecArrange.Size = new System.Drawing.Size(179, 12);
            this.m_LabelExecArrange.TabIndex = 0;
            this.m_LabelExecArrange.Text = "以下の設定でアレンジを実行します。";
            // 
            // m_ArrangeIconPictureBox
            // 
            this.m_ArrangeIconPictureBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_ArrangeIconPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("m_ArrangeIconPictureBox.Image")));
            this.m_ArrangeIconPictureBox.Location = new System.Drawing.Point(24, 26);
            this.m_ArrangeIconPictureBox.Name = "m_ArrangeIconPictureBox";
            this.m_ArrangeIconPictureBox.Size = new System.Drawing.Size(36, 36);
            this.m_ArrangeIconPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.m_ArrangeIconPictureBox.TabIndex = 4;
            this.m_ArrangeIconPictureBox.TabStop = false;
            // 
            // m_MusicalTimeComboBox
            // 
            this.m_MusicalTimeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_MusicalTimeComboBox.FormattingEnabled = true;
            this.m_MusicalTimeComboBox.Location = new System.Drawing.Point(184, 66);
            this.m_MusicalTimeComboBox.Name = "m_MusicalTimeComboBox";
            this.m_MusicalTimeComboBox.Size = new System.Drawing.Size(128, 20);
            this.m_MusicalTimeComboBox.TabIndex = 2;
            // 
            // m_LabelMusicalTime
            // 
            this.m_LabelMusicalTime.AutoSize = true;
            this.m_LabelMusicalTime.Location = new System.Drawing.Point(78, 70);
            this.m_LabelMusicalTime.Name = "m_LabelMusicalTime";
            this.m_LabelMusicalTime.Size = new System.Drawing.Size(101, 12);
            this.m_LabelMusicalTime.TabIndex = 1;
            this.m_LabelMusicalTime.Text = "アレンジの拍子(&T) ：";
            // 
            // m_ArrangeStyleComboBox
            // 
            this.m_ArrangeStyleComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_ArrangeStyleComboBox.FormattingEnabled = true;
            this.m_ArrangeStyleComboBox.Location = new System.Drawing.Point(184, 94);
            this.m_ArrangeStyleComboBox.Name = "m_ArrangeStyleComboBox";
            this.m_ArrangeStyleComboBox.Size = new System.Drawing.Size(212, 20);
            this.m_ArrangeStyleComboBox.TabIndex = 4;
            // 
            // m_LabelArrangeStyle
            // 
            this.m_LabelArrangeStyle.AutoSize = true;
            this.m_LabelArrangeStyle.Location = new System.Drawing.Point(78, 98);
            this.m_LabelArrangeStyle.Name = "m_LabelArrangeStyle";
            this.m_LabelArrangeStyle.Size = new System.Drawing.Size(103, 12);
            this.m_LabelArrangeStyle.TabIndex = 3;
            this.m_LabelArrangeStyle.Text = "アレンジスタイル(&S) ：";
            // 
            // ArrangeForm
            // 
            this.AcceptButton = this.m_ArrangeButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_CancelButton;
            this.ClientSize = new System.Drawing.Size(474, 214);
            this.Controls.Add(this.m_CancelButton);
            this.Controls.Add(this.m_ArrangeGroupBox);
            this.Controls.Add(this.m_ArrangeButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ArrangeForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "アレンジ";
            this.m_ArrangeGroupBox.ResumeLayout(false);
            this.m_ArrangeGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ArrangeIconPictureBox)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        // 中心化する GroupBox
        private System.Windows.Forms.GroupBox m_ArrangeGroupBox;

        // アレンジボタン
        private System.Windows.Forms.Button m_ArrangeButton;

        // アレンジスタイルのラベル
        private System.Windows.Forms.Label m_LabelArrangeStyle;

        // キャンセルボタン
        private System.Windows.Forms.Button m_CancelButton;



        // 拍子を表すラベル
        private System.Windows.Forms.Label m_LabelMusicalTime;

        #endregion

        // アレンジ拍子を選択するコンボボックス
        private MusicalTimeComboBox m_MusicalTimeComboBox;

        // アレンジスタイルを選択するコンボボックス
        private ArrangeStyleComboBox m_ArrangeStyleComboBox;

        // アイコンの PictureBox
        private System.Windows.Forms.PictureBox m_ArrangeIconPictureBox;

        // アレンジの設定を促すラベル
        private System.Windows.Forms.Label m_LabelExecArrange;
    }
}
