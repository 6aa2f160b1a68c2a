/*
 * Shows either one SMF in a single shared player, or an arrangement list in which each item
 * carries its own MidiPlayerForm in its Tag; the right-hand panel shows only the player for the
 * current choice. Each Show overload stops playback, swaps the content, then calls
 * UpdateClientRect to bring the enabled state of the list and the save button into line.
 * ClearAccompList is the one place that disposes list players and deletes their temporary SMFs; it
 * runs when the list is replaced and on Dispose. Closing by the user only hides the form, so the
 * list survives until the form is disposed.
 */
using System;
using System.IO;
using System.Windows.Forms;
using FormExClassLibrary;
using MidiPlayExClassLibrary;
using MidiPlayerFormClassLibrary;
using SaveSmfDialogClassLibrary;
using UserExceptionClassLibrary;

namespace MidiPlayerParentFormClassLibrary
{
    /// <summary>
    /// MIDI プレイヤーです。1 つの SMF か、SMF 作成で作られたアレンジデータ（一時 SMF の一覧）を持ち、
    /// 選択した曲の MidiPlayerForm を右側に表示します。アレンジデータは名前を付けて保存でき、
    /// 一覧を置き換えたときと、このフォームを破棄したときに一時 SMF を削除します。
    /// 閉じても破棄されずに非表示になります。
    /// </summary>
    public class MidiPlayerParentForm : FormEx
    {
        /// <summary>
        /// Passed by ref to every MidiPlayerForm created here, so the single player and every list
        /// player are given this same field.
        /// </summary>
        private MidiPlayEx m_MidiPlayEx;                    //!< MidiPlayEx クラス（MainForm と共有）
        private SaveSmfDialog m_SaveSmfDialog;              //!< 「SMF として保存」ダイアログ（MainForm と共有）
        /// <summary>
        /// Created once and kept in m_PlayerPanel; ClearAccompList removes only list players, so
        /// this player is reused for every single-SMF load.
        /// </summary>
        private MidiPlayerForm m_MidiPlayerForm;            //!< 1 つの SMF を演奏するプレイヤー
        private bool m_fFreeVersion;                        //!< フリー・バージョン
        private System.ComponentModel.IContainer components;
        private Label m_LabelAccompList;
        private ListView m_AccompListView;
        private ColumnHeader m_ColumnHeaderTitle;
        private Button m_SaveButton;
        private Label m_LabelArrangeStyle;
        private Panel m_PlayerPanel;

        public MidiPlayerParentForm(ref MidiPlayEx midiPlayEx, ref SaveSmfDialog saveSmfDialog)
        {
            InitializeComponent();

            m_MidiPlayEx = midiPlayEx;
            m_SaveSmfDialog = saveSmfDialog;
            m_fFreeVersion = true;
            // The single player is added and shown before any file is loaded, so the right panel
            // is not empty at first; the list starts empty and UpdateClientRect disables it.
            m_MidiPlayerForm = new MidiPlayerForm(ref m_MidiPlayEx);
            ShowMidiPlayerForm(m_MidiPlayerForm);
            UpdateClientRect();
        }

        /// <summary>
        /// フリー・バージョンです。
        /// </summary>
        public bool FreeVersion
        {
            get { return m_fFreeVersion; }
            set { m_fFreeVersion = value; }
        }

        /// <summary>
        /// アレンジデータが読み込まれているかどうかです。
        /// </summary>
        public bool EnabledAccompComponents
        {
            // Any item in the list counts as loaded arrangement data.
            get { return m_AccompListView.Items.Count > 0; }
        }

