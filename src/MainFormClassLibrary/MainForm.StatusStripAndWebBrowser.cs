/*
 * Toolbar and status-strip handlers of the main MDI form, plus opening of web browser child
 * windows for chord-sheet sites. Combo-box changes push the chosen accidental mark, time base,
 * middle C or zoom to the option form, the two input forms and open child windows. The
 * status-strip updaters read encoding, caret position and insert mode from the active child and
 * hide their labels when no child is active. Web browser forms are looked up by download site and
 * reused, or created with the current option and time-base settings. InitializeWebBrowser turns
 * each create notification into a new chord child window.
 */
using System;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Xml.Serialization;
using StandardClassLibrary;
using ItemObjectClassLibrary;
using FormExClassLibrary;
using UserExceptionClassLibrary;
using ChildFormClassLibrary;
using WebBrowserFormClassLibrary;
using ToolStripTimeBaseComboBoxClassLibrary;
using FormScoreInputClassLibrary;
using ToolStripMiddleCComboBoxClassLibrary;
using FormKeyBoardInputClassLibrary;
using ChordSheetDownloadSiteClassLibrary;
using JtmClassLibrary;
using GakkiMeClassLibrary;
using ChordClassLibrary;
using OptionFormClassLibrary;
using ChordRichTextBoxClassLibrary;

namespace MainFormClassLibrary
{
    /// <summary>
    /// MainForm
    /// </summary>
    public partial class MainForm : FormEx
    {
        #region フィールドの定義
		/// <summary>
		/// PrintPreviewRange
		/// </summary>
		private enum PrintPreviewRange
		{
			AllPages,
			Selection,
		}
		#endregion

		#region イベントハンドラ
		#region アクセント記号コンボボックス イベントハンドラ

		/// <summary>
		/// ComboBoxAccidentalMarkInStandardToolStrip_SelectedIndexChanged
		/// </summary>
		private void ComboBoxAccidentalMarkInStandardToolStrip_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				ToolStripComboBox toolStripComboBox = (ToolStripComboBox)sender;

				// Out-of-range selections become exceptions that the empty catch ignores, so
				// nothing changes for them.
				if (toolStripComboBox.SelectedIndex < 0) throw new UserException(-1);
				if (toolStripComboBox.SelectedIndex >= toolStripComboBox.Items.Count) throw new UserException(-2);

				ItemObject item = (ItemObject)toolStripComboBox.SelectedItem;
				toolStripComboBox.Tag = item.Tag;

				// The two menu items are kept as a mutually exclusive pair; any other mark value
				// leaves their check states untouched.
				switch ((ChordClassLibrary.AccidentalMark)item.Tag)
				{
					case ChordClassLibrary.AccidentalMark.Sharp:
						m_MenuItemSharpNotationInMainMenuStrip.Checked = true;
						m_MenuItemFlatNotationInMainMenuStrip.Checked = false;
						break;
					case ChordClassLibrary.AccidentalMark.Flat:
						m_MenuItemSharpNotationInMainMenuStrip.Checked = false;
						m_MenuItemFlatNotationInMainMenuStrip.Checked = true;
						break;
				}

				m_OptionForm.AccidentalMark = (ChordClassLibrary.AccidentalMark)item.Tag;

