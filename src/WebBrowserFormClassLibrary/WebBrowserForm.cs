/*
 * An MDI child that browses a chord-sheet site and imports the page shown. The caller sets
 * ChordSheetDownloadSite, then calls Show(mdiParent) and Navigate. Each DocumentCompleted hands
 * the browser to the site object and enables the import button from its IsChordSheet. A click asks
 * the site for text built from the stored time base, tempo and tone options. It then raises the
 * creation notification with the page's title. The option setters only store values, so a change
 * takes effect on the next click.
 */
using System;
using System.Windows.Forms;
using FormExClassLibrary;
using ChordSheetDownloadSiteClassLibrary;
using DeltaTimeComboBoxClassLibrary;

namespace WebBrowserFormClassLibrary
{
    /// <summary>
    /// <para>コード譜のサイトを表示する MDI 子フォームです。</para>
    /// <para>表示しているページがコード譜ならば、コード譜を取り込み、新しい文書を作成します。</para>
    /// </summary>
    public class WebBrowserForm : FormEx
    {
        #region "フィールド"

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Null until assigned. Navigate and both event handlers dereference it, so it must be set
        /// before the first navigation.
        /// </summary>
        private ChordSheetDownloadSite m_ChordSheetDownloadSite;
        /// <summary>
        /// Defaults to TimeBase480. The click handler passes (int)m_TimeBase * 4 as one chord's
        /// length, so a time base whose integer value is 480 gives 1920 ticks.
        /// </summary>
        private TimeBase m_TimeBase;
        /// <summary>
        /// This and the next three fields are passed unchanged to GetText on every import.
        /// </summary>
        private bool m_fInsertTempoCommand;
        private int m_nInsertTempo;
        private bool m_fInsertToneCommand;
        private MidiOutClassLibrary.GmProgram m_GmProgram;

        private ToolStrip m_ToolStrip;
        private ToolStripButton m_ButtonGetChordSheet;
        private WebBrowser m_WebBrowser;

        #endregion

        /// <summary>
        /// <para>WebBrowserForm クラスのインスタンスを、初期化します。</para>
        /// </summary>
        /// <param name="fInsertTempoCommand">テンポ命令の挿入を指定します。</param>
        /// <param name="nInsertTempo">テンポ命令を挿入する値を指定します。</param>
        /// <param name="fInsertToneCommand">音色命令の挿入を指定します。</param>
        /// <param name="gmProgram">挿入する音色を、指定します。</param>
        public WebBrowserForm(bool fInsertTempoCommand, int nInsertTempo, bool fInsertToneCommand, MidiOutClassLibrary.GmProgram gmProgram)
        {
            InitializeComponent();

            // The site has no constructor argument and starts null. The four options can be
            // replaced later through the write-only properties.
            m_ChordSheetDownloadSite = null;
            m_TimeBase = TimeBase.TimeBase480;
            m_fInsertTempoCommand = fInsertTempoCommand;
            m_nInsertTempo = nInsertTempo;
            m_fInsertToneCommand = fInsertToneCommand;
            m_GmProgram = gmProgram;
        }

        #region "プロパティ メソッド"

        /// <summary>
        /// <para>表示するコード譜のサイトです。</para>
        /// </summary>
        public ChordSheetDownloadSite ChordSheetDownloadSite
        {
            get { return m_ChordSheetDownloadSite; }
            set { m_ChordSheetDownloadSite = value; }
        }

        /// <summary>
        /// <para>分解能です。コード 1 つの長さ ( 4/4 拍子の 1 小節 ) を、この値から求めます。</para>
        /// </summary>
        public TimeBase TimeBase
        {
            // Write-only, like the setters below. Only the import click reads the stored fields.
            set { m_TimeBase = value; }
        }

        /// <summary>
        /// <para>テンポ命令の挿入です。</para>
        /// </summary>
        public bool InsertTempoCommand
        {
            set { m_fInsertTempoCommand = value; }
        }

        /// <summary>
        /// <para>挿入するテンポ命令の値です。</para>
        /// </summary>
        public int InsertTempo
        {
            set { m_nInsertTempo = value; }
        }

        /// <summary>
        /// <para>音色命令の挿入です。</para>
        /// </summary>
        public bool InsertToneCommand
        {
            set { m_fInsertToneCommand = value; }
        }

