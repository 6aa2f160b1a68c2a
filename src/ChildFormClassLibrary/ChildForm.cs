/*
 * Implements one MDI document window around a chord-aware rich text box: nearly every public
 * member forwards to m_ChordRichTextBox, while the form itself keeps the title with its
 * unsaved-changes asterisk, routes dragged data, asks to save before a user close, works around
 * restore sizing and serves the box's context menu. Editing, search, file and playback wrappers
 * turn failures into int results (non-negative for success, -1 for failure), record the message in
 * m_strLastError and usually show it through ErrMsg or WarMsg. Inside them UserException works as
 * a jump out of the try block: a negative Code means a message is shown, while zero or a positive
 * Code stays silent. Notifications go upward through the OnMdiChild... calls. Collaborators such
 * as the save dialog, file history, keyboard image and chord player start as null, so the owner
 * must assign them through their properties before calling members that use them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using System.Text;

using AccompClassLibrary;
using ChordClassLibrary;
using ChordPlay2ClassLibrary;
using ChordRichTextBoxClassLibrary;
using DeltaTimeComboBoxClassLibrary;
using FileHistoryClassLibrary;
using FormConfirmSaveClassLibrary;
using FormErrorMsgWithListBoxClassLibrary;
using FormExClassLibrary;
using FormYesNoWarningMsgOfFreeVersionClassLibrary;
using JumpFormClassLibrary;
using KeyBoardImageClassLibrary;
using MidiPlayExClassLibrary;
using MiddleCComboBoxClassLibrary;
using SaveTextFileDialogClassLibrary;
using UserExceptionClassLibrary;

namespace ChildFormClassLibrary
{
	/// <summary>
	/// Members that touch FileHistory, SaveTextFileDialog, KeyBoardImage or ChordPlay2 dereference
	/// those fields directly. Assign them before calling LoadFile, SaveFile(name, encoding), the
	/// closing prompt's save path, or the keyboard-image and chord-playback members.
	/// </summary>
	public class ChildForm : FormEx
	{
		#region private フィールド
		/// <summary>
		/// Title without the unsaved-changes marker. UpdateCaption appends "*" to it to produce
		/// Text, and CreateSmf passes it as the data name, so it never carries the asterisk.
		/// </summary>
		private string m_strCaption = string.Empty;          // このフォームのタイトル
		/// <summary>
		/// Written by the wrapper methods when they fail and never cleared on success, so it is
		/// meaningful only right after a -1 result.
		/// </summary>
		private string m_strLastError = string.Empty;   // 直近に発生したエラーメッセージ
		#endregion

		#region ChordRichTextBox
		/// <summary>
		/// ChordRichTextBox を初期化します。
		/// </summary>
		private void InitializeChordRichTextBox()
		{
			// Drop events reach the box only with AllowDrop set. The same two handlers are also
			// attached to the form's own DragEnter and DragDrop in InitializeComponent, so both
			// controls share one path.
			this.m_ChordRichTextBox.AllowDrop = true;
			// DragEnter decides the drop effect; if it does not accept the data there, DragDrop
			// never fires for that drag.
			this.m_ChordRichTextBox.DragEnter += this.ChordRichTextBox_DragEnter;
			this.m_ChordRichTextBox.DragDrop += this.ChordRichTextBox_DragDrop;
		} // InitializeChordRichTextBox()
		#endregion

		#region イベントハンドラ
		/// <summary>
		/// ChordRichTextBox が入力フォーカスを取得しました。
		/// </summary>
		private void ChordRichTextBox_Enter( object sender, EventArgs e )
		{
			// Exceptions thrown by subscribers of the parent notification are swallowed, so a
			// focus change never fails because of them.
			try
			{
				// 入力フォーカスを取得したことを親に報告します。
				this.OnMdiChildEnter( e );
			} // try
			catch (Exception)
			{
				// 何もしない。
			} // catch
		} // ChordRichTextBox_Enter( sender, e )
		
		/// <summary>
		/// ファイルの中から、このアプリケーションがサポートするデータが
		/// 見つかったかどうかを判定します。
		/// </summary>
		/// <returns>
		/// true              ： 見つかった。
		/// false             ： 見つからなかった。
		/// </returns>
		/// <param name="e">
		/// イベントデータ。
		/// </param>
		private bool ValidateDragDataFormat( DragEventArgs e )
		{
			// このフォーム上に、ファイルがドロップされました。
			if (e.Data.GetDataPresent( DataFormats.FileDrop ))
			{
				// エクスプローラからドロップされた。
				return true;
			} // if (e.Data.GetDataPresent( DataFormats.FileDrop ))

			// このフォーム上に、ハイパーリンクがドロップされました。
			if (e.Data.GetDataPresent( DataFormats.Html ))
			{
				return true;
			} // if (e.Data.GetDataPresent( DataFormats.Html ))

			// このフォーム上に、テキストがドロップされました。
			if (e.Data.GetDataPresent( DataFormats.OemText ))
			{
				// ワープロからドロップされた。
				return true;
			} // if (e.Data.GetDataPresent( DataFormats.OemText ))
			// The checks run in the same order as GetDragDataFormat, so both methods agree on
			// which formats are present. A drag offering none of the six returns false, and
			// DragEnter then hands it to the parent.
			if (e.Data.GetDataPresent( DataFormats.Rtf ))
			{
				// ワードパツトからドロップされた。
				return true;
			} // if (e.Data.GetDataPresent( DataFormats.Rtf ))
			if (e.Data.GetDataPresent( DataFormats.Text ))
			{
				return true;
			} // if (e.Data.GetDataPresent( DataFormats.Text ))
			if (e.Data.GetDataPresent( DataFormats.UnicodeText ))
			{
				return true;
			} // if (e.Data.GetDataPresent( DataFormats.UnicodeText ))

			// このアプリケーションがサポートしていないファイルです。
			return false;
		} // ValidateDragDataFormat( e )

		/// <summary>
		/// ドラッグデータのデータ形式を返します。
		/// </summary>
		/// <returns>
		/// ドラッグデータのデータ形式。
		/// </returns>
		/// <param name="e">
		/// イベントデータ。
		/// </param>
		private DragDataFormats GetDragDataFormat( DragEventArgs e )
		{
			// このフォーム上に、ファイルがドロップされました。
			if (e.Data.GetDataPresent( DataFormats.FileDrop ))
			{
				// FileDrop wins over every text format, so a drag carrying both file paths and
				// text is treated as files and passed to the parent.
				return DragDataFormats.FileDrop;
			} // if (e.Data.GetDataPresent( DataFormats.FileDrop ))

			// このフォーム上に、ハイパーリンクがドロップされました。
			if (e.Data.GetDataPresent( DataFormats.Html ))
			{
				// Html ranks second; a drag offering Html and any plain-text format is inserted as
				// the Html string.
				return DragDataFormats.Html;
			} // if (e.Data.GetDataPresent( DataFormats.Html ))

			// このフォーム上に、テキストがドロップされました。
			if (e.Data.GetDataPresent( DataFormats.OemText ))
			{
				// OemText is ranked above Rtf, so data offering both is inserted as plain text
				// through SelectedText and its formatting is dropped.
				return DragDataFormats.OemText;
			} // if (e.Data.GetDataPresent( DataFormats.OemText ))
			if (e.Data.GetDataPresent( DataFormats.Rtf ))
			{
				// Rtf is chosen only when none of FileDrop, Html and OemText is present.
				return DragDataFormats.Rtf;
			} // if (e.Data.GetDataPresent( DataFormats.Rtf ))
			if (e.Data.GetDataPresent( DataFormats.Text ))
			{
				// Text is preferred over UnicodeText when both are present.
				return DragDataFormats.Text;
			} // if (e.Data.GetDataPresent( DataFormats.Text ))
			if (e.Data.GetDataPresent( DataFormats.UnicodeText ))
			{
				// UnicodeText is reached only when it is the sole supported format offered.
				return DragDataFormats.UnicodeText;
			} // if (e.Data.GetDataPresent( DataFormats.UnicodeText ))

			// このアプリケーションがサポートしていないファイルです。
			return DragDataFormats.Unknown;
		} // GetDragDataFormat( e )

		/// <summary>
		/// ノートカード ( ChordRichTextBox ) 上に、データが
		/// ドラッグされました。
		/// </summary>
		private void ChordRichTextBox_DragEnter( object sender, DragEventArgs e )
		{
			// Exceptions from the format checks or from the parent are swallowed, and the effect
			// stays as it was set so far.
			try
			{
				if (this.ValidateDragDataFormat( e ))
				{
					// All accepts every operation the source allows, so DragDrop will run for any
					// of the supported formats.
					e.Effect = DragDropEffects.All;
				} // if (this.ValidateDragDataFormat( e ))
				else
				{
					// Unsupported data is left to the parent, which decides the effect; this
					// handler does not set Effect in that case.
					this.OnMdiChildDragEnter( e );
				} // if (this.ValidateDragDataFormat( e ))
			} // try
			catch (Exception)
			{
				// 何もしない。
			} // catch
		} // ChordRichTextBox_DragEnter( sender, e )

		/// <summary>
		/// ノートカード ( ChordRichTextBox ) 上に、データが
		/// ドロップされました。
		/// </summary>
		private void ChordRichTextBox_DragDrop( object sender, DragEventArgs e )
		{
			// Any failure while reading or inserting the dropped data is ignored by the catch
			// below, leaving the text as it was before the failing step.
			try
			{
				// Guard: with the box's own automatic drag-and-drop turned on, throwing code 1
				// skips the manual insertion below, so the data is not inserted twice.
				if (this.m_ChordRichTextBox.EnableAutoDragDrop)
				{
					// ドラッグアンドドロップが有効の場合は、
					// このドロップイベントは発生しないことを確認した。
					throw new UserException( 1 );
				} // if (this.m_ChordRichTextBox.EnableAutoDragDrop)

				// Text formats replace the current selection, or insert at the caret when nothing
				// is selected. File drops and unknown data are forwarded to the parent instead.
				switch (this.GetDragDataFormat( e ))
				{
				case DragDataFormats.FileDrop:
					// エクスプローラからドロップされた。
					this.OnMdiChildDragDrop( e );
					break;

				case DragDataFormats.Html: // ハイパーリンク
					// The HTML string is inserted as ordinary characters, markup included, because
					// it goes through SelectedText rather than SelectedRtf.
					this.m_ChordRichTextBox.SelectedText
						= ((string)(e.Data.GetData( DataFormats.Html, false )));
					break;

				case DragDataFormats.OemText: // ワードパツト
					// GetData is asked with autoConvert false, while GetDataPresent used the
					// converting default. A format that exists only through conversion therefore
					// reads back as null here.
					this.m_ChordRichTextBox.SelectedText
						= ((string)(e.Data.GetData( DataFormats.OemText, false )));
					break;

				case DragDataFormats.Rtf: // ワードパツト
					// Rtf goes through SelectedRtf so the dropped formatting is kept in the
					// document.
					this.m_ChordRichTextBox.SelectedRtf
						= ((string)(e.Data.GetData( DataFormats.Rtf, false )));
					break;

				case DragDataFormats.Text:
					// Text and UnicodeText are inserted the same way; only the clipboard format
					// asked for differs.
					this.m_ChordRichTextBox.SelectedText
						= ((string)(e.Data.GetData( DataFormats.Text, false )));
					break;

				case DragDataFormats.UnicodeText:
					this.m_ChordRichTextBox.SelectedText
						= ((string)(e.Data.GetData( DataFormats.UnicodeText, false )));
					break;

				// Reached only for Unknown, since every other enum value has its own case above.
				default:
					// 他のアプリケーションへ対応すべきファイルがドロップされた場合に備えて、
					// このイベントを発生させます。
					this.OnMdiChildDragDrop( e );
					break;
				} // switch
			} // try
			catch (Exception)
			{
				// 何もしない。
			} // catch
		} // ChordRichTextBox_DragDrop( sender, e )

		/// <summary>
		/// ドラッグデータのデータ形式を表します。
		/// </summary>
		private enum DragDataFormats
		{
			/// <summary>
			/// Unknown is 0, so default(DragDataFormats) means unsupported. The priority between
			/// formats comes from the if-order in GetDragDataFormat, not from these values.
			/// </summary>
			Unknown = 0, // 対応不可ドラッグデータ形式
			FileDrop,    // ファイルドロップ
			Html,        // ハイパーリンク
			OemText,     // ワードパツト
			Rtf,         // ワードパツト
			Text,        // 未定義書式
			UnicodeText  // 未定義書式
		} // DragDataFormats
		#endregion
		
		#region ChordRichTextBox - public プロパティ
		/// <summary>
		/// ChordRichTextBox を初期状態に復帰させます。
		/// </summary>
		public void Reset()
		{
			// Both Reset overloads simply forward; the box decides what the reset clears and what
			// fModified means.
			this.m_ChordRichTextBox.Reset();
		} // Reset()
		
		/// <summary>
		/// ChordRichTextBox を初期状態に復帰させます。 
		/// </summary>
		public void Reset( bool fModified )
		{
			this.m_ChordRichTextBox.Reset( fModified );
		} // Reset(fModified)
		
		/// <summary>
		/// テキストボックスに編集される本文です。
		/// </summary>
		public string BodyText
		{
			get
			{
				// Returns plain text only; character formatting and any embedded images are not
				// part of this string.
				return this.m_ChordRichTextBox.Text;
			} // get
			set
			{
				// Setting Text replaces the whole document at once with plain text. Assigning
				// BodyText its own value therefore drops any character formatting.
				this.m_ChordRichTextBox.Text = value;
				// Highlighting is recomputed for every line after the replacement, so chord
				// colouring matches the new content.
				this.m_ChordRichTextBox.RedrawSyntaxHighLightAllLines();
			} // set
		} // BodyText
		
		/// <summary>
		/// テキストボックスに編集される本文の文字数です。
		/// </summary>
		public int TextLength
		{
			get
			{
				// Character count of the box's text, the same length that BodyText returns.
				return this.m_ChordRichTextBox.TextLength;
			} // get
		} // TextLength
		
		/// <summary>
		/// コントロールフォント・スタイル情報は、テキストの一部の選択領域が始まる
		/// 文字位置です。
		/// </summary>
		public int SelectionStart
		{
			get
			{
				return this.m_ChordRichTextBox.SelectionStart;
			} // get
			set
			{
				this.m_ChordRichTextBox.SelectionStart = value;
			} // set
		} // SelectionStart
		
		/// <summary>
		/// テキストボックス内のテキストの一部の選択領域。
		/// </summary>
		public int SelectionEnd
		{
			get
			{
				// Read-only here; change the end through SelectionStart and SelectionLength.
				return this.m_ChordRichTextBox.SelectionEnd;
			} // get
		} // SelectionEnd
		
		/// <summary>
		/// コントロール内の選択してるテキストの長さ ( 文字数 ) を示します。
		/// </summary>
		public int SelectionLength
		{
			get
			{
				return this.m_ChordRichTextBox.SelectionLength;
			} // get
			set
			{
				this.m_ChordRichTextBox.SelectionLength = value;
			} // set
		} // SelectionLength
		
		/// <summary>
		/// コントロール内の選択したされたテキストプロパティを。
		/// </summary>
		public string SelectedText
		{
			get
			{
				return this.m_ChordRichTextBox.SelectedText;
			} // get
			set
			{
				// Assigning replaces the selection, or inserts at the caret when the length is 0.
				// The pedal and keyword menu handlers insert their text this way.
				this.m_ChordRichTextBox.SelectedText = value;
			} // set
		} // SelectedText
		
		/// <summary>
		/// コントロール内の現在の選択したテキストエディタ ( RTF ) の書式情報。
		/// </summary>
		public string SelectedRtf
		{
			get
			{
				return this.m_ChordRichTextBox.SelectedRtf;
			} // get
			set
			{
				// Expects RTF markup; plain text belongs in SelectedText.
				this.m_ChordRichTextBox.SelectedRtf = value;
			} // set
		} // SelectedRtf
		
		/// <summary>
		/// 現在の選択領域を分離させているテキストが無効です。
		/// </summary>
		public bool IsSplitBeforeSelectionStart
		{
			get
			{
				// Read by the pedal and keyword insert handlers: when true, no leading space is
				// added before the inserted word.
				return this.m_ChordRichTextBox.IsSplitBeforeSelectionStart;
			} // get
		} // IsSplitBeforeSelectionStart
		
		/// <summary>
		/// 現在の選択領域を分離させているテキストが無効です。
		/// </summary>
		public bool IsSplitAfterSelectionEnd
		{
			get
			{
				// When true, the pedal insert handlers add no trailing space after the word.
				return this.m_ChordRichTextBox.IsSplitAfterSelectionEnd;
			} // get
		} // IsSplitAfterSelectionEnd
		
		/// <summary>
		/// 行数です。
		/// </summary>
		public int LineCount
		{
			get
			{
				// Line count as the box reports it; Jump() passes it to the dialog as the highest
				// selectable line.
				return this.m_ChordRichTextBox.LineCount;
			} // get
		} // LineCount
		
		/// <summary>
		/// カレント行です。
		/// </summary>
		public int CurrentLineNo
		{
			get
			{
				// Caret line, also sent to the parent in TextSelectionChangedEventArgs on every
				// selection change.
				return this.m_ChordRichTextBox.CurrentLineNo;
			} // get
		} // CurrentLineNo
		
		/// <summary>
		/// カレント列です。
		/// </summary>
		public int CurrentColumn
		{
			get
			{
				// Caret column, sent together with the line number in the same event data.
				return this.m_ChordRichTextBox.CurrentColumn;
			} // get
		} // CurrentColumn
		
		/// <summary>
		/// 挿入モードを変更します。
		/// </summary>
		public void ChangeInsertKeyMode()
		{
			// Toggles the box's insert or overwrite state; read the result back through
			// InsertKeyMode.
			this.m_ChordRichTextBox.ChangeInsertKeyMode();
		} // ChangeInsertKeyMode()
		
		/// <summary>
		/// 挿入モードです。
		/// </summary>
		public InsertKeyMode InsertKeyMode
		{
			get
			{
				return this.m_ChordRichTextBox.InsertKeyMode;
			} // get
		} // InsertKeyMode
		#endregion
		
		#region ChordRichTextBox - イベントハンドラ
		/// <summary>
		/// 選択したテキストが変更されました。
		/// </summary>
		private void ChordRichTextBox_SelectionChanged( object sender, EventArgs e )
		{
			try
			{
				// Bundles caret line, column, font and colour so the parent can show them.
				// RichTextBox reports a null SelectionFont when the selection mixes fonts, and
				// that null is passed on unchanged.
				this.OnMdiChildTextSelectionChanged( new TextSelectionChangedEventArgs(
					this.m_ChordRichTextBox.CurrentLineNo,
					this.m_ChordRichTextBox.CurrentColumn,
					this.m_ChordRichTextBox.SelectionFont,
					this.m_ChordRichTextBox.SelectionColor
				) );
			} // try
			catch (Exception)
			{
				// 何もしない。
			} // catch
		} // ChordRichTextBox_SelectionChanged()
		
		/// <summary>
		/// ドキュメントの変更後、変更フラグ ( Modified プロパティ ) が変更されました。
		/// </summary>
		private void ChordRichTextBox_ModifiedChanged( object sender, EventArgs e )
		{
			// Each change of the Modified flag re-derives the title, adding or removing the
			// trailing asterisk.
			this.UpdateCaption();
		} // ChordRichTextBox_ModifiedChanged()
		
		/// <summary>
		/// TextBox, RichTextBox, MaskedTextBox などコントロール内の
		/// テキストが変更されました。
		/// </summary>
		private void ChordRichTextBox_TextChanged( object sender, EventArgs e )
		{
			try
			{
				// Every edit is relayed to the parent; exceptions from subscribers are swallowed.
				this.OnMdiChildTextChanged( e );
			} // try
			catch (Exception)
			{
				// 何もしない。
			} // catch
		} // ChordRichTextBox_TextChanged()
		#endregion
		
		#region ChordRichTextBox - public プロパティ
		/// <summary>
		/// 拡大率 ( パーセント ) です。既定値は、 100です。可能な範囲は、 1 ～ 64です。 
		/// </summary>
		public int Zoom
		{
			get
			{
				return this.m_ChordRichTextBox.Zoom;
			} // get
			set
			{
				this.m_ChordRichTextBox.Zoom = value;
			} // set
		} // Zoom
		#endregion
		
		#region ChildForm メソッド
		/// <summary>
		/// インスタンスを作成します。
		/// </summary>
		public ChildForm()
		{
			// Must run first: it creates m_ChordRichTextBox and the context menu, which every
			// following line and every forwarding member relies on.
			InitializeComponent();
			
			this.m_strCaption = string.Empty;
			this.m_strLastError = string.Empty;
			// Attaches the drag handlers to the box, so it can only follow InitializeComponent.
			this.InitializeChordRichTextBox();
			// Collaborators start as null; each must be assigned through its property before the
			// members that dereference it are used.
			this.m_SaveTextFileDialog = null;
			this.m_FileHistory = null;
			this.m_KeyBoardImage = null;
			this.m_ChordPlay2 = null;
			// Default accidental and flat notation handed to Transpose until the owner sets
			// others.
			this.m_AccidentalMark = AccidentalMark.Sharp;
			this.m_NotationOfFlat = NotationOfFlat.Half;
			this.m_fRestore = false;
			// New windows start with FreeVersion true; the owner sets it otherwise.
			this.m_fFreeVersion = true;
		} // ChildForm()

		/// <summary>
		/// フォームを表示します。
		/// </summary>
		public void Show( Form mdiParent )
		{
			// MdiParent is set before Show so the window opens inside the parent; WinForms rejects
			// a parent that is not an MDI container.
			this.MdiParent = mdiParent;
			this.Show();
		} // Show()
		#endregion
		
		#region キャプション
		/// <summary>
		/// フォームのタイトルです。
		/// </summary>
		public string Caption
		{
			get
			{
				// Returns the stored title without the asterisk, not the form's Text.
				return this.m_strCaption;
			} // get
			set
			{
				// Routed through UpdateCaption so the stored title, Text and the asterisk are
				// refreshed together.
				this.UpdateCaption( value );
			} // set
		} // Caption
		
		/// <summary>
		/// タイトルを更新します。
		/// </summary>
		private void UpdateCaption( string strCaption )
		{
			this.m_strCaption = strCaption;
			// Recomputes Text from the new title and the current Modified flag.
			this.UpdateCaption();
		} // UpdateCaption( strCaption )
		
		/// <summary>
		/// タイトルを更新します。
		/// </summary>
		private void UpdateCaption()
		{
			// Example: a title of song.txt with unsaved edits gives song.txt*, and after a save
			// clears Modified it becomes song.txt again.
			string strCaption = this.m_strCaption + (this.m_ChordRichTextBox.Modified ? "*" : string.Empty);

			// Text is only assigned when it differs, so ChildForm_TextChanged and the parent's
			// caption notification run only on a real change.
			if (!this.Text.Equals( strCaption ))
			{
				this.Text = strCaption;
			} // if (!this.Text.Equals( strCaption ))
		} // UpdateCaption()
		
		/// <summary>
		/// フォームのタイトルが変更されました。
		/// </summary>
		private void ChildForm_TextChanged( object sender, EventArgs e )
		{
			try
			{
				// Any title change, whether from a new name or from the asterisk, is reported to
				// the parent; errors from it are swallowed.
				this.OnMdiChildCaptionChanged( e );
			} // try
			catch (Exception)
			{
				// 何もしない。
			} // catch
		} // ChildForm_TextChanged()
		#endregion
		
		#region フリー・バージョン
		/// <summary>
		/// フリー・バージョンです。
		/// </summary>
		private bool m_fFreeVersion;

		/// <summary>
		/// フリー・バージョンです。
		/// </summary>
		public bool FreeVersion
		{
			get
			{
				return this.m_fFreeVersion;
			} // get
			set
			{
				this.m_fFreeVersion = value;
			} // set
		} // FreeVersion
		#endregion
		
		#region フィールド
		/// <summary>
		/// 保存ファイル名を入力するためのダイアログです。
		/// </summary>
		private SaveTextFileDialog m_SaveTextFileDialog;

		/// <summary>
		/// 保存ファイル名を入力するためのダイアログです。
		/// </summary>
		public SaveTextFileDialog SaveTextFileDialog
		{
			get
			{
				// FormClosing shows this dialog when a modified document cannot be overwritten, so
				// it must be set before the user closes such a window.
				return this.m_SaveTextFileDialog;
			} // get
			set
			{
				this.m_SaveTextFileDialog = value;
			} // set
		} // SaveTextFileDialog
		#endregion
		
		#region 直近に利用したファイル
		/// <summary>
		/// 直近に利用したファイルです。
		/// </summary>
		private FileHistory m_FileHistory;

		/// <summary>
		/// 直近に利用したファイルです。
		/// </summary>
		public FileHistory FileHistory
		{
			get
			{
				// LoadFile and SaveFile(name, encoding) add the path to this history after a
				// successful read or write, so it must be set before either is called.
				return this.m_FileHistory;
			} // get
			set
			{
				this.m_FileHistory = value;
			} // set
		} // FileHistory
		#endregion
		
		#region 鍵盤イメージ
		/// <summary>
		/// 鍵盤イメージです。
		/// </summary>
		private KeyBoardImage m_KeyBoardImage;

		/// <summary>
		/// 鍵盤イメージです。
		/// </summary>
		public KeyBoardImage KeyBoardImage
		{
			get
			{
				// Passed to every keyboard-image insert call and to Transpose.
				return this.m_KeyBoardImage;
			} // get
			set
			{
				this.m_KeyBoardImage = value;
			} // set
		} // KeyBoardImage
		#endregion
		
		#region MIDI 再生
		/// <summary>
		/// 再生に利用する MIDIプレーヤ です。
		/// </summary>
		public MidiPlayEx MidiPlayEx
		{
			get
			{
				// Kept inside the box rather than in a field of this form; InitializeComponent
				// starts it as null.
				return this.m_ChordRichTextBox.MidiPlayEx;
			} // get
			set
			{
				this.m_ChordRichTextBox.MidiPlayEx = value;
			} // set
		} // MidiPlayEx
		
		/// <summary>
		/// 再生に利用する コードプレイヤー です。
		/// </summary>
		private ChordPlay2 m_ChordPlay2;

		/// <summary>
		/// 再生に利用する コードプレイヤー です。
		/// </summary>
		public ChordPlay2 ChordPlay2
		{
			get
			{
				// PlayChord hands this player to the box, and Stop calls its Stop directly.
				return this.m_ChordPlay2;
			} // get
			set
			{
				this.m_ChordPlay2 = value;
			} // set
		} // ChordPlay2

		/// <summary>
		/// 変化記号です。
		/// </summary>
		private AccidentalMark m_AccidentalMark;

		/// <summary>
		/// 変化記号です。
		/// </summary>
		public AccidentalMark AccidentalMark
		{
			get
			{
				// Passed to Transpose together with NotationOfFlat on every transpose call.
				return this.m_AccidentalMark;
			} // get
			set
			{
				this.m_AccidentalMark = value;
			} // set
		} // AccidentalMark

		/// <summary>
		/// フラットの表記方法です。
		/// </summary>
		private NotationOfFlat m_NotationOfFlat;

		/// <summary>
		/// フラットの表記方法です。
		/// </summary>
		public NotationOfFlat NotationOfFlat
		{
			get
			{
				return this.m_NotationOfFlat;
			} // get
			set
			{
				this.m_NotationOfFlat = value;
			} // set
		} // NotationOfFlat

		/// <summary>
		/// 再生中を判定します。
		/// 
		/// true             ： 再生中。
		/// false            ： 非再生中。
		/// </summary>
		public bool IsPlaying
		{
			get
			{
				// True while the box is playing; Stop ends that playback.
				return this.m_ChordRichTextBox.IsPlaying;
			} // get
		} // IsPlaying
		#endregion

		#region メソッド
		/// <summary>
		/// ドキュメントが変更されているかどうかを判定します。
		/// 
		/// true             ： ドキュメントが変更されている。
		/// false            ： ドキュメントが変更されていない。
		/// </summary>
		public bool Modified
		{
			get
			{
				// Mirrors the box's Modified flag, which drives both the asterisk in the title and
				// the save prompt in FormClosing.
				return this.m_ChordRichTextBox.Modified;
			} // get
		} // Modified

		/// <summary>
		/// フォーカスを設定します。
		/// </summary>
		public bool Focus()
		{
			// Moves input focus to the text box rather than the form and returns whether that
			// succeeded.
			return this.m_ChordRichTextBox.Focus();
		} // Focus()
		#endregion

		#region 復元判定
		/// <summary>
		/// 最大表示と最小表示を交互に繰り返すと、次第にフォームが小さく縮小されていく。
		/// どうやら、ユーザが設定した表示位置・表示サイズと、最大表示・最小表示時のフォームの表示
		/// サイズが微妙に異なることから、両者を繰り返すごとに、少しずつ減っていくようです。
		/// 
		/// この問題を回避するために、復元ボタンで復元したフォームの表示サイズを最大表示のサイズに修正します。
		/// </summary>
		private bool m_fRestore;
		
		/// <summary>
		/// フォームのサイズが変更されました。
		/// 
		/// 当初は、このイベントを利用して、
		/// 「最大表示と最小表示を交互に繰り返すと、次第にフォームが小さく縮小されていく」問題
		/// を対応しようと考えた。しかし、このイベントは、最大表示と最小表示を交互に繰り返すと、
		/// 次第にフォームが小さく縮小されていないかの確認以前に、このイベントが発生せず修正できない
		/// のであった。
		/// なお、OS は、Windows XP です。
		/// </summary>
		private void ChildForm_Resize( object sender, EventArgs e )
		{
			// m_fRestore is raised by WndProc when the restore command arrives, and the first
			// resize afterwards consumes it.
			if (this.m_fRestore)
			{
				// Cleared before touching Width, because each Width assignment raises Resize
				// again; clearing first keeps those nested calls out of this branch.
				this.m_fRestore = false;
				// Shrink, then grow by one pixel: the net width is unchanged, but the form is
				// resized twice and lays out again at its restored size.
				this.Width -= 1;
				this.Width += 1;
			} // if (this.m_fRestore)

			// The same one-pixel nudge is applied to the text box height on every resize. It
			// leaves the size as it was but makes the box lay out and repaint for the new client
			// area.
			this.m_ChordRichTextBox.Height -= 1;
			this.m_ChordRichTextBox.Height += 1;
			// A maximized child fills the parent, so the panel border is dropped; in any other
			// state the sunken border is restored.
			this.m_ClientPanel.BorderStyle = this.WindowState == FormWindowState.Maximized
				? BorderStyle.None
				: BorderStyle.Fixed3D;
		} // ChildForm_Resize()
		
		/// <summary>
		/// ウインドウプロシージャ ( ウインドウメッセージハンドラ )。 
		/// </summary>
		/// <param name="msg">Windows メッセージデータ。</param>
		protected override void WndProc( ref Message msg )
		{
			// Every path out of the try, including the early return and both thrown
			// UserExceptions, runs the finally, so base.WndProc handles each message exactly once.
			try
			{
				// ウインドウがシステムコマンド ( WM_SYSCOMMAND ) で操作された。
				if (msg.Msg.Equals( 0x0112 ))
				{
					// 復元ボタン ( SC_RESTORE ) で操作された。
					if ((msg.WParam.ToInt32() & 0xFFF0) == 0xF120) 
					{
						// ウインドウサイズを復元した。
						this.m_fRestore = true;
						// The low four bits of a WM_SYSCOMMAND parameter are reserved for the
						// system, hence the 0xFFF0 mask in the test above. Only the flag is set
						// here: the default processing in the finally performs the restore, and
						// the Resize it causes applies the size workaround.
						return;
					} // if ((msg.WParam.ToInt32() & 0xFFF0) == 0xF120) 

					// 復元ボタンではない。
					throw new UserException( -2 );
				} // if (msg.Msg.Equals( 0x0112 ))

				// ウインドウがシステムコマンド操作以外で操作された。
				throw new UserException( -1 );
			} // try
			catch (UserException)
			{
				// 何もしない。
			} // catch
			finally
			{
				// Exceptions other than UserException are not caught here; they propagate after
				// this default processing has run.
				base.WndProc( ref msg );
			} // finally
		} // WndProc( msg )
		#endregion
		
		#region フォームを閉じる
		/// <summary>
		/// 最終エラーメッセージです。
		/// </summary>
		public string LastError
		{
			get
			{
				// The same text the wrapper methods stored when they last failed.
				return this.m_strLastError;
			} // get
		} // LastError
		
		/// <summary>
		/// フォームを閉じる際に、データが変更されているときは確認を行います。
		/// </summary>
		private void ChildForm_FormClosing( object sender, FormClosingEventArgs formClosingEventArgs )
		{
			// Both dialog variables start null so the finally can tell which dialogs were actually
			// created.
			FormYesNoWarningMsgOfFreeVersion msgBox_FreeVersion = null;
			FormConfirmSave msgBox_Confirm = null;			

			try
			{
				// Prompts only for unsaved documents closed by the user. Other reasons, such as
				// CloseReason.MdiFormClosing when the parent itself is closing, close without a
				// prompt here.
				if (this.Modified &&
					formClosingEventArgs.CloseReason == CloseReason.UserClosing)
				{
					msgBox_Confirm = new FormConfirmSave();
					msgBox_Confirm.Message = Project.Properties.Resources.DoYouSave;
					// While the parent is minimized the dialog uses a manual position instead of
					// centring on the screen.
					msgBox_Confirm.StartPosition = this.MdiParent.WindowState == FormWindowState.Minimized
						? FormStartPosition.Manual
						: FormStartPosition.CenterScreen;
					// 以下、確認対象を追加します。
					msgBox_Confirm.SetConfirmItem( this.Caption );
					// 最後に、確認画面を表示します。
					switch (msgBox_Confirm.ShowDialog( this ))
					{
					// No: nothing is saved, Cancel stays false and the window closes with its
					// edits discarded.
					case DialogResult.No:
						// 何もせず、そのままフォームを閉じる。
						break;

					case DialogResult.Yes:
						// Overwrite when the document already has a writable target; otherwise the
						// user must pick a name and encoding.
						if (this.CanOverwriteSave)
						{
							// データを保存ファイルに、上書きする。
							if (this.SaveFile() < 0)
							{
								// Code -1 carries the save error; the catch shows it and keeps the
								// window open.
								throw new UserException( -1, this.LastError );
							} // if (this.SaveFile() < 0)
						} // if (this.CanOverwriteSave)
						else
						{
							// このドキュメントでは、上書きはできない。
							// 保存ファイル名を入力するダイアログを表示します。
							if (m_SaveTextFileDialog.ShowDialog( this, this ) != DialogResult.OK)
							{
								// Code 1 means the user dismissed the save dialog, so the close is
								// cancelled without a message.
								throw new UserException( 1 );
							} // if (m_SaveTextFileDialog.ShowDialog() != DialogResult.OK)
							// On success this overload also sets the title to the new file name
							// and records the path in FileHistory.
							if (this.SaveFile( m_SaveTextFileDialog.FileName, m_SaveTextFileDialog.Encoding ) < 0)
							{
								throw new UserException( -1, this.LastError );
							} // if (this.SaveFile( saveTextFileDialog.FileName, saveTextFileDialog.Encoding ))
						} // if (this.CanOverwriteSave)
						break;

					// Code 0 cancels the close without a message. Any result not handled by the
					// switch leaves Cancel false, and the window closes.
					case DialogResult.Cancel:
						// クローズ命令を中止します。
						throw new UserException( 0 );
					} // switch
				} // if (this.Modified && formClosingEventArgs.CloseReason == CloseReason.UserClosing)
			} // try
			catch (UserException uee)
			{
				// Every UserException cancels the close, and only negative codes, here the save
				// failures, also show a message. Codes 0 and 1 come from the user's own cancel
				// choices.
				if (uee.Code < 0)
				{
					this.ErrMsg( uee.Message );
				} // if (uee.Code < 0)
				formClosingEventArgs.Cancel = true;
			} // catch
			catch (Exception e)
			{
				// Unexpected errors also keep the window open, so a failure in the prompt or the
				// save does not close an unsaved document.
				this.ErrMsg( "ウインドウを閉じる際にエラーが発生しました。" + Environment.NewLine + e.Message );
				formClosingEventArgs.Cancel = true;
			} // catch
			finally
			{
				if (msgBox_FreeVersion != null)
				{
					msgBox_FreeVersion.Dispose();
					msgBox_FreeVersion = null;
				} // if (msgBox_FreeVersion != null)

				// The confirm dialog is disposed on every exit path, including cancellation and
				// errors.
				if (msgBox_Confirm != null)
				{
					msgBox_Confirm.Dispose();
					msgBox_Confirm = null;
				} // if (msgBox_Confirm != null)
			} // finally
		} // ChildForm_FormClosing()
		#endregion

		#region ChordRichTextBox 編集メソッド
		/// <summary>
		/// アンドゥ情報をクリアします。
		/// </summary>
		public void ClearUndo()
		{
			this.m_ChordRichTextBox.ClearUndo();
		} // ClearUndo()
		
		/// <summary>
		/// アンドゥ可能かを判定します。
		/// </summary>
		public bool CanUndo
		{
			get
			{
				return this.m_ChordRichTextBox.CanUndo;
			} // get
		} // CanUndo
		
		/// <summary>
		/// アンドゥします。
		/// </summary>
		public int Undo()
		{
			// Returns 1 on success. On any exception it records the message, shows it with an
			// operation-specific prefix and returns -1; Redo, Cut, Copy, Paste and PasteText
			// follow the same pattern.
			int nResult = 1;
			
			try
			{
				this.m_ChordRichTextBox.Undo();
			} // try
			catch (Exception e)
			{
				this.m_strLastError = e.Message;
				this.ErrMsg( "Undo 処理を実行中にエラーが発生しました。" + Environment.NewLine + e.Message );
				nResult = -1;
			} // catch
			
			return nResult;
		} // Undo()
		
		/// <summary>
		/// アンドゥ情報の動作名です。
		/// </summary>
		public string UndoActionName
		{
			get
			{
				// Action name of the step Undo would reverse, as the box reports it.
				return this.m_ChordRichTextBox.UndoActionName;
			} // get
		} // UndoActionName
		
		/// <summary>
		/// リドゥ可能かを判定します。
		/// </summary>
		public bool CanRedo
		{
			get
			{
				return this.m_ChordRichTextBox.CanRedo;
			} // get
		} // CanRedo
		
		/// <summary>
		/// リドゥします。
		/// </summary>
		public int Redo()
		{
			// Same result convention as Undo: 1 on success, or -1 after the error is recorded and
			// shown.
			int nResult = 1;
			
			try
			{
				this.m_ChordRichTextBox.Redo();
			} // try
			catch (Exception e)
			{
				this.m_strLastError = e.Message;
				this.ErrMsg( "Redo 処理を実行中にエラーが発生しました。" + Environment.NewLine + e.Message );
				nResult = -1;
			} // catch
			
			return nResult;
		} // Redo()
		
		/// <summary>
		/// リドゥ情報の動作名です。
		/// </summary>
		public string RedoActionName
		{
			get
			{
				// Action name of the step Redo would reapply.
				return this.m_ChordRichTextBox.RedoActionName;
			} // get
		} // RedoActionName

		/// <summary>
		/// 切り取り。
		/// </summary>
		public int Cut()
		{
			// Same convention as Undo; the selected text moves to the clipboard through the box.
			int nResult = 1;
			
			try
			{
				this.m_ChordRichTextBox.Cut();
			} // try
			catch (Exception e)
			{
				this.m_strLastError = e.Message;
				this.ErrMsg( "切り取り処理を実行中にエラーが発生しました。" + Environment.NewLine + e.Message );
				nResult = -1;
			} // catch
			
			return nResult;
		} // Cut()
		
		/// <summary>
		/// コピー。
		/// </summary>
		public int Copy()
		{
			// Same convention as Undo; the selection is left unchanged.
			int nResult = 1;
			
			try
			{
				this.m_ChordRichTextBox.Copy();
			} // try
			catch (Exception e)
			{
				this.m_strLastError = e.Message;
				this.ErrMsg( "コピー処理を実行中にエラーが発生しました。" + Environment.NewLine + e.Message );
				nResult = -1;
			} // catch
			
			return nResult;
		} // Copy()
		
		/// <summary>
		/// 貼り付け。
		/// </summary>
		public int Paste()
		{
			// Forwards to the box's Paste; both paste entries in the context menu call PasteText
			// instead.
			int nResult = 1;
			
			try
			{
				this.m_ChordRichTextBox.Paste();
			} // try
			catch (Exception e)
			{
				this.m_strLastError = e.Message;
				this.ErrMsg( "貼り付け処理を実行中にエラーが発生しました。" + Environment.NewLine + e.Message );
				nResult = -1;
			} // catch
			
			return nResult;
		} // Paste()
		
		/// <summary>
		/// テキスト形式式で貼り付け。
		/// </summary>
		public int PasteText()
		{
			// Same convention as Undo, with the paste error prefix shown on failure.
			int nResult = 1;
			
			try
			{
				this.m_ChordRichTextBox.PasteText();
			} // try
			catch (Exception e)
			{
				this.m_strLastError = e.Message;
				this.ErrMsg( "貼り付け処理を実行中にエラーが発生しました。" + Environment.NewLine + e.Message );
				nResult = -1;
			} // catch
			
			return nResult;
		} // PasteText()
		
		/// <summary>
		/// すべてを選択します。
		/// </summary>
		public void SelectAll()
		{
			this.m_ChordRichTextBox.SelectAll();
		} // SelectAll()
		
		/// <summary>
		/// 指定行を選択状態にします。
		/// </summary>
		/// <param name="nLineNumber">選択する行です。０以上、それ以外は無視されます。</param>
		/// <remarks>
		/// nLineNumber に、 ０以上、最大行以下が蛾指定された場合は、選択した行をスクロールバーの中央設置に補正した後、
		/// 指定行全体を選択します。それ以外は、ダイアログを表示してユーザに範囲を入力を促し、キャレットを移動し終了します。なお、
		/// その他の場合は何もしません。
		/// </remarks>
		public void SelectLine( int nLineNumber )
		{
			this.m_ChordRichTextBox.SelectLine( nLineNumber );
		} // SelectLine( nLineNumber )
		
		/// <summary>
		/// テキストの行番号を入力するダイアログを表示し、フォーカスを移動します。
		/// </summary>
		public void Jump()
		{
			// The dialog is initialised with the title and with the current line count as its
			// upper bound, and the using block disposes it whether or not the user confirms.
			using (JumpForm dialog = new JumpForm())
			{
				// ダイアログの初期化を行います。
				dialog.FileName = this.Caption;
				dialog.MaxLine = this.LineCount;
				// ダイアログを開きます。
				if (dialog.ShowDialog( this ) == DialogResult.OK)
				{
					// Only an OK result moves the caret; the overload forwards the chosen number
					// to the box.
					this.Jump( dialog.LineNumber );
				} // if (dialog.ShowDialog( this ) == DialogResult.OK)
			} // using
		} // Jump()

		/// <summary>
		/// 指定行を選択状態にします。
		/// </summary>
		/// <param name="nLineNumber">選択する行です。０以上、それ以外は無視されます。</param>
		/// <remarks>
		/// nLineNumber に、 ０以上、最大行以下が蛾指定された場合は、選択した行をスクロールバーの中央設置に補正した後、
		/// 指定行全体を選択します。それ以外は、ダイアログを表示してユーザに範囲を入力を促し、キャレットを移動し終了します。なお、
		/// その他の場合は何もしません。
		/// </remarks>
		public void Jump( int nLineNumber )
		{
			this.m_ChordRichTextBox.Jump( nLineNumber );
		} // Jump( nLineNumber )

		/// <summary>
		/// 上方向に文字列を検索し、見つかれば、その場所を選択状態にします。
		/// </summary>
		/// <param name="strTarget">検索テキストです。 0文字は無効です。</param>
		/// <param name="fFindMatchCase">英文字の大文字小文字を区別します。</param>
		/// <param name="fFindWholeWord">単語単位で検索します。</param>
		/// <returns>
		/// ０以上   ： 検索テキストが見つかった。
		///   0 以上 ： 位置。
		///   0 以下 ： 見つからなかった。
		/// -1       ： 失敗 ( エラーメッセージが表示された ) 。
		/// </returns>
		public int FindUpward( string strTarget, bool fFindMatchCase, bool fFindWholeWord )
		{
			// Starts at -1, so any path that leaves it untouched reports failure.
			int nPoint = -1;
			
			try
			{
				// An empty target returns 0 without any message. A null target throws in this
				// check and ends in the generic catch with -1.
				if (strTarget.Length == 0)
				{
					throw new UserException( 0 );
				} // if (strTarget.Length == 0)

				// A negative result from the box means no further match upward. It is shown as a
				// warning rather than an error, and -1 is returned.
				if ((nPoint = this.m_ChordRichTextBox.FindUpward( strTarget, fFindMatchCase, fFindWholeWord )) < 0)
				{
					throw new UserException( -1, "検索が終了しました。" );
				} // if ((nPoint = this.m_ChordRichTextBox.FindUpward( strTarget, fFindMatchCase, fFindWholeWord )) < 0)
			} // try
			catch (UserException uee)
			{
				if (uee.Code < 0)
				{
					this.WarMsg( uee.Message );
				} // if (uee.Code < 0)
				// The result becomes the exception code: 0 for an empty target, -1 when nothing
				// was found.
				nPoint = uee.Code;
			} // catch
			catch (Exception e)
			{
				// Unexpected failures set LastError; the UserException paths above leave it
				// unchanged.
				this.m_strLastError = e.Message;
				this.ErrMsg( "検索処理を実行中にエラーが発生しました。" + Environment.NewLine + e.Message );
				nPoint = -1;
			} // catch

			return nPoint;
		} // FindUpward( strTarget, fFindMatchCase, fFindWholeWord )

		/// <summary>
		/// 下方向に文字列を検索し、見つかれば、その場所を選択状態にします。
		/// </summary>
		/// <param name="strTarget">検索テキストです。 0文字は無効です。</param>
		/// <param name="fFindMatchCase">英文字の大文字小文字を区別します。</param>
		/// <param name="fFindWholeWord">単語単位で検索します。</param>
		/// <returns>
		/// ０以上   ： 検索テキストが見つかった。
		///   0 以上 ： 位置。
		///   0 以下 ： 見つからなかった。
		/// -1       ： 失敗 ( エラーメッセージが表示された ) 。
		/// </returns>
		public int FindDownward( string strTarget, bool fFindMatchCase, bool fFindWholeWord )
		{
			// Same checks and result codes as FindUpward, searching toward the end of the text.
			int nPoint = -1;
			
			try
			{
				if (strTarget.Length == 0)
				{
					throw new UserException( 0 );
				} // if (strTarget.Length == 0)

				if ((nPoint = this.m_ChordRichTextBox.FindDownward( strTarget, fFindMatchCase, fFindWholeWord )) < 0)
				{
					throw new UserException( -1, "検索が終了しました。" );
				} // if ((nPoint = this.m_ChordRichTextBox.FindDownward( strTarget, fFindMatchCase, fFindWholeWord )) < 0)
			} // try
			catch (UserException uee)
			{
				if (uee.Code < 0)
				{
					this.WarMsg( uee.Message );
				} // if (uee.Code < 0)
				nPoint = uee.Code;
			} // catch
			catch (Exception e)
			{
				this.m_strLastError = e.Message;
				this.ErrMsg( "検索処理を実行中にエラーが発生しました。" + Environment.NewLine + e.Message );
				nPoint = -1;
			} // catch

			return nPoint;
		} // FindDownward( strTarget, fFindMatchCase, fFindWholeWord )

		/// <summary>
		/// 文字列を置換します。
		/// </summary>
		/// <param name="strBefore">置換文字列 ( 置換対象文字列 ) です。</param>
		/// <param name="strAfter">置換テキスト ( 置換される文字列 ) です。</param>
		/// <param name="fFindMatchCase">英文字の大文字小文字を区別します。</param>
		/// <param name="fFindWholeWord">単語単位で検索します。</param>
		/// <param name="fFindInSelection">選択行のみを検索対象とします。</param>
		/// <returns>
		/// ０以上   ： ０以上、成功。
		/// -1       ： 失敗。
		/// </returns>
		public int Replace( string strBefore, string strAfter, bool fFindMatchCase, bool fFindWholeWord, bool fFindInSelection )
		{
			// Same empty-string and warning rules as the find methods; a non-negative result from
			// the box is returned as is.
			int nCount = -1;
			
			try
			{
				if (strBefore.Length == 0)
				{
					throw new UserException( 0 );
				} // if (strBefore.Length == 0)

				if ((nCount = this.m_ChordRichTextBox.Replace( strBefore, strAfter, fFindMatchCase, fFindWholeWord, fFindInSelection )) < 0)
				{
					throw new UserException( -1, "置換が終了しました。" );
				}
			} // try
			catch (UserException uee)
			{
				if (uee.Code < 0)
				{
					this.WarMsg( uee.Message );
				} // if (uee.Code < 0)
				nCount = uee.Code;
			} // catch
			catch (Exception e)
			{
				// As in the find methods, only unexpected exceptions record LastError.
				this.m_strLastError = e.Message;
				this.ErrMsg( "置換処理を実行中にエラーが発生しました。" + Environment.NewLine + e.Message );
				nCount = -1;
			} // catch

			return nCount;
		} // Replace( strBefore, strAfter, fFindMatchCase, fFindWholeWord, fFindInSelection)
		
		/// <summary>
		/// 文字列をすべて置換します。
		/// </summary>
		/// <param name="strBefore">被置換文字列 ( 被置換対象文字列 ) です。</param>
		/// <param name="strAfter">置換テキスト ( 置換される文字列 ) です。</param>
		/// <param name="fFindMatchCase">英文字の大文字小文字を区別します。</param>
		/// <param name="fFindWholeWord">単語単位で検索します。</param>
		/// <param name="fFindInSelection">選択行のみを検索対象とします。</param>
		/// <returns>
		/// ０以上   ： 置換したレコード数。
		/// -1       ： 失敗 ( エラーメッセージが表示された ) 。
		/// </returns>
		public int ReplaceAll( string strBefore, string strAfter, bool fFindMatchCase, bool fFindWholeWord, bool fFindInSelection )
		{
			// Returns how many replacements were made. Unlike Replace, the failure warning uses
			// the box's own LastError text.
			int nCount = -1;
			
			try
			{
				if (strBefore.Length == 0)
				{
					throw new UserException( 0 );
				} // if (strBefore.Length == 0)

				if ((nCount = this.m_ChordRichTextBox.ReplaceAll( strBefore, strAfter, fFindMatchCase, fFindWholeWord, fFindInSelection )) < 0)
				{
					throw new UserException( -1, this.m_ChordRichTextBox.LastError );
				} // if ((nCount = this.m_ChordRichTextBox.ReplaceAll( strBefore, strAfter, fFindMatchCase, fFindWholeWord, fFindInSelection )) < 0)

				// Example: nCount 3 shows the three-items message. nCount 0 shows the not-found
				// message and still returns 0 as a success.
				this.InfoMsg( nCount > 0 ? string.Format( "{0} 件の項目を置換しました。", nCount ) : "指定の文字列は、見つかりませんでした。" );
			} // try
			catch (UserException uee)
			{
				if (uee.Code < 0)
				{
					this.WarMsg( uee.Message );
				} // if (uee.Code < 0)
				// 0 for an empty search string, -1 after the failure warning.
				nCount = uee.Code;
			} // catch
			catch (Exception e)
			{
				this.m_strLastError = e.Message;
				this.ErrMsg( "置換処理を実行中にエラーが発生しました。" + Environment.NewLine + e.Message );
				nCount = -1;
			} // catch

			return nCount;
		} // ReplaceAll( strBefore, strAfter, fFindMatchCase, fFindWholeWord, fFindInSelection )
		#endregion

		#region 入出力メソッド
		/// <summary>
		/// ファイル名です。
		/// </summary>
		public string FileName
		{
			get
			{
				// Full path kept by the box; Caption holds only the file-name part of it.
				return this.m_ChordRichTextBox.FileName;
			} // get
		} // FileName
		
		/// <summary>
		/// 非セットファイル名を判定します。
		/// </summary>
		/// <value>
		/// true    ： 空文字列。
		/// false   ： 文字列あり。
		/// </value>
		public bool IsFileNameEmpty
		{
			get
			{
				return this.m_ChordRichTextBox.IsFileNameEmpty;
			} // get
		} // IsFileNameEmpty
		
		/// <summary>
		/// 演奏用 SMF ファイル名です。
		/// </summary>
		public string SmfName
		{
			get
			{
				return this.m_ChordRichTextBox.SmfName;
			} // get
		} // SmfName
		
		/// <summary>
		/// 演奏用 SMF ファイル名を判定します。
		/// </summary>
		/// <value>
		/// true    ： 空文字列。
		/// false   ： 文字列あり。
		/// </value>
		public bool IsSmfNameEmpty
		{
			get
			{
				return this.m_ChordRichTextBox.IsSmfNameEmpty;
			} // get
		} // IsSmfNameEmpty

		/// <summary>
		/// 字エンコーディング ( 本体 ) (その１) です。
		/// </summary>
		public string EncodingName
		{
			get
			{
				return this.m_ChordRichTextBox.EncodingName;
			} // get
		} // EncodingName

		/// <summary>
		/// 字エンコーディング ( 本体 ) (その２) です。
		/// </summary>
		public string EncodingWebName
		{
			get
			{
				return this.m_ChordRichTextBox.EncodingWebName;
			} // get
		} // EncodingWebName
		
		/// <summary>
		/// 文字のエンコーディングを自動判定して、ロードを行います。
		/// </summary>
		/// <param name="strFileName">ロードするファイルのパスです。</param>
		/// <returns>
		/// ０以上   ： ０以上、成功。
		/// -1       ： 失敗。
		/// </returns>
		public int LoadFile( string strFileName )
		{
			// Returns 1 on success and -1 on failure without showing anything, so the caller must
			// read LastError.
			int nResult = 1;
			
			try
			{
				if (this.m_ChordRichTextBox.LoadFile( strFileName ) < 0)
				{
					// The box's own message is carried in the exception so the catch stores it in
					// LastError.
					throw new UserException( -1, this.m_ChordRichTextBox.LastError );
				} // if (this.m_ChordRichTextBox.LoadFile())

				// Only the name part becomes the title: C:\songs\a.txt gives a.txt.
				this.UpdateCaption( Path.GetFileName( strFileName ) );
				// FileHistory must be set. If Add fails, the result is -1 even though the text and
				// the title are already updated.
				this.m_FileHistory.Add( strFileName );
			} // try
			catch (Exception e)
			{
				this.m_strLastError = e.Message;
				nResult = -1;
			} // catch
			
			return nResult;
		} // LoadFile( strFileName )

		/// <summary>
		/// ストリーム形式判定。
		/// </summary>
		public RichTextBoxStreamType RichTextBoxStreamType
		{
			get
			{
				return this.m_ChordRichTextBox.RichTextBoxStreamType;
			} // get
		} // RichTextBoxStreamType

		/// <summary>
		/// 上書き保存が可能を判定。
		/// 
		/// true             ： 可能。
		/// false            ： 不可能。
		/// </summary>
		public bool CanOverwriteSave
		{
			get
			{
				// Checked by FormClosing to choose between SaveFile() and asking for a new name.
				return this.m_ChordRichTextBox.CanOverwriteSave;
			} // get
		} // CanOverwriteSave

		/// <summary>
		/// 上書き保存を行います。
		/// </summary>
		public int SaveFile()
		{
			// Writes to the current file. The title and history stay as they are because the name
			// does not change, and like LoadFile it shows no message.
			int nResult = 1;
			
			try
			{
				if (this.m_ChordRichTextBox.SaveFile() < 0)
				{
					// The box's message is passed on so callers such as FormClosing can show it
					// from LastError.
					throw new UserException( -1, this.m_ChordRichTextBox.LastError );
				} // if (this.m_ChordRichTextBox.SaveFile() < 0)
			} // try
			catch (Exception e)
			{
				this.m_strLastError = e.Message;
				nResult = -1;
			} // catch
			
			return nResult;
		} // SaveFile()

		/// <summary>
		/// 別ファイルへ保存を行います。
		/// </summary>
		/// <param name="strFileName">保存するファイルのパスです。</param>
		/// <param name="encoding">文字のエンコーディングです。</param>
		/// <returns>
		/// ０以上   ： ０以上、成功。
		/// -1       ： 失敗。
		/// </returns>
		public int SaveFile( string strFileName, Encoding encoding )
		{
			// Same result rules as LoadFile; after a successful write the title and FileHistory
			// switch to the new name.
			int nResult = 1;
			
			try
			{
				if (this.m_ChordRichTextBox.SaveFile( strFileName, encoding ) < 0)
				{
					throw new UserException( -1, this.m_ChordRichTextBox.LastError );
				} // if (this.m_ChordRichTextBox.SaveFile( strFileName, encoding ))

				this.UpdateCaption( Path.GetFileName( strFileName ) );
				this.m_FileHistory.Add( strFileName );
			} // try
			catch (Exception e)
			{
				this.m_strLastError = e.Message;
				nResult = -1;
			} // catch
			
			return nResult;
		} // SaveFile( strFileName, encoding )
		
		/// <summary> 
		/// 演奏用 SMF ファイルを作成します。
		/// タイトルをデータの名前として利用します。
		/// </summary>
		/// <param name="strSmfName">演奏用 SMF ファイル名です。</param>
		/// <param name="musicalTime">演奏速度、および、拍子記号です。</param>
		/// <param name="strArrangeStyle">アレンジの見本です。</param>
		/// <param name="accompChordItemCreator">伴奏で利用する和音オブジェクトのリストを返します。</param>
		/// <param name="timeBase">デルタタイム・分解能です。</param>
		/// <param name="middleC">ミドルCの起音です。</param>
		/// <param name="nTranspose">全体の移調量です。</param>
		public int CreateSmf(
			string strSmfName,
			MusicalTime musicalTime,
			string strArrangeStyle,
			AccompChordItem accompChordItemCreator,
			TimeBase timeBase,
			MiddleC middleC,
			int nTranspose
		)
		{
			// The title without the asterisk is passed as the data name, and the box's result is
			// returned directly. With no try block here, exceptions reach the caller and LastError
			// is not updated.
			return this.m_ChordRichTextBox.CreateSmf(
				this.m_strCaption,
				strSmfName,
				musicalTime,
				strArrangeStyle,
				accompChordItemCreator,
				timeBase,
				middleC,
				nTranspose
			);
		} // CreateSmf(strSmfName)
		
		/// <summary>
		/// 演奏用 SMF ファイルの作成を中止します。 
		/// </summary>
		public void CreateSmfCancel()
		{
			// Asks the box to stop an SMF creation that is in progress.
			this.m_ChordRichTextBox.CreateSmfCancel();
		} // CreateSmfCancel()
		#endregion

		#region 書式メソッド
		/// <summary>
		/// 字書式のスタイル：
		/// 太字、斜体、アンダーラインの
		/// スタイルフラグを返答します。
		/// </summary>
		public FontStyle SelectionFontBoldStyle
		{
			get
			{
				// Maps one flag to Bold or Regular (0), so the three getters can be OR-ed into a
				// single FontStyle.
				return this.m_ChordRichTextBox.SelectionFont.Bold
					? FontStyle.Bold
					: FontStyle.Regular;
			} // get
		} // SelectionFontBoldStyle

		/// <summary>
		/// 字書式のスタイル：
		/// 斜体 スタイルフラグを返答します。
		/// </summary>
		public FontStyle SelectionFontItalicStyle
		{
			get
			{
				return this.m_ChordRichTextBox.SelectionFont.Italic
					? FontStyle.Italic
					: FontStyle.Regular;
			} // get
		} // SelectionFontItalicStyle

		/// <summary>
		/// 字書式のスタイル：
		/// アンダーライン スタイルフラグを返答します。
		/// </summary>
		public FontStyle SelectionFontUnderLineStyle
		{
			get
			{
				return this.m_ChordRichTextBox.SelectionFont.Underline
					? FontStyle.Underline
					: FontStyle.Regular;
			} // get
		} // SelectionFontUnderLineStyle

		/// <summary>
		/// 字書式のスタイルを返答します。
		/// </summary>
		public FontStyle SelectionFontStyle
		{
			get
			{
				// Combines the box's own three style getters. Regular is 0, so bold plus underline
				// gives Bold | Underline, and a plain selection gives Regular.
				return this.m_ChordRichTextBox.SelectionFontBoldStyle |
					this.m_ChordRichTextBox.SelectionFontItalicStyle |
					this.m_ChordRichTextBox.SelectionFontUnderLineStyle;
			} // get
		} // SelectionFontStyle

		/// <summary>
		/// オブジェクトのフォント属性です。
		/// </summary>
		public override Font Font
		{
			get
			{
				// Mono's Form constructor reads Font before InitializeComponent has created the box.
				return this.m_ChordRichTextBox == null ? base.Font : this.m_ChordRichTextBox.Font;
			} // get
			set
			{
				// Only the getter checks for a missing box; the setter forwards directly.
				this.m_ChordRichTextBox.Font = value;
			} // set
		} // Font

		/// <summary>
		/// オブジェクトのフォントカラー プロパティを取得または設定します。
		/// </summary>
		public override Color ForeColor
		{
			get
			{
				// The form's ForeColor is the box's ForeColor, for both reading and writing.
				return this.m_ChordRichTextBox.ForeColor;
			} // get
			set
			{
				this.m_ChordRichTextBox.ForeColor = value;
			} // set
		} // ForeColor

		/// <summary>
		/// 選択しているテキストの文字の書式属性です。
		/// </summary>
		public Font SelectionFont
		{
			get
			{
				return this.m_ChordRichTextBox.SelectionFont;
			} // get
			set
			{
				this.m_ChordRichTextBox.SelectionFont = value;
			} // set
		} // SelectionFont
		
		/// <summary>
		/// 選択しているテキストの文字の HTML に準拠した書式属性です。
		/// </summary>
		public Color SelectionColor
		{
			get
			{
				return this.m_ChordRichTextBox.SelectionColor;
			} // get
			set
			{
				this.m_ChordRichTextBox.SelectionColor = value;
			} // set
		} // SelectionColor
		
		/// <summary>
		/// フォントを設定します。
		/// </summary>
		/// <param name="strFamilyName">フォント族名です。</param>
		/// <returns>
		/// ０以上   ： ０以上。
		/// -1       ： 失敗。
		/// </returns>
		public int SetFont( string strFamilyName )
		{
			// The SetFont overloads forward to the box and return its result unchanged: a
			// non-negative value on success, -1 on failure; nothing is shown here.
			return this.m_ChordRichTextBox.SetFont( strFamilyName );
		} // SetFont( strFamilyName )
		
		/// <summary>
		/// フォントサイズを設定します。
		/// </summary>
		/// <param name="fontSize">フォントサイズです。</param>
		/// <returns>
		/// ０以上   ： ０以上。
		/// -1       ： 失敗。
		/// </returns>
		public int SetFont( float fontSize )
		{
			return this.m_ChordRichTextBox.SetFont( fontSize );
		} // SetFont( fontSize )

		/// <summary>
		/// フォントスタイルを設定します。
		/// </summary>
		/// <param name="fontStyle">フォントスタイルです。</param>
		/// <returns>
		/// ０以上   ： ０以上。
		/// -1       ： 失敗。
		/// </returns>
		public int SetFont( FontStyle fontStyle )
		{
			return this.m_ChordRichTextBox.SetFont( fontStyle );
		} // SetFont( fontStyle )

		/// <summary>
		/// フォントを設定します。
		/// </summary>
		/// <param name="strFamilyName">フォント族名です。</param>
		/// <param name="fontSize">フォントサイズです。</param>
		/// <param name="fBold">フォント太くするかどうかを判定します。</param>
		/// <param name="fItalic">斜体にするかどうかを判定します。</param>
		/// <param name="fUnderLine">アンダーラインを引くかどうかを判定します。</param>
		/// <returns>
		/// ０以上   ： ０以上。
		/// -1       ： 失敗。
		/// </returns>
		public int SetFont( string strFamilyName, float fontSize, bool fBold, bool fItalic, bool fUnderLine )
		{
			return this.m_ChordRichTextBox.SetFont( strFamilyName, fontSize, fBold, fItalic, fUnderLine );
		} // SetFont( strFamilyName, fontSize, fBold, fItalic, fUnderLine )

		/// <summary>
		/// フォントを設定します。
		/// なお、すべての字列の色を同じにしますので、
		/// chroma key を持つ絵文字はフォント色に置き換わります。
		/// </summary>
		/// <param name="font">フォントです。</param>
		/// <param name="fontColor">フォント色です。</param>
		/// <param name="keywordColor">キーワードフォント色です。</param>
		public void SetFont( Font font, Color fontColor, Color keywordColor )
		{
			// This overload returns nothing, so any failure is handled inside the box.
			this.m_ChordRichTextBox.SetFont( font, fontColor, keywordColor );
		} // SetFont( font, fontColor, keywordColor )

		/// <summary>
		/// 太字を設定します。
		/// </summary>
		/// <param name="fBold">true   ： 太字。
		/// false  ： 通常。</param>
		/// <returns>
		/// ０以上   ： ０以上。
		/// -1       ： 失敗。
		/// </returns>
		public int SetFontBold( bool fBold )
		{
			return this.m_ChordRichTextBox.SetFontBold( fBold );
		} // SetFontBold( fBold )

		/// <summary>
		/// 斜体を設定します。
		/// </summary>
		/// <param name="fItalic">true   ： 斜体。
		/// false  ： 通常。</param>
		/// <returns>
		/// ０以上   ： ０以上。
		/// -1       ： 失敗。
		/// </returns>
		public int SetFontItalic( bool fItalic )
		{
			return this.m_ChordRichTextBox.SetFontItalic( fItalic );
		} // SetFontItalic( fItalic )

		/// <summary>
		/// 下線を設定します。
		/// </summary>
		/// <param name="fUnderLine">true   ： 下線あり。
		/// false  ： 下線なし</param>
		/// <returns>
		/// ０以上   ： ０以上。
		/// -1       ： 失敗。
		/// </returns>
		public int SetFontUnderLine( bool fUnderLine )
		{
			return this.m_ChordRichTextBox.SetFontUnderLine( fUnderLine );
		} // SetFontUnderLine( fUnderLine )

		/// <summary>
		/// 選択しているテキストの文字のフォントを設定します。
		/// </summary>
		/// <param name="font">フォントです。</param>
		/// <returns>
		/// ０以上   ： ０以上。
		/// -1       ： 失敗。
		/// </returns>
		public int SetSelectionFont( Font font )
		{
			// The SetSelectionFont overloads, like SetFont, return the box's result without
			// recording LastError or showing a message.
			return this.m_ChordRichTextBox.SetSelectionFont( font );
		} // SetSelectionFont( font )

		/// <summary>
		/// 選択しているテキストの文字のフォント族名を設定します。
		/// </summary>
		/// <param name="strFamilyName">font family name.</param>
		/// <returns>
		/// ０以上   ： ０以上。
		/// -1       ： 失敗。
		/// </returns>
		public int SetSelectionFont( string strFamilyName )
		{
			return this.m_ChordRichTextBox.SetSelectionFont( strFamilyName );
		} // SetSelectionFont( strFamilyName )
		
		/// <summary>
		/// 選択しているテキストの文字のフォントを設定します。
		/// なお、font に chroma key を持つ絵文字がある場合、
		/// 絵文字はフォントではなく、絵文字の色となります。
		/// </summary>
		/// <param name="font">フォントです。</param>
		/// <param name="fontColor">フォント色です。</param>
		/// <returns>
		/// ０以上   ： ０以上。
		/// -1       ： 失敗。
		/// </returns>
		public int SetSelectionFont( Font font, Color fontColor )
		{
			return this.m_ChordRichTextBox.SetSelectionFont( font, fontColor );
		} // SetSelectionFont( font, fontColor )

		/// <summary>
		/// 選択しているテキストの文字のフォントサイズを設定します。
		/// </summary>
		/// <param name="fontSize">フォントサイズです。</param>
		/// <returns>
		/// ０以上   ： ０以上。
		/// -1       ： 失敗。
		/// </returns>
		public int SetSelectionFont( float fontSize )
		{
			return this.m_ChordRichTextBox.SetSelectionFont( fontSize );
		} // SetSelectionFont( fontSize )

		/// <summary>
		/// 選択しているテキストの文字のフォントを太字に設定します。
		/// </summary>
		/// <param name="fBold">true   ： 太字。
		/// false  ： 通常。</param>
		/// <returns>
		/// ０以上   ： ０以上。
		/// -1       ： 失敗。
		/// </returns>
		public int SetSelectionFontBold( bool fBold )
		{
			return this.m_ChordRichTextBox.SetSelectionFontBold( fBold );
		} // SetSelectionFontBold( fBold )

		/// <summary>
		/// 選択しているテキストの文字のフォントを斜体に設定します。
		/// </summary>
		/// <param name="fItalic">true   ： 斜体。
		/// false  ： 通常。</param>
		/// <returns>
		/// ０以上   ： ０以上。
		/// -1       ： 失敗。
		/// </returns>
		public int SetSelectionFontItalic( bool fItalic )
		{
			return this.m_ChordRichTextBox.SetSelectionFontItalic( fItalic );
		} // SetSelectionFontItalic( fItalic )

		/// <summary>
		/// 選択しているテキストの文字のフォントにアンダー ラインを
		/// 設定します。。
		/// </summary>
		/// <param name="fUnderLine">true   ： アンダー ライン
		/// false  ： アンダー ラインなし。</param>
		/// <returns>
		/// ０以上   ： ０以上。
		/// -1       ： 失敗。
		/// </returns>
		public int SetSelectionFontUnderLine( bool fUnderLine )
		{
			return this.m_ChordRichTextBox.SetSelectionFontUnderLine( fUnderLine );
		} // SetSelectionFontUnderLine( fUnderLine )
		
		/// <summary>
		/// 選択しているテキストの文字のフォント色を設定します。
		/// </summary>
		/// <param name="color">フォント色です。</param>
		/// <returns>
		/// ０以上   ： ０以上。
		/// -1       ： 失敗。
		/// </returns>
		public int SetSelectionColor( Color color )
		{
			return this.m_ChordRichTextBox.SetSelectionColor( color );
		} // SetSelectionColor( color )
		
		/// <summary>
		/// コード と コード記号 のフォントを設定します。
		/// </summary>
		/// <param name="font">フォントです。</param>
		/// <param name="fontColor">フォント色です。</param>
		/// <returns>
		/// ０以上   ： ０以上。
		/// -1       ： 失敗。
		/// </returns>
		public int SetChordFont( Font font, Color fontColor )
		{
			// Shows a wait cursor while the box applies the chord font, then restores the previous
			// cursor and returns the box's result.
			Cursor cursorPrevious = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			int nResult = this.m_ChordRichTextBox.SetChordFont( font, fontColor );
			Cursor.Current = cursorPrevious;
			return nResult; 
		} // SetChordFont( font, fontColor )
		
		/// <summary>
		/// 鍵盤イメージをカーソルの位置に挿入します。
		/// このメソッドを呼び出す前に、StrictCheckChord プロパティに、厳密にチェックするかどうかを設定してください。
		/// 
		/// なお、>>>, >>, >, <, <<, <<< で始まる行のコード ( すなわち、
		/// >>>, >>, >, <, <<, <<< で始まる行以降の行の最初のコード、および挿入点以降のコード ) 
		/// の鍵盤イメージの挿入には、その後のコードの解析に必須の情報を、一時的に編集し鍵盤イメージの挿入に利用しています。
		/// 
		/// このメソッドは使用不能となった記号を Strict CheckBox にチェックしていない場合のみ動作し、
		/// ある場合は、ダイアログを表示して理由を説明し、中止します。
		/// </summary>
		/// <returns>
		///    ０  ： ０、成功。
		/// -1     ： 失敗。
		/// -2     ： 使用不能記号を発見 ( ダイアログ表示 ) 。
		/// </returns>
		public int InsertKeyBoardImageOnCaret()
		{
			// Returns 1 on success, or -1 after showing the error; a failure from the box is
			// wrapped with the box's LastError.
			int nResult = 1;
			
			try
			{
				// Uses the KeyBoardImage field, which the owner must have set.
				if (this.m_ChordRichTextBox.InsertKeyBoardImageOnCaret( this.m_KeyBoardImage ) < 0)
				{
					throw new UserException( -1, this.m_ChordRichTextBox.LastError );
				} // if (this.m_ChordRichTextBox.InsertKeyBoardImageOnCaret( this.m_KeyBoardImage ) < 0)
			} // try
			catch (Exception e)
			{
				this.m_strLastError = e.Message;
				this.ErrMsg( "鍵盤イメージの挿入処理を実行中にエラーが発生しました。" + Environment.NewLine + e.Message );
				nResult = -1;
			} // catch

			return nResult;
		} // InsertKeyBoardImageOnCaret()
		
		/// <summary>
		/// 鍵盤イメージを、カーソルの位置に挿入を行います。
		/// このメソッドを呼び出す前に、StrictCheckChord プロパティに、厳密にチェックするかどうかを設定してください。
		/// このメソッドは、選択文字列が 0 以上の時は、InsertKeyBoardImagesInSelectedText() メソッドを、
		/// 0 ならば、InsertKeyBoardImageOnCaret() メソッドを呼び出します。
		/// </summary>
		public void InsertKeyBoardImage()
		{
			// Chooses by selection: any selected text goes to the range version, and an empty
			// selection inserts at the caret. Both callees show their own errors, so their results
			// are dropped here.
			if (this.m_ChordRichTextBox.SelectionLength > 0)
			{
				// 選択文字列が 0 以上。
				// 選択範囲の鍵盤イメージを挿入を行います。
				this.InsertKeyBoardImagesInSelectedText();
			} // if (this.m_ChordRichTextBox.SelectionLength > 0)
			else
			{ 
				// カーソルの位置に鍵盤イメージを挿入します。
				this.InsertKeyBoardImageOnCaret();
			} // if (this.m_ChordRichTextBox.SelectionLength > 0)

			return;
		} // InsertKeyBoardImage()
		
		/// <summary>
		/// 鍵盤イメージを、選択範囲に挿入を行います。
		/// このメソッドを呼び出す前に、StrictCheckChord プロパティに、厳密にチェックするかどうかを設定してください。
		/// 
		/// このメソッドは使用不能となった記号を Strict CheckBox にチェックしていない場合のみ動作し、
		/// ある場合は、ダイアログを表示して理由を説明し、中止します。
		/// </summary>
		/// <returns>
		///    ０  ： ０、成功。
		/// -1     ： 失敗。
		/// -2     ： 使用不能記号を発見 ( ダイアログ表示 ) 。
		/// </returns>
		public int InsertKeyBoardImagesInSelectedText()
		{
			// No try block here. The box returns a result plus per-item error messages, and any
			// message list, even an empty one, is shown in a list dialog before returning.
			int nResult = 0;
			Cursor cursorPrevious = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			string[] arrayErrorMessage;
			nResult = this.m_ChordRichTextBox.InsertKeyBoardImagesInSelectedText(
				this.m_KeyBoardImage,
				out arrayErrorMessage
			);
			
			if (arrayErrorMessage != null)
			{
				using (FormErrorMsgWithListBox msgBoxLines = new FormErrorMsgWithListBox())
				{
					msgBoxLines.ErrorMsg = "選択範囲のコードの鍵盤イメージを挿入中に、以下のエラーが発生しました。";
					msgBoxLines.SetErrorItems( arrayErrorMessage );
					msgBoxLines.ShowDialog( this );
				} // using
			} // if (arrayErrorMessage != null)

			// The previous cursor is restored only after the error dialog has closed.
			Cursor.Current = cursorPrevious;
			return nResult;
		} // InsertKeyBoardImagesInSelectedText()

		/// <summary>
		/// 鍵盤イメージを、挿入点以降のすべてのコードに挿入を行います。
		/// このメソッドを呼び出す前に、StrictCheckChord プロパティに、厳密にチェックするかどうかを設定してください。
		/// 
		/// このメソッドは使用不能となった記号を Strict CheckBox にチェックしていない場合のみ動作し、
		/// ある場合は、ダイアログを表示して理由を説明し、中止します。
		/// </summary>
		/// <returns>
		/// ０以上   ： 挿入した鍵盤イメージの数。
		/// -1       ： 失敗。
		/// </returns>
		public int InsertKeyBoardImagesOfAllChords()
		{
			// Same flow as InsertKeyBoardImagesInSelectedText, applied to all chords and returning
			// the box's count.
			int nResult = 0;
			Cursor cursorPrevious = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			string[] arrayErrorMessage;
			nResult = this.m_ChordRichTextBox.InsertKeyBoardImagesOfAllChords(
				this.m_KeyBoardImage,
				out arrayErrorMessage
			);
			
			if (arrayErrorMessage != null)
			{
				using (FormErrorMsgWithListBox msgBoxLines = new FormErrorMsgWithListBox())
				{
					msgBoxLines.ErrorMsg = "すべてのコードの鍵盤イメージを挿入中に、以下のエラーが発生しました。";
					msgBoxLines.SetErrorItems( arrayErrorMessage );
					msgBoxLines.ShowDialog( this );
				} // using
			} // if (arrayErrorMessage != null)

			Cursor.Current = cursorPrevious;
			return nResult;
		} // InsertKeyBoardImagesOfAllChords()
		
		/// <summary>
		/// 選択範囲の鍵盤イメージをすべて削除を行います。
		/// このメソッドを呼び出す前に、StrictCheckChord プロパティに、厳密にチェックするかどうかを設定してください。
		/// </summary>
		/// <returns>
		/// 1        ： 成功。
		/// -1       ： 失敗。
		/// </returns>
		public int DeleteKeyBoardImagesInSelectedText()
		{
			// Unlike the insert methods, this one restores the cursor in a finally, so it comes
			// back even when the box throws.
			int nResult = 1;
			Cursor cursorPrevious = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			
			try
			{
				if (this.m_ChordRichTextBox.DeleteKeyBoardImagesInSelectedText() < 0)
				{
					throw new UserException( -1, this.m_ChordRichTextBox.LastError );
				} // if (this.m_ChordRichTextBox.DeleteKeyBoardImagesInSelectedText() < 0)
			} // try
			catch (Exception e)
			{
				this.m_strLastError = e.Message;
				this.ErrMsg( "鍵盤イメージの削除処理を実行中にエラーが発生しました。" + Environment.NewLine + e.Message );
				nResult = -1;
			} // catch
			finally
			{
				Cursor.Current = cursorPrevious;
			} // finally

			return nResult;
		} // DeleteKeyBoardImagesInSelectedText()
		
		/// <summary>
		/// すべての鍵盤イメージを削除を行います。
		/// このメソッドを呼び出す前に、StrictCheckChord プロパティに、厳密にチェックするかどうかを設定してください。
		/// </summary>
		/// <returns>
		/// 1        ： 成功。
		/// -1       ： 失敗。
		/// </returns>
		public int DeleteAllKeyBoardImages()
		{
			// Same flow as the selection version, applied to the whole document.
			int nResult = 1;
			Cursor cursorPrevious = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			
			try
			{
				if (this.m_ChordRichTextBox.DeleteAllKeyBoardImages() < 0)
				{
					throw new UserException( -1, this.m_ChordRichTextBox.LastError );
				} // if (this.m_ChordRichTextBox.DeleteAllKeyBoardImages() < 0)
			} // try
			catch (Exception e)
			{
				this.m_strLastError = e.Message;
				this.ErrMsg( "すべての鍵盤イメージの削除処理を実行中にエラーが発生しました。" + Environment.NewLine + e.Message );
				nResult = -1;
			} // catch
			finally
			{
				Cursor.Current = cursorPrevious;
			} // finally

			return nResult;
		} // DeleteAllKeyBoardImages()
		#endregion
		
		#region プロパティ
		/// <summary>
		/// バックグラウンドの色を設定します。 
		/// </summary>
		public Color BackColorOfChordRichTextBox
		{
			get
			{
				// Colours the text area only; the form's own BackColor is untouched.
				return this.m_ChordRichTextBox.BackColor;
			} // get
			set
			{
				this.m_ChordRichTextBox.BackColor = value;
			} // set
		} // BackColorOfChordRichTextBox
		
		/// <summary>
		/// 左余白ラインを表示するかどうかを設定または判定します。
		/// 
		/// true             ： 表示する。
		/// false            ： 表示しない。
		/// </summary>
		public bool VisibleLineOfLeftMargin
		{
			get
			{
				// The margin, paper-width and centre-line properties that follow all forward to
				// the box. InitializeComponent starts the lines hidden and the widths at -1.
				return this.m_ChordRichTextBox.VisibleLineOfLeftMargin;
			} // get
			set
			{
				this.m_ChordRichTextBox.VisibleLineOfLeftMargin = value;
			} // set
		} // VisibleLineOfLeftMargin
		
		/// <summary>
		/// 右余白ラインを表示するかどうかを設定または判定します。
		/// 
		/// true             ： 表示する。
		/// false            ： 表示しない。
		/// </summary>
		public bool VisibleLineOfRightMargin
		{
			get
			{
				return this.m_ChordRichTextBox.VisibleLineOfRightMargin;
			} // get
			set
			{
				this.m_ChordRichTextBox.VisibleLineOfRightMargin = value;
			} // set
		} // VisibleLineOfRightMargin
		
		/// <summary>
		/// 紙幅ラインを表示するかどうかを設定または判定します。
		/// 
		/// true             ： 表示する。
		/// false            ： 表示しない。
		/// </summary>
		public bool VisibleLineOfPaperWidth
		{
			get
			{
				return this.m_ChordRichTextBox.VisibleLineOfPaperWidth;
			} // get
			set
			{
				this.m_ChordRichTextBox.VisibleLineOfPaperWidth = value;
			} // set
		} // VisibleLineOfPaperWidth

		/// <summary>
		/// センタ ラインを表示するかどうかを設定または判定します。
		/// 
		/// true             ： 表示する。
		/// false            ： 表示しない。
		/// </summary>
		public bool VisibleCenterLine
		{
			get
			{
				return this.m_ChordRichTextBox.VisibleCenterLine;
			} // get
			set
			{
				this.m_ChordRichTextBox.VisibleCenterLine = value;
			} // set
		} // VisibleCenterLine
		
		/// <summary>
		/// 左余白の字数を取得または設定します。 True を指定して、 <see cref="ChordRichTextBoxClassLibrary.ChordRichTextBox.WordWrap"/> が、明示的であり、
		/// 左余白の字数が正になる場合が自動折り返しの有効条件となります。
		/// 有効な範囲は、-1 以上 32767 以下です。-1 は MaxLength を示し、既定値です。
		/// </summary>
		public int LeftMargin
		{
			get
			{
				return this.m_ChordRichTextBox.LeftMargin;
			} //get
			set
			{
				// Stored by the box; the range rules in the summary are the box's.
				this.m_ChordRichTextBox.LeftMargin = value;
			} //set
		} // LeftMargin

		/// <summary>
		/// 右余白の字数を取得または設定します。 True を指定して、 <see cref="ChordRichTextBoxClassLibrary.ChordRichTextBox.WordWrap"/> が、明示的であり、
		/// 右余白の字数が正になる場合が自動折り返しの有効条件となります。
		/// 有効な範囲は、-1 以上 32767 以下です。-1 は MaxLength を示し、既定値です。
		/// </summary>
		public int RightMargin
		{
			get
			{
				return this.m_ChordRichTextBox.RightMargin;
			} //get
			set
			{
				this.m_ChordRichTextBox.RightMargin = value;
			} //set
		} // RightMardin
		
		/// <summary>
		/// 紙面幅の字数を取得または設定します。
		/// 有効な範囲は、-1 以上 32767 以下です。-1 は MaxLength を示し、既定値です。
		/// </summary>
		public int PaperWidth
		{
			get
			{
				return this.m_ChordRichTextBox.PaperWidth;
			} //get
			set
			{
				this.m_ChordRichTextBox.PaperWidth = value;
			} //set
		} // PaperWidth
		
		/// <summary>
		/// 左余白ラインの色を設定または判定します。
		/// </summary>
		public Color LineColorOfLeftMargin
		{
			get
			{
				return this.m_ChordRichTextBox.LineColorOfLeftMargin;
			} // get
			set
			{
				this.m_ChordRichTextBox.LineColorOfLeftMargin = value;
			} // set
		} // LineColorOfLeftMargin
		
		/// <summary>
		/// 右余白ラインの色を設定または判定します。
		/// </summary>
		public Color LineColorOfRightMargin
		{
			get
			{
				return this.m_ChordRichTextBox.LineColorOfRightMargin;
			} // get
			set
			{
				this.m_ChordRichTextBox.LineColorOfRightMargin = value;
			} // set
		} // LineColorOfRightMargin
		
		/// <summary>
		/// センタ ラインの色を設定または判定します。
		/// </summary>
		public Color CenterLineColor
		{
			get
			{
				return this.m_ChordRichTextBox.CenterLineColor;
			} // get
			set
			{
				this.m_ChordRichTextBox.CenterLineColor = value;
			} // set
		} // CenterLineColor

		/// <summary>
		/// 紙面ラインの色を設定または判定します。
		/// </summary>
		public Color LineColorOfPaperWidth
		{
			get
			{
				return this.m_ChordRichTextBox.LineColorOfPaperWidth;
			} // get
			set
			{
				this.m_ChordRichTextBox.LineColorOfPaperWidth = value;
			} // set
		} // LineColorOfPaperWidth
		
		/// <summary>
		/// 左マージンラインのダッシュスタイルを設定または判定します。
		/// </summary>
		public DashStyle DashStyleOfLeftMargin
		{
			get
			{
				return this.m_ChordRichTextBox.DashStyleOfLeftMargin;
			} // get
			set
			{
				this.m_ChordRichTextBox.DashStyleOfLeftMargin = value;
			} // set
		} // DashStyleOfLeftMargin
		
		/// <summary>
		/// 右マージンラインのダッシュスタイルを設定または判定します。
		/// </summary>
		public DashStyle DashStyleOfRightMargin
		{
			get
			{
				return this.m_ChordRichTextBox.DashStyleOfRightMargin;
			} // get
			set
			{
				this.m_ChordRichTextBox.DashStyleOfRightMargin = value;
			} // set
		} // DashStyleOfRightMargin

		/// <summary>
		/// センタ ラインのダッシュスタイルを設定または判定します。
		/// </summary>
		public DashStyle DashStyleOfCenterLine
		{
			get
			{
				return this.m_ChordRichTextBox.DashStyleOfCenterLine;
			} // get
			set
			{
				this.m_ChordRichTextBox.DashStyleOfCenterLine = value;
			} // set
		} // DashStyleOfCenterLine

		/// <summary>
		/// 紙面ラインのダッシュスタイルを設定または判定します。
		/// </summary>
		public DashStyle DashStyleOfPaperWidth
		{
			get
			{
				return this.m_ChordRichTextBox.DashStyleOfPaperWidth;
			} // get
			set
			{
				this.m_ChordRichTextBox.DashStyleOfPaperWidth = value;
			} // set
		} // DashStyleOfPaperWidth
		#endregion
		
		#region ChordRichTextBox - 再生 
		/// <summary>
		/// ChordRichTextBox ＜テキスト部＞を再生します。
		/// </summary>
		/// <param name="timeBase">デルタタイム・分解能です。</param>
		/// <param name="middleC">ミドルCの起音です。</param>
		/// <param name="nTranspose">全体の移調量です。</param>
		/// <param name="nRange">移調の抑制設定値です。</param>
		public int PlayText( TimeBase timeBase, MiddleC middleC, int nTranspose, int nRange )
		{
			// A failed play surfaces as a UserException carrying the box's message, which is shown
			// as is; any other exception gets a prefix. Both set LastError and return -1.
			int nResult = 1;

			try
			{
				if (this.m_ChordRichTextBox.PlayText( timeBase, middleC, nTranspose, nRange ) < 0)
				{
					throw new UserException( -1, this.m_ChordRichTextBox.LastError );
				} // if (this.m_ChordRichTextBox.PlayText( timeBase, middleC, nTranspose, nRange ) < 0)
			} // try
			catch (UserException uee)
			{
				this.m_strLastError = uee.Message;
				this.ErrMsg( uee.Message );
				nResult = -1;
			} // catch
			catch (Exception e)
			{
				this.m_strLastError = e.Message;
				this.ErrMsg( "テキストを再生中にエラーが発生しました。" + Environment.NewLine + e.Message );
				nResult = -1;
			} // catch
			
			return nResult;
		} // PlayText( timeBase, middleC, nTranspose, nRange )

		/// <summary>
		/// コード進行を再生します。
		/// </summary>
		/// <param name="fArpeggio">アルペジオを行う場合は、真です。</param>
		public int PlayChord( bool fArpeggio )
		{
			// Same error handling as PlayText; the chord player field is handed to the box and
			// must have been assigned.
			int nResult = 1;

			try
			{
				if (this.m_ChordRichTextBox.PlayChord( this.m_ChordPlay2, fArpeggio ) < 0)
				{
					throw new UserException( -1, this.m_ChordRichTextBox.LastError );
				} // if (this.m_ChordRichTextBox.PlayChord( this.m_ChordPlay2, fArpeggio ) < 0)
			} // try
			catch (UserException uee)
			{
				this.m_strLastError = uee.Message;
				this.ErrMsg( uee.Message );
				nResult = -1;
			} // catch
			catch (Exception e)
			{
				this.m_strLastError = e.Message;
				this.ErrMsg( "コードを再生中にエラーが発生しました。" + Environment.NewLine + e.Message );
				nResult = -1;
			} // catch

			return nResult;
		} // PlayChord( fArpeggio )
		
		/// <summary>
		/// 現在演奏中のすべての音声を停止を行います。
		/// あわせて コードプレイヤー も停止します。
		/// </summary>
		public void Stop()
		{
			// Stops the box first, then the chord player. Errors are swallowed, so a missing
			// player never prevents the box from stopping.
			try
			{
				this.m_ChordRichTextBox.Stop();
				this.m_ChordPlay2.Stop();
			} // try
			catch (Exception)
			{
				// 何もしない。
			} // catch
		} // Stop()
		#endregion

		#region ChordRichTextBox - SMF の作成
		/// <summary>
		/// このドキュメントは、コード進行情報を含みますか。
		/// 
		/// true             ： コード進行情報を含みます。
		/// false            ： コード進行情報を含みません。
		/// </summary>
		public bool ContainsChordTrack()
		{
			return this.m_ChordRichTextBox.ContainsChordTrack();
		} // ContainsChordTrack()
		#endregion

		#region ChordRichTextBox - 印刷メソッド
		/// <summary>
		/// ページを印刷します。
		/// </summary>
		/// <param name="charFrom">指定した文字」で始まる行から印刷します。</param>
		/// <param name="charTo">指定した文字」を含む行から印刷しません。</param>
		/// <param name="e">PrintPageイベント引数です。</param>
		/// <param name="fRender">印刷を行うかどうかに示します true で、印刷します。</param>
		/// <returns>
		/// ０以上 ： 印刷した、最後の文字インデックス。  
		///  0 以下： 失敗。
		/// </returns>
		public int PrintPage( int charFrom, int charTo, PrintPageEventArgs e, bool fRender )
		{
			// Forwards one print page: charFrom and charTo bound the text range, fRender false
			// lets a caller measure without drawing, and the returned index tells where this page
			// stopped.
			return this.m_ChordRichTextBox.PrintPage( charFrom, charTo, e, fRender );
		} // PrintPage( charFrom, charTo, e, fRender )

		#endregion

		#region ChordRichTextBox - コード進行情報画導
		/// <summary>
		/// 移調します。
		/// </summary>
		/// <param name="nTranspose">移調量 ( マイナスの場合は、降音 ) です。 </param>
		public void Transpose( int nTranspose )
		{
			// Shows a wait cursor while the box transposes using the current accidental, flat
			// notation and keyboard image. Per-item errors come back as an array and are listed in
			// a dialog.
			Cursor cursorPrevious = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;

			string[] arrayErrorMessage;
			// Example: the menu item tagged -2 calls this with nTranspose -2, two semitones down.
			this.m_ChordRichTextBox.Transpose( nTranspose, this.m_AccidentalMark, this.m_NotationOfFlat, this.m_KeyBoardImage, out arrayErrorMessage );

			if (arrayErrorMessage != null)
			{
				using (FormErrorMsgWithListBox msgBoxLines = new FormErrorMsgWithListBox())
				{
					msgBoxLines.ErrorMsg = "移調処理を実行中に、以下のエラーが発生しました。";
					msgBoxLines.SetErrorItems( arrayErrorMessage );
					msgBoxLines.ShowDialog( this );
				} // using
			} // if (arrayErrorMessage != null)

			Cursor.Current = cursorPrevious;
		} // Transpose( nTranspose )
		#endregion

		#region コンテキストメニュー ( ChordRichTextBox ) コントロール定義
		/// <summary>
		/// Context menu attached to the text box. Many entries start hidden (Visible false), such
		/// as the play, transpose and keyboard-image items, and the Opening handler refreshes undo
		/// and redo.
		/// </summary>
		private System.Windows.Forms.ContextMenuStrip m_ContextMenuStripOnChordRichTextBox;
		private System.Windows.Forms.ToolStripMenuItem m_CutMenuItemInContextMenuStripOnChordRichTextBox;
		private System.Windows.Forms.ToolStripMenuItem m_CopyMenuItemInContextMenuStripOnChordRichTextBox;
		private System.Windows.Forms.ToolStripMenuItem m_PasteMenuItemInContextMenuStripOnChordRichTextBox;
		private System.Windows.Forms.ToolStripSeparator m_Separator1InContextMenuStripOnChordRichTextBox;
		/// <summary>
		/// The three sharp and three flat items share one Click handler; each Tag holds the
		/// semitone count as a string, from "3" down to "-3".
		/// </summary>
		private System.Windows.Forms.ToolStripMenuItem m_Sharp1MenuItemInContextMenuStripOnChordRichTextBox;
		private System.Windows.Forms.ToolStripMenuItem m_Flat1MenuItemInContextMenuStripOnChordRichTextBox;
		private System.Windows.Forms.ToolStripMenuItem m_MenuItemPasteTextInContextMenuStripOnChordRichTextBox;
		/// <summary>
		/// Holds the text box; its border is switched off while the form is maximized.
		/// </summary>
		private System.Windows.Forms.Panel m_ClientPanel;
/// <summary>
/// The control every forwarding member uses. It is created in InitializeComponent and docked to
/// fill the panel.
/// </summary>
private ChordRichTextBoxClassLibrary.ChordRichTextBox m_ChordRichTextBox;
		private System.Windows.Forms.ToolStripMenuItem m_MenuItemInsertKeyBoardImageInContextMenuStripOnChordRichTextBox;
		private System.Windows.Forms.ToolStripSeparator m_Separator2InContextMenuStripOnChordRichTextBox;
		private System.Windows.Forms.ToolStripMenuItem m_MenuItemSelectAllInContextMenuStripOnChordRichTextBox;
		private System.Windows.Forms.ToolStripSeparator m_Separator3InContextMenuStripOnChordRichTextBox;
		private System.Windows.Forms.ToolStripMenuItem m_UndoMenuItemInContextMenuStripOnChordRichTextBox;
		private System.Windows.Forms.ToolStripMenuItem m_RedoMenuItemInContextMenuStripOnChordRichTextBox;
		private System.Windows.Forms.ToolStripSeparator m_Separator5InContextMenuStripOnChordRichTextBox;
		private System.Windows.Forms.ToolStripMenuItem m_JumpMenuItemInContextMenuStripOnChordRichTextBox;
		private System.Windows.Forms.ToolStripSeparator m_Separator6InContextMenuStripOnChordRichTextBox;
		private System.Windows.Forms.ToolStripMenuItem m_MenuItemInsertKeyBoardImagesOfAllChordsInContextMenuStripOnChordRichTextBox;
		private System.Windows.Forms.ToolStripMenuItem m_MenuItemDeleteAllKeyBoardImagesInContextMenuStripOnChordRichTextBox;
		private System.Windows.Forms.ToolStripMenuItem m_Sharp3MenuItemInContextMenuStripOnChordRichTextBox;
		private System.Windows.Forms.ToolStripMenuItem m_Sharp2MenuItemInContextMenuStripOnChordRichTextBox;
		private System.Windows.Forms.ToolStripMenuItem m_Flat2MenuItemInContextMenuStripOnChordRichTextBox;
		private System.Windows.Forms.ToolStripMenuItem m_Flat3MenuItemInContextMenuStripOnChordRichTextBox;
		private System.Windows.Forms.ToolStripMenuItem m_MenuItemPlayChordInContextMenuStripOnChordRichTextBox;
		private System.Windows.Forms.ToolStripSeparator m_Separator7InContextMenuStripOnChordRichTextBox;
		private System.Windows.Forms.ToolStripMenuItem m_MenuItemPlayChordByArpeggioInContextMenuStripOnChordRichTextBox;
		private System.Windows.Forms.ToolStripMenuItem m_MenuItemStopInContextMenuStripOnChordRichTextBox;
		private System.Windows.Forms.ToolStripMenuItem m_MenuItemDeleteKeyBoardImagesInSelectedTextInContextMenuStripOnChordRichTextBox;
		private System.Windows.Forms.ToolStripMenuItem m_MenuItemShowFontDialogInContextMenuStripOnChordRichTextBox;
		private System.Windows.Forms.ToolStripSeparator m_Separator4InContextMenuStripOnChordRichTextBox;
		private System.Windows.Forms.ToolStripMenuItem m_MenuItemInsertPedalOnCommandInContextMenuStripOnChordRichTextBox;
		private System.Windows.Forms.ToolStripMenuItem m_MenuItemInsertPedalOffCommandInContextMenuStripOnChordRichTextBox;
		private System.Windows.Forms.ToolStripSeparator m_Separator8InContextMenuStripOnChordRichTextBox;
		private System.Windows.Forms.ToolStripMenuItem m_MenuItemPlayInContextMenuStripOnChordRichTextBox;
		private System.Windows.Forms.ToolStripMenuItem m_MenuItemCreateSmfInContextMenuStripOnChordRichTextBox;
		private System.Windows.Forms.ToolStripSeparator m_Separator9InContextMenuStripOnChordRichTextBox;
		private System.Windows.Forms.ToolStripMenuItem m_MenuItemCreateScriptInContextMenuStripOnChordRichTextBox;
		private System.Windows.Forms.ToolStripSeparator m_Separator10InContextMenuStripOnChordRichTextBox;
		/// <summary>
		/// The six keyword items share one Click handler, and each Tag holds the exact keyword text
		/// that is inserted.
		/// </summary>
		private System.Windows.Forms.ToolStripMenuItem m_MenuItemInsertKeyWordFullNameInContextMenuStripOnChordRichTextBox;
		private System.Windows.Forms.ToolStripMenuItem m_MenuItemInsertKeyWordFamilyNameInContextMenuStripOnChordRichTextBox;
		private System.Windows.Forms.ToolStripMenuItem m_MenuItemInsertKeyWordFirstNameInContextMenuStripOnChordRichTextBox;
		private System.Windows.Forms.ToolStripMenuItem m_MenuItemInsertKeyWordProductNameInContextMenuStripOnChordRichTextBox;
		private System.Windows.Forms.ToolStripMenuItem m_MenuItemInsertKeyWordBuyerMailAddressInContextMenuStripOnChordRichTextBox;
		private System.Windows.Forms.ToolStripMenuItem m_MenuItemInsertKeyWordSellerMailAddressInContextMenuStripOnChordRichTextBox;
		
		/// <summary>
		/// ウィンドウ用コンポーネントのコレクションを保持します。
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		#endregion
		
		#region コンテキストメニュー ( ChordRichTextBox ) イベントハンドラ
		/// <summary>
		/// コンテキストメニューが表示される直前に発生します。
		/// </summary>
		private void ContextMenuStripOnChordRichTextBox_Opening( object sender, System.ComponentModel.CancelEventArgs e )
		{
			// Enabled state is read fresh each time the menu opens, so the items follow the
			// current undo history.
			this.m_UndoMenuItemInContextMenuStripOnChordRichTextBox.Enabled = this.CanUndo;
			this.m_RedoMenuItemInContextMenuStripOnChordRichTextBox.Enabled = this.CanRedo;
		} // ContextMenuStripOnChordRichTextBox_Opening()

		/// <summary>
		/// 元に戻すメニューが選択されました。
		/// </summary>
		private void UndoMenuItemInContextMenuStripOnChordRichTextBox_Click( object sender, EventArgs e )
		{
			this.Undo();
		} // UndoMenuItemInContextMenuStripOnChordRichTextBox_Click()

		/// <summary>
		/// やり直しメニューが選択されました。
		/// </summary>
		private void RedoMenuItemInContextMenuStripOnChordRichTextBox_Click( object sender, EventArgs e )
		{
			this.Redo();
		} // RedoMenuItemInContextMenuStripOnChordRichTextBox_Click()
		
		/// <summary>
		/// 切り取りメニューが選択されました。
		/// </summary>
		private void CutMenuItemInContextMenuStripOnChordRichTextBox_Click( object sender, EventArgs eventArgs )
		{
			this.Cut();
		} // CutMenuItemInContextMenuStripOnChordRichTextBox_Click()

		/// <summary>
		/// コピーメニューが選択されました。
		/// </summary>
		private void CopyMenuItemInContextMenuStripOnChordRichTextBox_Click( object sender, EventArgs eventArgs )
		{
			this.Copy();
		} // CopyMenuItemInContextMenuStripOnChordRichTextBox_Click()

		/// <summary>
		/// 貼り付けメニューが選択されました。
		/// </summary>
		private void PasteMenuItemInContextMenuStripOnChordRichTextBox_Click( object sender, EventArgs e )
		{
			// Both paste entries in this menu insert through PasteText.
			this.PasteText();
		} // PasteMenuItemInContextMenuStripOnChordRichTextBox_Click()
		
		/// <summary>
		/// テキスト形式で貼り付けメニューが選択されました。
		/// </summary>
		private void MenuItemPasteTextInContextMenuStripOnChordRichTextBox_Click( object sender, EventArgs e )
		{
			this.PasteText();
		} // MenuItemPasteTextInContextMenuStripOnChordRichTextBox_Click()

		/// <summary>
		/// すべて選択メニューが選択されました。
		/// </summary>
		private void MenuItemSelectAllInContextMenuStripOnChordRichTextBox_Click( object sender, EventArgs e )
		{
			this.SelectAll();
		} // MenuItemSelectAllInContextMenuStripOnChordRichTextBox_Click()
		
		/// <summary>
		/// フォント設定メニューが選択されました。
		/// </summary>
		private void MenuItemShowFontDialogInContextMenuStripOnChordRichTextBox_Click( object sender, EventArgs e )
		{
			try
			{
				// The parent shows the font dialog and receives this form in the event data;
				// failures are swallowed.
				this.OnMdiChildShowFontDialog( new ShowFontDialogEventArgs( this) );
			} // try
			catch (Exception)
			{
				// 何もしない。
			} // catch
		} // MenuItemShowFontDialogInContextMenuStripOnChordRichTextBox_Click()
		
		/// <summary>
		/// 指定の行まで移動が選択されました。
		/// </summary>
		private void JumpMenuItemInContextMenuStripOnChordRichTextBox_Click( object sender, EventArgs e )
		{
			// Opens the line-number dialog and moves the caret only if the user confirms.
			this.Jump();
		} // JumpMenuItemInContextMenuStripOnChordRichTextBox_Click()

		/// <summary>
		/// ペダルオンコマンドの挿入メニューが選択されました。
		/// </summary>
		private void MenuItemInsertPedalOnCommandInContextMenuStripOnChordRichTextBox_Click( object sender, EventArgs e )
		{
			// Pads the command only where its neighbours are not already separated: with both
			// checks false the inserted text is " PedOn ", and with both true just "PedOn". Any
			// selected text is replaced.
			this.SelectedText = ( this.IsSplitBeforeSelectionStart ? string.Empty : " " )
				+ "PedOn"
				+ ( this.IsSplitAfterSelectionEnd ? string.Empty : " " );
		} // MenuItemInsertPedalOnCommandInContextMenuStripOnChordRichTextBox_Click()

		/// <summary>
		/// ペダルオフコマンドの挿入メニューが選択されました。
		/// </summary>
		private void MenuItemInsertPedalOffCommandInContextMenuStripOnChordRichTextBox_Click( object sender, EventArgs e )
		{
			// Same padding rule as the pedal-on handler.
			this.SelectedText = ( this.IsSplitBeforeSelectionStart ? string.Empty : " " )
				+ "PedOff"
				+ ( this.IsSplitAfterSelectionEnd ? string.Empty : " " );
		} // MenuItemInsertPedalOffCommandInContextMenuStripOnChordRichTextBox_Click()

		/// <summary>
		/// テキストを演奏が選択されました。
		/// </summary>
		private void MenuItemPlayInContextMenuStripOnChordRichTextBox_Click( object sender, EventArgs e )
		{
			// PlayText needs time base, middle C and transpose values that this form does not
			// hold, so the menu only raises a request to the parent.
			this.OnMdiChildPlayText( new EventArgs() );
		} // MenuItemPlayInContextMenuStripOnChordRichTextBox_Click()
		
		/// <summary>
		/// コードを単体演奏するメニューが選択されました。
		/// </summary>
		private void MenuItemPlayChordInContextMenuStripOnChordRichTextBox_Click( object sender, EventArgs e )
		{
			// Passes false for a plain chord; the arpeggio handler below passes true.
			this.PlayChord( false );
		} // MenuItemPlayChordInContextMenuStripOnChordRichTextBox_Click()
		
		/// <summary>
		/// アルペジオでコードを単体演奏するメニューが選択されました。
		/// </summary>
		private void MenuItemPlayChordByArpeggioInContextMenuStripOnChordRichTextBox_Click( object sender, EventArgs e )
		{
			this.PlayChord( true );
		} // MenuItemPlayChordByArpeggioInContextMenuStripOnChordRichTextBox_Click()
		
		/// <summary>
		/// 停止するメニューが選択されました。
		/// </summary>
		private void MenuItemStopInContextMenuStripOnChordRichTextBox_Click( object sender, EventArgs e )
		{
			this.Stop();
		} // MenuItemStopInContextMenuStripOnChordRichTextBox_Click()
		
		/// <summary>
		/// 演奏用 SMF ファイルを作成するメニューが選択されました。
		/// </summary>
		private void MenuItemCreateSmfInContextMenuStripOnChordRichTextBox_Click( object sender, EventArgs e )
		{
			// CreateSmf needs musical settings this form does not hold, so the menu raises a
			// request to the parent.
			this.OnMdiChildCreateSmf( new EventArgs() );
		} // MenuItemCreateSmfInContextMenuStripOnChordRichTextBox_Click()

		/// <summary>
		/// 鍵盤イメージの挿入メニューが選択されました。
		/// </summary>
		private void MenuItemInsertKeyBoardImageInContextMenuStripOnChordRichTextBox_Click( object sender, EventArgs e )
		{
			// Dispatches on the current selection length, as described at InsertKeyBoardImage.
			this.InsertKeyBoardImage();
		} // MenuItemInsertKeyBoardImageInContextMenuStripOnChordRichTextBox_Click()
		
		/// <summary>
		/// すべてのコードの鍵盤イメージの挿入メニューが選択されました。
		/// </summary>
		private void MenuItemInsertKeyBoardImagesOfAllChordsInContextMenuStripOnChordRichTextBox_Click( object sender, EventArgs e )
		{
			this.InsertKeyBoardImagesOfAllChords();
		} // MenuItemInsertKeyBoardImagesOfAllChordsInContextMenuStripOnChordRichTextBox_Click()
		
		/// <summary>
		/// 選択範囲の鍵盤イメージの削除メニューが選択されました。
		/// </summary>
		private void MenuItemDeleteKeyBoardImagesInSelectedTextInContextMenuStripOnChordRichTextBox_Click( object sender, EventArgs e )
		{
			this.DeleteKeyBoardImagesInSelectedText();
		} // MenuItemDeleteKeyBoardImagesInSelectedTextInContextMenuStripOnChordRichTextBox_Click()
		
		/// <summary>
		/// すべての鍵盤イメージの削除メニューが選択されました。
		/// </summary>
		private void MenuItemDeleteAllKeyBoardImagesInContextMenuStripOnChordRichTextBox_Click( object sender, EventArgs e )
		{
			this.DeleteAllKeyBoardImages();
		} // MenuItemDeleteAllKeyBoardImagesInContextMenuStripOnChordRichTextBox_Click()

		/// <summary>
		/// 移調メニューが選択されました。
		/// </summary>
		private void TransposeMenuItemInContextMenuStripOnChordRichTextBox_Click( object sender, EventArgs e )
		{
			// The Tag string is parsed into the semitone amount, so "-2" gives Transpose(-2).
			// Nothing here catches a non-numeric Tag, so tags must stay integers.
			this.Transpose( int.Parse( (string)( (ToolStripMenuItem)sender ).Tag ) );
		} // TransposeMenuItemInContextMenuStripOnChordRichTextBox_Click()
		
		/// <summary>
		/// キーワードの挿入メニューが選択されました。
		/// </summary>
		private void MenuItemInsertKeyWordInContextMenuStripOnChordRichTextBox_Click( object sender, EventArgs e )
		{
			// Focus comes first so the simulated key press goes to the text box.
			this.m_ChordRichTextBox.Focus();
			// SendWait types a real space at the caret and waits until it is processed, replacing
			// any selected text.
			SendKeys.SendWait( " " );
			// Steps back before the typed space so the keyword lands in front of it.
			this.SelectionStart--;

			ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;
			// Example: with the caret at the end of Hello, the typed space follows Hello and the
			// caret moves before it. Hello is not separated from the caret, so " FULL_NAME" is
			// inserted, and the typed space remains after it.
			this.SelectedText = ( this.IsSplitBeforeSelectionStart ? string.Empty : " " ) + (string)menuItem.Tag;

			// Moves past the typed space so typing continues after the keyword.
			this.SelectionStart++;
		} // MenuItemInsertKeyWordInContextMenuStripOnChordRichTextBox_Click()

		/// <summary>
		/// スクリプトの作成メニューが選択されました。
		/// </summary>
		private void MenuItemCreateScriptInContextMenuStripOnChordRichTextBox_Click( object sender, EventArgs e )
		{
			// Script creation is requested from the parent rather than done in this form.
			this.OnMdiChildCreateScript( new EventArgs() );
		} // MenuItemCreateScriptInContextMenuStripOnChordRichTextBox_Click()
		#endregion
		
		#region Dispose メソッド
		/// <summary>
		/// フォームで使用されているすべてのリソースをクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースを破棄する場合はtrue。それ以外の場合は false。</param> 
		protected override void Dispose( bool disposing )
		{
			// The context menu was created with components as its container, so disposing
			// components also disposes it; the panel and box are released by base.Dispose.
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			} // if (disposing && (this.components != null))

			base.Dispose( disposing );
		} // Dispose( disposing )
		#endregion

		#region Designer support code
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof(ChildForm) );
			this.m_ContextMenuStripOnChordRichTextBox = new System.Windows.Forms.ContextMenuStrip( this.components );
			this.m_UndoMenuItemInContextMenuStripOnChordRichTextBox = new System.Windows.Forms.ToolStripMenuItem();
			this.m_RedoMenuItemInContextMenuStripOnChordRichTextBox = new System.Windows.Forms.ToolStripMenuItem();
			this.m_Separator1InContextMenuStripOnChordRichTextBox = new System.Windows.Forms.ToolStripSeparator();
			this.m_CutMenuItemInContextMenuStripOnChordRichTextBox = new System.Windows.Forms.ToolStripMenuItem();
			this.m_CopyMenuItemInContextMenuStripOnChordRichTextBox = new System.Windows.Forms.ToolStripMenuItem();
			this.m_PasteMenuItemInContextMenuStripOnChordRichTextBox = new System.Windows.Forms.ToolStripMenuItem();
			this.m_MenuItemPasteTextInContextMenuStripOnChordRichTextBox = new System.Windows.Forms.ToolStripMenuItem();
			this.m_Separator2InContextMenuStripOnChordRichTextBox = new System.Windows.Forms.ToolStripSeparator();
			this.m_MenuItemSelectAllInContextMenuStripOnChordRichTextBox = new System.Windows.Forms.ToolStripMenuItem();
			this.m_Separator3InContextMenuStripOnChordRichTextBox = new System.Windows.Forms.ToolStripSeparator();
			this.m_MenuItemShowFontDialogInContextMenuStripOnChordRichTextBox = new System.Windows.Forms.ToolStripMenuItem();
			this.m_Separator4InContextMenuStripOnChordRichTextBox = new System.Windows.Forms.ToolStripSeparator();
			this.m_JumpMenuItemInContextMenuStripOnChordRichTextBox = new System.Windows.Forms.ToolStripMenuItem();
			this.m_Separator5InContextMenuStripOnChordRichTextBox = new System.Windows.Forms.ToolStripSeparator();
			this.m_MenuItemInsertPedalOnCommandInContextMenuStripOnChordRichTextBox = new System.Windows.Forms.ToolStripMenuItem();
			this.m_MenuItemInsertPedalOffCommandInContextMenuStripOnChordRichTextBox = new System.Windows.Forms.ToolStripMenuItem();
			this.m_Separator6InContextMenuStripOnChordRichTextBox = new System.Windows.Forms.ToolStripSeparator();
			this.m_MenuItemPlayInContextMenuStripOnChordRichTextBox = new System.Windows.Forms.ToolStripMenuItem();
			this.m_MenuItemPlayChordInContextMenuStripOnChordRichTextBox = new System.Windows.Forms.ToolStripMenuItem();
			this.m_MenuItemPlayChordByArpeggioInContextMenuStripOnChordRichTextBox = new System.Windows.Forms.ToolStripMenuItem();
			this.m_MenuItemStopInContextMenuStripOnChordRichTextBox = new System.Windows.Forms.ToolStripMenuItem();
			this.m_Separator7InContextMenuStripOnChordRichTextBox = new System.Windows.Forms.ToolStripSeparator();
			this.m_MenuItemInsertKeyBoardImageInContextMenuStripOnChordRichTextBox = new System.Windows.Forms.ToolStripMenuItem();
			this.m_MenuItemInsertKeyBoardImagesOfAllChordsInContextMenuStripOnChordRichTextBox = new System.Windows.Forms.ToolStripMenuItem();
			this.m_MenuItemDeleteKeyBoardImagesInSelectedTextInContextMenuStripOnChordRichTextBox = new System.Windows.Forms.ToolStripMenuItem();
			this.m_MenuItemDeleteAllKeyBoardImagesInContextMenuStripOnChordRichTextBox = new System.Windows.Forms.ToolStripMenuItem();
			this.m_Separator8InContextMenuStripOnChordRichTextBox = new System.Windows.Forms.ToolStripSeparator();
			this.m_Sharp3MenuItemInContextMenuStripOnChordRichTextBox = new System.Windows.Forms.ToolStripMenuItem();
			this.m_Sharp2MenuItemInContextMenuStripOnChordRichTextBox = new System.Windows.Forms.ToolStripMenuItem();
			this.m_Sharp1MenuItemInContextMenuStripOnChordRichTextBox = new System.Windows.Forms.ToolStripMenuItem();
			this.m_Flat1MenuItemInContextMenuStripOnChordRichTextBox = new System.Windows.Forms.ToolStripMenuItem();
			this.m_Flat2MenuItemInContextMenuStripOnChordRichTextBox = new System.Windows.Forms.ToolStripMenuItem();
			this.m_Flat3MenuItemInContextMenuStripOnChordRichTextBox = new System.Windows.Forms.ToolStripMenuItem();
			this.m_Separator9InContextMenuStripOnChordRichTextBox = new System.Windows.Forms.ToolStripSeparator();
			this.m_MenuItemInsertKeyWordFullNameInContextMenuStripOnChordRichTextBox = new System.Windows.Forms.ToolStripMenuItem();
			this.m_MenuItemInsertKeyWordFamilyNameInContextMenuStripOnChordRichTextBox = new System.Windows.Forms.ToolStripMenuItem();
			this.m_MenuItemInsertKeyWordFirstNameInContextMenuStripOnChordRichTextBox = new System.Windows.Forms.ToolStripMenuItem();
			this.m_MenuItemInsertKeyWordProductNameInContextMenuStripOnChordRichTextBox = new System.Windows.Forms.ToolStripMenuItem();
			this.m_MenuItemInsertKeyWordBuyerMailAddressInContextMenuStripOnChordRichTextBox = new System.Windows.Forms.ToolStripMenuItem();
			this.m_MenuItemInsertKeyWordSellerMailAddressInContextMenuStripOnChordRichTextBox = new System.Windows.Forms.ToolStripMenuItem();
			this.m_Separator10InContextMenuStripOnChordRichTextBox = new System.Windows.Forms.ToolStripSeparator();
			this.m_MenuItemCreateSmfInContextMenuStripOnChordRichTextBox = new System.Windows.Forms.ToolStripMenuItem();
			this.m_MenuItemCreateScriptInContextMenuStripOnChordRichTextBox = new System.Windows.Forms.ToolStripMenuItem();
			this.m_ClientPanel = new System.Windows.Forms.Panel();
			this.m_ChordRichTextBox = new ChordRichTextBoxClassLibrary.ChordRichTextBox();
			this.m_ContextMenuStripOnChordRichTextBox.SuspendLayout();
			this.m_ClientPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_ContextMenuStripOnChordRichTextBox
			// 
			this.m_ContextMenuStripOnChordRichTextBox.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
			this.m_UndoMenuItemInContextMenuStripOnChordRichTextBox,
			this.m_RedoMenuItemInContextMenuStripOnChordRichTextBox,
			this.m_Separator1InContextMenuStripOnChordRichTextBox,
			this.m_CutMenuItemInContextMenuStripOnChordRichTextBox,
			this.m_CopyMenuItemInContextMenuStripOnChordRichTextBox,
			this.m_PasteMenuItemInContextMenuStripOnChordRichTextBox,
			this.m_MenuItemPasteTextInContextMenuStripOnChordRichTextBox,
			this.m_Separator2InContextMenuStripOnChordRichTextBox,
			this.m_MenuItemSelectAllInContextMenuStripOnChordRichTextBox,
			this.m_Separator3InContextMenuStripOnChordRichTextBox,
			this.m_MenuItemShowFontDialogInContextMenuStripOnChordRichTextBox,
			this.m_Separator4InContextMenuStripOnChordRichTextBox,
			this.m_JumpMenuItemInContextMenuStripOnChordRichTextBox,
			this.m_Separator5InContextMenuStripOnChordRichTextBox,
			this.m_MenuItemInsertPedalOnCommandInContextMenuStripOnChordRichTextBox,
			this.m_MenuItemInsertPedalOffCommandInContextMenuStripOnChordRichTextBox,
			this.m_Separator6InContextMenuStripOnChordRichTextBox,
			this.m_MenuItemPlayInContextMenuStripOnChordRichTextBox,
			this.m_MenuItemPlayChordInContextMenuStripOnChordRichTextBox,
			this.m_MenuItemPlayChordByArpeggioInContextMenuStripOnChordRichTextBox,
			this.m_MenuItemStopInContextMenuStripOnChordRichTextBox,
			this.m_Separator7InContextMenuStripOnChordRichTextBox,
			this.m_MenuItemInsertKeyBoardImageInContextMenuStripOnChordRichTextBox,
			this.m_MenuItemInsertKeyBoardImagesOfAllChordsInContextMenuStripOnChordRichTextBox,
			this.m_MenuItemDeleteKeyBoardImagesInSelectedTextInContextMenuStripOnChordRichTextBox,
			this.m_MenuItemDeleteAllKeyBoardImagesInContextMenuStripOnChordRichTextBox,
			this.m_Separator8InContextMenuStripOnChordRichTextBox,
			this.m_Sharp3MenuItemInContextMenuStripOnChordRichTextBox,
			this.m_Sharp2MenuItemInContextMenuStripOnChordRichTextBox,
			this.m_Sharp1MenuItemInContextMenuStripOnChordRichTextBox,
			this.m_Flat1MenuItemInContextMenuStripOnChordRichTextBox,
			this.m_Flat2MenuItemInContextMenuStripOnChordRichTextBox,
			this.m_Flat3MenuItemInContextMenuStripOnChordRichTextBox,
			this.m_Separator9InContextMenuStripOnChordRichTextBox,
			this.m_MenuItemInsertKeyWordFullNameInContextMenuStripOnChordRichTextBox,
			this.m_MenuItemInsertKeyWordFamilyNameInContextMenuStripOnChordRichTextBox,
			this.m_MenuItemInsertKeyWordFirstNameInContextMenuStripOnChordRichTextBox,
			this.m_MenuItemInsertKeyWordProductNameInContextMenuStripOnChordRichTextBox,
			this.m_MenuItemInsertKeyWordBuyerMailAddressInContextMenuStripOnChordRichTextBox,
			this.m_MenuItemInsertKeyWordSellerMailAddressInContextMenuStripOnChordRichTextBox,
			this.m_Separator10InContextMenuStripOnChordRichTextBox,
			this.m_MenuItemCreateSmfInContextMenuStripOnChordRichTextBox,
			this.m_MenuItemCreateScriptInContextMenuStripOnChordRichTextBox} );
			this.m_ContextMenuStripOnChordRichTextBox.Name = "m_ContextMenuStripOnChordRichTextBox";
			this.m_ContextMenuStripOnChordRichTextBox.Size = new System.Drawing.Size( 366, 812 );
			this.m_ContextMenuStripOnChordRichTextBox.Opening += new System.ComponentModel.CancelEventHandler( this.ContextMenuStripOnChordRichTextBox_Opening );
			// 
			// m_UndoMenuItemInContextMenuStripOnChordRichTextBox
			// 
			this.m_UndoMenuItemInContextMenuStripOnChordRichTextBox.Image = ( (System.Drawing.Image)( resources.GetObject( "m_UndoMenuItemInContextMenuStripOnChordRichTextBox.Image" ) ) );
			this.m_UndoMenuItemInContextMenuStripOnChordRichTextBox.ImageTransparentColor = System.Drawing.Color.Teal;
			this.m_UndoMenuItemInContextMenuStripOnChordRichTextBox.Name = "m_UndoMenuItemInContextMenuStripOnChordRichTextBox";
			this.m_UndoMenuItemInContextMenuStripOnChordRichTextBox.ShortcutKeyDisplayString = "Ctrl+Z";
			this.m_UndoMenuItemInContextMenuStripOnChordRichTextBox.Size = new System.Drawing.Size( 365, 22 );
			this.m_UndoMenuItemInContextMenuStripOnChordRichTextBox.Text = "元に戻す(&U)";
			this.m_UndoMenuItemInContextMenuStripOnChordRichTextBox.Click += new System.EventHandler( this.UndoMenuItemInContextMenuStripOnChordRichTextBox_Click );
			// 
			// m_RedoMenuItemInContextMenuStripOnChordRichTextBox
			// 
			this.m_RedoMenuItemInContextMenuStripOnChordRichTextBox.Image = ( (System.Drawing.Image)( resources.GetObject( "m_RedoMenuItemInContextMenuStripOnChordRichTextBox.Image" ) ) );
			this.m_RedoMenuItemInContextMenuStripOnChordRichTextBox.ImageTransparentColor = System.Drawing.Color.Teal;
			this.m_RedoMenuItemInContextMenuStripOnChordRichTextBox.Name = "m_RedoMenuItemInContextMenuStripOnChordRichTextBox";
			this.m_RedoMenuItemInContextMenuStripOnChordRichTextBox.ShortcutKeyDisplayString = "Ctrl+Y";
			this.m_RedoMenuItemInContextMenuStripOnChordRichTextBox.Size = new System.Drawing.Size( 365, 22 );
			this.m_RedoMenuItemInContextMenuStripOnChordRichTextBox.Text = "やり直し(&R)";
			this.m_RedoMenuItemInContextMenuStripOnChordRichTextBox.Click += new System.EventHandler( this.RedoMenuItemInContextMenuStripOnChordRichTextBox_Click );
			// 
			// m_Separator1InContextMenuStripOnChordRichTextBox
			// 
			this.m_Separator1InContextMenuStripOnChordRichTextBox.Name = "m_Separator1InContextMenuStripOnChordRichTextBox";
			this.m_Separator1InContextMenuStripOnChordRichTextBox.Size = new System.Drawing.Size( 362, 6 );
			// 
			// m_CutMenuItemInContextMenuStripOnChordRichTextBox
			// 
			this.m_CutMenuItemInContextMenuStripOnChordRichTextBox.Image = ( (System.Drawing.Image)( resources.GetObject( "m_CutMenuItemInContextMenuStripOnChordRichTextBox.Image" ) ) );
			this.m_CutMenuItemInContextMenuStripOnChordRichTextBox.ImageTransparentColor = System.Drawing.Color.Teal;
			this.m_CutMenuItemInContextMenuStripOnChordRichTextBox.Name = "m_CutMenuItemInContextMenuStripOnChordRichTextBox";
			this.m_CutMenuItemInContextMenuStripOnChordRichTextBox.ShortcutKeyDisplayString = "Ctrl+X";
			this.m_CutMenuItemInContextMenuStripOnChordRichTextBox.Size = new System.Drawing.Size( 365, 22 );
			this.m_CutMenuItemInContextMenuStripOnChordRichTextBox.Text = "切り取り(&T)";
			this.m_CutMenuItemInContextMenuStripOnChordRichTextBox.Click += new System.EventHandler( this.CutMenuItemInContextMenuStripOnChordRichTextBox_Click );
			// 
			// m_CopyMenuItemInContextMenuStripOnChordRichTextBox
			// 
			this.m_CopyMenuItemInContextMenuStripOnChordRichTextBox.Image = ( (System.Drawing.Image)( resources.GetObject( "m_CopyMenuItemInContextMenuStripOnChordRichTextBox.Image" ) ) );
			this.m_CopyMenuItemInContextMenuStripOnChordRichTextBox.ImageTransparentColor = System.Drawing.Color.Teal;
			this.m_CopyMenuItemInContextMenuStripOnChordRichTextBox.Name = "m_CopyMenuItemInContextMenuStripOnChordRichTextBox";
			this.m_CopyMenuItemInContextMenuStripOnChordRichTextBox.ShortcutKeyDisplayString = "Ctrl+C";
			this.m_CopyMenuItemInContextMenuStripOnChordRichTextBox.Size = new System.Drawing.Size( 365, 22 );
			this.m_CopyMenuItemInContextMenuStripOnChordRichTextBox.Text = "コピー(&C)";
			this.m_CopyMenuItemInContextMenuStripOnChordRichTextBox.Click += new System.EventHandler( this.CopyMenuItemInContextMenuStripOnChordRichTextBox_Click );
			// 
			// m_PasteMenuItemInContextMenuStripOnChordRichTextBox
			// 
			this.m_PasteMenuItemInContextMenuStripOnChordRichTextBox.Image = ( (System.Drawing.Image)( resources.GetObject( "m_PasteMenuItemInContextMenuStripOnChordRichTextBox.Image" ) ) );
			this.m_PasteMenuItemInContextMenuStripOnChordRichTextBox.ImageTransparentColor = System.Drawing.Color.Teal;
			this.m_PasteMenuItemInContextMenuStripOnChordRichTextBox.Name = "m_PasteMenuItemInContextMenuStripOnChordRichTextBox";
			this.m_PasteMenuItemInContextMenuStripOnChordRichTextBox.ShortcutKeyDisplayString = "Ctrl+V";
			this.m_PasteMenuItemInContextMenuStripOnChordRichTextBox.Size = new System.Drawing.Size( 365, 22 );
			this.m_PasteMenuItemInContextMenuStripOnChordRichTextBox.Text = "貼り付け(&P)";
			this.m_PasteMenuItemInContextMenuStripOnChordRichTextBox.Click += new System.EventHandler( this.PasteMenuItemInContextMenuStripOnChordRichTextBox_Click );
			// 
			// m_MenuItemPasteTextInContextMenuStripOnChordRichTextBox
			// 
			this.m_MenuItemPasteTextInContextMenuStripOnChordRichTextBox.Name = "m_MenuItemPasteTextInContextMenuStripOnChordRichTextBox";
			this.m_MenuItemPasteTextInContextMenuStripOnChordRichTextBox.ShortcutKeyDisplayString = "Ctrl+Shift+V";
			this.m_MenuItemPasteTextInContextMenuStripOnChordRichTextBox.Size = new System.Drawing.Size( 365, 22 );
			this.m_MenuItemPasteTextInContextMenuStripOnChordRichTextBox.Text = "テキストのみ貼り付け(&X)";
			this.m_MenuItemPasteTextInContextMenuStripOnChordRichTextBox.Visible = false;
			this.m_MenuItemPasteTextInContextMenuStripOnChordRichTextBox.Click += new System.EventHandler( this.MenuItemPasteTextInContextMenuStripOnChordRichTextBox_Click );
			// 
			// m_Separator2InContextMenuStripOnChordRichTextBox
			// 
			this.m_Separator2InContextMenuStripOnChordRichTextBox.Name = "m_Separator2InContextMenuStripOnChordRichTextBox";
			this.m_Separator2InContextMenuStripOnChordRichTextBox.Size = new System.Drawing.Size( 362, 6 );
			// 
			// m_MenuItemSelectAllInContextMenuStripOnChordRichTextBox
			// 
			this.m_MenuItemSelectAllInContextMenuStripOnChordRichTextBox.Name = "m_MenuItemSelectAllInContextMenuStripOnChordRichTextBox";
			this.m_MenuItemSelectAllInContextMenuStripOnChordRichTextBox.ShortcutKeyDisplayString = "Ctrl+A";
			this.m_MenuItemSelectAllInContextMenuStripOnChordRichTextBox.Size = new System.Drawing.Size( 365, 22 );
			this.m_MenuItemSelectAllInContextMenuStripOnChordRichTextBox.Text = "すべてを選択(&A)";
			this.m_MenuItemSelectAllInContextMenuStripOnChordRichTextBox.Click += new System.EventHandler( this.MenuItemSelectAllInContextMenuStripOnChordRichTextBox_Click );
			// 
			// m_Separator3InContextMenuStripOnChordRichTextBox
			// 
			this.m_Separator3InContextMenuStripOnChordRichTextBox.Name = "m_Separator3InContextMenuStripOnChordRichTextBox";
			this.m_Separator3InContextMenuStripOnChordRichTextBox.Size = new System.Drawing.Size( 362, 6 );
			this.m_Separator3InContextMenuStripOnChordRichTextBox.Visible = false;
			// 
			// m_MenuItemShowFontDialogInContextMenuStripOnChordRichTextBox
			// 
			this.m_MenuItemShowFontDialogInContextMenuStripOnChordRichTextBox.Image = ( (System.Drawing.Image)( resources.GetObject( "m_MenuItemShowFontDialogInContextMenuStripOnChordRichTextBox.Image" ) ) );
			this.m_MenuItemShowFontDialogInContextMenuStripOnChordRichTextBox.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.m_MenuItemShowFontDialogInContextMenuStripOnChordRichTextBox.Name = "m_MenuItemShowFontDialogInContextMenuStripOnChordRichTextBox";
			this.m_MenuItemShowFontDialogInContextMenuStripOnChordRichTextBox.Size = new System.Drawing.Size( 365, 22 );
			this.m_MenuItemShowFontDialogInContextMenuStripOnChordRichTextBox.Text = "フォント(&F)";
			this.m_MenuItemShowFontDialogInContextMenuStripOnChordRichTextBox.Visible = false;
			this.m_MenuItemShowFontDialogInContextMenuStripOnChordRichTextBox.Click += new System.EventHandler( this.MenuItemShowFontDialogInContextMenuStripOnChordRichTextBox_Click );
			// 
			// m_Separator4InContextMenuStripOnChordRichTextBox
			// 
			this.m_Separator4InContextMenuStripOnChordRichTextBox.Name = "m_Separator4InContextMenuStripOnChordRichTextBox";
			this.m_Separator4InContextMenuStripOnChordRichTextBox.Size = new System.Drawing.Size( 362, 6 );
			// 
			// m_JumpMenuItemInContextMenuStripOnChordRichTextBox
			// 
			this.m_JumpMenuItemInContextMenuStripOnChordRichTextBox.Name = "m_JumpMenuItemInContextMenuStripOnChordRichTextBox";
			this.m_JumpMenuItemInContextMenuStripOnChordRichTextBox.ShortcutKeyDisplayString = "Ctrl+G";
			this.m_JumpMenuItemInContextMenuStripOnChordRichTextBox.Size = new System.Drawing.Size( 365, 22 );
			this.m_JumpMenuItemInContextMenuStripOnChordRichTextBox.Text = "ジャンプ(&J)";
			this.m_JumpMenuItemInContextMenuStripOnChordRichTextBox.Click += new System.EventHandler( this.JumpMenuItemInContextMenuStripOnChordRichTextBox_Click );
			// 
			// m_Separator5InContextMenuStripOnChordRichTextBox
			// 
			this.m_Separator5InContextMenuStripOnChordRichTextBox.Name = "m_Separator5InContextMenuStripOnChordRichTextBox";
			this.m_Separator5InContextMenuStripOnChordRichTextBox.Size = new System.Drawing.Size( 362, 6 );
			this.m_Separator5InContextMenuStripOnChordRichTextBox.Visible = false;
			// 
			// m_MenuItemInsertPedalOnCommandInContextMenuStripOnChordRichTextBox
			// 
			this.m_MenuItemInsertPedalOnCommandInContextMenuStripOnChordRichTextBox.Image = ( (System.Drawing.Image)( resources.GetObject( "m_MenuItemInsertPedalOnCommandInContextMenuStripOnChordRichTextBox.Image" ) ) );
			this.m_MenuItemInsertPedalOnCommandInContextMenuStripOnChordRichTextBox.ImageTransparentColor = System.Drawing.Color.Teal;
			this.m_MenuItemInsertPedalOnCommandInContextMenuStripOnChordRichTextBox.Name = "m_MenuItemInsertPedalOnCommandInContextMenuStripOnChordRichTextBox";
			this.m_MenuItemInsertPedalOnCommandInContextMenuStripOnChordRichTextBox.Size = new System.Drawing.Size( 365, 22 );
			this.m_MenuItemInsertPedalOnCommandInContextMenuStripOnChordRichTextBox.Text = "ペダル・オン ( PedOn ) コマンドを挿入";
			this.m_MenuItemInsertPedalOnCommandInContextMenuStripOnChordRichTextBox.Visible = false;
			this.m_MenuItemInsertPedalOnCommandInContextMenuStripOnChordRichTextBox.Click += new System.EventHandler( this.MenuItemInsertPedalOnCommandInContextMenuStripOnChordRichTextBox_Click );
			// 
			// m_MenuItemInsertPedalOffCommandInContextMenuStripOnChordRichTextBox
			// 
			this.m_MenuItemInsertPedalOffCommandInContextMenuStripOnChordRichTextBox.Image = ( (System.Drawing.Image)( resources.GetObject( "m_MenuItemInsertPedalOffCommandInContextMenuStripOnChordRichTextBox.Image" ) ) );
			this.m_MenuItemInsertPedalOffCommandInContextMenuStripOnChordRichTextBox.ImageTransparentColor = System.Drawing.Color.Teal;
			this.m_MenuItemInsertPedalOffCommandInContextMenuStripOnChordRichTextBox.Name = "m_MenuItemInsertPedalOffCommandInContextMenuStripOnChordRichTextBox";
			this.m_MenuItemInsertPedalOffCommandInContextMenuStripOnChordRichTextBox.Size = new System.Drawing.Size( 365, 22 );
			this.m_MenuItemInsertPedalOffCommandInContextMenuStripOnChordRichTextBox.Text = "ペダル・オフ ( PedOff ) コマンドを挿入";
			this.m_MenuItemInsertPedalOffCommandInContextMenuStripOnChordRichTextBox.Visible = false;
			this.m_MenuItemInsertPedalOffCommandInContextMenuStripOnChordRichTextBox.Click += new System.EventHandler( this.MenuItemInsertPedalOffCommandInContextMenuStripOnChordRichTextBox_Click );
			// 
			// m_Separator6InContextMenuStripOnChordRichTextBox
			// 
			this.m_Separator6InContextMenuStripOnChordRichTextBox.Name = "m_Separator6InContextMenuStripOnChordRichTextBox";
			this.m_Separator6InContextMenuStripOnChordRichTextBox.Size = new System.Drawing.Size( 362, 6 );
			this.m_Separator6InContextMenuStripOnChordRichTextBox.Visible = false;
			// 
			// m_MenuItemPlayInContextMenuStripOnChordRichTextBox
			// 
			this.m_MenuItemPlayInContextMenuStripOnChordRichTextBox.Image = ( (System.Drawing.Image)( resources.GetObject( "m_MenuItemPlayInContextMenuStripOnChordRichTextBox.Image" ) ) );
			this.m_MenuItemPlayInContextMenuStripOnChordRichTextBox.ImageTransparentColor = System.Drawing.Color.Teal;
			this.m_MenuItemPlayInContextMenuStripOnChordRichTextBox.Name = "m_MenuItemPlayInContextMenuStripOnChordRichTextBox";
			this.m_MenuItemPlayInContextMenuStripOnChordRichTextBox.ShortcutKeyDisplayString = "Ctrl+T";
			this.m_MenuItemPlayInContextMenuStripOnChordRichTextBox.Size = new System.Drawing.Size( 365, 22 );
			this.m_MenuItemPlayInContextMenuStripOnChordRichTextBox.Text = "テキスト ( 音楽データ、および、コード進行 ) を再生(&V)";
			this.m_MenuItemPlayInContextMenuStripOnChordRichTextBox.Visible = false;
			this.m_MenuItemPlayInContextMenuStripOnChordRichTextBox.Click += new System.EventHandler( this.MenuItemPlayInContextMenuStripOnChordRichTextBox_Click );
			// 
			// m_MenuItemPlayChordInContextMenuStripOnChordRichTextBox
			// 
			this.m_MenuItemPlayChordInContextMenuStripOnChordRichTextBox.Image = ( (System.Drawing.Image)( resources.GetObject( "m_MenuItemPlayChordInContextMenuStripOnChordRichTextBox.Image" ) ) );
			this.m_MenuItemPlayChordInContextMenuStripOnChordRichTextBox.ImageTransparentColor = System.Drawing.Color.Teal;
			this.m_MenuItemPlayChordInContextMenuStripOnChordRichTextBox.Name = "m_MenuItemPlayChordInContextMenuStripOnChordRichTextBox";
			this.m_MenuItemPlayChordInContextMenuStripOnChordRichTextBox.ShortcutKeyDisplayString = "Ctrl+Q";
			this.m_MenuItemPlayChordInContextMenuStripOnChordRichTextBox.Size = new System.Drawing.Size( 365, 22 );
			this.m_MenuItemPlayChordInContextMenuStripOnChordRichTextBox.Tag = "0";
			this.m_MenuItemPlayChordInContextMenuStripOnChordRichTextBox.Text = "コード ( 単体 ) を再生(&Q)";
			this.m_MenuItemPlayChordInContextMenuStripOnChordRichTextBox.Visible = false;
			this.m_MenuItemPlayChordInContextMenuStripOnChordRichTextBox.Click += new System.EventHandler( this.MenuItemPlayChordInContextMenuStripOnChordRichTextBox_Click );
			// 
			// m_MenuItemPlayChordByArpeggioInContextMenuStripOnChordRichTextBox
			// 
			this.m_MenuItemPlayChordByArpeggioInContextMenuStripOnChordRichTextBox.Image = ( (System.Drawing.Image)( resources.GetObject( "m_MenuItemPlayChordByArpeggioInContextMenuStripOnChordRichTextBox.Image" ) ) );
			this.m_MenuItemPlayChordByArpeggioInContextMenuStripOnChordRichTextBox.ImageTransparentColor = System.Drawing.Color.Teal;
			this.m_MenuItemPlayChordByArpeggioInContextMenuStripOnChordRichTextBox.Name = "m_MenuItemPlayChordByArpeggioInContextMenuStripOnChordRichTextBox";
			this.m_MenuItemPlayChordByArpeggioInContextMenuStripOnChordRichTextBox.ShortcutKeyDisplayString = "Ctrl+Shift+Q";
			this.m_MenuItemPlayChordByArpeggioInContextMenuStripOnChordRichTextBox.Size = new System.Drawing.Size( 365, 22 );
			this.m_MenuItemPlayChordByArpeggioInContextMenuStripOnChordRichTextBox.Tag = "-1";
			this.m_MenuItemPlayChordByArpeggioInContextMenuStripOnChordRichTextBox.Text = "コード ( 単体 ) を再生 ( アルペジオ )";
			this.m_MenuItemPlayChordByArpeggioInContextMenuStripOnChordRichTextBox.Visible = false;
			this.m_MenuItemPlayChordByArpeggioInContextMenuStripOnChordRichTextBox.Click += new System.EventHandler( this.MenuItemPlayChordByArpeggioInContextMenuStripOnChordRichTextBox_Click );
			// 
			// m_MenuItemStopInContextMenuStripOnChordRichTextBox
			// 
			this.m_MenuItemStopInContextMenuStripOnChordRichTextBox.Image = ( (System.Drawing.Image)( resources.GetObject( "m_MenuItemStopInContextMenuStripOnChordRichTextBox.Image" ) ) );
			this.m_MenuItemStopInContextMenuStripOnChordRichTextBox.ImageTransparentColor = System.Drawing.Color.Teal;
			this.m_MenuItemStopInContextMenuStripOnChordRichTextBox.Name = "m_MenuItemStopInContextMenuStripOnChordRichTextBox";
			this.m_MenuItemStopInContextMenuStripOnChordRichTextBox.Size = new System.Drawing.Size( 365, 22 );
			this.m_MenuItemStopInContextMenuStripOnChordRichTextBox.Text = "停止(&S)";
			this.m_MenuItemStopInContextMenuStripOnChordRichTextBox.Visible = false;
			this.m_MenuItemStopInContextMenuStripOnChordRichTextBox.Click += new System.EventHandler( this.MenuItemStopInContextMenuStripOnChordRichTextBox_Click );
			// 
			// m_Separator7InContextMenuStripOnChordRichTextBox
			// 
			this.m_Separator7InContextMenuStripOnChordRichTextBox.Name = "m_Separator7InContextMenuStripOnChordRichTextBox";
			this.m_Separator7InContextMenuStripOnChordRichTextBox.Size = new System.Drawing.Size( 362, 6 );
			this.m_Separator7InContextMenuStripOnChordRichTextBox.Visible = false;
			// 
			// m_MenuItemInsertKeyBoardImageInContextMenuStripOnChordRichTextBox
			// 
			this.m_MenuItemInsertKeyBoardImageInContextMenuStripOnChordRichTextBox.Image = ( (System.Drawing.Image)( resources.GetObject( "m_MenuItemInsertKeyBoardImageInContextMenuStripOnChordRichTextBox.Image" ) ) );
			this.m_MenuItemInsertKeyBoardImageInContextMenuStripOnChordRichTextBox.ImageTransparentColor = System.Drawing.Color.Teal;
			this.m_MenuItemInsertKeyBoardImageInContextMenuStripOnChordRichTextBox.Name = "m_MenuItemInsertKeyBoardImageInContextMenuStripOnChordRichTextBox";
			this.m_MenuItemInsertKeyBoardImageInContextMenuStripOnChordRichTextBox.ShortcutKeyDisplayString = "Ctrl+W";
			this.m_MenuItemInsertKeyBoardImageInContextMenuStripOnChordRichTextBox.Size = new System.Drawing.Size( 365, 22 );
			this.m_MenuItemInsertKeyBoardImageInContextMenuStripOnChordRichTextBox.Text = "鍵盤イメージを挿入(&K)";
			this.m_MenuItemInsertKeyBoardImageInContextMenuStripOnChordRichTextBox.Visible = false;
			this.m_MenuItemInsertKeyBoardImageInContextMenuStripOnChordRichTextBox.Click += new System.EventHandler( this.MenuItemInsertKeyBoardImageInContextMenuStripOnChordRichTextBox_Click );
			// 
			// m_MenuItemInsertKeyBoardImagesOfAllChordsInContextMenuStripOnChordRichTextBox
			// 
			this.m_MenuItemInsertKeyBoardImagesOfAllChordsInContextMenuStripOnChordRichTextBox.Name = "m_MenuItemInsertKeyBoardImagesOfAllChordsInContextMenuStripOnChordRichTextBox";
			this.m_MenuItemInsertKeyBoardImagesOfAllChordsInContextMenuStripOnChordRichTextBox.ShortcutKeyDisplayString = "Ctrl+Shift+W";
			this.m_MenuItemInsertKeyBoardImagesOfAllChordsInContextMenuStripOnChordRichTextBox.Size = new System.Drawing.Size( 365, 22 );
			this.m_MenuItemInsertKeyBoardImagesOfAllChordsInContextMenuStripOnChordRichTextBox.Text = "すべてのコードの鍵盤イメージを挿入(&L)";
			this.m_MenuItemInsertKeyBoardImagesOfAllChordsInContextMenuStripOnChordRichTextBox.Visible = false;
			this.m_MenuItemInsertKeyBoardImagesOfAllChordsInContextMenuStripOnChordRichTextBox.Click += new System.EventHandler( this.MenuItemInsertKeyBoardImagesOfAllChordsInContextMenuStripOnChordRichTextBox_Click );
			// 
			// m_MenuItemDeleteKeyBoardImagesInSelectedTextInContextMenuStripOnChordRichTextBox
			// 
			this.m_MenuItemDeleteKeyBoardImagesInSelectedTextInContextMenuStripOnChordRichTextBox.Image = ( (System.Drawing.Image)( resources.GetObject( "m_MenuItemDeleteKeyBoardImagesInSelectedTextInContextMenuStripOnChordRichTextBox.Image" ) ) );
			this.m_MenuItemDeleteKeyBoardImagesInSelectedTextInContextMenuStripOnChordRichTextBox.ImageTransparentColor = System.Drawing.Color.Teal;
			this.m_MenuItemDeleteKeyBoardImagesInSelectedTextInContextMenuStripOnChordRichTextBox.Name = "m_MenuItemDeleteKeyBoardImagesInSelectedTextInContextMenuStripOnChordRichTextBox";
			this.m_MenuItemDeleteKeyBoardImagesInSelectedTextInContextMenuStripOnChordRichTextBox.ShortcutKeyDisplayString = "Ctrl+D";
			this.m_MenuItemDeleteKeyBoardImagesInSelectedTextInContextMenuStripOnChordRichTextBox.Size = new System.Drawing.Size( 365, 22 );
			this.m_MenuItemDeleteKeyBoardImagesInSelectedTextInContextMenuStripOnChordRichTextBox.Text = "鍵盤イメージを削除(&E)";
			this.m_MenuItemDeleteKeyBoardImagesInSelectedTextInContextMenuStripOnChordRichTextBox.Visible = false;
			this.m_MenuItemDeleteKeyBoardImagesInSelectedTextInContextMenuStripOnChordRichTextBox.Click += new System.EventHandler( this.MenuItemDeleteKeyBoardImagesInSelectedTextInContextMenuStripOnChordRichTextBox_Click );
			// 
			// m_MenuItemDeleteAllKeyBoardImagesInContextMenuStripOnChordRichTextBox
			// 
			this.m_MenuItemDeleteAllKeyBoardImagesInContextMenuStripOnChordRichTextBox.ImageTransparentColor = System.Drawing.Color.Teal;
			this.m_MenuItemDeleteAllKeyBoardImagesInContextMenuStripOnChordRichTextBox.Name = "m_MenuItemDeleteAllKeyBoardImagesInContextMenuStripOnChordRichTextBox";
			this.m_MenuItemDeleteAllKeyBoardImagesInContextMenuStripOnChordRichTextBox.ShortcutKeyDisplayString = "Ctrl+Shift+D";
			this.m_MenuItemDeleteAllKeyBoardImagesInContextMenuStripOnChordRichTextBox.Size = new System.Drawing.Size( 365, 22 );
			this.m_MenuItemDeleteAllKeyBoardImagesInContextMenuStripOnChordRichTextBox.Text = "すべての鍵盤イメージを削除(&D)";
			this.m_MenuItemDeleteAllKeyBoardImagesInContextMenuStripOnChordRichTextBox.Visible = false;
			this.m_MenuItemDeleteAllKeyBoardImagesInContextMenuStripOnChordRichTextBox.Click += new System.EventHandler( this.MenuItemDeleteAllKeyBoardImagesInContextMenuStripOnChordRichTextBox_Click );
			// 
			// m_Separator8InContextMenuStripOnChordRichTextBox
			// 
			this.m_Separator8InContextMenuStripOnChordRichTextBox.Name = "m_Separator8InContextMenuStripOnChordRichTextBox";
			this.m_Separator8InContextMenuStripOnChordRichTextBox.Size = new System.Drawing.Size( 362, 6 );
			this.m_Separator8InContextMenuStripOnChordRichTextBox.Visible = false;
			// 
			// m_Sharp3MenuItemInContextMenuStripOnChordRichTextBox
			// 
			this.m_Sharp3MenuItemInContextMenuStripOnChordRichTextBox.Image = ( (System.Drawing.Image)( resources.GetObject( "m_Sharp3MenuItemInContextMenuStripOnChordRichTextBox.Image" ) ) );
			this.m_Sharp3MenuItemInContextMenuStripOnChordRichTextBox.ImageTransparentColor = System.Drawing.Color.Teal;
			this.m_Sharp3MenuItemInContextMenuStripOnChordRichTextBox.Name = "m_Sharp3MenuItemInContextMenuStripOnChordRichTextBox";
			this.m_Sharp3MenuItemInContextMenuStripOnChordRichTextBox.Size = new System.Drawing.Size( 365, 22 );
			this.m_Sharp3MenuItemInContextMenuStripOnChordRichTextBox.Tag = "3";
			this.m_Sharp3MenuItemInContextMenuStripOnChordRichTextBox.Text = "半音(×3)上げる";
			this.m_Sharp3MenuItemInContextMenuStripOnChordRichTextBox.Visible = false;
			this.m_Sharp3MenuItemInContextMenuStripOnChordRichTextBox.Click += new System.EventHandler( this.TransposeMenuItemInContextMenuStripOnChordRichTextBox_Click );
			// 
			// m_Sharp2MenuItemInContextMenuStripOnChordRichTextBox
			// 
			this.m_Sharp2MenuItemInContextMenuStripOnChordRichTextBox.Image = ( (System.Drawing.Image)( resources.GetObject( "m_Sharp2MenuItemInContextMenuStripOnChordRichTextBox.Image" ) ) );
			this.m_Sharp2MenuItemInContextMenuStripOnChordRichTextBox.ImageTransparentColor = System.Drawing.Color.Teal;
			this.m_Sharp2MenuItemInContextMenuStripOnChordRichTextBox.Name = "m_Sharp2MenuItemInContextMenuStripOnChordRichTextBox";
			this.m_Sharp2MenuItemInContextMenuStripOnChordRichTextBox.Size = new System.Drawing.Size( 365, 22 );
			this.m_Sharp2MenuItemInContextMenuStripOnChordRichTextBox.Tag = "2";
			this.m_Sharp2MenuItemInContextMenuStripOnChordRichTextBox.Text = "半音(×2)上げる";
			this.m_Sharp2MenuItemInContextMenuStripOnChordRichTextBox.Visible = false;
			this.m_Sharp2MenuItemInContextMenuStripOnChordRichTextBox.Click += new System.EventHandler( this.TransposeMenuItemInContextMenuStripOnChordRichTextBox_Click );
			// 
			// m_Sharp1MenuItemInContextMenuStripOnChordRichTextBox
			// 
			this.m_Sharp1MenuItemInContextMenuStripOnChordRichTextBox.Image = ( (System.Drawing.Image)( resources.GetObject( "m_Sharp1MenuItemInContextMenuStripOnChordRichTextBox.Image" ) ) );
			this.m_Sharp1MenuItemInContextMenuStripOnChordRichTextBox.ImageTransparentColor = System.Drawing.Color.Teal;
			this.m_Sharp1MenuItemInContextMenuStripOnChordRichTextBox.Name = "m_Sharp1MenuItemInContextMenuStripOnChordRichTextBox";
			this.m_Sharp1MenuItemInContextMenuStripOnChordRichTextBox.Size = new System.Drawing.Size( 365, 22 );
			this.m_Sharp1MenuItemInContextMenuStripOnChordRichTextBox.Tag = "1";
			this.m_Sharp1MenuItemInContextMenuStripOnChordRichTextBox.Text = "半音上げる(&S)";
			this.m_Sharp1MenuItemInContextMenuStripOnChordRichTextBox.Visible = false;
			this.m_Sharp1MenuItemInContextMenuStripOnChordRichTextBox.Click += new System.EventHandler( this.TransposeMenuItemInContextMenuStripOnChordRichTextBox_Click );
			// 
			// m_Flat1MenuItemInContextMenuStripOnChordRichTextBox
			// 
			this.m_Flat1MenuItemInContextMenuStripOnChordRichTextBox.Image = ( (System.Drawing.Image)( resources.GetObject( "m_Flat1MenuItemInContextMenuStripOnChordRichTextBox.Image" ) ) );
			this.m_Flat1MenuItemInContextMenuStripOnChordRichTextBox.ImageTransparentColor = System.Drawing.Color.Teal;
			this.m_Flat1MenuItemInContextMenuStripOnChordRichTextBox.Name = "m_Flat1MenuItemInContextMenuStripOnChordRichTextBox";
			this.m_Flat1MenuItemInContextMenuStripOnChordRichTextBox.Size = new System.Drawing.Size( 365, 22 );
			this.m_Flat1MenuItemInContextMenuStripOnChordRichTextBox.Tag = "-1";
			this.m_Flat1MenuItemInContextMenuStripOnChordRichTextBox.Text = "半音下げる(&F)";
			this.m_Flat1MenuItemInContextMenuStripOnChordRichTextBox.Visible = false;
			this.m_Flat1MenuItemInContextMenuStripOnChordRichTextBox.Click += new System.EventHandler( this.TransposeMenuItemInContextMenuStripOnChordRichTextBox_Click );
			// 
			// m_Flat2MenuItemInContextMenuStripOnChordRichTextBox
			// 
			this.m_Flat2MenuItemInContextMenuStripOnChordRichTextBox.Image = ( (System.Drawing.Image)( resources.GetObject( "m_Flat2MenuItemInContextMenuStripOnChordRichTextBox.Image" ) ) );
			this.m_Flat2MenuItemInContextMenuStripOnChordRichTextBox.ImageTransparentColor = System.Drawing.Color.Teal;
			this.m_Flat2MenuItemInContextMenuStripOnChordRichTextBox.Name = "m_Flat2MenuItemInContextMenuStripOnChordRichTextBox";
			this.m_Flat2MenuItemInContextMenuStripOnChordRichTextBox.Size = new System.Drawing.Size( 365, 22 );
			this.m_Flat2MenuItemInContextMenuStripOnChordRichTextBox.Tag = "-2";
			this.m_Flat2MenuItemInContextMenuStripOnChordRichTextBox.Text = "半音(×2)下げる";
			this.m_Flat2MenuItemInContextMenuStripOnChordRichTextBox.Visible = false;
			this.m_Flat2MenuItemInContextMenuStripOnChordRichTextBox.Click += new System.EventHandler( this.TransposeMenuItemInContextMenuStripOnChordRichTextBox_Click );
			// 
			// m_Flat3MenuItemInContextMenuStripOnChordRichTextBox
			// 
			this.m_Flat3MenuItemInContextMenuStripOnChordRichTextBox.Image = ( (System.Drawing.Image)( resources.GetObject( "m_Flat3MenuItemInContextMenuStripOnChordRichTextBox.Image" ) ) );
			this.m_Flat3MenuItemInContextMenuStripOnChordRichTextBox.ImageTransparentColor = System.Drawing.Color.Teal;
			this.m_Flat3MenuItemInContextMenuStripOnChordRichTextBox.Name = "m_Flat3MenuItemInContextMenuStripOnChordRichTextBox";
			this.m_Flat3MenuItemInContextMenuStripOnChordRichTextBox.Size = new System.Drawing.Size( 365, 22 );
			this.m_Flat3MenuItemInContextMenuStripOnChordRichTextBox.Tag = "-3";
			this.m_Flat3MenuItemInContextMenuStripOnChordRichTextBox.Text = "半音(×3)下げる";
			this.m_Flat3MenuItemInContextMenuStripOnChordRichTextBox.Visible = false;
			this.m_Flat3MenuItemInContextMenuStripOnChordRichTextBox.Click += new System.EventHandler( this.TransposeMenuItemInContextMenuStripOnChordRichTextBox_Click );
			// 
			// m_Separator9InContextMenuStripOnChordRichTextBox
			// 
			this.m_Separator9InContextMenuStripOnChordRichTextBox.Name = "m_Separator9InContextMenuStripOnChordRichTextBox";
			this.m_Separator9InContextMenuStripOnChordRichTextBox.Size = new System.Drawing.Size( 362, 6 );
			// 
			// m_MenuItemInsertKeyWordFullNameInContextMenuStripOnChordRichTextBox
			// 
			this.m_MenuItemInsertKeyWordFullNameInContextMenuStripOnChordRichTextBox.Name = "m_MenuItemInsertKeyWordFullNameInContextMenuStripOnChordRichTextBox";
			this.m_MenuItemInsertKeyWordFullNameInContextMenuStripOnChordRichTextBox.Size = new System.Drawing.Size( 365, 22 );
			this.m_MenuItemInsertKeyWordFullNameInContextMenuStripOnChordRichTextBox.Tag = "FULL_NAME";
			this.m_MenuItemInsertKeyWordFullNameInContextMenuStripOnChordRichTextBox.Text = "購入者名 ( FULL_NAME ) を挿入";
			this.m_MenuItemInsertKeyWordFullNameInContextMenuStripOnChordRichTextBox.Click += new System.EventHandler( this.MenuItemInsertKeyWordInContextMenuStripOnChordRichTextBox_Click );
			// 
			// m_MenuItemInsertKeyWordFamilyNameInContextMenuStripOnChordRichTextBox
			// 
			this.m_MenuItemInsertKeyWordFamilyNameInContextMenuStripOnChordRichTextBox.Name = "m_MenuItemInsertKeyWordFamilyNameInContextMenuStripOnChordRichTextBox";
			this.m_MenuItemInsertKeyWordFamilyNameInContextMenuStripOnChordRichTextBox.Size = new System.Drawing.Size( 365, 22 );
			this.m_MenuItemInsertKeyWordFamilyNameInContextMenuStripOnChordRichTextBox.Tag = "FAMILY_NAME";
			this.m_MenuItemInsertKeyWordFamilyNameInContextMenuStripOnChordRichTextBox.Text = "購入者名 ( 性 ) ( FAMILY_NAME ) を挿入";
			this.m_MenuItemInsertKeyWordFamilyNameInContextMenuStripOnChordRichTextBox.Click += new System.EventHandler( this.MenuItemInsertKeyWordInContextMenuStripOnChordRichTextBox_Click );
			// 
			// m_MenuItemInsertKeyWordFirstNameInContextMenuStripOnChordRichTextBox
			// 
			this.m_MenuItemInsertKeyWordFirstNameInContextMenuStripOnChordRichTextBox.Name = "m_MenuItemInsertKeyWordFirstNameInContextMenuStripOnChordRichTextBox";
			this.m_MenuItemInsertKeyWordFirstNameInContextMenuStripOnChordRichTextBox.Size = new System.Drawing.Size( 365, 22 );
			this.m_MenuItemInsertKeyWordFirstNameInContextMenuStripOnChordRichTextBox.Tag = "FIRST_NAME";
			this.m_MenuItemInsertKeyWordFirstNameInContextMenuStripOnChordRichTextBox.Text = "購入者名 ( 名 ) ( FIRST_NAME ) を挿入";
			this.m_MenuItemInsertKeyWordFirstNameInContextMenuStripOnChordRichTextBox.Click += new System.EventHandler( this.MenuItemInsertKeyWordInContextMenuStripOnChordRichTextBox_Click );
			// 
			// m_MenuItemInsertKeyWordProductNameInContextMenuStripOnChordRichTextBox
			// 
			this.m_MenuItemInsertKeyWordProductNameInContextMenuStripOnChordRichTextBox.Name = "m_MenuItemInsertKeyWordProductNameInContextMenuStripOnChordRichTextBox";
			this.m_MenuItemInsertKeyWordProductNameInContextMenuStripOnChordRichTextBox.Size = new System.Drawing.Size( 365, 22 );
			this.m_MenuItemInsertKeyWordProductNameInContextMenuStripOnChordRichTextBox.Tag = "PRODUCT_NAME";
			this.m_MenuItemInsertKeyWordProductNameInContextMenuStripOnChordRichTextBox.Text = "商品名 ( PRODUCT_NAME )";
			this.m_MenuItemInsertKeyWordProductNameInContextMenuStripOnChordRichTextBox.Click += new System.EventHandler( this.MenuItemInsertKeyWordInContextMenuStripOnChordRichTextBox_Click );
			// 
			// m_MenuItemInsertKeyWordBuyerMailAddressInContextMenuStripOnChordRichTextBox
			// 
			this.m_MenuItemInsertKeyWordBuyerMailAddressInContextMenuStripOnChordRichTextBox.Name = "m_MenuItemInsertKeyWordBuyerMailAddressInContextMenuStripOnChordRichTextBox";
			this.m_MenuItemInsertKeyWordBuyerMailAddressInContextMenuStripOnChordRichTextBox.Size = new System.Drawing.Size( 365, 22 );
			this.m_MenuItemInsertKeyWordBuyerMailAddressInContextMenuStripOnChordRichTextBox.Tag = "BUYER_MAIL_ADDRESS";
			this.m_MenuItemInsertKeyWordBuyerMailAddressInContextMenuStripOnChordRichTextBox.Text = "購入者のメールアドレス ( BUYER_MAIL_ADDRESS ) を挿入";
			this.m_MenuItemInsertKeyWordBuyerMailAddressInContextMenuStripOnChordRichTextBox.Click += new System.EventHandler( this.MenuItemInsertKeyWordInContextMenuStripOnChordRichTextBox_Click );
			// 
			// m_MenuItemInsertKeyWordSellerMailAddressInContextMenuStripOnChordRichTextBox
			// 
			this.m_MenuItemInsertKeyWordSellerMailAddressInContextMenuStripOnChordRichTextBox.Name = "m_MenuItemInsertKeyWordSellerMailAddressInContextMenuStripOnChordRichTextBox";
			this.m_MenuItemInsertKeyWordSellerMailAddressInContextMenuStripOnChordRichTextBox.Size = new System.Drawing.Size( 365, 22 );
			this.m_MenuItemInsertKeyWordSellerMailAddressInContextMenuStripOnChordRichTextBox.Tag = "SELLER_MAIL_ADDRESS";
			this.m_MenuItemInsertKeyWordSellerMailAddressInContextMenuStripOnChordRichTextBox.Text = "販売者のメールアドレス ( SELLER_MAIL_ADDRESS ) を挿入";
			this.m_MenuItemInsertKeyWordSellerMailAddressInContextMenuStripOnChordRichTextBox.Click += new System.EventHandler( this.MenuItemInsertKeyWordInContextMenuStripOnChordRichTextBox_Click );
			// 
			// m_Separator10InContextMenuStripOnChordRichTextBox
			// 
			this.m_Separator10InContextMenuStripOnChordRichTextBox.Name = "m_Separator10InContextMenuStripOnChordRichTextBox";
			this.m_Separator10InContextMenuStripOnChordRichTextBox.Size = new System.Drawing.Size( 362, 6 );
			// 
			// m_MenuItemCreateSmfInContextMenuStripOnChordRichTextBox
			// 
			this.m_MenuItemCreateSmfInContextMenuStripOnChordRichTextBox.Image = ( (System.Drawing.Image)( resources.GetObject( "m_MenuItemCreateSmfInContextMenuStripOnChordRichTextBox.Image" ) ) );
			this.m_MenuItemCreateSmfInContextMenuStripOnChordRichTextBox.ImageTransparentColor = System.Drawing.Color.Teal;
			this.m_MenuItemCreateSmfInContextMenuStripOnChordRichTextBox.Name = "m_MenuItemCreateSmfInContextMenuStripOnChordRichTextBox";
			this.m_MenuItemCreateSmfInContextMenuStripOnChordRichTextBox.Size = new System.Drawing.Size( 365, 22 );
			this.m_MenuItemCreateSmfInContextMenuStripOnChordRichTextBox.Text = "MIDI ファイルを作成(&M)";
			this.m_MenuItemCreateSmfInContextMenuStripOnChordRichTextBox.Visible = false;
			this.m_MenuItemCreateSmfInContextMenuStripOnChordRichTextBox.Click += new System.EventHandler( this.MenuItemCreateSmfInContextMenuStripOnChordRichTextBox_Click );
			// 
			// m_MenuItemCreateScriptInContextMenuStripOnChordRichTextBox
			// 
			this.m_MenuItemCreateScriptInContextMenuStripOnChordRichTextBox.Image = ( (System.Drawing.Image)( resources.GetObject( "m_MenuItemCreateScriptInContextMenuStripOnChordRichTextBox.Image" ) ) );
			this.m_MenuItemCreateScriptInContextMenuStripOnChordRichTextBox.ImageTransparentColor = System.Drawing.Color.Teal;
			this.m_MenuItemCreateScriptInContextMenuStripOnChordRichTextBox.Name = "m_MenuItemCreateScriptInContextMenuStripOnChordRichTextBox";
			this.m_MenuItemCreateScriptInContextMenuStripOnChordRichTextBox.Size = new System.Drawing.Size( 365, 22 );
			this.m_MenuItemCreateScriptInContextMenuStripOnChordRichTextBox.Text = "スクリプトの作成(&S)";
			this.m_MenuItemCreateScriptInContextMenuStripOnChordRichTextBox.Click += new System.EventHandler( this.MenuItemCreateScriptInContextMenuStripOnChordRichTextBox_Click );
			// 
			// m_ClientPanel
			// 
			this.m_ClientPanel.Controls.Add( this.m_ChordRichTextBox );
			this.m_ClientPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_ClientPanel.Location = new System.Drawing.Point( 0, 0 );
			this.m_ClientPanel.Name = "m_ClientPanel";
			this.m_ClientPanel.Size = new System.Drawing.Size( 408, 305 );
			this.m_ClientPanel.TabIndex = 16;
			// 
			// m_ChordRichTextBox
			// 
			this.m_ChordRichTextBox.AcceptsTab = true;
			this.m_ChordRichTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_ChordRichTextBox.CenterLineColor = System.Drawing.Color.LightGray;
			this.m_ChordRichTextBox.ContextMenuStrip = this.m_ContextMenuStripOnChordRichTextBox;
			this.m_ChordRichTextBox.DashStyleOfCenterLine = System.Drawing.Drawing2D.DashStyle.Dot;
			this.m_ChordRichTextBox.DashStyleOfLeftMargin = System.Drawing.Drawing2D.DashStyle.Dot;
			this.m_ChordRichTextBox.DashStyleOfPaperWidth = System.Drawing.Drawing2D.DashStyle.Solid;
			this.m_ChordRichTextBox.DashStyleOfRightMargin = System.Drawing.Drawing2D.DashStyle.Dot;
			this.m_ChordRichTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_ChordRichTextBox.Font = new System.Drawing.Font( "メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 128 ) ) );
			this.m_ChordRichTextBox.HideSelection = false;
			this.m_ChordRichTextBox.LeftMargin = -1;
			this.m_ChordRichTextBox.LineColorOfLeftMargin = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 0 ) ) ) ), ( (int)( ( (byte)( 128 ) ) ) ), ( (int)( ( (byte)( 255 ) ) ) ) );
			this.m_ChordRichTextBox.LineColorOfPaperWidth = System.Drawing.Color.DarkRed;
			this.m_ChordRichTextBox.LineColorOfRightMargin = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 0 ) ) ) ), ( (int)( ( (byte)( 128 ) ) ) ), ( (int)( ( (byte)( 255 ) ) ) ) );
			this.m_ChordRichTextBox.Location = new System.Drawing.Point( 0, 0 );
			this.m_ChordRichTextBox.MidiPlayEx = null;
			this.m_ChordRichTextBox.Name = "m_ChordRichTextBox";
			this.m_ChordRichTextBox.PaperWidth = -1;
			this.m_ChordRichTextBox.RightMargin = -1;
			this.m_ChordRichTextBox.Size = new System.Drawing.Size( 408, 305 );
			this.m_ChordRichTextBox.TabIndex = 16;
			this.m_ChordRichTextBox.Text = "";
			this.m_ChordRichTextBox.VisibleCenterLine = false;
			this.m_ChordRichTextBox.VisibleLineOfLeftMargin = false;
			this.m_ChordRichTextBox.VisibleLineOfPaperWidth = false;
			this.m_ChordRichTextBox.VisibleLineOfRightMargin = false;
			this.m_ChordRichTextBox.WordWrap = false;
			this.m_ChordRichTextBox.Zoom = 100;
			this.m_ChordRichTextBox.SelectionChanged += new System.EventHandler( this.ChordRichTextBox_SelectionChanged );
			this.m_ChordRichTextBox.ModifiedChanged += new System.EventHandler( this.ChordRichTextBox_ModifiedChanged );
			this.m_ChordRichTextBox.TextChanged += new System.EventHandler( this.ChordRichTextBox_TextChanged );
			this.m_ChordRichTextBox.Enter += new System.EventHandler( this.ChordRichTextBox_Enter );
			// 
			// ChildForm
			// 
			this.AllowDrop = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 12F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size( 408, 305 );
			this.Controls.Add( this.m_ClientPanel );
			this.Icon = ( (System.Drawing.Icon)( resources.GetObject( "$this.Icon" ) ) );
			this.Name = "ChildForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.WindowsDefaultBounds;
			this.Text = "ChildForm";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler( this.ChildForm_FormClosing );
			this.TextChanged += new System.EventHandler( this.ChildForm_TextChanged );
			this.DragDrop += new System.Windows.Forms.DragEventHandler( this.ChordRichTextBox_DragDrop );
			this.DragEnter += new System.Windows.Forms.DragEventHandler( this.ChordRichTextBox_DragEnter );
			this.Resize += new System.EventHandler( this.ChildForm_Resize );
			this.m_ContextMenuStripOnChordRichTextBox.ResumeLayout( false );
			this.m_ClientPanel.ResumeLayout( false );
			this.ResumeLayout( false );

		}
		#endregion
	} // class ChildForm
} // namespace ChildFormClassLibrary
