/*
 * Connects the main MDI window to its document windows and to its XML settings file.
 * CreateNewChildForm builds each document window from the option form, the menu check marks and
 * the margin and paper fields. The MdiChild* handlers then keep menus, tool strips, the status
 * strip and the shared output form in step with whatever a child reports. Window-menu entries
 * follow the MDI client's ControlAdded and ControlRemoved events. Closing gathers every modified
 * document into one save prompt before disposing the windows. LoadConfig reads the settings and
 * snapshots the resulting state into m_StartConfig, and SaveConfig compares live state against
 * that snapshot, so LoadConfig has to run before SaveConfig can decide anything.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Deployment.Application;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using UserExceptionClassLibrary;
using FormExClassLibrary;
using ChildFormClassLibrary;
using FormConfirmSaveClassLibrary;
using FormCreateFileWizardClassLibrary;
using ConfigClassLibrary;
using FileHistoryClassLibrary;
using FormYesNoWarningMsgOfFreeVersionClassLibrary;
using FormUserRegistrationClassLibrary;
using ItemObjectClassLibrary;
using FormCreateScriptClassLibrary;
using DeltaTimeComboBoxClassLibrary;
using MiddleCComboBoxClassLibrary;

namespace MainFormClassLibrary
{
    /// <summary>
    /// メインフォーム
    /// </summary>
    public partial class MainForm : FormExClassLibrary.FormEx
    {
        #region MDI子フォーム
        /// <summary>
        /// MDI子フォームを作成する
        /// </summary>
        /// <param name="strCaption">見出しキャプション</param>
        /// <param name="strBodyText">本文テキスト</param>
        /// <returns>MDI子フォーム</returns>
        /// <remarks>作成したMDI子フォームを元にプロジェクトを開く、印刷などを行うため、プロパティを設定する</remarks>
        private ChildForm CreateNewChildForm( string strCaption, string strBodyText )
        {
            // Every display setting is copied once, at creation time, from the option form, the
            // menu check marks and the margin and paper fields. Later margin and paper-width
            // changes reach existing windows only through UpdateMdiChildMargin and
            // UpdateMdiChildPaperWidth. Object initializer assignments run in the order written,
            // so BodyText is set after font, colours and layout are already in place.
            ChildForm childForm = new ChildForm()
            {
                Caption = strCaption,
                FreeVersion = m_fFreeVersion,
                SaveTextFileDialog = m_SaveTextFileDialog,
                FileHistory = m_FileHistory,
                KeyBoardImage = m_OptionForm.SelectedKeyBoardImage,
                MidiPlayEx = m_MidiPlayEx,
                ChordPlay2 = m_ChordPlay2,
                AccidentalMark = m_OptionForm.AccidentalMark,
                NotationOfFlat = m_OptionForm.NotationOfFlat,
                Font = m_OptionForm.InitialFont,
                ForeColor = m_OptionForm.InitialFontColor,
                LeftMargin = m_nLeftMargin,
                RightMargin = m_nRightMargin,
                PaperWidth = m_PaperSize.Width,
                VisibleLineOfLeftMargin = m_MenuItemVisibleLineOfLeftMarginInMainMenuStrip.Checked,
                VisibleLineOfRightMargin = m_MenuItemVisibleLineOfRightMarginInMainMenuStrip.Checked,
                VisibleLineOfPaperWidth = m_MenuItemVisibleLineOfPaperWidthInMainMenuStrip.Checked,
                VisibleCenterLine = m_MenuItemVisibleCenterLineInMainMenuStrip.Checked,
                LineColorOfLeftMargin = m_OptionForm.LineColorOfLeftMargin,
                LineColorOfRightMargin = m_OptionForm.LineColorOfRightMargin,
                CenterLineColor = m_OptionForm.CenterLineColor,
                LineColorOfPaperWidth = m_OptionForm.LineColorOfPaperWidth,
                DashStyleOfLeftMargin = m_OptionForm.DashStyleOfLeftMargin,
                DashStyleOfRightMargin = m_OptionForm.DashStyleOfRightMargin,
                DashStyleOfCenterLine = m_OptionForm.DashStyleOfCenterLine,
                DashStyleOfPaperWidth = m_OptionForm.DashStyleOfPaperWidth,
                BackColorOfChordRichTextBox = m_OptionForm.BackColorOfChildForm,
                BodyText = strBodyText
            };
            // The keyword colour of the options, as their OK hands it to the open documents.
            childForm.SetFont( m_OptionForm.InitialFont, m_OptionForm.InitialFontColor, m_OptionForm.KeyWordColor );

            // Runs last, after the body text and SetFont have been applied, so the undo history
            // starts from the prepared content.
            childForm.ClearUndo();

            return childForm;
        }

        /// <summary>
        /// MDI子フォームを作成する
        /// </summary>
        /// <param name="strCaption">見出しキャプション</param>
        /// <returns>MDI子フォーム</returns>
        private ChildForm CreateNewChildForm( string strCaption )
        {
            // An empty body gives a blank document with exactly the same settings as the
            // two-argument overload.
            return CreateNewChildForm( strCaption, string.Empty );
        }
        #endregion

        #region ファイル
        #region 新規ファイル作成
        /// <summary>
        /// 新規ファイルを作成する
        /// </summary>
        private void CreateNewFile( bool fShowCreateFileWizard )
        {
            // UserException is used here only to jump out of the try. Code 0 marks a cancelled
            // wizard, and the empty catch turns it into doing nothing, so no window is created.
            try
            {
                // ファイル作成ウィザードフォームを表示する
                if ( fShowCreateFileWizard && m_FormCreateFileWizard.ShowDialog( this ) != DialogResult.OK )
                {
                    throw new UserException( 0 );
                }

                // When fShowCreateFileWizard is false the wizard is not shown, but CreateFileText
                // is still called, so the text comes from whatever state m_FormCreateFileWizard
                // currently holds. MakeNewFileTitle supplies the caption.
                ChildForm childForm = CreateNewChildForm( MakeNewFileTitle(), m_FormCreateFileWizard.CreateFileText() );
                // Reset is applied before Show, so the window's first appearance already reflects
                // it.
                childForm.Reset();
                childForm.Show( this );
            }
            catch ( UserException )
            {
            }
        }

        /// <summary>
        /// The parameterless form creates a document without showing the wizard.
        /// </summary>
        private void CreateNewFile()
        {
            CreateNewFile( false );
        }
        #endregion
        #endregion
        #region ウィンドウ
        #region MDI子フォームを整列する
        /// <summary>
        /// Scans the form's own Controls and returns the first MdiClient, the container that holds
        /// MDI children. It returns null when none is present, as on a form that is not an MDI
        /// container.
        /// </summary>
        private MdiClient MdiClient
        {
            get
            {
                MdiClient mdiClient = null;

                foreach ( Control control in Controls )
                {
                    if ( control is MdiClient )
                    {
                        mdiClient = ( MdiClient )control;
                        break;
                    }
                }

                return mdiClient;
            }
        }
        #endregion

        #region アクティブなMDI子フォーム
        /// <summary>
        /// Hides Form.ActiveMdiChild with a ChildForm-typed version. The as-cast yields null both
        /// when no child is active and when the active child is some other Form, so callers must
        /// null-check.
        /// </summary>
        private ChildForm ActiveMdiChild
        {
            get
            {
                return base.ActiveMdiChild as ChildForm;
            }
        }

        /// <summary>
        /// アクティブなMDI子フォームを返す
        /// </summary>
        /// <value>アクティブなMDI子フォーム</value>
        /// <remarks>ステータスバーのときに使用</remarks>
        private Form ActiveMdiChildBase
        {
            get
            {
                // Returns the active child untyped, so windows that are not ChildForm are included
                // where ActiveMdiChild would give null.
                return base.ActiveMdiChild;
            }
        }
        #endregion

        #region MDI子フォームをアクティブにする
        /// <summary>
        /// ファイル名からMDI子フォームをアクティブにする
        /// </summary>
        /// <param name="strFileName">ファイル名</param>
        /// <returns>MDI子フォームが見つかった/見つからなかった</returns>
        private bool ActivateChildForm( string strFileName )
        {
            // Linear scan of the MDI children in which only ChildForm instances are compared. The
            // file name match ignores case under the current culture, so Song.txt and SONG.TXT
            // select the same window, and the first match wins.
            for ( int i = 0; i < MdiChildren.Length; ++i )
            {
                ChildForm childForm = MdiChildren[ i ] as ChildForm;

                if ( childForm != null && childForm.FileName.Equals( strFileName, StringComparison.CurrentCultureIgnoreCase ) )
                {
                    // 最小化状態ならなら同サイズで表示する
                    if ( childForm.WindowState == FormWindowState.Minimized )
                    {
                        // A minimized match takes the window state of the currently active child,
                        // for example Maximized when the user works maximized, or Normal when no
                        // ChildForm is active. This is read before Activate changes which child is
                        // active.
                        childForm.WindowState = ActiveMdiChild == null ? FormWindowState.Normal : ActiveMdiChild.WindowState;
                    }

                    // アクティブにする
                    childForm.Activate();
                    // true means an open document with that file name was brought forward. Callers
                    // get false when none matches.
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 子フォームをアクティブにする
        /// </summary>
        /// <param name="childForm">子フォーム</param>
        private void ActivateChildForm( ChildForm childForm )
        {
            // Same restore-then-activate steps as the file-name overload, for callers that already
            // hold the window. A null argument does nothing.
            if ( childForm != null )
            {
                // 最小化状態ならば同サイズで表示する
                if ( childForm.WindowState == FormWindowState.Minimized )
                {
                    childForm.WindowState = ActiveMdiChild == null ? FormWindowState.Normal : ActiveMdiChild.WindowState;
                }

                // アクティブにする
                childForm.Activate();
            }
        }

        /// <summary>
        /// 再生中の子フォームをアクティブにする
        /// </summary>
        /// <returns>再生中の子フォームが見つかった/見つからなかった</returns>
        private bool ActivatePlayingChildForm()
        {
            // Only the first child whose IsPlaying is set is activated. The loop stops there, so
            // any other playing windows are left as they are.
            bool fFound = false;

            foreach ( Form form in MdiChildren )
            {
                if ( form is ChildForm && ( ( ChildForm )form ).IsPlaying )
                {
                    ActivateChildForm( ( ChildForm )form );

                    fFound = true;
                    break;
                }
            }

            return fFound;
        }
        #endregion

        #region MDI子フォーム更新
        /// <summary>
        /// 左右のマージンをMDI子フォームに反映する
        /// </summary>
        private void UpdateMdiChildMargin()
        {
            // 左右のマージンをMDI子フォームに反映する
            for ( int i = 0; i < MdiChildren.Length; ++i )
            {
                // Children that are not ChildForm are skipped. Each document gets the current
                // m_nLeftMargin and m_nRightMargin, which CreateNewChildForm otherwise copies only
                // when the window is built.
                ChildForm childForm = MdiChildren[ i ] as ChildForm;

                if ( childForm != null )
                {
                    childForm.LeftMargin = m_nLeftMargin;
                    childForm.RightMargin = m_nRightMargin;
                }
            }
        }

        /// <summary>
        /// 用紙幅を反映する
        /// </summary>
        private void UpdateMdiChildPaperWidth()
        {
            // 用紙幅をMDI子フォームに反映する
            for ( int i = 0; i < MdiChildren.Length; ++i )
            {
                // Pushes m_PaperSize.Width to every open ChildForm in the same way.
                ChildForm childForm = MdiChildren[ i ] as ChildForm;

                if ( childForm != null )
                {
                    childForm.PaperWidth = m_PaperSize.Width;
                }
            }
        }
        #endregion
        #endregion
        #region イベントハンドラ
        #region MDI子フォーム

        #region MdiChildActivate
        /// <summary>
        /// Whenever the active child changes, every menu, tool strip, the status strip and the
        /// dependent tool dialogs are refreshed, so their enabled states and values follow the
        /// newly active document.
        /// </summary>
        private void MainForm_MdiChildActivate( object sender, EventArgs e )
        {
            // ファイルメニューを更新する
            UpdateFileMenuItemInMainMenuStrip();

            // 編集メニューを更新する
            UpdateEditMenuItemInMainMenuStrip();

            // 作成メニューを更新する
            UpdateCreateMenuItemInMainMenuStrip();

            // MIDIメニューを更新する
            UpdateMidiMenuItemInMainMenuStrip();

            // 移調メニューを更新する
            UpdateTransposeMenuItemInMainMenuStrip();

            // 書式メニューを更新する
            UpdateFormatMenuItemInMainMenuStrip();

            // ツールメニューを更新する
            UpdateToolMenuItemInMainMenuStrip();

            // ウィンドウメニューを更新する
            UpdateWindowsMenuItemInMainMenuStrip();

            // 標準ツールストリップを更新する
            UpdateStandardToolStrip();

            // 書式設定ツールストリップを更新する
            UpdateFormatToolStrip();

            // 罫線ツールストリップを更新する
            UpdateRuledLineToolStrip();

            // ステータスストリップを更新する
            UpdateStatusStrip();

            // 検索ダイアログを更新する
            UpdateFindForm();

            // 置換ダイアログを更新する
            UpdateReplaceForm();

            // フォームスコア入力を更新する
            UpdateFormScoreInput();

            // フォームキーボード入力を更新する
            UpdateFormKeyBoardInput();
        }
        #endregion

        #region MdiChildEnter
        /// <summary>
        /// A lighter refresh on entering a child: only the zoom combo box and the format tool strip
        /// are synced.
        /// </summary>
        private void MainForm_MdiChildEnter( object sender, EventArgs e )
        {
            // 標準ツールストリップのズームコンボボックスに現在の値を設定する
            UpdateZoomComboBoxInStandardToolStrip();

            // 書式ツールストリップを更新する
            UpdateFormatToolStrip();
        }
        #endregion

        #region MdiChildDragEnter
        /// <summary>
        /// Only data in FileDrop format is accepted. Anything else gets DragDropEffects.None, so
        /// the drop handler below only sees file lists.
        /// </summary>
        private void MainForm_MdiChildDragEnter( object sender, DragEventArgs e )
        {
            if ( e.Data.GetDataPresent( DataFormats.FileDrop ) )
            {
                e.Effect = DragDropEffects.All;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }
        #endregion

        #region MdiChildDragDrop
        /// <summary>
        /// The FileDrop payload is a string array of paths and is handed to OpenFile unchanged.
        /// DragEnter has already limited drops to this format.
        /// </summary>
        private void MainForm_MdiChildDragDrop( object sender, DragEventArgs e )
        {
            // 開く
            OpenFile( ( string[] )e.Data.GetData( DataFormats.FileDrop, false ) );
        }
        #endregion

        #region MdiChildCaptionChanged
        /// <summary>
        /// sender is cast with as, so a sender that is not a Form passes null to
        /// UpdateToolStripWindowMenuItemText.
        /// </summary>
        private void MainForm_MdiChildCaptionChanged( object sender, EventArgs e )
        {
            // MDIウィンドウメニュー項目のテキスト設定
            UpdateToolStripWindowMenuItemText( sender as Form );

            // ファイルメニューを更新する
            UpdateFileMenuItemInMainMenuStrip();
        }
        #endregion

        #region MdiChildTextChanged
        /// <summary>
        /// A text change can change whether undo or redo is possible, so both menu items, both tool
        /// strip buttons and the format tool strip are refreshed together.
        /// </summary>
        private void MainForm_MdiChildTextChanged( object sender, EventArgs e )
        {
            // やり直しメニュー更新
            UpdateRedoMenuItemInMainMenuStrip();

            // 元に戻すメニュー更新
            UpdateUndoMenuItemInMainMenuStrip();

            // 標準ツールバーの元に戻すボタン更新
            UpdateUndoButtonInStandardToolStrip();

            // 標準ツールバーのやり直しボタン更新
            UpdateRedoButtonInStandardToolStrip();

            // 書式ツールストリップを更新する
            UpdateFormatToolStrip();
        }
        #endregion

        #region MdiChildTextSelectionChanged
        /// <summary>
        /// On a selection change, the status-strip line and column labels and the format tool strip
        /// are brought up to date for the new selection.
        /// </summary>
        private void MainForm_MdiChildTextSelectionChanged( object sender, TextSelectionChangedEventArgs e )
        {
            // 書式ツールストリップ更新
            UpdateFormatToolStrip();

            // ステータスバーの行表示ラベル更新
            UpdateLineNoLabelInStatusStripText();

            // ステータスバーの桁表示ラベル更新
            UpdateColumnLabelInStatusStripText();
        }
        #endregion

        #region MdiChildZoomChanged
        /// <summary>
        /// The new zoom arrives in e.Zoom, unlike MdiChildEnter, which uses the overload without a
        /// value.
        /// </summary>
        private void MainForm_MdiChildZoomChanged( object sender, ZoomChangedEventArgs e )
        {
            // 標準ツールストリップのズームコンボボックスを更新する
            UpdateZoomComboBoxInStandardToolStrip( e.Zoom );
        }
        #endregion

        #region MdiChildProgressChanged
        /// <summary>
        /// A child's progress messages are shown in the main window's status-strip message label.
        /// </summary>
        private void MainForm_MdiChildProgressChanged( object sender, ProgressChangedEventArgs e )
        {
            // ステータスバーのメッセージラベルに表示
            SetMessageLabelInStatusStrip( e.Message, true );
        }
        #endregion

        #region MdiChildShowFontDialog
        /// <summary>
        /// The dialog is seeded from the requesting child's selection font and colour. Its size
        /// limits are the values of the first and last entries of the format tool strip's font size
        /// combo box.
        /// </summary>
        private void MainForm_MdiChildShowFontDialog( object sender, ShowFontDialogEventArgs e )
        {
            FontDialog fontDialog = null;

            try
            {
                // フォント選択
                fontDialog = new FontDialog();
                fontDialog.Font = e.ChildForm.SelectionFont;
                fontDialog.Color = e.ChildForm.SelectionColor;
                fontDialog.MinSize = ( ( ItemObject )m_FontSizeComboBoxInFormatToolStrip.Items[ 0 ] ).Value;
                fontDialog.MaxSize = ( ( ItemObject )m_FontSizeComboBoxInFormatToolStrip.Items[ m_FontSizeComboBoxInFormatToolStrip.Items.Count - 1 ] ).Value;
                fontDialog.FontMustExist = true;
                fontDialog.AllowVerticalFonts = true;
                fontDialog.ShowColor = true;
                fontDialog.ShowEffects = true;
                fontDialog.FixedPitchOnly = false;
                fontDialog.AllowVectorFonts = true;
                // Cancel raises UserException(0) so the font is not applied. The catch below
                // accepts every exception silently, so a cancel or any failure while preparing the
                // dialog leaves the selection unchanged.
                if ( fontDialog.ShowDialog( this ) != DialogResult.OK )
                {
                    throw new UserException( 0 );
                }

                // Font and colour are applied together to the child named in the event arguments.
                e.ChildForm.SetSelectionFont( fontDialog.Font, fontDialog.Color );
            }
            catch ( Exception )
            {
            }
            finally
            {
                // Disposed in finally, so the dialog is released on OK, cancel and error alike.
                if ( fontDialog != null )
                {
                    fontDialog.Dispose();
                    fontDialog = null;
                }
            }
        }
        #endregion
        #region MdiChildClearOutputText
        /// <summary>
        /// The output form is shared by all documents, so any child can clear it or append to it.
        /// </summary>
        private void MainForm_MdiChildClearOutputText( object sender, EventArgs e )
        {
            // 出力フォーム クリア
            m_OutputForm.ClearText();
        }
        #endregion

        #region MdiChildAppendOutputTextLine
        /// <summary>
        /// The whole OutputTextLineEventArgs is passed on to the shared output form.
        /// </summary>
        private void MainForm_MdiChildAppendOutputTextLine( object sender, OutputTextLineEventArgs e )
        {
            // 出力フォームに文字列追加
            m_OutputForm.AppendTextLine( e );
        }
        #endregion

        #region MdiChildAppendOutputNewLine
        private void MainForm_MdiChildAppendOutputNewLine( object sender, EventArgs e )
        {
            // 出力フォームに改行追加
            m_OutputForm.AppendNewLine();
        }
        #endregion

        #region MdiChildPlayText
        /// <summary>
        /// Play, SMF and script requests raised by a child run the main form's own commands rather
        /// than acting on the child directly.
        /// </summary>
        private void MainForm_MdiChildPlayText( object sender, EventArgs e )
        {
            // 演奏する
            PlayText();
        }
        #endregion

        #region MdiChildCreateSmf
        private void MainForm_MdiChildCreateSmf( object sender, EventArgs e )
        {
            // SMF作成
            CreateSmf();
        }
        #endregion

        #region MdiChildCreateScript
        private void MainForm_MdiChildCreateScript( object sender, EventArgs e )
        {
            // スクリプト作成
            CreateScript();
        }
        #endregion

        #region MdiChildCreateSmfWorkCompleted
        /// <summary>
        /// The menu items and tool strip buttons are reset before the result is checked. SMF
        /// creation can therefore be started again, and cancelling is disabled, even when no file
        /// names came back.
        /// </summary>
        private void MainForm_MdiChildCreateSmfWorkCompleted( object sender, CreateSmfWorkCompletedEventArgs e )
        {
            try
            {
                // メインメニューストリップのSMF作成メニュー項目有効
                m_MenuItemCreateSmfInMainMenuStrip.Enabled = true;

                // メインメニューストリップのSMF作成中止メニュー項目無効
                m_MenuItemCreateSmfCancelInMainMenuStrip.Enabled = false;

                // 標準ツールストリップのSMF作成ボタン項目有効
                m_ButtonCreateSmfInStandardToolStrip.Enabled = true;

                // 標準ツールストリップのSMF作成中止ボタン項目無効
                m_ButtonCreateSmfCancelInStandardToolStrip.Enabled = false;

                // MIDIツールストリップのSMF作成ボタン項目有効
                m_ButtonCreateSmfInMidiToolStrip.Enabled = true;

                // MIDIツールストリップのSMF作成中止ボタン項目無効
                m_ButtonCreateSmfCancelInMidiToolStrip.Enabled = false;

                // A null SmfNames ends the handler through UserException(-1), which the catch
                // discards, so no player is launched.
                if ( e.SmfNames == null )
                {
                    throw new UserException( -1 );
                }

                // With exactly one file, the MIDI player opens it only when the
                // StartMidiPlayerAfterCreateSmf option is set. Any other count goes to the
                // playlist branch, which always launches the player. That branch passes e.Title
                // without its extension (Song.txt becomes Song), all the names and e.ArrangeStyle.
                if ( e.SmfNames.Length == 1 )
                {
                    // SMFが一つの場合
                    if ( m_OptionForm.StartMidiPlayerAfterCreateSmf )
                    {
                        // SMF作成後にMIDI演奏ソフトを起動する

                        // 作成したSMFを入力としてMIDI演奏ソフトを起動する
                        m_MidiPlayerParentForm.Show( this, e.SmfNames[ 0 ] );
                    }
                }
                else
                {
                    // 複数のSMFの場合

                    // プレイリストとして作成したSMFを入力としてMIDI演奏ソフトを起動する
                    m_MidiPlayerParentForm.Show( this, Path.GetFileNameWithoutExtension( e.Title ), e.SmfNames, e.ArrangeStyle );
                }
            }
            catch ( Exception )
            {
            }
        }
        #endregion
        #endregion
        #region MDIクライアント
        #region ControlAdded
        private void MdiClient_ControlAdded( object sender, ControlEventArgs e )
        {
            // Each control the MDI client gains is cast to Form and given a window-menu entry
            // wired to ToolStripWindowMenuItem_Click. The cast throws if a control that is not a
            // Form is added.
            m_WindowsMenuItemInMainMenuStrip.DropDownItems.Add( new ToolStripWindowMenuItem( ( Form )e.Control, new EventHandler( ToolStripWindowMenuItem_Click ) ) );
        }
        #endregion

        #region ControlRemoved
        /// <summary>
        /// Mirror of ControlAdded: removing a child removes its window-menu entry, keeping the menu
        /// in step with the open windows.
        /// </summary>
        private void MdiClient_ControlRemoved( object sender, ControlEventArgs e )
        {
            // MDIウィンドウメニュー項目削除
            RemoveToolStripWindowMenuItem( ( Form )e.Control );
        }
        #endregion
        #endregion
        #endregion
        #region メソッド
        #region 全てのMDI子フォームを閉じるための処理

        /// <summary>
        /// 全てのMDI子フォームを閉じるための処理（FormCloseingイベントハンドラから呼ばれる）
        /// </summary>
        /// <param name="fChildFormOnly">Falseならば別のフォームを全て閉じる、Trueならば子フォームのみ閉じる</param>
        /// <returns>処理途中でエラーが発生した場合エラーコードを返す</returns>
        private int CloseAllChildForm( bool fChildFormOnly )
        {
            // 返り値
            int nReturnValue = 1;

            FormYesNoWarningMsgOfFreeVersion formYesNoWarningMsgOfFreeVersion = null;
            // Declared outside the try so the finally block can dispose the dialog whatever the
            // outcome.
            FormConfirmSave formConfirmSave = null;

            // Returns 1 when the windows were disposed. Otherwise it returns the code carried by a
            // UserException: 0 when the user cancels, or SaveAll's result when that is zero or
            // negative. In those cases no window is disposed.
            try
            {
                // Captions of modified ChildForms are collected so one dialog can list every
                // unsaved document. Windows of other types are never asked about.
                List<string> list = new List<string>();
                for ( int i = 0; i < MdiChildren.Length; ++i )
                {
                    ChildForm childForm = MdiChildren[ i ] as ChildForm;
                    if ( childForm != null && childForm.Modified )
                    {
                        list.Add( childForm.Caption );
                    }
                }

                if ( list.Count > 0 )
                {
                    // 現在編集中のファイルがある場合

                    // 保存確認ダイアログ表示
                    formConfirmSave = new FormConfirmSave();
                    formConfirmSave.Message = Project.Properties.Resources.DoYouSave;
                    // While the main window is minimized the dialog is centred on the screen
                    // instead of on its minimized parent.
                    formConfirmSave.StartPosition = WindowState == FormWindowState.Minimized ? FormStartPosition.CenterScreen : FormStartPosition.CenterParent;
                    formConfirmSave.SetConfirmItem( list.ToArray() );
                    // Yes saves everything first and disposes only if SaveAll returns a positive
                    // value. No disposes without saving, and Cancel leaves every window open. Any
                    // other dialog result falls out of the switch with nothing disposed and the
                    // return value still 1.
                    switch ( formConfirmSave.ShowDialog( this ) )
                    {
                        case DialogResult.Yes:
                            int nRtn = SaveAll();

                            if ( nRtn <= 0 )
                            {
                                // 保存しなかったファイルがある場合とエラーが発生した場合
                                throw new UserException( nRtn );
                            }

                            // 全てのMDI子フォームの破棄
                            DisposeAllChildForm( fChildFormOnly );
                            break;
                        case DialogResult.No:
                            // 全てのMDI子フォームの破棄
                            DisposeAllChildForm( fChildFormOnly );
                            break;
                        case DialogResult.Cancel:
                            throw new UserException( 0 );
                    }
                }
                else
                {
                    // 現在編集中のファイルがない場合

                    // 全てのMDI子フォームの破棄
                    DisposeAllChildForm( fChildFormOnly );
                }
            }
            catch ( UserException exception )
            {
                // Both a cancel and a failed save arrive here, and their code becomes the return
                // value.
                nReturnValue = exception.Code;
            }
            finally
            {
                if ( formYesNoWarningMsgOfFreeVersion != null )
                {
                    formYesNoWarningMsgOfFreeVersion.Dispose();
                    formYesNoWarningMsgOfFreeVersion = null;
                }

                if ( formConfirmSave != null )
                {
                    formConfirmSave.Dispose();
                    formConfirmSave = null;
                }
            }

            return nReturnValue;
        }

        /// <summary>
        /// 全てのMDI子フォームを閉じるための処理（FormCloseingイベントハンドラから呼ばれる）
        /// </summary>
        /// <returns>処理が途中でエラーが発生した場合エラーコードを返す</returns>
        private int CloseAllChildForm()
        {
            return CloseAllChildForm( false );
        }

        /// <summary>
        /// 全てのMDI子フォームを破棄する
        /// </summary>
        private void DisposeAllChildForm( bool fChildFormOnly )
        {
            // With fChildFormOnly false every MDI child is disposed, other window types included;
            // with true only ChildForm windows are. Dispose is used instead of Close, so the
            // children's own closing events are not raised after the combined save prompt.
            // MdiChildren returns an array, so disposing inside the loop does not disturb the
            // iteration.
            foreach ( Form form in MdiChildren )
            {
                if ( !fChildFormOnly || form is ChildForm )
                {
                    // 強制的に破棄している、Closeを使用していない
                    form.Dispose();
                }
            }
        }

        /// <summary>
        /// 全てのMDI子フォームを破棄する
        /// </summary>
        private void DisposeAllChildForm()
        {
            // Behaves like DisposeAllChildForm(false): every MDI child of any type is disposed.
            foreach ( Form form in MdiChildren )
            {
                // 強制的に破棄している、Closeを使用していない
                form.Dispose();
            }
        }
        #endregion

        #region コンフィグ
        /// <summary>
        /// コンフィグファイル名を作成する
        /// </summary>
        /// <param name="strConfigName">コンフィグ名</param>
        /// <returns>コンフィグファイル名</returns>
        private string MakeConfigFileName( string strConfigName )
        {
            // Settings live in the ClickOnce data directory when the application is network
            // deployed, and otherwise next to the executable. The file name is the executable name
            // without its extension, a dot, the config name and .xml. For App.exe and "Form" this
            // gives App.Form.xml in that folder.
            return Path.Combine(
                ApplicationDeployment.IsNetworkDeployed
                    ? ApplicationDeployment.CurrentDeployment.DataDirectory
                    : Application.StartupPath
                , Path.GetFileNameWithoutExtension( Application.ExecutablePath ) + "." + strConfigName + ".xml"
            );
        }

        /// <summary>
        /// Each of these properties recomputes its path on every read through MakeConfigFileName,
        /// and only the config name differs.
        /// </summary>
        private string FormConfigFileName
        {
            get
            {
                // フォームコンフィグファイル名を返す
                return MakeConfigFileName( "Form" );
            }
        }

        private string OptionFileName
        {
            get
            {
                // オプションコンフィグファイル名を返す
                return MakeConfigFileName( "Option" );
            }
        }

        private string ConfigFileName
        {
            get
            {
                // コンフィグファイル名を返す
                return MakeConfigFileName( "Config" );
            }
        }

        private string FileHistoryFileName
        {
            get
            {
                // ファイル履歴コンフィグファイル名
                return MakeConfigFileName( "FileHistory" );
            }
        }

        private string FindFormFileName
        {
            get
            {
                // 検索ダイアログフォームファイル名
                return MakeConfigFileName( "FindForm" );
            }
        }

        private string ReplaceFormFileName
        {
            get
            {
                // 置換ダイアログフォームファイル名
                return MakeConfigFileName( "ReplaceForm" );
            }
        }

        private string FormScoreInputFileName
        {
            get
            {
                // フォームスコア入力ファイル名
                return MakeConfigFileName( "FormScoreInput" );
            }
        }

        private string FormKeyBoardInputFileName
        {
            get
            {
                // フォームキーボード入力ファイル名
                return MakeConfigFileName( "FormKeyBoardInput" );
            }
        }

        private string FormCreateScriptFileName
        {
            get
            {
                // フォームスクリプト作成ファイル名
                return MakeConfigFileName( "FormCreateScript" );
            }
        }

        private string WebBrowserFormFileName
        {
            get
            {
                // FormWebBrowserファイル名
                return MakeConfigFileName( "WebBrowserForm" );
            }
        }

        /// <summary>
        /// Builds the same path that MakeConfigFileName("PrintSettings") would produce, written out
        /// directly.
        /// </summary>
        private string PrintSettingsFileName
        {
            get
            {
                // 印刷設定コンフィグファイル名を返す
                return Path.Combine(
                    ApplicationDeployment.IsNetworkDeployed
                        ? ApplicationDeployment.CurrentDeployment.DataDirectory
                        : Application.StartupPath
                    , Path.GetFileNameWithoutExtension( Application.ExecutablePath ) + ".PrintSettings.xml"
                );
            }
        }

        /// <summary>
        /// Uses the same folder rule but puts only .htm after the executable name, for example
        /// App.htm, with no config-name part.
        /// </summary>
        private string DocumentFileName
        {
            get
            {
                // 簡易マニュアルファイル名を返す
                return Path.Combine(
                    ApplicationDeployment.IsNetworkDeployed
                        ? ApplicationDeployment.CurrentDeployment.DataDirectory
                        : Application.StartupPath
                    , Path.GetFileNameWithoutExtension( Application.ExecutablePath ) + ".htm"
                );
            }
        }

        /// <summary>
        /// コンフィグを読み込む
        /// </summary>
        /// <returns>0未満ならば失敗した</returns>
        private int LoadConfig()
        {
            // 返り値
            int nReturnValue = 1;

            XmlTextReader xmlTextReader = null;

            try
            {
                // The file is opened on every load. A missing or unreadable file throws into the
                // catch, the method returns -1 and all settings keep their current values.
                xmlTextReader = new XmlTextReader( ConfigFileName );
                // A null XmlResolver stops the reader from fetching external DTDs or entities that
                // the file refers to.
                xmlTextReader.XmlResolver = null;
                // Elements are matched by local name wherever they appear. The wrapper elements
                // SaveConfig writes (Config, Strips, LayoutLines, MidiInfo, ShowMessages) fall
                // through the switch, and their children are handled as the reader reaches them.
                while ( xmlTextReader.Read() )
                {
                    if ( xmlTextReader.NodeType == XmlNodeType.Element )
                    {
                        switch ( xmlTextReader.LocalName )
                        {
                            // The three dialog sections are handed to helper readers that advance
                            // this same reader to the section's end element. Their return values
                            // are not checked.
                            case "OpenTextFileDialogInfo":
                                // ファイルを開くダイアログ情報
                                ReadOpenTextFileDialogInfoNode( xmlTextReader );
                                break;
                            case "SaveTextFileDialogInfo":
                                // ファイルを保存ダイアログ情報
                                ReadSaveTextFileDialogInfoNode( xmlTextReader );
                                break;
                            case "SaveSmfDialogInfo":
                                // SMFを保存ダイアログ情報
                                ReadSaveSmfDialogInfoNode( xmlTextReader );
                                break;
                            case "StandardToolStrip":
                                // 標準ツールバーの表示状態
                                xmlTextReader.MoveToAttribute( 0 );
                                // The first attribute is read by position, not by name, matching
                                // the single Visible, Value, Show or State attribute SaveConfig
                                // writes. bool.Parse accepts the True or False text that
                                // bool.ToString produced.
                                m_MenuItemVisibleToolBarInMainMenuStrip.Checked = bool.Parse( xmlTextReader.Value );
                                break;
                            case "FormatToolStrip":
                                // 書式ツールストリップの表示状態
                                xmlTextReader.MoveToAttribute( 0 );
                                m_MenuItemVisibleFormatBarInMainMenuStrip.Checked = bool.Parse( xmlTextReader.Value );
                                break;
                            case "StatusStrip":
                                // ステータスバーの表示状態
                                xmlTextReader.MoveToAttribute( 0 );
                                m_MenuItemVisibleStatusBarInMainMenuStrip.Checked = bool.Parse( xmlTextReader.Value );
                                break;
                            case "LineOfLeftMargin":
                                // 左マージン線表示状態
                                xmlTextReader.MoveToAttribute( 0 );
                                SetVisibleLineOfLeftMargin( bool.Parse( xmlTextReader.Value ) );
                                break;
                            case "LineOfRightMargin":
                                // 右マージン線表示状態
                                xmlTextReader.MoveToAttribute( 0 );
                                SetVisibleLineOfRightMargin( bool.Parse( xmlTextReader.Value ) );
                                break;
                            case "CenterLine":
                                // 中央線表示状態
                                xmlTextReader.MoveToAttribute( 0 );
                                SetVisibleCenterLine( bool.Parse( xmlTextReader.Value ) );
                                break;
                            case "LineOfPaperWidth":
                                // 用紙幅線表示状態
                                xmlTextReader.MoveToAttribute( 0 );
                                SetVisibleLineOfPaperWidth( bool.Parse( xmlTextReader.Value ) );
                                break;
                            case "MusicalTimeIndex":
                                // 拍子インデックス
                                xmlTextReader.MoveToAttribute( 0 );
                                // The stored index is applied directly. Text that is not a number,
                                // or an index outside the combo box's range, throws and ends the
                                // whole load at this element.
                                m_MusicalTimeComboBoxInMidiToolStrip.SelectedIndex = int.Parse( xmlTextReader.Value );
                                break;
                            case "ArrangeStyleIndex":
                                // SMF作成スタイルインデックス
                                xmlTextReader.MoveToAttribute( 0 );
                                m_ArrangeStyleComboBoxInMidiToolStrip.SelectedIndex = int.Parse( xmlTextReader.Value );
                                break;
                            case "TimeBase":
                                // タイムベース
                                xmlTextReader.MoveToAttribute( 0 );
                                // Enum.Parse takes the member name that SaveConfig wrote with
                                // ToString, and it is case-sensitive.
                                m_TimeBaseComboBoxInMidiToolStrip.TimeBase = ( TimeBase )Enum.Parse( typeof( TimeBase ), xmlTextReader.Value );
                                break;
                            case "MiddleC":
                                // 中央のド
                                xmlTextReader.MoveToAttribute( 0 );
                                m_MiddleCComboBoxInMidiToolStrip.MiddleC = ( MiddleC )Enum.Parse( typeof( MiddleC ), xmlTextReader.Value );
                                break;
                            case "ErrorMsgOfUpdate":
                                // エラーメッセージ表示状態
                                xmlTextReader.MoveToAttribute( 0 );
                                m_fShowFormErrorMsgOfUpdate = bool.Parse( xmlTextReader.Value );
                                break;
                            case "UserRegistration":
                                // ユーザ登録状態
                                xmlTextReader.MoveToAttribute( 0 );
                                m_fUserRegistration = bool.Parse( xmlTextReader.Value );
                                break;
                        }
                    }
                }
            }
            catch ( Exception )
            {
                // Any failure stops the loop. Elements read before it stay applied, and later ones
                // keep their previous values.
                nReturnValue = -1;
            }
            finally
            {
                // コンフィグ開始時設定値を設定
                m_StartConfig.InitialDirectoryOfOpenTextFileDialog = m_OpenTextFileDialog.InitialDirectory;
                // The snapshot is taken in finally, so m_StartConfig reflects the state after
                // loading whether the load succeeded, partly failed or found no file.
                // ConfigChanged compares against exactly these fields, so the two lists must be
                // kept identical.
                m_StartConfig.InitialDirectoryOfSaveTextFileDialog = m_SaveTextFileDialog.InitialDirectory;
                m_StartConfig.InitialDirectoryOfSaveSmfDialog = m_SaveSmfDialog.InitialDirectory;
                m_StartConfig.StandardToolStrip = m_MenuItemVisibleToolBarInMainMenuStrip.Checked;
                m_StartConfig.FormatToolStrip = m_MenuItemVisibleFormatBarInMainMenuStrip.Checked;
                m_StartConfig.StatusStrip = m_MenuItemVisibleStatusBarInMainMenuStrip.Checked;
                m_StartConfig.LineOfLeftMargin = m_MenuItemVisibleLineOfLeftMarginInMainMenuStrip.Checked;
                m_StartConfig.LineOfRightMargin = m_MenuItemVisibleLineOfRightMarginInMainMenuStrip.Checked;
                m_StartConfig.CenterLine = m_MenuItemVisibleCenterLineInMainMenuStrip.Checked;
                m_StartConfig.LineOfPaperWidth = m_MenuItemVisibleLineOfPaperWidthInMainMenuStrip.Checked;
                m_StartConfig.MusicalTimeIndex = m_MusicalTimeComboBoxInMidiToolStrip.SelectedIndex;
                m_StartConfig.ArrangeStyleIndex = m_ArrangeStyleComboBoxInMidiToolStrip.SelectedIndex;
                m_StartConfig.TimeBase = m_TimeBaseComboBoxInMidiToolStrip.TimeBase;
                m_StartConfig.MiddleC = m_MiddleCComboBoxInMidiToolStrip.MiddleC;
                m_StartConfig.ShowFormErrorMsgOfUpdate = m_fShowFormErrorMsgOfUpdate;
                m_StartConfig.UserRegistration = m_fUserRegistration;

                if ( xmlTextReader != null )
                {
                    // Closed after the snapshot has been taken, which also releases the file.
                    xmlTextReader.Close();
                    xmlTextReader = null;
                }
            }

            return nReturnValue;
        }

        /// <summary>
        /// ファイルを開くダイアログ情報ノードを読む
        /// </summary>
        /// <param name="xmlTextReader">XMLテキストリーダ</param>
        /// <returns>0未満ならば失敗した</returns>
        private int ReadOpenTextFileDialogInfoNode( XmlTextReader xmlTextReader )
        {
            // 返り値
            int nReturnValue = 1;

            try
            {
                // Works on the caller's reader and stops at the closing OpenTextFileDialogInfo
                // tag, so LoadConfig's loop resumes right after the section.
                while ( xmlTextReader.Read() )
                {
                    if ( xmlTextReader.NodeType == XmlNodeType.EndElement && xmlTextReader.LocalName == "OpenTextFileDialogInfo" )
                    {
                        break;
                    }

                    if ( xmlTextReader.NodeType == XmlNodeType.Element )
                    {
                        switch ( xmlTextReader.LocalName )
                        {
                            case "InitialDirectory":
                                // ディレクトリ
                                xmlTextReader.MoveToAttribute( 0 );
                                // The directory comes from the element's first attribute, which
                                // SaveConfig writes as Name. A later InitialDirectory in the same
                                // section overwrites an earlier one.
                                m_OpenTextFileDialog.InitialDirectory = xmlTextReader.Value;
                                break;
                        }
                    }
                }
            }
            catch ( Exception )
            {
                // Errors are reported as -1 instead of thrown, so LoadConfig's own catch is not
                // triggered; success returns 1.
                nReturnValue = -1;
            }

            return nReturnValue;
        }

        /// <summary>
        /// ファイルを保存するダイアログ情報ノードを読む
        /// </summary>
        /// <param name="xmlTextReader">XMLテキストリーダ</param>
        /// <returns>0未満ならば失敗した</returns>
        private int ReadSaveTextFileDialogInfoNode( XmlTextReader xmlTextReader )
        {
            // 返り値
            int nReturnValue = 1;

            try
            {
                // Same pattern as the open-dialog reader, bound to the SaveTextFileDialogInfo
                // section and m_SaveTextFileDialog.
                while ( xmlTextReader.Read() )
                {
                    if ( xmlTextReader.NodeType == XmlNodeType.EndElement && xmlTextReader.LocalName == "SaveTextFileDialogInfo" )
                    {
                        break;
                    }

                    if ( xmlTextReader.NodeType == XmlNodeType.Element )
                    {
                        switch ( xmlTextReader.LocalName )
                        {
                            case "InitialDirectory":
                                // ディレクトリ
                                xmlTextReader.MoveToAttribute( 0 );
                                m_SaveTextFileDialog.InitialDirectory = xmlTextReader.Value;
                                break;
                        }
                    }
                }
            }
            catch ( Exception )
            {
                nReturnValue = -1;
            }

            return nReturnValue;
        }

        /// <summary>
        /// SMFを保存するダイアログ情報ノードを読む
        /// </summary>
        /// <param name="xmlTextReader">XMLテキストリーダ</param>
        /// <returns>0未満ならば失敗した</returns>
        private int ReadSaveSmfDialogInfoNode( XmlTextReader xmlTextReader )
        {
            // 返り値
            int nReturnValue = 1;

            try
            {
                // Same pattern again for the SaveSmfDialogInfo section, filling m_SaveSmfDialog.
                while ( xmlTextReader.Read() )
                {
                    if ( xmlTextReader.NodeType == XmlNodeType.EndElement && xmlTextReader.LocalName == "SaveSmfDialogInfo" )
                    {
                        break;
                    }

                    if ( xmlTextReader.NodeType == XmlNodeType.Element )
                    {
                        switch ( xmlTextReader.LocalName )
                        {
                            case "InitialDirectory":
                                // ディレクトリ
                                xmlTextReader.MoveToAttribute( 0 );
                                m_SaveSmfDialog.InitialDirectory = xmlTextReader.Value;
                                break;
                        }
                    }
                }
            }
            catch ( Exception )
            {
                nReturnValue = -1;
            }

            return nReturnValue;
        }

        private bool ConfigChanged
        {
            get
            {
                // Rebuilds a Config from the same live fields that LoadConfig snapshotted and
                // compares it with m_StartConfig through Config's != operator. Whatever that
                // operator treats as different decides whether SaveConfig writes, and any field
                // added to the snapshot must be added here too.
                return new Config()
                {
                    InitialDirectoryOfOpenTextFileDialog = m_OpenTextFileDialog.InitialDirectory,
                    InitialDirectoryOfSaveTextFileDialog = m_SaveTextFileDialog.InitialDirectory,
                    InitialDirectoryOfSaveSmfDialog = m_SaveSmfDialog.InitialDirectory,
                    StandardToolStrip = m_MenuItemVisibleToolBarInMainMenuStrip.Checked,
                    FormatToolStrip = m_MenuItemVisibleFormatBarInMainMenuStrip.Checked,
                    StatusStrip = m_MenuItemVisibleStatusBarInMainMenuStrip.Checked,
                    LineOfLeftMargin = m_MenuItemVisibleLineOfLeftMarginInMainMenuStrip.Checked,
                    LineOfRightMargin = m_MenuItemVisibleLineOfRightMarginInMainMenuStrip.Checked,
                    CenterLine = m_MenuItemVisibleCenterLineInMainMenuStrip.Checked,
                    LineOfPaperWidth = m_MenuItemVisibleLineOfPaperWidthInMainMenuStrip.Checked,
                    MusicalTimeIndex = m_MusicalTimeComboBoxInMidiToolStrip.SelectedIndex,
                    ArrangeStyleIndex = m_ArrangeStyleComboBoxInMidiToolStrip.SelectedIndex,
                    TimeBase = m_TimeBaseComboBoxInMidiToolStrip.TimeBase,
                    MiddleC = m_MiddleCComboBoxInMidiToolStrip.MiddleC,
                    ShowFormErrorMsgOfUpdate = m_fShowFormErrorMsgOfUpdate,
                    UserRegistration = m_fUserRegistration
                } != m_StartConfig;
            }
        }

        /// <summary>
        /// コンフィグを保存する
        /// </summary>
        /// <returns>0未満ならば失敗した</returns>
        private int SaveConfig()
        {
            // 返り値
            int nReturnValue = 1;

            XmlTextWriter xmlTextWriter = null;

            try
            {
                // Unchanged settings skip writing entirely: UserException(0) makes the method
                // return 0 without touching the file. It returns 1 after a write and -1 on any
                // other error.
                if ( !ConfigChanged )
                {
                    throw new UserException( 0 );
                }

                // Creates or overwrites the config file, encoded as UTF-16 through
                // Encoding.Unicode.
                xmlTextWriter = new XmlTextWriter( ConfigFileName, Encoding.Unicode );
                xmlTextWriter.Formatting = Formatting.Indented;
                xmlTextWriter.Indentation = 4;
                // Passing true writes standalone="yes" in the XML declaration.
                xmlTextWriter.WriteStartDocument( true );
                xmlTextWriter.WriteStartElement( "Config" );

                // 「ファイルを開く」ダイアログ情報書き込み
                xmlTextWriter.WriteStartElement( "OpenTextFileDialogInfo" );

                // Directory values go into a Name attribute, which the section readers fetch back
                // by attribute index 0.
                xmlTextWriter.WriteStartElement( "InitialDirectory" );
                xmlTextWriter.WriteAttributeString( "Name", m_OpenTextFileDialog.InitialDirectory );
                xmlTextWriter.WriteEndElement();

                xmlTextWriter.WriteEndElement();

                // 「ファイルを保存」ダイアログ情報書き込み
                xmlTextWriter.WriteStartElement( "SaveTextFileDialogInfo" );
                xmlTextWriter.WriteStartElement( "InitialDirectory" );
                xmlTextWriter.WriteAttributeString( "Name", m_SaveTextFileDialog.InitialDirectory );
                xmlTextWriter.WriteEndElement();

                xmlTextWriter.WriteEndElement();

                // 「SMFを保存」ダイアログ情報書き込み
                xmlTextWriter.WriteStartElement( "SaveSmfDialogInfo" );
                xmlTextWriter.WriteStartElement( "InitialDirectory" );
                xmlTextWriter.WriteAttributeString( "Name", m_SaveSmfDialog.InitialDirectory );
                xmlTextWriter.WriteEndElement();

                xmlTextWriter.WriteEndElement();

                // ストリップ
                xmlTextWriter.WriteStartElement( "Strips" );
                // 「標準」ツールバー
                xmlTextWriter.WriteStartElement( "StandardToolStrip" );
                // bool.ToString writes True or False, which bool.Parse in LoadConfig reads back.
                xmlTextWriter.WriteAttributeString( "Visible", m_MenuItemVisibleToolBarInMainMenuStrip.Checked.ToString() );
                xmlTextWriter.WriteEndElement();

                // 書式ツールストリップ
                xmlTextWriter.WriteStartElement( "FormatToolStrip" );
                xmlTextWriter.WriteAttributeString( "Visible", m_MenuItemVisibleFormatBarInMainMenuStrip.Checked.ToString() );
                xmlTextWriter.WriteEndElement();

                // 「ステータス」ツールバー
                xmlTextWriter.WriteStartElement( "StatusStrip" );
                xmlTextWriter.WriteAttributeString( "Visible", m_MenuItemVisibleStatusBarInMainMenuStrip.Checked.ToString() );
                xmlTextWriter.WriteEndElement();

                // Strips, LayoutLines, MidiInfo and ShowMessages only group settings in the file.
                // LoadConfig ignores these wrappers and finds each inner element by name.
                xmlTextWriter.WriteEndElement();

                // レイアウト線
                xmlTextWriter.WriteStartElement( "LayoutLines" );
                // 左マージン
                xmlTextWriter.WriteStartElement( "LineOfLeftMargin" );
                xmlTextWriter.WriteAttributeString( "Visible", m_MenuItemVisibleLineOfLeftMarginInMainMenuStrip.Checked.ToString() );
                xmlTextWriter.WriteEndElement();

                // 右マージン
                xmlTextWriter.WriteStartElement( "LineOfRightMargin" );
                xmlTextWriter.WriteAttributeString( "Visible", m_MenuItemVisibleLineOfRightMarginInMainMenuStrip.Checked.ToString() );
                xmlTextWriter.WriteEndElement();

                // 中央線
                xmlTextWriter.WriteStartElement( "CenterLine" );
                xmlTextWriter.WriteAttributeString( "Visible", m_MenuItemVisibleCenterLineInMainMenuStrip.Checked.ToString() );
                xmlTextWriter.WriteEndElement();

                // 用紙幅
                xmlTextWriter.WriteStartElement( "LineOfPaperWidth" );
                xmlTextWriter.WriteAttributeString( "Visible", m_MenuItemVisibleLineOfPaperWidthInMainMenuStrip.Checked.ToString() );
                xmlTextWriter.WriteEndElement();

                xmlTextWriter.WriteEndElement();

                // MIDI情報
                xmlTextWriter.WriteStartElement( "MidiInfo" );
                // 拍子インデックス
                xmlTextWriter.WriteStartElement( "MusicalTimeIndex" );
                // Indexes are stored as decimal text, including -1 when nothing is selected.
                xmlTextWriter.WriteAttributeString( "Value", m_MusicalTimeComboBoxInMidiToolStrip.SelectedIndex.ToString() );
                xmlTextWriter.WriteEndElement();

                // SMF作成スタイルインデックス
                xmlTextWriter.WriteStartElement( "ArrangeStyleIndex" );
                xmlTextWriter.WriteAttributeString( "Value", m_ArrangeStyleComboBoxInMidiToolStrip.SelectedIndex.ToString() );
                xmlTextWriter.WriteEndElement();

                // タイムベース
                xmlTextWriter.WriteStartElement( "TimeBase" );
                // Enum values are written by member name so that Enum.Parse in LoadConfig can
                // restore them.
                xmlTextWriter.WriteAttributeString( "Value", m_TimeBaseComboBoxInMidiToolStrip.TimeBase.ToString() );
                xmlTextWriter.WriteEndElement();

                // 中音のド
                xmlTextWriter.WriteStartElement( "MiddleC" );
                xmlTextWriter.WriteAttributeString( "Value", m_MiddleCComboBoxInMidiToolStrip.MiddleC.ToString() );
                xmlTextWriter.WriteEndElement();

                xmlTextWriter.WriteEndElement();

                // メッセージ表示
                xmlTextWriter.WriteStartElement( "ShowMessages" );
                // エラーメッセージ表示
                xmlTextWriter.WriteStartElement( "ErrorMsgOfUpdate" );
                xmlTextWriter.WriteAttributeString( "Show", m_fShowFormErrorMsgOfUpdate.ToString() );
                xmlTextWriter.WriteEndElement();

                xmlTextWriter.WriteEndElement();

                // ユーザ登録
                xmlTextWriter.WriteStartElement( "UserRegistration" );
                // UserRegistration sits directly under Config, outside the grouping elements.
                xmlTextWriter.WriteAttributeString( "State", m_fUserRegistration.ToString() );
                xmlTextWriter.WriteEndElement();

                xmlTextWriter.WriteEndElement();
                // WriteEndDocument closes any element that is still open before the document ends.
                xmlTextWriter.WriteEndDocument();
            }
            catch ( UserException exception )
            {
                nReturnValue = exception.Code;
            }
            catch ( Exception )
            {
                nReturnValue = -1;
            }
            finally
            {
                // Close in finally flushes and releases the file whether writing completed or
                // failed.
                if ( xmlTextWriter != null )
                {
                    xmlTextWriter.Close();
                    xmlTextWriter = null;
                }
            }

            return nReturnValue;
        }
        #endregion
        #endregion
    }
}
