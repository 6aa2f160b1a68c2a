/*
 * Handles the main window's menu commands for a multi-document chord-sheet editor whose documents
 * are MDI children. Most editing, insertion, playback and transpose commands forward to the active
 * child form inside an empty catch, so with no active child the command quietly does nothing.
 * Settings commands (view lines, options, notation) are applied to the menu item, the matching
 * toolbar control and every open child together, which keeps these three views of one setting in
 * step. Several procedures throw a UserException to leave early: code 0 means a silent stop, and a
 * negative code means its message is shown with ErrMsg. Printing and SMF creation also share form
 * state: the print-preview flag and range, the page settings of m_PrintDocument, and the toolbar
 * combo boxes that feed SMF creation.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Globalization;
using System.Drawing.Printing;

namespace MainFormClassLibrary
{
	/// <summary>
	/// メインウィンドウ
	/// </summary>
	public partial class MainForm : FormExClassLibrary.FormEx
	{
		#region メニューバーのイベントハンドラ

		#region [ファイル (&F)] メニューのイベントハンドラ

		#region [ページ設定 (&U)...] メニューのイベントハンドラ

		/// <summary>
		/// [ページ設定 (&U)...] メニューの Click のイベントハンドラ
		/// </summary>
		/// <remarks>
		/// ページ設定ダイアログを表示します。
		/// </remarks>
		private void MenuItemPageSettingInMainMenuStrip_Click( object sender, EventArgs e )
		{
			// A single catch covers the unit conversion, the dialog and the refresh calls, so any
			// failure among them produces the same error message.
			try
			{
				// メートル法の地域ならば、ページ設定ダイアログを表示する前に
				// 余白を 1/100 インチ単位から 1/10 mm 単位に換算する。
				if ( RegionInfo.CurrentRegion.IsMetric )
				{
					// Multiplying by 2.54 turns hundredths of an inch into tenths of a millimetre,
					// the unit the dialog shows in metric regions; for example, a 100 margin (one
					// inch) becomes 254. Math.Round is used so that 33 becomes 84 rather than
					// being cut down to 83.
					m_PrintDocument.DefaultPageSettings.Margins.Left = (int) Math.Round( m_PrintDocument.DefaultPageSettings.Margins.Left * 2.54 );
					m_PrintDocument.DefaultPageSettings.Margins.Top = (int) Math.Round( m_PrintDocument.DefaultPageSettings.Margins.Top * 2.54 );
					m_PrintDocument.DefaultPageSettings.Margins.Right = (int) Math.Round( m_PrintDocument.DefaultPageSettings.Margins.Right * 2.54 );
					m_PrintDocument.DefaultPageSettings.Margins.Bottom = (int) Math.Round( m_PrintDocument.DefaultPageSettings.Margins.Bottom * 2.54 );
				}

				// ページ設定ダイアログを表示して、
				// ユーザが [OK] ボタンをクリックした場合は、印刷設定を更新する。
				if ( m_PageSetupDialog.ShowDialog( this ) == DialogResult.OK )
				{
					// On OK the dialog's values are taken first, and only after that are the
					// margin and paper width of the MDI children refreshed, so those two updates
					// read the new settings.
					UpdatePageSettings();
					UpdateMdiChildMargin();
					UpdateMdiChildPaperWidth();
				}
				else if ( RegionInfo.CurrentRegion.IsMetric )
				{
					// キャンセルされた場合は、余白を 1/100 インチ単位に戻す。
					m_PrintDocument.DefaultPageSettings.Margins.Left = (int) Math.Round( m_PrintDocument.DefaultPageSettings.Margins.Left / 2.54 );
					// Reverses the conversion above with the same rounding. For example, 254 /
					// 2.54 = 100, and a margin of 33 becomes 84 and then comes back as 33. Only
					// the cancel path in a metric region converts back here.
					m_PrintDocument.DefaultPageSettings.Margins.Top = (int) Math.Round( m_PrintDocument.DefaultPageSettings.Margins.Top / 2.54 );
					m_PrintDocument.DefaultPageSettings.Margins.Right = (int) Math.Round( m_PrintDocument.DefaultPageSettings.Margins.Right / 2.54 );
					m_PrintDocument.DefaultPageSettings.Margins.Bottom = (int) Math.Round( m_PrintDocument.DefaultPageSettings.Margins.Bottom / 2.54 );
				}
			}
			catch (Exception)
			{
				// Only a fixed message is shown here. The exception text is dropped, unlike in
				// Print.
				ErrMsg( "ページ設定ダイアログを表示することができません。" );
			}
		}

		#endregion

		#region [印刷プレビュー (&V)] メニューのイベントハンドラ

		/// <summary>
		/// 印刷プレビューを表示します。
		/// </summary>
		/// <param name="printPreviewRange">印刷プレビューを実行するときの範囲</param>
		private void PrintPreview( PrintPreviewRange printPreviewRange )
		{
			// The try/finally guarantees the preview flag never stays set after the dialog closes,
			// even when showing the dialog throws.
			try
			{
				// The flag and range are stored on the form rather than passed along, because the
				// preview dialog renders through m_PrintDocument's own events; they have to be set
				// before ShowDialog starts that rendering.
				m_fPrintPreview = true;
				m_PrintPreviewRange = printPreviewRange;
				// Places the preview dialog exactly over the main window's current bounds.
				m_PrintPreviewDialog.SetDesktopBounds( Left, Top, Width, Height );
				// Mono's preview leaves its own preview controller on the document, so the controller
				// found is put back for the next print (Windows' preview does so itself).
				PrintController printController = m_PrintDocument.PrintController;
				// ShowDialog is modal, so the controller is restored only after the preview window
				// has closed.
				m_PrintPreviewDialog.ShowDialog( this );
				m_PrintDocument.PrintController = printController;
			}
			catch (Exception)
			{
				ErrMsg( "印刷プレビューを表示することができません。" );
			}
			finally
			{
				m_fPrintPreview = false;
			}
		}

		/// <summary>
		/// [印刷プレビュー (&V)] メニューのイベントハンドラ
		/// </summary>
		private void MenuItemShowPrintPreviewInMainMenuStrip_Click( object sender, EventArgs e )
		{
			// Previews every page; the Selection variant below limits the preview to the selected
			// range.
			PrintPreview( PrintPreviewRange.AllPages );
		}

		/// <summary>
		/// [選択範囲の印刷プレビュー (&M)] メニューのイベントハンドラ
		/// </summary>
		private void MenuItemShowPrintPreviewSelectedRangeInMainMenuStrip_Click( object sender, EventArgs e )
		{
			PrintPreview( PrintPreviewRange.Selection );
		}

		#endregion

		#region [印刷 (&P)...] メニューのイベントハンドラ

		/// <summary>
		/// 印刷します。
		/// </summary>
		/// <param name="fShowPrintDialog">[true の場合] 印刷ダイアログを表示して印刷を実行する <br />[false の場合] 印刷ダイアログを表示しないで印刷を実行する</param>
		private void Print( bool fShowPrintDialog )
		{
			// Two catches separate the messages: a UserException shows only its own message, while
			// any other exception adds its Message after a general failure line.
			try
			{
				// プリンタの印刷可能範囲内に、有効な用紙幅が収めることができない場合は、例外が発生する。
				if ( ! IsPrinterValid )
				{
					// A UserException here is shown to the user by the catch below, as is any other
					// exception during printing.
					throw new UserExceptionClassLibrary.UserException( -1, "印刷を実行することができません。" );
				}

				// Only the dialog path refreshes the toolbar print button after printing. The
				// plain Print() overload prints straight away with the current settings.
				if ( fShowPrintDialog )
				{
					// 印刷ダイアログを表示して、ユーザが [OK] ボタンをクリックしたならば、印刷を実行する。
					if ( m_PrintDialog.ShowDialog( this ) == DialogResult.OK )
					{
						m_PrintDocument.Print();
						UpdatePrintButtonInStandardToolStrip();
					}
				}
				else
				{
					// 印刷ダイアログを表示しないで、印刷を実行する。
					m_PrintDocument.Print();
				}
			}
			catch (UserExceptionClassLibrary.UserException exception)
			{
				// This catch handles the IsPrinterValid failure above, whose message already
				// explains the problem.
				ErrMsg( exception.Message );
			}
			catch (Exception exception)
			{
				ErrMsg( "印刷を実行することができません。" + Environment.NewLine + exception.Message );
			}
		}

		/// <summary>
		/// 印刷ダイアログを表示しないで、印刷を実行します。
		/// </summary>
		private void Print()
		{
			// Skips the print dialog entirely but still goes through the printer-validity check
			// and the error handling of Print(bool).
			Print( false );
		}

		/// <summary>
		/// [印刷 (&P)...] メニューのイベントハンドラ
		/// </summary>
		/// <remarks>
		/// 印刷ダイアログを表示して印刷を実行する。
		/// </remarks>
		private void PrintMenuItemInMainMenuStrip_Click( object sender, EventArgs e )
		{
			// The menu item always asks for the print dialog first; the print is cancelled if the
			// user does not press OK.
			Print( true );
		}

		#endregion

		#region [ファイル履歴 (&1)] ～ [ファイル履歴 (&9)] メニューのイベントハンドラ

		/// <summary>
		/// [ファイル履歴 (&1)] ～ [ファイル履歴 (&9)] メニューのイベントハンドラ
		/// </summary>
		/// <remarks>
		/// ファイルを開く処理を実行する。
		/// </remarks>
		private void MenuItemFileUsedRecentlyInMainMenuStrip_Click( object sender, EventArgs e )
		{
			// Each history menu item carries its file path in Tag; a sender that is not a
			// ToolStripMenuItem, or a Tag that is not a string, throws here, because this handler
			// has no try block.
			OpenFile( (string) ( (ToolStripMenuItem) sender ).Tag );
		}

		#endregion

		#region [プログラムの終了 (&X)] メニューのイベントハンドラ

		/// <summary>
		/// [プログラムの終了 (&X)] メニューのイベントハンドラ
		/// </summary>
		/// <remarks>
		/// このプログラムを終了する。
		/// </remarks>
		private void ExitMenuItemInMainMenuStrip_Click( object sender, EventArgs e )
		{
			// Closing the main form goes through the normal Form closing sequence, so any closing
			// handlers of the form and its MDI children still run.
			Close();
		}

		#endregion

		#endregion

		#region [編集 (&E)] メニューのイベントハンドラ

		#region [元に戻す (&U)] メニューのイベントハンドラ

		/// <summary>
		/// [元に戻す (&U)] メニューのイベントハンドラ
		/// </summary>
		/// <remarks>
		/// [元に戻す] 処理を実行する。
		/// </remarks>
		private void Undo()
		{
			try
			{
				// ActiveMdiChild is null when no document is open; the NullReferenceException this
				// raises is swallowed by the empty catch, so Undo does nothing in that case. The
				// same pattern holds for every forwarder below.
				ActiveMdiChild.Undo();
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// [元に戻す (&U)] メニューのイベントハンドラ
		/// </summary>
		/// <remarks>
		/// [元に戻す] 処理を実行する。
		/// </remarks>
		private void UndoMenuItemInMainMenuStrip_Click( object sender, EventArgs e )
		{
			// The menu handler and Undo() are split so that other callers can trigger the same
			// action without an event signature.
			Undo();
		}

		#endregion

		#region [やり直し (&R)] メニューのイベントハンドラ

		/// <summary>
		/// [やり直し (&R)] メニューのイベントハンドラ
		/// </summary>
		/// <remarks>
		/// [やり直し] 処理を実行する。
		/// </remarks>
		private void Redo()
		{
			try
			{
				ActiveMdiChild.Redo();
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// [やり直し (&R)] メニューのイベントハンドラ
		/// </summary>
		/// <remarks>
		/// [やり直し] 処理を実行する。
		/// </remarks>
		private void RedoMenuItemInMainMenuStrip_Click( object sender, EventArgs e )
		{
			Redo();
		}

		#endregion

		#region [切り取り (&T)] メニューのイベントハンドラ

		/// <summary>
		/// [切り取り (&T)] メニューのイベントハンドラ
		/// </summary>
		/// <remarks>
		/// [切り取り] 処理を実行する。
		/// </remarks>
		private void Cut()
		{
			try
			{
				// Any exception from the child's Cut, for example a clipboard failure, is
				// discarded without a message.
				ActiveMdiChild.Cut();
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// [切り取り (&T)] メニューのイベントハンドラ
		/// </summary>
		/// <remarks>
		/// [切り取り] 処理を実行する。
		/// </remarks>
		private void CutMenuItemInMainMenuStrip_Click( object sender, EventArgs e )
		{
			Cut();
		}

		#endregion

		#region [コピー (&C)] メニューのイベントハンドラ

		/// <summary>
		/// [コピー (&C)] メニューのイベントハンドラ
		/// </summary>
		/// <remarks>
		/// [コピー] 処理を実行する。
		/// </remarks>
		private void Copy()
		{
			try
			{
				// Copy works the same way: it is forwarded to the active child, and failures are
				// ignored.
				ActiveMdiChild.Copy();
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// [コピー (&C)] メニューのイベントハンドラ
		/// </summary>
		/// <remarks>
		/// [コピー] 処理を実行する。
		/// </remarks>
		private void CopyMenuItemInMainMenuStrip_Click( object sender, EventArgs e )
		{
			Copy();
		}

		#endregion

		#region [貼り付け (&P)] メニューのイベントハンドラ

		/// <summary>
		/// [貼り付け (&P)] メニューのイベントハンドラ <br />
		/// 書式付きテキスト (RTF) ペースト
		/// </summary>
		/// <remarks>
		/// [貼り付け] 処理を実行する。
		/// </remarks>
		private void Paste()
		{
			try
			{
				// Paste forwards the child's formatted paste. No menu handler in this file calls
				// it; both paste menus below call PasteText.
				ActiveMdiChild.Paste();
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// [貼り付け (&P)] メニューのイベントハンドラ  <br />
		/// テキストのみペースト
		/// </summary>
		private void PasteMenuItemInMainMenuStrip_Click( object sender, EventArgs e )
		{
			// The plain [貼り付け] menu pastes text only, which gives it the same behaviour as
			// [テキストのみ貼り付け].
			PasteText();
		}

		#endregion

		#region [テキストのみ貼り付け (&D)] メニューのイベントハンドラ

		/// <summary>
		/// テキストのみペーストします。
		/// </summary>
		private void PasteText()
		{
			try
			{
				// PasteText is the shared body of both paste menu handlers.
				ActiveMdiChild.PasteText();
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// [テキストのみ貼り付け (&D)] メニューのイベントハンドラ
		/// </summary>
		private void MenuItemPasteTextInMainMenuStrip_Click( object sender, EventArgs e )
		{
			PasteText();
		}

		#endregion

		#region [すべて選択 (&A)] メニューのイベントハンドラ

		/// <summary>
		/// [すべて選択 (&A)] メニューのイベントハンドラ
		/// </summary>
		/// <remarks>
		/// 編集エリアの文字列をすべて選択状態にする。
		/// </remarks>
		private void MenuItemSelectAllInMainMenuStrip_Click( object sender, EventArgs e )
		{
			try
			{
				// Select-all acts on the active child only; other open documents keep their
				// selections.
				ActiveMdiChild.SelectAll();
			}
			catch (Exception)
			{
			}
		}

		#endregion

		#region [検索 (&F)...] メニューのイベントハンドラ

		/// <summary>
		/// [検索 (&F)...] メニューのイベントハンドラ
		/// </summary>
		/// <remarks>
		/// 文字列検索ダイアログを表示する。
		/// </remarks>
		private void FindMenuItemInMainMenuStrip_Click( object sender, EventArgs e )
		{
			// The find dialog is given the active child, which may be null, and the child's
			// current selection, which is used as the initial search text. With no child the
			// initial text is string.Empty.
			m_FindForm.Show( this, ActiveMdiChild, ActiveMdiChild != null ? ActiveMdiChild.SelectedText : string.Empty );
		}

		#endregion

		#region [置換 (&R)...] メニューのイベントハンドラ

		/// <summary>
		/// [置換 (&R)...] メニューのイベントハンドラ
		/// </summary>
		/// <remarks>
		/// 文字列置換ダイアログを表示する。
		/// </remarks>
		private void ReplaceMenuItemInMainMenuStrip_Click( object sender, EventArgs e )
		{
			// The replace dialog is set up exactly like the find dialog: it gets the child and the
			// selected text as the starting search string.
			m_ReplaceForm.Show( this, ActiveMdiChild, ActiveMdiChild != null ? ActiveMdiChild.SelectedText : string.Empty );
		}

		#endregion

		#region [ページ番号/行番号を指定して移動 (&G) ...] メニューのイベントハンドラ

		/// <summary>
		/// [ページ番号/行番号を指定して移動 (&G) ...] メニューのイベントハンドラ
		/// </summary>
		private void JumpMenuItemInMainMenuStrip_Click( object sender, EventArgs e )
		{
			try
			{
				// Jump is left to the child, which shows its own page/line prompt.
				ActiveMdiChild.Jump();
			}
			catch (Exception)
			{
			}
		}

		#endregion

		#region 罫線定型句メニューのイベントハンドラ

		#region |
		/// <summary>
		/// 罫線定型句メニューのイベントハンドラ
		/// </summary>
		private void MenuItemRuledVerticalLineInMainMenuStrip_Click( object sender, EventArgs e )
		{
			try
			{
				// Assigning SelectedText replaces the current selection, or inserts at the caret
				// when nothing is selected, with one box-drawing character; the four handlers
				// below do the same with other characters.
				ActiveMdiChild.SelectedText = "│";
			}
			catch (Exception)
			{
			}
		}
		#endregion

		#region |-
		/// <summary>
		/// 罫線定型句メニューのイベントハンドラ
		/// </summary>
		private void MenuItemRuledLeftEndLineInMainMenuStrip_Click( object sender, EventArgs e )
		{
			try
			{
				ActiveMdiChild.SelectedText = "├";
			}
			catch (Exception)
			{
			}
		}
		#endregion

		#region -
		/// <summary>
		/// 罫線定型句メニューのイベントハンドラ
		/// </summary>
		private void MenuItemRuledHorizontalLineInMainMenuStrip_Click( object sender, EventArgs e )
		{
			try
			{
				ActiveMdiChild.SelectedText = "─";
			}
			catch (Exception)
			{
			}
		}
		#endregion

		#region +
		/// <summary>
		/// 罫線定型句メニューのイベントハンドラ
		/// </summary>
		private void MenuItemRuledCrossLineInMainMenuStrip_Click( object sender, EventArgs e )
		{
			try
			{
				ActiveMdiChild.SelectedText = "┼";
			}
			catch (Exception)
			{
			}
		}
		#endregion

		#region -|
		/// <summary>
		/// 罫線定型句メニューのイベントハンドラ
		/// </summary>
		private void MenuItemRuledRightEndLineInMainMenuStrip_Click( object sender, EventArgs e )
		{
			try
			{
				ActiveMdiChild.SelectedText = "┤";
			}
			catch (Exception)
			{
			}
		}
		#endregion

		#endregion

		#region 挿入メニューのイベントハンドラ

		#region キーボード画像挿入メニューのイベントハンドラ

		/// <summary>
		/// キーボード画像挿入メニューのイベントハンドラ
		/// </summary>
		private void InsertKeyBoardImage()
		{
			try
			{
				// Forwards the keyboard-image insertion to the active child. In this file only
				// InsertKeyBoardImage itself calls it, not the menu handler below.
				ActiveMdiChild.InsertKeyBoardImage();
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// キーボード画像挿入メニューのイベントハンドラ
		/// </summary>
		private void MenuItemInsertKeyBoardImageInMainMenuStrip_Click( object sender, EventArgs e )
		{
		}

		/// <summary>
		/// 全てのコードの画像挿入メニューのイベントハンドラ
		/// </summary>
		private void InsertKeyBoardImagesOfAllChords()
		{
			try
			{
				// Same forwarding for inserting the keyboard images of all chords.
				ActiveMdiChild.InsertKeyBoardImagesOfAllChords();
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// 全てのコードの画像挿入メニューのイベントハンドラ
		/// </summary>
		private void MenuItemInsertKeyBoardImagesOfAllChordsInMainMenuStrip_Click( object sender, EventArgs e )
		{
		}

		/// <summary>
		/// 選択範囲に含まれるキーボード画像の削除アンドゥメニューのイベントハンドラ
		/// </summary>
		private void DeleteKeyBoardImagesInSelectedText()
		{
			try
			{
				// Forwards deletion of the keyboard images inside the current selection to the
				// child.
				ActiveMdiChild.DeleteKeyBoardImagesInSelectedText();
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// 選択範囲に含まれるキーボード画像の削除アンドゥメニューのイベントハンドラ
		/// </summary>
		private void MenuItemDeleteKeyBoardImagesInSelectedTextInMainMenuStrip_Click( object sender, EventArgs e )
		{
		}

		/// <summary>
		/// 全てのキーボード画像の削除アンドゥメニューのイベントハンドラ
		/// </summary>
		private void DeleteAllKeyBoardImages()
		{
			try
			{
				// Forwards deletion of all keyboard images in the active document.
				ActiveMdiChild.DeleteAllKeyBoardImages();
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// 全てのキーボード画像の削除アンドゥメニューのイベントハンドラ
		/// </summary>
		private void MenuItemDeleteAllKeyBoardImagesInMainMenuStrip_Click( object sender, EventArgs e )
		{
		}

		#endregion

		#region 歌詞指示記号挿入メニューのイベントハンドラ

		/// <summary>
		/// 歌詞指示記号挿入メニューのイベントハンドラ
		/// </summary>
		private void MenuItemInsertKeyWordInMainMenuStrip_Click( object sender, EventArgs e )
		{
			try
			{
				// The keyword to insert is carried in the menu item's Tag and is read as a string
				// below.
				ToolStripMenuItem menuItem = (ToolStripMenuItem) sender;

				// The child is held in a local because focus and keystrokes go to it. Note that
				// the split check below reads ActiveMdiChild again.
				ChildFormClassLibrary.ChildForm childForm = ActiveMdiChild;
				// Focus must be on the child before SendKeys, because SendWait types into
				// whichever control has focus.
				childForm.Focus();

				// テキストエリアにスペースを 1 文字送る。
				SendKeys.SendWait( " " );

				// 選択開始位置を 1 文字前に戻す。
				int selectionStart = childForm.SelectionStart;
				// Trace with "abc" and the caret at 3: the typed space gives "abc " with the caret
				// at 4, and this line moves it back to 3, in front of that space.
				childForm.SelectionStart = selectionStart - 1;

				// 直前が区切りでなければスペースを付けて、歌詞指示記号を挿入する。
				childForm.SelectedText = ( ! ActiveMdiChild.IsSplitBeforeSelectionStart ? " " : string.Empty )
				                         + (string) menuItem.Tag;

				// 選択開始位置を 1 文字後ろにシフトする。
				selectionStart = childForm.SelectionStart;
				// Continuing the trace: if "c" is not a split, inserting " Tag" gives "abc Tag ".
				// When the insertion leaves the caret after the inserted text, the +1 moves it
				// past the trailing space typed first.
				childForm.SelectionStart = selectionStart + 1;
			}
			catch (Exception)
			{
			}
		}

		#endregion

		#endregion

		#endregion

		#region [表示 (&V)] メニューのイベントハンドラ

		/// <summary>
		/// ツールバー表示メニューのイベントハンドラ
		/// </summary>
		private void MenuItemVisibleToolBarInMainMenuStrip_CheckedChanged( object sender, EventArgs e )
		{
			// The toolbar's visibility follows the menu item's Checked value after the change, so
			// the menu check and the bar's visibility stay the same.
			m_StandardToolStrip.Visible = ( (ToolStripMenuItem) sender ).Checked;
		}

		/// <summary>
		/// 書式バー表示メニューのイベントハンドラ
		/// </summary>
		private void MenuItemVisibleFormatBarInMainMenuStrip_CheckedChanged( object sender, EventArgs e )
		{
			// The format bar is handled the same way as the standard toolbar.
			m_FormatToolStrip.Visible = ( (ToolStripMenuItem) sender ).Checked;
		}

		/// <summary>
		/// ステータスバー表示メニューのイベントハンドラ
		/// </summary>
		private void MenuItemVisibleStatusBarInMainMenuStrip_CheckedChanged( object sender, EventArgs e )
		{
			// The status bar is handled the same way.
			m_StatusStrip.Visible = ( (ToolStripMenuItem) sender ).Checked;
		}

		/// <summary>
		/// 左余白ラインを表示します。
		/// </summary>
		/// <param name="fVisible">左余白ラインの表示・非表示設定</param>
		private void SetVisibleLineOfLeftMargin( bool fVisible )
		{
			// 書式メニューの左余白ラインの表示にチェックをつける。
			m_MenuItemVisibleLineOfLeftMarginInMainMenuStrip.Checked = fVisible;

			// ツールバーの左余白ラインの表示のボタンをプッシュオンする。
			m_ButtonVisibleLineOfLeftMarginInStandardToolStrip.Checked = fVisible;

			//  テキストボックスの左余白ラインの表示・非表示を変更する。
			for ( int i = 0; i < MdiChildren.Length; i ++ )
			{
				// MDI children that are not ChildForm, such as web browser windows, give null from
				// the as-cast and are skipped.
				ChildFormClassLibrary.ChildForm childForm = MdiChildren[i] as ChildFormClassLibrary.ChildForm;
				if ( childForm != null )
				{
					// The setting is applied to every open ChildForm, not just the active one, so
					// all documents show the same margin lines.
					childForm.VisibleLineOfLeftMargin = fVisible;
				}
			}
		}

		/// <summary>
		/// 右余白ラインを表示します。
		/// </summary>
		/// <param name="fVisible">右余白ラインの表示・非表示設定</param>
		private void SetVisibleLineOfRightMargin ( bool fVisible )
		{
			// 書式メニューの右余白ラインの表示にチェックをつける。
			m_MenuItemVisibleLineOfRightMarginInMainMenuStrip.Checked = fVisible;

			// ツールバーの右余白ラインの表示のボタンをプッシュオンする。
			m_ButtonVisibleLineOfRightMarginInStandardToolStrip.Checked = fVisible;

			//  テキストボックスの右余白ラインの表示・非表示を変更する。
			for ( int i = 0; i < MdiChildren.Length; i ++ )
			{
				// Same all-children update, for the right-margin line.
				ChildFormClassLibrary.ChildForm childForm = MdiChildren[i] as ChildFormClassLibrary.ChildForm;
				if ( childForm != null )
				{
					// Sets the right-margin line of each ChildForm to the same visible state as
					// the menu and the toolbar button.
					childForm.VisibleLineOfRightMargin = fVisible;
				}
			}
		}

		/// <summary>
		/// センターラインを表示します。
		/// </summary>
		/// <param name="fVisible">センターラインの表示・非表示設定</param>
		private void SetVisibleCenterLine( bool fVisible )
		{
			// 書式メニューのセンターラインの表示にチェックをつける。
			m_MenuItemVisibleCenterLineInMainMenuStrip.Checked = fVisible;

			// ツールバーのセンターラインの表示のボタンをプッシュオンする。
			m_ButtonVisibleCenterLineInStandardToolStrip.Checked = fVisible;

			//  テキストボックスのセンターラインの表示・非表示を変更する。
			for ( int i = 0; i < MdiChildren.Length; i ++ )
			{
				// Same all-children update, for the centre line.
				ChildFormClassLibrary.ChildForm childForm = MdiChildren[i] as ChildFormClassLibrary.ChildForm;
				if ( childForm != null )
				{
					// Sets the centre line of each ChildForm to match the menu item and the
					// toolbar button.
					childForm.VisibleCenterLine = fVisible;
				}
			}
		}

		/// <summary>
		/// 用紙幅ラインを表示・非表示します。
		/// </summary>
		/// <param name="fVisible">用紙幅ラインの表示・非表示設定</param>
		private void SetVisibleLineOfPaperWidth( bool fVisible )
		{
			// 書式メニューの用紙幅ラインの表示にチェックをつける。
			m_MenuItemVisibleLineOfPaperWidthInMainMenuStrip.Checked = fVisible;

			// ツールバーの用紙幅ラインの表示にボタンをプッシュオンする。
			m_ButtonVisibleLineOfPaperWidthInStandardToolStrip.Checked = fVisible;

			//  テキストボックスの用紙幅ラインの表示にチェックをつける。
			for ( int i = 0; i < MdiChildren.Length; i ++ )
			{
				// Same all-children update, for the paper-width line.
				ChildFormClassLibrary.ChildForm childForm = MdiChildren[i] as ChildFormClassLibrary.ChildForm;
				if ( childForm != null )
				{
					// Sets the paper-width line of each ChildForm to the same visible state as the
					// menu and the toolbar button.
					childForm.VisibleLineOfPaperWidth = fVisible;
				}
			}
		}

		/// <summary>
		/// 左余白ラインを表示・非表示します。
		/// </summary>
		private void MenuItemVisibleLineOfLeftMarginInMainMenuStrip_Click( object sender, EventArgs e )
		{
			// The menu item's current Checked state is used as the new value;
			// SetVisibleLineOfLeftMargin then copies it to the toolbar button and to every child.
			SetVisibleLineOfLeftMargin( ( (ToolStripMenuItem) sender ).Checked );
		}

		/// <summary>
		/// 右余白ラインを表示・非表示します。
		/// </summary>
		private void MenuItemVisibleLineOfRightMarginInMainMenuStrip_Click( object sender, EventArgs e )
		{
			// Passes the right-margin item's Checked state to the shared setter.
			SetVisibleLineOfRightMargin( ( (ToolStripMenuItem) sender ).Checked );
		}

		/// <summary>
		/// センターラインを表示・非表示します。
		/// </summary>
		private void MenuItemVisibleCenterLineInMainMenuStrip_Click( object sender, EventArgs e )
		{
			// Passes the centre-line item's Checked state to the shared setter.
			SetVisibleCenterLine( ( (ToolStripMenuItem) sender ).Checked );
		}

		/// <summary>
		/// 用紙幅ラインを表示・非表示します。
		/// </summary>
		private void MenuItemVisibleLineOfPaperWidthInMainMenuStrip_Click( object sender, EventArgs e )
		{
			// Passes the paper-width item's Checked state to the shared setter.
			SetVisibleLineOfPaperWidth( ( (ToolStripMenuItem) sender ).Checked );
		}

		/// <summary>
		/// [アウトプット] メニューのイベントハンドラ
		/// </summary>
		/// <remarks>
		/// アウトプット ウィンドウを表示する。
		/// </remarks>
		private void MenuItemShowOutputFormInMainMenuStrip_Click( object sender, EventArgs e )
		{
			// Shows the output window as a window owned by the main form, not as a modal dialog.
			m_OutputForm.Show( this );
		}

		#endregion

		#region [スクリプト (&S)] メニューのイベントハンドラ

		/// <summary>
		/// [スクリプトファイル作成 (&C)...] メニューのイベントハンドラ
		/// </summary>
		/// <remarks>
		/// スクリプトファイル作成ダイアログを表示し、スクリプトファイルを作成します。
		/// </remarks>
		private void CreateScript()
		{
			// Code 0 exceptions, for no document or a cancelled dialog, end the procedure
			// silently. Negative codes show their message, and any other exception is reported
			// with its Message.
			try
			{
				ChildFormClassLibrary.ChildForm childForm = ActiveMdiChild;
				if ( childForm == null )
				{
					// With no active document there is nothing to build a script from, so the
					// procedure stops without a message.
					throw new UserExceptionClassLibrary.UserException( 0 );
				}

				// メールファイルが保存されていなければ、スクリプトは作成できない。
				if ( childForm.IsFileNameEmpty )
				{
					// The negative code makes the catch below show this explanation. The script
					// needs a saved mail file name, and the text warns that renaming the file
					// after the script is made means the script must be made again.
					throw new UserExceptionClassLibrary.UserException(
						-1,
						"メールファイルが保存されていません。スクリプトはメールファイルを保存後でなければ作成することはできません。"
						+ Environment.NewLine + "尚、スクリプト作成後は、保存したメールのファイル名は変更しないでください。"
						+ Environment.NewLine + "メールのファイル名を変更した場合は、スクリプトを再作成してください。"
					);
				}

				// スクリプトファイル作成ダイアログを表示
				if ( m_FormCreateScript.ShowDialog(
				     	this,
				     	childForm,
				     	m_SaveScriptFileDialog
				     ) != DialogResult.OK
				)
				{
					// Any result other than OK, including closing the dialog, ends the procedure
					// silently.
					throw new UserExceptionClassLibrary.UserException( 0 );
				}
			}
			catch (UserExceptionClassLibrary.UserException exception)
			{
				// This is where the code convention is applied: 0 or above means silent, and below
				// zero means show the message.
				if ( exception.Code < 0 )
				{
					ErrMsg( exception.Message );
				}
			}
			catch (Exception e)
			{
				// Unexpected failures name the script step and then append the exception's own
				// message.
				ErrMsg(
					"スクリプトの作成処理を実行中にエラーが発生しました。"
					+ Environment.NewLine
					+ e.Message
				);
			}
		}

		/// <summary>
		/// [スクリプトファイル作成 (&C)...] メニューのイベントハンドラ
		/// </summary>
		/// <remarks>
		/// スクリプトファイル作成ダイアログを表示し、スクリプトファイルを作成します。
		/// </remarks>
		private void MenuItemCreateScriptInMainMenuStrip_Click( object sender, EventArgs eventArgs )
		{
			CreateScript();
		}

		#endregion

		#region [MIDI (&M)] メニューのイベントハンドラ

		#region 読み上げ再生・コード演奏に関する処理

		/// <summary>
		/// テキストエリアから歌詞の読み上げを開始します。
		/// </summary>
		private void PlayText()
		{
			try
			{
				// Reading starts on the active child only when ActivatePlayingChildForm returns
				// false.
				if ( ! ActivatePlayingChildForm() )
				{
					// The time base, middle C, transpose amount and chord range are all taken from
					// the MIDI toolbar and m_ChordPlay2 at the moment playback starts. Changing
					// them later does not affect a reading already running.
					ActiveMdiChild.PlayText(
						m_TimeBaseComboBoxInMidiToolStrip.TimeBase,
						m_MiddleCComboBoxInMidiToolStrip.MiddleC,
						(int) m_TransposeNumericUpDownInMidiToolStrip.Value,
						m_ChordPlay2.Range
					);
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// 和音の読み上げを開始します。
		/// </summary>
		private void PlayChord( bool fArpeggio )
		{
			try
			{
				// fArpeggio chooses between the chord and arpeggio styles of playback in the
				// active child.
				ActiveMdiChild.PlayChord( fArpeggio );
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// 和音の演奏を停止し、読上げ再生を停止します。
		/// </summary>
		private void Stop()
		{
			try
			{
				// Stop goes to every ChildForm rather than only the active one, so playback
				// started in another document is stopped as well.
				for ( int i = 0; i < MdiChildren.Length; i ++ )
				{
					ChildFormClassLibrary.ChildForm childForm = MdiChildren[i] as ChildFormClassLibrary.ChildForm;
					if ( childForm != null )
					{
						childForm.Stop();
					}
				}
			}
			catch (Exception)
			{
			}
		}

		#endregion

		#region [読み上げ再生 (&R)] メニューのイベントハンドラ

		/// <summary>
		/// [読み上げ再生 (&R)] メニューのイベントハンドラ
		/// </summary>
		private void MenuItemPlayTextInMainMenuStrip_Click( object sender, EventArgs e )
		{
		}

		#endregion

		#region [和音演奏 (&C)] メニューのイベントハンドラ

		/// <summary>
		/// [和音演奏 (&C)] メニューのイベントハンドラ
		/// </summary>
		private void MenuItemPlayChordInMainMenuStrip_Click( object sender, EventArgs e )
		{
		}

		#endregion

		#region [和音アルペジオ演奏 (&A)] メニューのイベントハンドラ

		/// <summary>
		/// [和音アルペジオ演奏 (&A)] メニューのイベントハンドラ
		/// </summary>
		private void MenuItemPlayChordByArpeggioInMainMenuStrip_Click( object sender, EventArgs e )
		{
		}

		#endregion

		#region [停止 (&O)] メニューのイベントハンドラ

		/// <summary>
		/// [停止 (&O)] メニューのイベントハンドラ
		/// </summary>
		/// <remarks>
		/// 読上げ再生及び、和音演奏を停止する。
		/// </remarks>
		private void StopMenuItemInMainMenuStrip_Click( object sender, EventArgs e )
		{
			// The stop menu uses the same all-children Stop as the other callers.
			Stop();
		}

		#endregion

		#region [楽譜入力 (&I)...] メニューのイベントハンドラ

		/// <summary>
		/// [楽譜入力 (&I)...] メニューのイベントハンドラ
		/// </summary>
		/// <remarks>
		/// 楽譜入力ウィンドウを表示する。
		/// </remarks>
		private void MenuItemShowFormScoreInputInMainMenuStrip_Click( object sender, EventArgs e )
		{
			// The score-input window gets the active child, which may be null, and the child's
			// selected text, or string.Empty when there is no child.
			m_FormScoreInput.Show( this, ActiveMdiChild, ActiveMdiChild != null ? ActiveMdiChild.SelectedText : string.Empty );
		}

		#endregion

		#region [キーボード入力 (&K)...] メニューのイベントハンドラ

		/// <summary>
		/// [キーボード入力 (&K)...] メニューのイベントハンドラ
		/// </summary>
		/// <remarks>
		/// キーボード入力ウィンドウを表示する。
		/// </remarks>
		private void MenuItemShowFormKeyBoardInputInMainMenuStrip_Click( object sender, EventArgs e )
		{
			// The keyboard-input window is opened with the same arguments as score input.
			m_FormKeyBoardInput.Show( this, ActiveMdiChild, ActiveMdiChild != null ? ActiveMdiChild.SelectedText : string.Empty );
		}

		#endregion

		#region [ペダルイン (&A)] メニューのイベントハンドラ
		/// <summary>
		/// [ペダルイン (&A)] メニューのイベントハンドラ
		/// </summary>
		private void MenuItemInsertPedalOnCommandInMainMenuStrip_Click( object sender, EventArgs eventArgs )
		{
			try
			{
				// A space is added on a side only when the neighbouring text is not a split. For
				// example, "C" and "G" with the caret between them and no splits become "C PedOn
				// G".
				ActiveMdiChild.SelectedText = ( ! ActiveMdiChild.IsSplitBeforeSelectionStart ? " " : string.Empty )
				                              + "PedOn"
				                              + ( ! ActiveMdiChild.IsSplitAfterSelectionEnd ? " " : string.Empty );
			}
			catch (Exception)
			{
			}
		}
		#endregion
		#region [ペダルオフ (&B)] メニューのイベントハンドラ
		/// <summary>
		/// [ペダルオフ (&B)] メニューのイベントハンドラ
		/// </summary>
		private void MenuItemInsertPedalOffCommandInMainMenuStrip_Click( object sender, EventArgs eventArgs )
		{
			try
			{
				// Same spacing rule as the pedal-on insertion, with "PedOff".
				ActiveMdiChild.SelectedText = ( ! ActiveMdiChild.IsSplitBeforeSelectionStart ? " " : string.Empty )
				                              + "PedOff"
				                              + ( ! ActiveMdiChild.IsSplitAfterSelectionEnd ? " " : string.Empty );
			}
			catch (Exception)
			{
			}
		}
		#endregion

		#region [MIDI プレイヤー (&E)...] メニューのイベントハンドラ

		/// <summary>
		/// [MIDI プレイヤー (&E)...] メニューのイベントハンドラ
		/// </summary>
		/// <remarks>
		/// MIDI プレイヤーウィンドウを表示する。
		/// </remarks>
		private void MenuItemShowMidiPlayerFormInMainMenuStrip_Click( object sender, EventArgs e )
		{
			// Shows the MIDI player window, owned by the main form.
			m_MidiPlayerParentForm.Show( this );
		}

		#endregion

		#region [オプション（&O）] メニューのイベントハンドラ

		/// <summary>
		/// オプションメニューのイベントハンドラ
		/// </summary>
		private void OptionMenuItemInMainMenuStrip_Click( object sender, EventArgs e )
		{
			// All of the settings below are applied only on OK; cancelling the options dialog
			// leaves every child and every MIDI object unchanged.
			if ( m_OptionForm.ShowDialog( this ) == DialogResult.OK )
			{
				// すべての ChildForm に対して、実行する。
				for ( int i = 0; i < MdiChildren.Length; i ++ )
				{
					// Only ChildForm windows get the line, colour, font and notation settings; web
					// browser children are handled in the second loop below.
					ChildFormClassLibrary.ChildForm childForm = MdiChildren[i] as ChildFormClassLibrary.ChildForm;
					if ( childForm != null )
					{
						childForm.LineColorOfLeftMargin = m_OptionForm.LineColorOfLeftMargin;
						childForm.LineColorOfRightMargin = m_OptionForm.LineColorOfRightMargin;
						childForm.CenterLineColor = m_OptionForm.CenterLineColor;
						childForm.LineColorOfPaperWidth = m_OptionForm.LineColorOfPaperWidth;
						childForm.DashStyleOfLeftMargin = m_OptionForm.DashStyleOfLeftMargin;
						childForm.DashStyleOfRightMargin = m_OptionForm.DashStyleOfRightMargin;
						childForm.DashStyleOfCenterLine = m_OptionForm.DashStyleOfCenterLine;
						childForm.DashStyleOfPaperWidth = m_OptionForm.DashStyleOfPaperWidth;
						childForm.BackColorOfChordRichTextBox = m_OptionForm.BackColorOfChildForm;
						childForm.KeyBoardImage = m_OptionForm.SelectedKeyBoardImage;
						// Font, font colour and keyword colour are passed in one call rather than
						// through three separate properties.
						childForm.SetFont( m_OptionForm.InitialFont, m_OptionForm.InitialFontColor, m_OptionForm.KeyWordColor );
						childForm.AccidentalMark = m_OptionForm.AccidentalMark;
						childForm.NotationOfFlat = m_OptionForm.NotationOfFlat;
					}
				}

				// 出力装置が変わったならば、古い出力装置を解放してから、新しい出力装置をオープンする。
				if ( m_MidiPlayEx.DeviceId != m_OptionForm.MidiOutDeviceId )
				{
					// The open device is released only when the ID has really changed. With the
					// same ID, the device is left as it is.
					m_MidiPlayEx.Close();
					m_MidiPlayEx.DeviceId = m_OptionForm.MidiOutDeviceId;
				}

				// ChordPlay2 のプロパティを設定を再設定する。
				m_ChordPlay2.GmProgram = m_OptionForm.GmProgramAtSettingsOfMidiOut;
				// The chord playback length, the length of each arpeggio note, the velocity and
				// the range all come from the options dialog.
				m_ChordPlay2.MilliSeconds = m_OptionForm.PlayTime;
				m_ChordPlay2.MilliSecondsOfEachSoundInArpeggio = m_OptionForm.PlayTimeOfEachSoundInArpeggio;
				m_ChordPlay2.Velocity = m_OptionForm.Velocity;
				// Range is also the value PlayText passes on, so the new setting is used the next
				// time reading starts.
				m_ChordPlay2.Range = m_OptionForm.Range;

				// ファイル履歴オブジェクトのファイル履歴の数を更新する。
				m_FileHistory.MaxItems = m_OptionForm.NumOfFileHistory;

				// 音名（外部表記記号）をツールバーに反映する。
				// The toolbar combo box lists Sharp at index 0 and Flat at index 1. Any other
				// AccidentalMark value leaves the combo box unchanged.
				switch ( m_OptionForm.AccidentalMark )
				{
					case ChordClassLibrary.AccidentalMark.Sharp:
						m_ComboBoxAccidentalMarkInStandardToolStrip.SelectedIndex = 0;
						break;
					case ChordClassLibrary.AccidentalMark.Flat:
						m_ComboBoxAccidentalMarkInStandardToolStrip.SelectedIndex = 1;
						break;
				}
				
				// すべての WebBrowserForm に対して、実行する。
				foreach ( Form form in MdiChildren )
				{
					// The second loop picks out WebBrowserForm children, which the ChildForm loop
					// above skipped, and gives them the tempo, tone and GM program settings.
					WebBrowserFormClassLibrary.WebBrowserForm childForm = form as WebBrowserFormClassLibrary.WebBrowserForm;
					if ( childForm != null )
					{
						childForm.InsertTempoCommand = m_OptionForm.InsertTempoCommand;
						childForm.InsertTempo = m_OptionForm.InsertTempo;
						childForm.InsertToneCommand = m_OptionForm.InsertToneCommand;
						// Web browser children use the GM program from the chord-sheet settings,
						// while m_ChordPlay2 above uses the MIDI-out one.
						childForm.GmProgram = m_OptionForm.GmProgramAtGetChordSheet;
					}
				}
			}
		}

		#endregion

		#region - トランスポーズ

		#region トランスポーズメニューのイベントハンドラ

		/// <summary>
		/// トランスポーズします。
		/// </summary>
		private void Transpose( int nTranspose )
		{
			try
			{
				// The amount is passed straight to the active child, which does the transposing.
				ActiveMdiChild.Transpose( nTranspose );
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// トランスポーズメニューのイベントハンドラ
		/// </summary>
		private void TransposeMenuItemInMainMenuStrip_Click( object sender, EventArgs e )
		{
			// Each transpose menu item holds its signed amount as text in Tag; for example, a Tag
			// of "-2" calls Transpose(-2). int.Parse runs outside Transpose's try block.
			Transpose( int.Parse( (string) ( (ToolStripMenuItem) sender ).Tag ) );
		}

		#endregion

		#endregion

		#region 音名（外部表記記号）設定変更メニューのイベントハンドラ
		/// <summary>
		/// "シャープ音"メニューのイベントハンドラ
		/// </summary>
		private void MenuItemSharpNotationInMainMenuStrip_Click( object sender, EventArgs e )
		{
			// Acting only when the item is unchecked means clicking the already checked item
			// changes nothing, so exactly one of Sharp and Flat stays checked.
			if ( ! m_MenuItemSharpNotationInMainMenuStrip.Checked )
			{
				m_MenuItemSharpNotationInMainMenuStrip.Checked = true;
				m_MenuItemFlatNotationInMainMenuStrip.Checked = false;
				// Index 0 is the sharp entry of the toolbar combo box, the same mapping the
				// options handler uses.
				m_ComboBoxAccidentalMarkInStandardToolStrip.SelectedIndex = 0;
			}
		}
		
		/// <summary>
		/// "フラット記号"メニューのイベントハンドラ
		/// </summary>
		private void MenuItemFlatNotationInMainMenuStrip_Click( object sender, EventArgs e )
		{
			if ( ! m_MenuItemFlatNotationInMainMenuStrip.Checked )
			{
				// Mirrors the sharp handler: this item is checked, the other is cleared, and the
				// combo box moves to index 1 for flat.
				m_MenuItemFlatNotationInMainMenuStrip.Checked = true;
				m_MenuItemSharpNotationInMainMenuStrip.Checked = false;
				m_ComboBoxAccidentalMarkInStandardToolStrip.SelectedIndex = 1;
			}
		}
		#endregion

		#region SMF 作成処理のイベントハンドラ
		/// <summary>
		/// [SMF 作成] メニューのイベントハンドラ
		/// </summary>
		private void MenuItemCreateSmfInMainMenuStrip_Click( object sender, EventArgs e )
		{
			// Menu and toolbar SMF buttons share CreateSmf, which also switches their enabled
			// states.
			CreateSmf();
		}

		/// <summary>
		/// [SMF 作成中止] メニューのイベントハンドラ
		/// </summary>
		private void MenuItemCreateSmfCancelInMainMenuStrip_Click( object sender, EventArgs e )
		{
			try
			{
				// The cancel goes to the child recorded in the output window when CreateSmf showed
				// it, not to the child that is active now.
				m_OutputForm.TargetChildForm.CreateSmfCancel();
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// SMF 作成
		/// </summary>
		private void CreateSmf()
		{
			// Declared outside the try so the finally block can dispose the arrange dialog
			// whichever way the procedure ends.
			ArrangeFormClassLibrary.ArrangeForm formArrange = null;
			try
			{
				// Every early exit in this method throws code 0, and both catches are empty, so no
				// message is shown in any of these cases.
				if ( ActiveMdiChild == null )
				{
					// アクティブ・テキストエリアが無い場合は、何もしない。
					throw new UserExceptionClassLibrary.UserException( 0 );
				}

				// The player's arrange data can be lost only when its accompaniment components are
				// enabled and its SMF is not saved, so only then is a confirmation asked for.
				if ( m_MidiPlayerParentForm.EnabledAccompComponents && ! m_MidiPlayerParentForm.IsSmfSaved )
				{
					// Documents with a chord track always ask for confirmation, because they go on
					// to the arrange path.
					if ( ActiveMdiChild.ContainsChordTrack() )
					{
						if ( ! YesNoWarMsg(
						     	"MIDI ファイルの作成を続行すると、"
						     	+ "現在、MIDI プレイヤーに読み込まれているアレンジデータは、"
						     	+ "すべて破棄されます。" + Environment.NewLine + "作成を続行しますか？"
						     ) )
						{
							throw new UserExceptionClassLibrary.UserException( 0 );
						}
					}
					else if ( m_OptionForm.StartMidiPlayerAfterCreateSmf )
					{
						// Documents without a chord track ask only when the options say the MIDI
						// player is started after the SMF is created.
						if ( ! YesNoWarMsg(
						     	"MIDI ファイルの作成を続行すると、"
						     	+ "現在、MIDI プレイヤーに読み込まれているアレンジデータは、"
						     	+ "すべて破棄されます。" + Environment.NewLine + "作成を続行しますか？"
						     ) )
						{
							throw new UserExceptionClassLibrary.UserException( 0 );
						}
					}
				}

				// On the chord-track path fileSpec stays string.Empty, and only the SaveSmf dialog
				// path sets a file name.
				string fileSpec = string.Empty;

				// コードトラックを含むならば、"ArrangeForm" を表示する、
				// 含まないならば、"SaveSmf" ダイアログを表示する。
				if ( ActiveMdiChild.ContainsChordTrack() )
				{
					// The player is stopped before the arrange dialog, since its data may be
					// replaced.
					m_MidiPlayerParentForm.Stop();

					// "ArrangeForm" を表示
					formArrange = new ArrangeFormClassLibrary.ArrangeForm( ActiveMdiChild.Caption, m_MusicalTimeComboBoxInMidiToolStrip.SelectedIndex, m_ArrangeStyleComboBoxInMidiToolStrip.SelectedIndex );
					// The arrange dialog starts from the toolbar's current time signature and
					// style indexes.
					if ( formArrange.ShowDialog( this ) == DialogResult.Cancel )
					{
						throw new UserExceptionClassLibrary.UserException( 0 );
					}
					// Copying the chosen indexes back into the toolbar combo boxes is what passes
					// them to CreateSmf, which reads MusicalTime and the arrange style from those
					// combo boxes.
					m_MusicalTimeComboBoxInMidiToolStrip.SelectedIndex = formArrange.SelectedIndexOfMusicalTimeComboBox;
					m_ArrangeStyleComboBoxInMidiToolStrip.SelectedIndex = formArrange.SelectedIndexOfArrangeStyleComboBox;
				}
				else
				{
					// "SaveSmf" ダイアログを表示する。
					if ( m_SaveSmfDialog.ShowDialog( this, ActiveMdiChild ) == DialogResult.Cancel )
					{
						throw new UserExceptionClassLibrary.UserException( 0 );
					}
					// The file name from the dialog is used only on the path without a chord
					// track.
					fileSpec = m_SaveSmfDialog.FileName;
				}

				// 出力ウィンドウを表示する。
				m_OutputForm.Show( this, ActiveMdiChild );

				// SMF 作成
				ActiveMdiChild.CreateSmf(
					fileSpec,
					m_MusicalTimeComboBoxInMidiToolStrip.MusicalTime,
					m_ArrangeStyleComboBoxInMidiToolStrip.Text,
					m_ArrangeStyleComboBoxInMidiToolStrip.AccompChordItemCreator,
					m_TimeBaseComboBoxInMidiToolStrip.TimeBase,
					m_MiddleCComboBoxInMidiToolStrip.MiddleC,
					(int) m_TransposeNumericUpDownInMidiToolStrip.Value
				);

				// 「SMF 作成」系メニューの使用可否設定
				m_MenuItemCreateSmfInMainMenuStrip.Enabled = false;
				// While a build runs, Create is disabled and Cancel is enabled. This pair is
				// mirrored on the standard and MIDI toolbars below.
				m_MenuItemCreateSmfCancelInMainMenuStrip.Enabled = true;

				// 「SMF 作成」系ボタンの使用可否設定
				m_ButtonCreateSmfInStandardToolStrip.Enabled = false;
				// The standard toolbar's create and cancel buttons get the same states as the menu
				// items above.
				m_ButtonCreateSmfCancelInStandardToolStrip.Enabled = true;

				// 「SMF 作成」系ボタンの使用可否設定
				m_ButtonCreateSmfInMidiToolStrip.Enabled = false;
				// The MIDI toolbar's pair is switched the same way.
				m_ButtonCreateSmfCancelInMidiToolStrip.Enabled = true;
			}
			catch (UserExceptionClassLibrary.UserException)
			{
			}
			catch (Exception)
			{
			}
			finally
			{
				// リソースを解放する。
				if ( formArrange != null )
				{
					// The modal arrange dialog is not disposed automatically when it closes, so it
					// is released here on every path.
					formArrange.Dispose();
					formArrange = null;
				}
			}
		}

		#endregion

		#region [ビートを付加する (&D)...] メニューのイベントハンドラ

		/// <summary>
		/// [ビートを付加する (&D)...] メニューのイベントハンドラ
		/// </summary>
		private void MenuItemShowArrangeFormInMainMenuStrip_Click( object sender, EventArgs e )
		{
		}

		#endregion

		#endregion

		#region [書式 (&O)] メニューのイベントハンドラ

		#region [フォント (&F)...] メニューのイベントハンドラ

		/// <summary>
		/// [フォント (&F)...] メニューのイベントハンドラ
		/// </summary>
		private void MenuItemShowFontDialogInMainMenuStrip_Click( object sender, EventArgs e )
		{
			// Declared before the try so that the finally block can dispose the dialog on every
			// path.
			FontDialog fontDialog = null;
			try
			{
				fontDialog = new FontDialog();
				// The dialog starts from the active child's selection font and colour; with no
				// child this throws and the handler ends silently.
				fontDialog.Font = ActiveMdiChild.SelectionFont;
				fontDialog.Color = ActiveMdiChild.SelectionColor;
				// The first item of the toolbar's font-size list gives the minimum size, and the
				// last item gives the maximum, so the dialog offers the same range as the toolbar.
				fontDialog.MinSize = ( (ItemObjectClassLibrary.ItemObject) m_FontSizeComboBoxInFormatToolStrip.Items[0] ).Value;
				fontDialog.MaxSize = ( (ItemObjectClassLibrary.ItemObject) m_FontSizeComboBoxInFormatToolStrip.Items[m_FontSizeComboBoxInFormatToolStrip.Items.Count - 1] ).Value;
				fontDialog.FontMustExist = true;
				fontDialog.AllowVerticalFonts = true;
				fontDialog.ShowColor = true;
				fontDialog.ShowEffects = true;
				fontDialog.FixedPitchOnly = false;
				fontDialog.AllowVectorFonts = true;
				// Cancel throws code 0, which the general catch swallows, and the selection is
				// left unchanged.
				if ( fontDialog.ShowDialog( this ) != DialogResult.OK )
				{
					throw new UserExceptionClassLibrary.UserException( 0 );
				}
				// The chosen font and colour are applied to the selected text.
				ActiveMdiChild.SetSelectionFont( fontDialog.Font, fontDialog.Color );
			}
			catch (Exception)
			{
			}
			finally
			{
				if ( fontDialog != null )
				{
					fontDialog.Dispose();
					fontDialog = null;
				}
			}
		}

		#endregion

		#region [コードフォント (&C)...] メニューのイベントハンドラ
		/// <summary>
		/// [コードフォント (&C)...] メニューのイベントハンドラ <br />
		/// コードのフォント設定
		/// </summary>
		private void MenuItemSetChordFontInMainMenuStrip_Click( object sender, EventArgs e )
		{
			// Chord-font setup is the same as the font dialog above; the difference is in what is
			// applied at the end.
			FontDialog fontDialog = null;
			try
			{
				fontDialog = new FontDialog();
				fontDialog.Font = ActiveMdiChild.SelectionFont;
				fontDialog.Color = ActiveMdiChild.SelectionColor;
				fontDialog.MinSize = ( (ItemObjectClassLibrary.ItemObject) m_FontSizeComboBoxInFormatToolStrip.Items[0] ).Value;
				fontDialog.MaxSize = ( (ItemObjectClassLibrary.ItemObject) m_FontSizeComboBoxInFormatToolStrip.Items[m_FontSizeComboBoxInFormatToolStrip.Items.Count - 1] ).Value;
				fontDialog.FontMustExist = true;
				fontDialog.AllowVerticalFonts = true;
				fontDialog.ShowColor = true;
				fontDialog.ShowEffects = true;
				fontDialog.FixedPitchOnly = false;
				fontDialog.AllowVectorFonts = true;
				if ( fontDialog.ShowDialog( this ) != DialogResult.OK )
				{
					throw new UserExceptionClassLibrary.UserException( 0 );
				}
				// Applies the result through SetChordFont instead of SetSelectionFont, so the
				// chord font setting is changed rather than the selected text.
				ActiveMdiChild.SetChordFont( fontDialog.Font, fontDialog.Color);
			}
			catch (Exception)
			{
			}
			finally
			{
				// The FontDialog is disposed on every path, including cancel and the no-child
				// exception.
				if ( fontDialog != null )
				{
					fontDialog.Dispose();
					fontDialog = null;
				}
			}
		}
		#endregion

		#endregion

		#region [ウィンドウ (&W)] メニューのイベントハンドラ

		#region [重ねて表示 (&C)] メニューのイベントハンドラ

		/// <summary>
		/// [重ねて表示 (&C)] メニューのイベントハンドラ
		/// </summary>
		private void MenuItemMdiLayoutCascadeInMainMenuStrip_Click( object sender, EventArgs e )
		{
			// LayoutMdi arranges only the MDI children of this form.
			LayoutMdi( MdiLayout.Cascade );
		}

		#endregion

		#region [左右に並べて表示 (&T)] メニューのイベントハンドラ

		/// <summary>
		/// [左右に並べて表示 (&T)] メニューのイベントハンドラ
		/// </summary>
		private void MenuItemMdiLayoutTileHorizontalInMainMenuStrip_Click( object sender, EventArgs e )
		{
			// Arranges the children with the TileHorizontal layout.
			LayoutMdi( MdiLayout.TileHorizontal );
		}

		#endregion

		#region [上下に並べて表示 (&Z)] メニューのイベントハンドラ 

		/// <summary>
		/// [上下に並べて表示 (&Z)] メニューのイベントハンドラ
		/// </summary>
		private void MenuItemMdiLayoutTileVerticalInMainMenuStrip_Click( object sender, EventArgs e )
		{
			// Arranges the children with the TileVertical layout.
			LayoutMdi( MdiLayout.TileVertical );
		}
		/// <summary>
		/// [すべて閉じる (&A)] メニューのイベントハンドラ
		/// </summary>
		/// <remarks>
		/// テキストエリアが開かれているならば、全てのテキストエリアを閉じる。
		/// </remarks>
		private void MenuItemCloseAllWindowInMainMenuStrip_Click( object sender, EventArgs eventArgs )
		{
			// Closing all windows is left to CloseAllChildForm.
			CloseAllChildForm();
		}

		#endregion

		#region [アイコンの整列 (&I)] メニューのイベントハンドラ

		/// <summary>
		/// [アイコンの整列 (&I)] メニューのイベントハンドラ
		/// </summary>
		private void MenuItemMdiLayoutArrangeIconsInMainMenuStrip_Click( object sender, EventArgs e )
		{
			// Lines up the icons of minimized children.
			LayoutMdi( MdiLayout.ArrangeIcons );
		}

		#endregion

		#region [ToolStripWindowMenuItem] クラスのメソッド

		/// <summary>
		/// [ToolStripWindowMenuItem] クラスのメソッド <br />
		/// extern "C++" { [ToolStripWindowMenuItem]::Text = [Form]::Text; }
		/// </summary>
		/// <param name="mdiChild">[ToolStripWindowMenuItem] クラスの [Form] オブジェクト( extern "C++" { Form.Text })</param>
		private void UpdateToolStripWindowMenuItemText( Form mdiChild )
		{
			try
			{
				// A null child throws code -1, but the general catch swallows it, so the call
				// simply does nothing.
				if ( mdiChild == null )
				{
					throw new UserExceptionClassLibrary.UserException( -1 );
				}

				// "ウィンドウ" メニューのドロップダウンアイテムアイテムの走査
				foreach ( ToolStripItem item in m_WindowsMenuItemInMainMenuStrip.DropDownItems )
				{
					// Only ToolStripWindowMenuItem entries are linked to a child, and the loop
					// stops at the first entry whose MdiChild matches.
					ToolStripWindowMenuItem menuItem = item as ToolStripWindowMenuItem;
					if ( menuItem != null && menuItem.MdiChild == mdiChild )
					{
						// Hit
						menuItem.Text = mdiChild.Text;

						// ループを抜ける
						break;
					}
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// [ToolStripWindowMenuItem] クラスのメソッド <br />
		/// extern "C++" { [ToolStripWindowMenuItem]::Checked = false; }
		/// </summary>
		private void CheckedClearAllToolStripWindowMenuItems()
		{
			// "ウィンドウ" メニューのドロップダウンアイテムアイテムの走査
			foreach ( ToolStripItem item in m_WindowsMenuItemInMainMenuStrip.DropDownItems )
			{
				// Other drop-down items, such as layout commands and separators, are skipped.
				if ( item is ToolStripWindowMenuItem )
				{
					( (ToolStripWindowMenuItem) item ).Checked = false;
				}
			}
		}

		/// <summary>
		/// [ToolStripWindowMenuItem] クラスのメソッド <br />
		/// extern "C++" {
		/// 	[ToolStripWindowMenuItem]::Checked = false;
		/// 	[ToolStripWindowMenuItem]::Checked = [ToolStripWindowMenuItem]::MdiChild == [Form];
		/// }
		/// </summary>
		private void CheckedToolStripWindowMenuItem( Form mdiChild )
		{
			try
			{
				if ( mdiChild == null )
				{
					// As above, a null form ends the call silently, and that happens before any
					// check marks are cleared.
					throw new UserExceptionClassLibrary.UserException( -1 );
				}

				// ドロップダウンアイテムの [Checked] プロパティを一括りに "false" に設定する
				CheckedClearAllToolStripWindowMenuItems();

				// "ウィンドウ" メニューのドロップダウンアイテムアイテムの走査
				foreach ( ToolStripItem item in m_WindowsMenuItemInMainMenuStrip.DropDownItems )
				{
					// Clearing every entry first and then checking the first match leaves at most
					// one window entry checked. If no entry matches, none is checked.
					ToolStripWindowMenuItem menuItem = item as ToolStripWindowMenuItem;
					if ( menuItem != null && menuItem.MdiChild == mdiChild )
					{
						// Hit
						menuItem.Checked = true;

						// ループを抜ける
						break;
					}
				}
			}
			catch (Exception)
			{
			}
		}

		#endregion

		#endregion

		#endregion
	}
}