        /// <summary>
        /// アレンジデータの曲がすべて保存されているかどうかです。アレンジデータが無いときも true です。
        /// </summary>
        public bool IsSmfSaved
        {
            get
            {
                // Every item is added by the arrangement Show overload as an AccompListViewItem,
                // so the cast holds; an empty list falls through to true.
                foreach (AccompListViewItem item in m_AccompListView.Items)
                {
                    if (!item.IsSmfSaved)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// 演奏中の曲を停止します。
        /// </summary>
        public void Stop()
        {
            // Stops the single player and every list player, not just the visible one, because
            // hidden players are not stopped when the view switches away from them.
            m_MidiPlayerForm.Stop();
            foreach (ListViewItem item in m_AccompListView.Items)
            {
                ((MidiPlayerForm)item.Tag).Stop();
            }
        }

        /// <summary>
        /// 表示中なら、アクティブにするだけです。
        /// </summary>
        public new void Show(IWin32Window owner)
        {
            // Lets the loading overloads end with Show(owner) whether or not the form is already
            // open.
            if (Visible)
            {
                Activate();
            }
            else
            {
                base.Show(owner);
            }
        }

        /// <summary>
        /// 1 つの SMF を読み込んで表示します。読み込めたときは、アレンジデータを破棄します。
        /// </summary>
        public void Show(IWin32Window owner, string strSmfName)
        {
            try
            {
                // Playback stops before the single player loads another file.
                Stop();
                // The file loads before the list is cleared, so a UserException from OpenSmf
                // leaves the current arrangement data and its temporary files untouched. The title
                // is the bare file name and the path is kept whole.
                m_MidiPlayerForm.OpenSmf(Path.GetFileName(strSmfName), strSmfName);
                ClearAccompList();
                ShowMidiPlayerForm(m_MidiPlayerForm);
                UpdateClientRect();
                Show(owner);
            }
            catch (UserException e)
            {
                // On failure the form is not shown or brought to the front.
                ErrMsg(e.Message);
            }
        }

        /// <summary>
        /// アレンジデータを、一時 SMF ごとに 1 曲の一覧に置き換えて表示します。
        /// 前のアレンジデータの一時 SMF は削除します。
        /// </summary>
        /// <param name="owner">オーナー</param>
        /// <param name="strTitle">アレンジデータのタイトル（曲名は、これに番号を付けたもの）</param>
        /// <param name="strSmfNames">一時 SMF のファイル名</param>
        /// <param name="strArrangeStyle">アレンジスタイル</param>
        public void Show(IWin32Window owner, string strTitle, string[] strSmfNames, string strArrangeStyle)
        {
            try
            {
                Stop();
                // The old temporary SMFs are deleted before the new list is built.
                ClearAccompList();
                m_LabelArrangeStyle.Text = "アレンジスタイル： " + strArrangeStyle;
                // Items are numbered from 1: a title "Song" with three files gives "Song (1)",
                // "Song (2)" and "Song (3)".
                for (int i = 0; i < strSmfNames.Length; i++)
                {
                    MidiPlayerForm midiPlayerForm = new MidiPlayerForm(ref m_MidiPlayEx);
                    // If creating or adding the item throws, no item holds the new player, so it
                    // is disposed here before rethrowing. Items already added stay and are cleaned
                    // up by the next ClearAccompList.
                    try
                    {
                        AccompListViewItem item = new AccompListViewItem(String.Format("{0} ({1})", strTitle, i + 1), strArrangeStyle, strSmfNames[i], midiPlayerForm);
                        // Stop, ClearAccompList and the selection handler read the player back
                        // from Tag.
                        item.Tag = midiPlayerForm;
                        m_AccompListView.Items.Add(item);
                    }
                    catch (Exception)
                    {
                        midiPlayerForm.Dispose();
                        throw;
                    }
                }
                // Selecting raises SelectedIndexChanged, which hides the single player and shows
                // this item's player.
                if (m_AccompListView.Items.Count > 0)
                {
                    // 選択すると、その曲のプレイヤーが表示される
                    m_AccompListView.Items[0].Selected = true;
                }
                UpdateClientRect();
                Show(owner);
            }
            catch (UserException e)
            {
                // The list may be partly filled when a UserException arrives; UpdateClientRect
                // reflects whatever was added, and the form is not shown. Other exception types
                // propagate to the caller.
                UpdateClientRect();
                ErrMsg(e.Message);
            }
        }

        /// <summary>
        /// アレンジデータの曲を、一時 SMF の複製として strFileName に保存し、保存済みにします。
        /// </summary>
        /// <returns>１：保存しました。負値：エラー（UserException の Message を ErrMsg で表示）。</returns>
        public int SaveSmf(AccompListViewItem item, string strFileName)
        {
            int nResult = 1;
            try
            {
                // The temporary file is copied, not moved, so it stays in place for later saves
                // and is still deleted by ClearAccompList. An existing target file is overwritten.
                File.Copy(item.TempSmfName, strFileName, true);
                // Reached only after a successful copy, so a failed save leaves the item's name
                // unchanged.
                item.SmfName = Path.GetFileName(strFileName);
            }
            catch (Exception e)
            {
                nResult = -1;
                ErrMsg("SMF を保存することができません。" + Environment.NewLine + e.Message);
            }
            return nResult;
        }

        /// <summary>
        /// アレンジデータを破棄し、一時 SMF を削除します。
        /// </summary>
        private void ClearAccompList()
        {
            // Each player is taken out of the panel before it is disposed, so the panel never
            // holds a disposed control.
            foreach (AccompListViewItem item in m_AccompListView.Items)
            {
                MidiPlayerForm midiPlayerForm = (MidiPlayerForm)item.Tag;
                m_PlayerPanel.Controls.Remove(midiPlayerForm);
                midiPlayerForm.Dispose();
                item.DeleteTempSmf();
            }
            m_AccompListView.Items.Clear();
            m_LabelArrangeStyle.Text = String.Empty;
        }

        /// <summary>
        /// 右側に、指定のプレイヤーだけを表示します。
        /// </summary>
        private void ShowMidiPlayerForm(MidiPlayerForm midiPlayerForm)
        {
            if (!m_PlayerPanel.Controls.Contains(midiPlayerForm))
            {
                // A Form must stop being top-level before it can be added as a child control; the
                // Contains check adds each player only once.
                midiPlayerForm.TopLevel = false;
                midiPlayerForm.Dock = DockStyle.Fill;
                m_PlayerPanel.Controls.Add(midiPlayerForm);
            }
            // Every other player in the panel is hidden, including the single player while a list
            // item is shown.
            foreach (Control control in m_PlayerPanel.Controls)
            {
                control.Visible = (control == midiPlayerForm);
            }
        }

        /// <summary>
        /// アレンジデータが無ければ一覧を無効にし、保存ボタンは曲を選択しているときだけ有効にします。
        /// </summary>
        public void UpdateClientRect()
        {
            m_LabelAccompList.Enabled = EnabledAccompComponents;
            m_AccompListView.Enabled = EnabledAccompComponents;
            // SaveButton_Click reads SelectedItems[0], so the button is enabled only while an item
            // is selected.
            m_SaveButton.Enabled = m_AccompListView.SelectedItems.Count > 0;
        }

        private void AccompListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The event also fires when the selection is cleared, for example midway through
            // switching items; that case only refreshes the controls.
            if (m_AccompListView.SelectedItems.Count > 0)
            {
                // 演奏中の曲を止めてから、選択した曲のプレイヤーを表示する
                Stop();
                ShowMidiPlayerForm((MidiPlayerForm)m_AccompListView.SelectedItems[0].Tag);
            }
            UpdateClientRect();
        }

        private void SaveButton_Click(object sender, EventArgs e)
        {
            AccompListViewItem item = (AccompListViewItem)m_AccompListView.SelectedItems[0];
            // The dialog is shared with MainForm and is given the item's title. SaveSmf's result
            // is not checked because it already shows its own error.
            if (m_SaveSmfDialog.ShowDialog(this, item.Title) == DialogResult.OK)
            {
                SaveSmf(item, m_SaveSmfDialog.FileName);
            }
        }

        /// <summary>
        /// ユーザーが閉じたときは、演奏を止めて非表示にするだけで、アレンジデータは残ります。
        /// </summary>
        private void MidiPlayerParentForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The form is stopped and hidden for any close reason. Only a user close is cancelled,
            // so closes for other reasons, such as shutdown, still go ahead.
            Stop();
            // 自身を非表示にする
            Hide();
            if (e.CloseReason == CloseReason.UserClosing)
            {
                // Closeメッセージと終了するボタンは無視
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Because user closes only hide the form, this is where the temporary SMFs of the
        /// arrangement list are removed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // 一時 SMF を削除する
                Stop();
                ClearAccompList();
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The list and save button sit in the left column; the arrangement style label and player
        /// panel sit in the right column at x = 244.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_LabelAccompList = new System.Windows.Forms.Label();
            this.m_AccompListView = new System.Windows.Forms.ListView();
            this.m_ColumnHeaderTitle = new System.Windows.Forms.ColumnHeader();
            this.m_SaveButton = new System.Windows.Forms.Button();
            this.m_LabelArrangeStyle = new System.Windows.Forms.Label();
            this.m_PlayerPanel = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // m_LabelAccompList
            // 
            this.m_LabelAccompList.AutoSize = true;
            this.m_LabelAccompList.Location = new System.Drawing.Point(10, 10);
            this.m_LabelAccompList.Name = "m_LabelAccompList";
            this.m_LabelAccompList.Size = new System.Drawing.Size(101, 12);
            this.m_LabelAccompList.TabIndex = 0;
            this.m_LabelAccompList.Text = "アレンジデータ(&L)：";
            // 
            // m_AccompListView
            // 
            this.m_AccompListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_ColumnHeaderTitle});
            this.m_AccompListView.FullRowSelect = true;
            this.m_AccompListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.m_AccompListView.HideSelection = false;
            this.m_AccompListView.Location = new System.Drawing.Point(12, 28);
            this.m_AccompListView.MultiSelect = false;
            this.m_AccompListView.Name = "m_AccompListView";
            this.m_AccompListView.Size = new System.Drawing.Size(220, 130);
            this.m_AccompListView.TabIndex = 1;
            this.m_AccompListView.UseCompatibleStateImageBehavior = false;
            this.m_AccompListView.View = System.Windows.Forms.View.Details;
            this.m_AccompListView.SelectedIndexChanged += new System.EventHandler(this.AccompListView_SelectedIndexChanged);
            // 
            // m_ColumnHeaderTitle
            // 
            this.m_ColumnHeaderTitle.Text = "タイトル";
            this.m_ColumnHeaderTitle.Width = 200;
            // 
            // m_SaveButton
            // 
            this.m_SaveButton.Location = new System.Drawing.Point(12, 166);
            this.m_SaveButton.Name = "m_SaveButton";
            this.m_SaveButton.Size = new System.Drawing.Size(220, 22);
            this.m_SaveButton.TabIndex = 2;
            this.m_SaveButton.Text = "名前を付けて保存(&A)...";
            this.m_SaveButton.UseVisualStyleBackColor = true;
            this.m_SaveButton.Click += new System.EventHandler(this.SaveButton_Click);
            // 
            // m_LabelArrangeStyle
            // 
            this.m_LabelArrangeStyle.AutoSize = true;
            this.m_LabelArrangeStyle.Location = new System.Drawing.Point(244, 10);
            this.m_LabelArrangeStyle.Name = "m_LabelArrangeStyle";
            this.m_LabelArrangeStyle.Size = new System.Drawing.Size(0, 12);
            this.m_LabelArrangeStyle.TabIndex = 3;
            // 
            // m_PlayerPanel
            // 
            this.m_PlayerPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_PlayerPanel.Location = new System.Drawing.Point(244, 28);
            this.m_PlayerPanel.Name = "m_PlayerPanel";
            this.m_PlayerPanel.Size = new System.Drawing.Size(324, 104);
            this.m_PlayerPanel.TabIndex = 4;
            // 
            // MidiPlayerParentForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(580, 200);
            this.Controls.Add(this.m_LabelAccompList);
            this.Controls.Add(this.m_AccompListView);
            this.Controls.Add(this.m_SaveButton);
            this.Controls.Add(this.m_LabelArrangeStyle);
            this.Controls.Add(this.m_PlayerPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MidiPlayerParentForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "MIDI プレイヤー";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MidiPlayerParentForm_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