        /// <summary>
        /// <para>挿入する音色です。</para>
        /// </summary>
        public MidiOutClassLibrary.GmProgram GmProgram
        {
            set { m_GmProgram = value; }
        }

        #endregion

        #region "publicメソッド"

        /// <summary>
        /// <para>指定された MDI 親フォームの子として、フォームを表示します。</para>
        /// </summary>
        /// <param name="mdiParent">MDI 親フォームを指定します。</param>
        public void Show(Form mdiParent)
        {
            // MdiParent is set before Show so the window opens inside the parent, where
            // FindWebBrowserForm looks for it and OnMdiChildNotifyCreate reaches the parent.
            this.MdiParent = mdiParent;
            this.Show();
        }

        /// <summary>
        /// <para>サイトの URL を表示します。</para>
        /// </summary>
        public void Navigate()
        {
            // Completing this navigation raises DocumentCompleted, which uses the same site
            // object.
            m_WebBrowser.Navigate(m_ChordSheetDownloadSite.Url);
        }

        #endregion

        #region "イベントハンドラ"

        /// <summary>
        /// <para>ページを読み込んだとき、コード譜かを調べ、取り込みボタンの有効を設定します。</para>
        /// </summary>
        private void WebBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // GetDocument receives this browser before IsChordSheet is read, so the button state
            // follows the site object after it has been given the loaded page.
            m_ChordSheetDownloadSite.GetDocument(m_WebBrowser);
            // The button starts disabled in the designer. Every completed load sets it again, so
            // leaving a chord sheet disables it.
            m_ButtonGetChordSheet.Enabled = m_ChordSheetDownloadSite.IsChordSheet;
        }

        /// <summary>
        /// <para>表示しているコード譜を取り込み、新しい文書の作成を通知します。</para>
        /// </summary>
        private void ButtonGetChordSheet_Click(object sender, EventArgs e)
        {
            // The time base is ticks per quarter note, so one chord lasts four of them, a 4/4 bar.
            OnMdiChildNotifyCreate(new NotifyCreateEventArgs(
                m_ChordSheetDownloadSite.DocumentTitle,
                m_ChordSheetDownloadSite.GetText((int)m_TimeBase * 4, m_fInsertTempoCommand, m_nInsertTempo, m_fInsertToneCommand, m_GmProgram)));
        }

        #endregion

        /// <summary>
        /// Designer components are disposed only when disposing is true. The base then disposes the
        /// form and its child controls, including the browser.
        /// </summary>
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
            this.m_ToolStrip = new System.Windows.Forms.ToolStrip();
            this.m_ButtonGetChordSheet = new System.Windows.Forms.ToolStripButton();
            this.m_WebBrowser = new System.Windows.Forms.WebBrowser();
            this.m_ToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_ToolStrip
            // 
            this.m_ToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_ButtonGetChordSheet});
            this.m_ToolStrip.Location = new System.Drawing.Point(0, 0);
            this.m_ToolStrip.Name = "m_ToolStrip";
            this.m_ToolStrip.Size = new System.Drawing.Size(792, 25);
            this.m_ToolStrip.TabIndex = 0;
            // 
            // m_ButtonGetChordSheet
            // 
            this.m_ButtonGetChordSheet.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.m_ButtonGetChordSheet.Enabled = false;
            this.m_ButtonGetChordSheet.Name = "m_ButtonGetChordSheet";
            this.m_ButtonGetChordSheet.Size = new System.Drawing.Size(120, 22);
            this.m_ButtonGetChordSheet.Text = "コード譜を取り込む(&G)";
            this.m_ButtonGetChordSheet.Click += new System.EventHandler(this.ButtonGetChordSheet_Click);
            // 
            // m_WebBrowser
            // 
            this.m_WebBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_WebBrowser.Location = new System.Drawing.Point(0, 25);
            this.m_WebBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.m_WebBrowser.Name = "m_WebBrowser";
            this.m_WebBrowser.Size = new System.Drawing.Size(792, 541);
            this.m_WebBrowser.TabIndex = 1;
            this.m_WebBrowser.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.WebBrowser_DocumentCompleted);
            // 
            // WebBrowserForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(792, 566);
            this.Controls.Add(this.m_WebBrowser);
            this.Controls.Add(this.m_ToolStrip);
            this.Name = "WebBrowserForm";
            this.Text = "Web ブラウザ";
            this.m_ToolStrip.ResumeLayout(false);
            this.m_ToolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