				// Only MDI children that are ChildForm get the mark, and other children are
				// skipped. Because every exception is swallowed, a failure partway through leaves
				// earlier children updated and later ones not.
				for (int n = 0; n < MdiChildren.Length; n++)
				{
					ChildForm childForm = MdiChildren[n] as ChildForm;
					if (childForm != null)
					{
						childForm.AccidentalMark = (ChordClassLibrary.AccidentalMark)item.Tag;
					}
				}
			}
            catch (System.Exception)
			{
			}
		}
		#endregion

		#region 分解能コンボボックス イベントハンドラ
		private void TimeBaseComboBoxInStandardToolStrip_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The time base goes to both input forms and to every web browser child, but not to
			// ChildForm windows. This handler has no catch, so a failure propagates.
			m_FormScoreInput.TimeBase = ((ToolStripTimeBaseComboBox)sender).TimeBase;
			m_FormKeyBoardInput.TimeBase = ((ToolStripTimeBaseComboBox)sender).TimeBase;
			foreach (Form mdiChild in MdiChildren)
			{
				if (mdiChild is WebBrowserForm)
				{
					((WebBrowserForm)mdiChild).TimeBase = ((ToolStripTimeBaseComboBox)sender).TimeBase;
				}
			}
		}
		#endregion

		#region 中央ドコンボボックス イベントハンドラ
		private void MiddleCComboBoxInStandardToolStrip_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Middle C goes to the two input forms only.
			m_FormScoreInput.MiddleC = ((ToolStripMiddleCComboBox)sender).MiddleC;
			m_FormKeyBoardInput.MiddleC = ((ToolStripMiddleCComboBox)sender).MiddleC;
		}
		#endregion

		#region ズームコンボボックス イベントハンドラ

		/// <summary>
		/// ButtonCreateScriptInStandardToolStrip_Click
		/// </summary>
		private void ButtonCreateScriptInStandardToolStrip_Click(object sender, EventArgs e)
		{
			CreateScript();
		}
		
		/// <summary>
		/// ZoomComboBoxInStandardToolStrip_SelectedIndexChanged
		/// </summary>
		private void ZoomComboBoxInStandardToolStrip_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				// With no active child or no selected item the exception is swallowed and nothing
				// changes; otherwise focus goes back to the child so typing continues there.
				ActiveMdiChild.Zoom = ((ItemObject)m_ZoomComboBoxInStandardToolStrip.SelectedItem).Value;
				ActiveMdiChild.Focus();
			}
            catch (System.Exception)
			{
			}
		}

		/// <summary>
		/// UpdateZoomComboBoxInStandardToolStrip
		/// </summary>
		private void UpdateZoomComboBoxInStandardToolStrip(int nZoom)
		{
			// Writes text such as "150%", the form the Enter handler accepts back after trimming
			// the trailing percent sign.
			m_ZoomComboBoxInStandardToolStrip.Text = string.Format("{0}%", nZoom);
		}

		/// <summary>
		/// UpdateZoomComboBoxInStandardToolStrip
		/// </summary>
		private void UpdateZoomComboBoxInStandardToolStrip()
		{
			try
			{
				// With no active child the call throws, and the catch clears the selection and
				// disables the combo box.
				UpdateZoomComboBoxInStandardToolStrip(ActiveMdiChild.Zoom);
				m_ZoomComboBoxInStandardToolStrip.Enabled = true;
			}
            catch (System.Exception)
			{
				m_ZoomComboBoxInStandardToolStrip.SelectedIndex = -1;
				m_ZoomComboBoxInStandardToolStrip.Enabled = false;
			}
		}
		
		/// <summary>
		/// ZoomComboBoxInStandardToolStrip_KeyDown
		/// </summary>
		private void ZoomComboBoxInStandardToolStrip_KeyDown(object sender, KeyEventArgs keyEventArgs)
		{
			try
			{
				// Code 1 is positive, so the catch below exits silently for every key except
				// Enter; only negative codes show a message.
				if (keyEventArgs.KeyCode != Keys.Return)
				{
					throw new UserException(1);
				}
				
				int nZoom;
				// The text must be an integer, optionally followed by "%" as the update method and
				// the list items write it ("150%").
				if (!int.TryParse(((ToolStripComboBox)sender).Text.TrimEnd('%'), out nZoom))
				{
					throw new UserException(-1, "ズームの設定値が不正です。" + string.Format(" {0} ～ {1} の範囲の値を設定してください。", ChordRichTextBox.ZoomMin, ChordRichTextBox.ZoomMax));
				}

				// The range is inclusive: ZoomMin and ZoomMax themselves are accepted.
				if (nZoom < ChordRichTextBox.ZoomMin)
				{
					throw new UserException(-2, "ズームの設定値が不正です。" + string.Format(" {0} ～ {1} の範囲の値を設定してください。", ChordRichTextBox.ZoomMin, ChordRichTextBox.ZoomMax));
				}
				
				if (nZoom > ChordRichTextBox.ZoomMax)
				{
					throw new UserException(-3, "ズームの設定値が不正です。" + string.Format(" {0} ～ {1} の範囲の値を設定してください。", ChordRichTextBox.ZoomMin, ChordRichTextBox.ZoomMax));
				}
				
				if (ActiveMdiChild == null)
				{
					throw new UserException(-4, "ズームの対象となる子ウインドウがありません。");
				}
				
				ActiveMdiChild.Zoom = nZoom;
				ActiveMdiChild.Focus();
			}
			catch (UserException uException)
			{
				// After the message the combo text is restored from the active child's actual
				// zoom, or the box is disabled if no child is active.
				if (uException.Code < 0)
				{
					ErrMsg(uException.Message);
					UpdateZoomComboBoxInStandardToolStrip();
				}
			}
            catch (System.Exception ex)
			{
				// Any other exception, such as one from the Zoom setter, gets a generic message
				// with its own text appended, then the same restore.
				ErrMsg("ズーム処理を実行中にエラーが発生しました。" + Environment.NewLine + ex.Message);
				UpdateZoomComboBoxInStandardToolStrip();
			}
		}
		#endregion

		#region ツールストリップボタン

		/// <summary>
		/// ToolStripButtonLinkToJTotalMusic_Click
		/// </summary>
		private void ToolStripButtonLinkToJTotalMusic_Click(object sender, EventArgs e)
		{
			// Each click passes a new site object; whether an open window is reused depends on how
			// the == comparison in FindWebBrowserForm treats it.
			ShowWebBrowserForm(new Jtm());
		}

		/// <summary>
		/// ToolStripButtonLinkToGakkiMe_Click
		/// </summary>
		private void ToolStripButtonLinkToGakkiMe_Click(object sender, EventArgs e)
		{
			ShowWebBrowserForm(new GakkiMe());
		}
		#endregion

		#region ステータスストリフ
		#region 初期化/メッセージ

		/// <summary>
		/// InitializeStatusStrip
		/// </summary>
		private void InitializeStatusStrip()
		{
			m_MessageLabelInStatusStrip.Text = string.Empty;
		}

		/// <summary>
		/// SetMessageLabelInStatusStrip
		/// </summary>
		private void SetMessageLabelInStatusStrip(string strMessage, bool fUpdate)
		{
			m_MessageLabelInStatusStrip.Text = strMessage;
			if (fUpdate)
			{
				// Refresh repaints the strip at once, so a message set during work on the UI
				// thread shows before that work finishes.
				m_StatusStrip.Refresh();
			}
		}
		#endregion

		#region ステータスラベルテキスト更新

		/// <summary>
		/// UpdateStatusStrip
		/// </summary>
		private void UpdateStatusStrip()
		{
			// Each updater handles the case of no active child itself, so this can run while no
			// child is open.
			UpdateEncodingLabelInStatusStripText();
			UpdateLineNoLabelInStatusStripText();
			UpdateColumnLabelInStatusStripText();
			UpdateLabelInsertKeyModeInStatusStripText();
		}

        /// <summary>
        /// UpdateEncodingLabel
        /// </summary>
        private void UpdateEncodingLabelInStatusStripText()
        {
            string strText = string.Empty;

            try
            {
                // Throws when no child is active; the catch falls back to empty text and finally
                // hides the label.
                strText = ActiveMdiChild.EncodingName;
            }
            catch (System.Exception)
            {
                strText = string.Empty;
            }
            finally
            {
                m_EncodingLabelInStatusStrip.Text = strText;
                m_EncodingLabelInStatusStrip.Visible = ActiveMdiChild != null;
            }
        }

        /// <summary>
        /// UpdateLineNoLabelInStatusStripText
        /// </summary>
        private void UpdateLineNoLabelInStatusStripText()
        {
            int nLineNo = 1;

            try
            {
                nLineNo = ActiveMdiChild.CurrentLineNo + 1;
            }
            catch (System.Exception)
            {
                nLineNo = 1;
            }
            finally
            {
                m_LineNoLabelInStatusStrip.Text = string.Format("{0} 行", nLineNo);
                m_LineNoLabelInStatusStrip.Visible = ActiveMdiChild != null;
            }
        }

        /// <summary>
        /// UpdateColumnLabelInStatusStripText
        /// </summary>
        private void UpdateColumnLabelInStatusStripText()
        {
            int nColumn = 1;

            try
            {
                // Same one-based display as the line label, so column 0 appears as 1.
                nColumn = ActiveMdiChild.CurrentColumn + 1;
            }
            catch (System.Exception)
            {
                nColumn = 1;
            }
            finally
            {
                m_ColumnLabelInStatusStrip.Text = string.Format("{0} 列", nColumn);
                m_ColumnLabelInStatusStrip.Visible = ActiveMdiChild != null;
            }
        }

        /// <summary>
        /// UpdateLabelInsertKeyModeInStatusStripText
        /// </summary>
        private void UpdateLabelInsertKeyModeInStatusStripText()
        {
            string strText = string.Empty;

            try
            {
                // Insert mode gets one label and every other mode gets the overwrite label.
                strText = ActiveMdiChild.InsertKeyMode == System.Windows.Forms.InsertKeyMode.Insert ? "挿入" : "上書き";
            }
            catch (System.Exception)
            {
                strText = string.Empty;
            }
            finally
            {
                m_LabelInsertKeyModeInStatusStrip.Text = strText;
                m_LabelInsertKeyModeInStatusStrip.Visible = ActiveMdiChild != null;
            }
        }
        #endregion
		#endregion

		#region ウェブブラウザフォーム
		#region 初期化

		/// <summary>
		/// InitializeWebBrowser
		/// </summary>
		private void InitializeWebBrowser()
		{
			// Each call adds another subscription, so calling this twice would create two child
			// windows per notification.
			MdiChildNotifyCreate += new MdiChildNotifyCreateEventHandler(MainForm_MdiChildNotifyCreate);
		}
		#endregion

		#region 検索/表示
        private WebBrowserForm FindWebBrowserForm(ChordSheetDownloadSite chordSheetDownloadSite)
		{
            WebBrowserForm webBrowserForm = null;

			foreach (Form mdiChild in MdiChildren)
			{
                // Only WebBrowserForm children are compared, using the == operator on
                // ChordSheetDownloadSite; the first match is returned, or null if none matches.
                if (mdiChild is WebBrowserForm && ((WebBrowserForm)mdiChild).ChordSheetDownloadSite == chordSheetDownloadSite)
				{
                    webBrowserForm = (WebBrowserForm)mdiChild;
					break;
				}
			}

			return webBrowserForm;
		}

        /// <summary>
        /// ShowWebBrowserForm
        /// </summary>
        private void ShowWebBrowserForm(ChordSheetDownloadSite chordSheetDownloadSite)
		{
            WebBrowserForm webBrowserForm = FindWebBrowserForm(chordSheetDownloadSite);

            if (webBrowserForm == null)
            {
                // バージョン情報
                Version version = StandardClassLibrary.InternetExplorerInfo.Version;
                // A major version of 6 or below stops with a message and creates no form; a null
                // version lets the form open.
                if (version != null && version.Major <= 6)
                {
                    ErrMsg(string.Format("現在、インストールされている Internet Explorer ( Ver {0} ) では、Web サイトが正常に表示されない可能性があります。" + Environment.NewLine + "最新版の Internet Explorer をインストールしていただきますよう、お願い致します。", version.ToString()));
                    return;
                }

                // 新しいフォーム
                webBrowserForm = new WebBrowserForm(m_OptionForm.InsertTempoCommand, m_OptionForm.InsertTempo, m_OptionForm.InsertToneCommand, m_OptionForm.GmProgramAtGetChordSheet);
                webBrowserForm.Text = chordSheetDownloadSite.PageTitle;
                // Setting the site lets FindWebBrowserForm find this form on the next request for
                // the same site.
                webBrowserForm.ChordSheetDownloadSite = chordSheetDownloadSite;
                // The initial time base comes from the MIDI toolbar's combo box; later changes
                // reach the form through the time-base handler, which updates every web browser
                // child.
                webBrowserForm.TimeBase = m_TimeBaseComboBoxInMidiToolStrip.TimeBase;
                webBrowserForm.Show(this);

                // Navigation starts only after the form has been shown.
                webBrowserForm.Navigate();
            }
			else
			{
                Form activeMdiChildBase = this.ActiveMdiChildBase;

                // フォームの状態、アクティブ化
                webBrowserForm.WindowState = activeMdiChildBase != null && activeMdiChildBase.WindowState != FormWindowState.Minimized ? activeMdiChildBase.WindowState : FormWindowState.Normal;
                webBrowserForm.Activate();
			}
		}
		#endregion

		#region イベントハンドラ

		/// <summary>
        /// MainForm_MdiChildNotifyCreate
		/// </summary>
		private void MainForm_MdiChildNotifyCreate(object sender, NotifyCreateEventArgs e)
		{
		    ChildForm childForm = CreateNewChildForm(e.Title, e.Text);
            // The new child takes the notification's title and text and is reset with true before
            // it is shown with this form as owner.
            childForm.Reset(true);

			childForm.Show(this);
		}
		#endregion
		#endregion
		#endregion
	}

	/// <summary>
	/// ToolStripWindowMenuItem
	/// </summary>
	public class ToolStripWindowMenuItem : ToolStripMenuItem
	{
		/// <summary>
		/// MdiChild
		/// </summary>
		public Form MdiChild;

		/// <summary>
		/// ToolStripWindowMenuItem
		/// </summary>
		/// <param name="clickEventHandler"></param>
		/// <param name="mdiChild"></param>
		public ToolStripWindowMenuItem(Form mdiChild, EventHandler clickEventHandler)
		{
			// The menu text is copied once here, so a later title change of the form is not
			// reflected. A null form throws on reading its Text.
			MdiChild = mdiChild;
			this.Text = mdiChild.Text;
			this.Click += clickEventHandler;
		}
	}
}
