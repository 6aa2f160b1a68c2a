/*
 * Builds a dialog that collects settings for a PHP script (test or live PayPal host, sender name
 * and address, subject, and notify mode and address) and writes that script to a file.
 * CreateButton_Click validates the input, and CreateScript then assembles the PHP text from
 * embedded text resources, filling in the placeholders through string replacements. The caller
 * must open the dialog through the ShowDialog overload, because generation reads the target child
 * form and the save dialog that it stores. LoadConfig and SaveConfig keep the choices and the
 * combo box histories in an XML file. A form-level flag and each combo box's Changed flag together
 * decide whether SaveConfig writes anything.
 */
using System;
using System.IO;
using System.Drawing;
using System.Text;
using System.Reflection;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using FormExClassLibrary;
using UserExceptionClassLibrary;
using ComboBoxExClassLibrary;
using ChildFormClassLibrary;
using FormErrorMsgOfFreeVersionClassLibrary;
using SaveScriptFileDialogClassLibrary;
using StandardClassLibrary;

namespace FormCreateScriptClassLibrary
{
	/// <summary>
	/// Modal dialog whose Create button checks the input, asks for a file and writes the generated
	/// PHP script; its public read-only properties expose the current field values.
	/// </summary>
	public class FormCreateScript : FormEx
	{
		//////////////////////////////////////////////////////////////////////////
		// フィールド
		//
		private ChildForm m_TargetChildForm;
		/// <summary>
		/// Set only by the ShowDialog overload; CreateButton_Click uses it to pick the file, and
		/// generation reads its FileName, Encoding and EncodingMbStringName.
		/// </summary>
		private SaveScriptFileDialog m_SaveScriptFileDialog;

		/// <summary>
		/// Raised by the radio button handlers; SaveConfig writes only when this or one of the
		/// combo boxes' Changed flags is set.
		/// </summary>
		private bool m_fChanged;

		/// <summary>
		/// Chooses between the free and product send-mail resources and, when true, shows
		/// FormErrorMsgOfFreeVersion before the script is saved.
		/// </summary>
		private bool m_fFreeVersion;

		private System.ComponentModel.IContainer components;
		//
		// フィールド
		//////////////////////////////////////////////////////////////////////////

		//////////////////////////////////////////////////////////////////////////
		// コントロール
		//
		private Button m_CancelButton;
		/// <summary>
		/// The designer gives this button DialogResult.OK, which CreateButton_Click overrides
		/// whenever creation does not finish.
		/// </summary>
		private Button m_CreateButton;

		private GroupBox m_GroupBoxScriptMode;
		private RadioButton m_RadioButtonSandboxMode;
		private RadioButton m_RadioButtonReleaseMode;

		private GroupBox m_GroupBoxMailInfo;
		private Label m_LabelSenderName;
		private Label m_LabelSenderMailAddress;
		private Label m_SubjectLabel;
		private ComboBoxEx m_ComboBoxSenderName;
		private ComboBoxEx m_ComboBoxSenderMailAddress;
		private ComboBoxEx m_SubjectComboBox;

		private GroupBox m_GroupBoxMailNotify;
		private ComboBoxEx m_ComboBoxNotifySetting;
		private Label m_LabelNotifySetting;
		private ComboBoxEx m_ComboBoxNotifyMailAddress;
		private Label m_LabelNotifyMailAddress;
		//
		// コントロール
		//////////////////////////////////////////////////////////////////////////

		//////////////////////////////////////////////////////////////////////////
		// デフォルトコンストラクタ
		//
		public FormCreateScript()
		{
			// Must run first because every later step touches the controls; it also sets every
			// combo box's Changed to true, so a fresh form counts as changed until LoadConfig
			// succeeds.
			InitializeComponent();

			m_TargetChildForm = null;
			m_SaveScriptFileDialog = null;

			m_fChanged = false;

			m_fFreeVersion = true;

			// Fills the notify combo box with its three fixed entries and selects "none" (index
			// 2).
			InitializeComboBoxNotifySetting();
		}
		//
		// デフォルトコンストラクタ	
		//////////////////////////////////////////////////////////////////////////

		//////////////////////////////////////////////////////////////////////////
		// インスタンスメソッド
		//
		public int LoadConfig( string strConfigFileName )
		{
			// Returns 1 on success and -1 on any exception, such as a missing file, malformed XML,
			// an unparsable value or an out-of-range index.
			int iRet = 1;
			XmlTextReader reader = null;

			try{
				// Clearing these three histories first means the loaded entries replace the
				// existing ones instead of adding to them; MaxItems and the selections keep their
				// current values unless the file sets them.
				m_ComboBoxSenderName.Items.Clear();
				m_ComboBoxSenderMailAddress.Items.Clear();
				m_SubjectComboBox.Items.Clear();

				reader = new XmlTextReader( strConfigFileName );
				// With no resolver, the reader does not fetch external DTDs or entities that the
				// file refers to.
				reader.XmlResolver = null;

				// Elements are matched by local name at any depth, so SaveConfig's grouping
				// elements (ScriptModeInfo, SenderNames and the like) fall through to default;
				// items and their SelectedIndexOf element must appear in that order, because an
				// index must point at an item that has already been added.
				while( reader.Read() ){
					if( reader.NodeType != XmlNodeType.Element ){
						continue;
					}

					switch( reader.LocalName ){
						case "SandboxMode":
							// Reads the first attribute whatever its name, which is the only one
							// SaveConfig writes ("Value"); an element with no attributes makes
							// this throw, and the method returns -1.
							reader.MoveToAttribute(0);
							m_RadioButtonSandboxMode.Checked = bool.Parse( reader.Value );
							break;

						case "ReleaseMode":
							reader.MoveToAttribute(0);
							m_RadioButtonReleaseMode.Checked = bool.Parse( reader.Value );
							break;

						case "MaxStringsOfSenderName":
							reader.MoveToAttribute(0);
							// SaveConfig writes each MaxStringsOf element before its list, so the
							// limit is in place before AddString fills the box.
							m_ComboBoxSenderName.MaxItems = int.Parse( reader.Value );
							break;

						case "MaxStringsOfSenderMailAddress":
							reader.MoveToAttribute(0);
							m_ComboBoxSenderMailAddress.MaxItems = int.Parse( reader.Value );
							break;

						case "MaxStringsOfSubject":
							reader.MoveToAttribute(0);
							m_SubjectComboBox.MaxItems = int.Parse( reader.Value );
							break;

						case "SenderName":
							reader.MoveToAttribute(0);
							m_ComboBoxSenderName.AddString( reader.Value );
							break;

						case "SelectedIndexOfSenderName":
							reader.MoveToAttribute(0);
							// A saved value of -1 (typed text, no list selection) clears the
							// selection; an index past the loaded items throws and ends the load
							// with -1.
							m_ComboBoxSenderName.SelectedIndex = int.Parse( reader.Value );
							break;

						case "SenderMailAddress":
							reader.MoveToAttribute(0);
							m_ComboBoxSenderMailAddress.AddString( reader.Value );
							break;

						case "SelectedIndexOfSenderMailAddress":
							reader.MoveToAttribute(0);
							m_ComboBoxSenderMailAddress.SelectedIndex = int.Parse( reader.Value );
							break;

						case "Subject":
							reader.MoveToAttribute(0);
							m_SubjectComboBox.AddString( reader.Value );
							break;

						case "SelectedIndexOfSubject":
							reader.MoveToAttribute(0);
							m_SubjectComboBox.SelectedIndex = int.Parse( reader.Value );
							break;

						case "SelectedIndexOfNotifySetting":
							reader.MoveToAttribute(0);
							m_ComboBoxNotifySetting.SelectedIndex = int.Parse( reader.Value );
							break;

						case "MaxStringsOfNotifyMailAddress":
							reader.MoveToAttribute(0);
							m_ComboBoxNotifyMailAddress.MaxItems = int.Parse( reader.Value );
							break;

						case "NotifyMailAddress":
							reader.MoveToAttribute(0);
							m_ComboBoxNotifyMailAddress.AddString( reader.Value );
							break;

						case "SelectedIndexOfNotifyMailAddress":
							reader.MoveToAttribute(0);
							m_ComboBoxNotifyMailAddress.SelectedIndex = int.Parse( reader.Value );
							break;

						default:
							break;
					}
				}

				// Reached only after the whole file has been read; on failure the flags keep their
				// earlier values, so SaveConfig will still write the file later.
				m_fChanged = false;

				m_ComboBoxSenderName.Changed = false;
				m_ComboBoxSenderMailAddress.Changed = false;
				m_SubjectComboBox.Changed = false;

				m_ComboBoxNotifySetting.Changed = false;
				m_ComboBoxNotifyMailAddress.Changed = false;
			}
			catch( Exception ){
				// Values applied before the failing element stay in the controls.
				iRet = -1;
			}
			finally{
				// The finally block closes the file whether or not the read succeeded.
				if( reader != null ){
					reader.Close();
					reader = null;
				}
			}

			return iRet;
		}

		public int SaveConfig( string strConfigFileName )
		{
			// Returns 1 when the file is written, the code carried by UserException(0) when
			// nothing has changed, and -1 when any other exception occurs.
			int iRet = 1;
			XmlTextWriter writer = null;

			try{
				// Skips the write when neither the form flag nor any combo box flag has changed
				// since the last load or save.
				if( m_fChanged == false &&
					m_ComboBoxSenderName.Changed == false &&
					m_ComboBoxSenderMailAddress.Changed == false &&
					m_SubjectComboBox.Changed == false &&
					m_ComboBoxNotifySetting.Changed == false &&
					m_ComboBoxNotifyMailAddress.Changed == false ){
					throw new UserException( 0 );
				}

				// Creates or overwrites the file as UTF-16 (Encoding.Unicode).
				writer = new XmlTextWriter( strConfigFileName, Encoding.Unicode );
				writer.Formatting = Formatting.Indented;
				writer.Indentation = 4;
				// Passing true marks the XML declaration as standalone="yes".
				writer.WriteStartDocument( true );

				writer.WriteStartElement( "FormCreateScriptInfo" );

					// +++++++++++++++++++++++++++++++++++++++++++++++++++++++++
					writer.WriteStartElement( "ScriptModeInfo" );
					
						writer.WriteStartElement( "SandboxMode" );
						writer.WriteAttributeString( "Value", m_RadioButtonSandboxMode.Checked.ToString() );
						writer.WriteEndElement();

						writer.WriteStartElement( "ReleaseMode" );
						writer.WriteAttributeString( "Value", m_RadioButtonReleaseMode.Checked.ToString() );
						writer.WriteEndElement();

					writer.WriteEndElement();//ScriptModeInfo
					// -----------------------------------------------------------------

					// +++++++++++++++++++++++++++++++++++++++++++++++++++++++++
					writer.WriteStartElement( "MailInfo" );

						writer.WriteStartElement( "MaxStringsOfSenderName" );
						writer.WriteAttributeString( "Value", m_ComboBoxSenderName.MaxItems.ToString() );
						writer.WriteEndElement();

						writer.WriteStartElement( "SenderNames" );
						// Items are written from the last index to the first, so the file lists
						// them in the reverse of the combo box order, and LoadConfig passes them
						// to AddString in that reversed order.
						for( int i = m_ComboBoxSenderName.Items.Count-1; 0 <= i; i-- ){
							writer.WriteStartElement( "SenderName" );
							writer.WriteAttributeString( "Value", m_ComboBoxSenderName.Items[i].ToString() );
							writer.WriteEndElement();
						}
						writer.WriteEndElement();

						writer.WriteStartElement( "SelectedIndexOfSenderName" );
						// SelectedIndex is -1 when the text was typed rather than picked from the
						// list, and that value is saved as is.
						writer.WriteAttributeString( "Value", m_ComboBoxSenderName.SelectedIndex.ToString() );
						writer.WriteEndElement();

						writer.WriteStartElement( "MaxStringsOfSenderMailAddress" );
						writer.WriteAttributeString( "Value", m_ComboBoxSenderMailAddress.MaxItems.ToString() );
						writer.WriteEndElement();

						writer.WriteStartElement( "SenderMailAddresses" );
						for( int i = m_ComboBoxSenderMailAddress.Items.Count-1; 0 <= i; i-- ){
							writer.WriteStartElement( "SenderMailAddress" );
							writer.WriteAttributeString( "Value", m_ComboBoxSenderMailAddress.Items[i].ToString() );
							writer.WriteEndElement();
						}
						writer.WriteEndElement();

						writer.WriteStartElement( "SelectedIndexOfSenderMailAddress" );
						writer.WriteAttributeString( "Value", m_ComboBoxSenderMailAddress.SelectedIndex.ToString() );
						writer.WriteEndElement();

						writer.WriteStartElement( "MaxStringsOfSubject" );
						writer.WriteAttributeString( "Value", m_SubjectComboBox.MaxItems.ToString() );
						writer.WriteEndElement();

						writer.WriteStartElement( "Subjects" );
						for( int i = m_SubjectComboBox.Items.Count-1; 0 <= i; i-- ){
							writer.WriteStartElement( "Subject" );
							writer.WriteAttributeString( "Value", m_SubjectComboBox.Items[i].ToString() );
							writer.WriteEndElement();
						}
						writer.WriteEndElement();

						writer.WriteStartElement( "SelectedIndexOfSubject" );
						writer.WriteAttributeString( "Value", m_SubjectComboBox.SelectedIndex.ToString() );
						writer.WriteEndElement();

					writer.WriteEndElement();//MailInfo
					// -----------------------------------------------------------------

					// +++++++++++++++++++++++++++++++++++++++++++++++++++++++++
					writer.WriteStartElement( "MailNotify" );

						writer.WriteStartElement( "SelectedIndexOfNotifySetting" );
						writer.WriteAttributeString( "Value", m_ComboBoxNotifySetting.SelectedIndex.ToString() );
						writer.WriteEndElement();

						writer.WriteStartElement( "MaxStringsOfNotifyMailAddress" );
						writer.WriteAttributeString( "Value", m_ComboBoxNotifyMailAddress.MaxItems.ToString() );
						writer.WriteEndElement();

						writer.WriteStartElement( "NotifyMailAddresses" );
						for( int i=m_ComboBoxNotifyMailAddress.Items.Count-1; 0 <= i; i-- ){
							writer.WriteStartElement( "NotifyMailAddress" );
							writer.WriteAttributeString( "Value", m_ComboBoxNotifyMailAddress.Items[i].ToString() );
							writer.WriteEndElement();
						}
						writer.WriteEndElement();

						writer.WriteStartElement( "SelectedIndexOfNotifyMailAddress" );
						writer.WriteAttributeString( "Value", m_ComboBoxNotifyMailAddress.SelectedIndex.ToString() );
						writer.WriteEndElement();

					writer.WriteEndElement();//MailNotify
					// -----------------------------------------------------------------

				writer.WriteEndElement();//FormCreateScriptInfo

				writer.WriteEndDocument();

				// The flags are cleared only after the document has been fully written.
				m_fChanged = false;

				m_ComboBoxSenderName.Changed = false;
				m_ComboBoxSenderMailAddress.Changed = false;
				m_SubjectComboBox.Changed = false;

				m_ComboBoxNotifySetting.Changed = false;
				m_ComboBoxNotifyMailAddress.Changed = false;
			}
			catch( UserException e ){
				iRet = e.Code;
			}
			catch( Exception ){
				iRet = -1;
			}
			finally{
				if( writer != null ){
					// The writer is closed in every path, including after an exception partway
					// through the document.
					writer.Close();
					writer = null;
				}
			}

			return iRet;
		}
		//
		// インスタンスメソッド	
		//////////////////////////////////////////////////////////////////////////

		public bool FreeVersion
		{
			set{ m_fFreeVersion = value; }
			get{ return m_fFreeVersion; }
		}

		//////////////////////////////////////////////////////////////////////////
		// メソッド
		//
		private void InitializeComboBoxNotifySetting()
		{
			// Each entry pairs a display label with the PHP statement that replaces the
			// SendNotifyMail(); placeholder in the main script; this one always sends the
			// notification.
			m_ComboBoxNotifySetting.Items.Add( new NotifySettingAlwaysItem(
				"決済時に通知する",
				"SendNotifyMail(date('Y,m,d,l,H,i,s'),$last_name,$first_name,$item_name,$payment_status,$txn_id,$receiver_email,$notify_email,$payer_email,$sendMailResult);" ) );

			// Wraps the same call in if( !$sendMailResult ), so PHP sends the notification only
			// when $sendMailResult is false.
			m_ComboBoxNotifySetting.Items.Add( new NotifySettingOnErrorItem(
				"決済時にエラーが発生した場合のみ通知する",
				"if( !$sendMailResult ){ SendNotifyMail(date('Y,m,d,l,H,i,s'),$last_name,$first_name,$item_name,$payment_status,$txn_id,$receiver_email,$notify_email,$payer_email,$sendMailResult); }" ) );

			// The leading // turns the call into a PHP comment, so the script never sends a
			// notification.
			m_ComboBoxNotifySetting.Items.Add( new NotifySettingNoneItem(
				"通知しない",
				"//SendNotifyMail(date('Y,m,d,l,H,i,s'),$last_name,$first_name,$item_name,$payment_status,$txn_id,$receiver_email,$notify_email,$payer_email,$sendMailResult);" ) );

			// Index 2 is the third entry added above, "通知しない", which means no notification.
			m_ComboBoxNotifySetting.SelectedIndex = 2;
		}
		//
		// メソッド
		//////////////////////////////////////////////////////////////////////////

		//////////////////////////////////////////////////////////////////////////
		// ダイアログ関連メソッド/プロパティ
		//
		public DialogResult ShowDialog( IWin32Window owner, ChildForm targetChildForm, SaveScriptFileDialog saveScriptFileDialog )
		{
			// Goes through the property rather than the field so the caption is refreshed before
			// the form is shown.
			TargetChildForm		= targetChildForm;
			m_SaveScriptFileDialog	= saveScriptFileDialog;
			
			return( base.ShowDialog(owner) );
		}

		public void UpdateCaption()
		{
			// Example: a target whose Caption is "a.txt" gives "スクリプトの作成 - a.txt"; with no target,
			// the plain title.
			this.Text = "スクリプトの作成" + ( m_TargetChildForm != null ? " - " + m_TargetChildForm.Caption : string.Empty );
		}

		public ChildForm TargetChildForm
		{
			set{
				m_TargetChildForm = value;
				UpdateCaption();
			}
			get{ return( m_TargetChildForm ); }
		}

		private void RadioButtonReleaseMode_CheckedChanged(object sender, System.EventArgs e)
		{
			// Switching modes fires both radio handlers, one unchecking and one checking, and
			// either one alone marks the form as changed.
			m_fChanged = true;
		}

		private void RadioButtonSandboxMode_CheckedChanged(object sender, System.EventArgs e)
		{
			m_fChanged = true;
		}

		private void ComboBox_KeyDown(object sender, KeyEventArgs e)
		{
			// Ctrl+A selects all the text in the combo box's edit field.
			if( e.Control == true && e.KeyCode == Keys.A ){
				((ComboBox)sender).SelectAll();
			}
		}

		public bool IsSandboxMode
		{
			get{ return( m_RadioButtonSandboxMode.Checked ); }
		}

		public string SenderName
		{
			get{ return( m_ComboBoxSenderName.Text ); }
		}
	
		public string SenderMailAddress
		{
			get{ return( m_ComboBoxSenderMailAddress.Text ); }
		}

		public string Subject
		{
			get{ return( m_SubjectComboBox.Text ); }
		}

		public NotifySettings NotifySettings
		{
			// The cast works because InitializeComboBoxNotifySetting adds only NotifySettingItem
			// subclasses, and each one carries its own NotifySettings value.
			get{ return( ((NotifySettingItem)m_ComboBoxNotifySetting.SelectedItem).NotifySettings ); }
		}

		public string NotifyMailAddress
		{
			get{ return( m_ComboBoxNotifyMailAddress.Text ); }
		}
		//
		// ダイアログ関連メソッド/プロパティ
		//////////////////////////////////////////////////////////////////////////

		//////////////////////////////////////////////////////////////////////////
		// イベントハンドラ
		//
		private void CreateButton_Click(object sender, EventArgs eventArgs)
		{
			// The checks run in order (empty name -1, empty sender address -2, empty subject -3,
			// bad sender address -4, bad notify address -5), and the first one that fails throws
			// and is reported.
			try{
				if( m_ComboBoxSenderName.Text.Length == 0 ){
					throw new UserException( -1, "送信者名が入力されていません。" );
				}

				if( m_ComboBoxSenderMailAddress.Text.Length == 0 ){
					throw new UserException( -2, "送信元メールアドレスが入力されていません。" );
				}

				if( m_SubjectComboBox.Text.Length == 0 ){
					throw new UserException( -3, "件名が入力されていません。" );
				}

				if( Validation.IsMailAddress( m_ComboBoxSenderMailAddress.Text ) == false ){
					throw new UserException( -4, "送信元メールアドレスが不正です。" + Environment.NewLine +
													m_ComboBoxSenderMailAddress.Text );
				}

				// The notify address is checked only when a notification can be sent, so it may
				// stay empty when "none" is selected.
				if( this.NotifySettings != NotifySettings.None ){
					if( Validation.IsMailAddress( m_ComboBoxNotifyMailAddress.Text ) == false ){
						throw new UserException( -5, "通知先メールアドレスが不正です。" + Environment.NewLine +
														m_ComboBoxNotifyMailAddress.Text );
					}
				}

				// The free-version message is shown but does not stop the flow; creation continues
				// after it closes.
				if( m_fFreeVersion ){
					using( FormErrorMsgOfFreeVersion formErrorMsgOfFreeVersion = new FormErrorMsgOfFreeVersion() ){
						formErrorMsgOfFreeVersion.ShowDialog( this );
					}
				}

				// These calls run only after every check above has passed and before the save
				// dialog opens, so they take place even if the user then cancels the save.
				m_ComboBoxSenderName.AddString();
				m_ComboBoxSenderMailAddress.AddString();
				m_SubjectComboBox.AddString();
				m_ComboBoxNotifyMailAddress.AddString();

				// Cancelling the file dialog throws code 0, which keeps the form open without
				// showing a message.
				if( m_SaveScriptFileDialog.ShowDialog( this, m_TargetChildForm ) != DialogResult.OK ){
					throw new UserException( 0 );
				}

				// CreateScript shows its own error, so a failure keeps the dialog open with code 0.
				if( CreateScript() < 0 ){
					throw new UserException( 0 );
				}
			}
			catch( UserException e ){
				// Only negative codes show a message; code 0 means the user cancelled or
				// CreateScript has already shown its own error.
				if( e.Code < 0 ){
					ErrMsg( e.Message );
				}

				// The Create button's DialogResult is OK, which would close the form. Resetting it
				// to None keeps the dialog open after a validation error, a cancelled save or a
				// failed write.
				this.DialogResult = DialogResult.None;
			}
		}
		
		private void CancelButton_Click(object sender, EventArgs e)
		{
			// The button's DialogResult is Cancel, so the form would close even without this call.
			this.Close();
		}
		//
		// イベントハンドラ
		//////////////////////////////////////////////////////////////////////////

		//////////////////////////////////////////////////////////////////////////
		// メソッド
		//
		private int CreateScript()
		{
			// Returns 1 on success, -1 when a section cannot be assembled (that UserException's
			// message is shown) and -2 when writing fails (the exception text is appended to the
			// message).
			int iRet = 1;
			StreamWriter writer = null;

			try{
				StringBuilder strbScript = new StringBuilder();

				// The whole script is built in memory, so the output file is opened only after
				// every section has been assembled.
				strbScript.AppendLine( "<?php" );
				strbScript.AppendLine();

				// 決済時に実行される部分/メインスクリプト
				if( AppendMainScript( ref strbScript ) < 0 ){
					throw new UserException( -1, 
						"スクリプトを作成中にエラーが発生しました。" );
				}
				strbScript.AppendLine();

				// 送信者へのメールの送信
				if( AppendSendMailFunction( ref strbScript ) < 0 ){
					throw new UserException( -3, 
						"スクリプトを作成中にエラーが発生しました。" );
				}
				strbScript.AppendLine();

				// 通知先へのメールの送信
				if( this.NotifySettings != NotifySettings.None){
					if( AppendSendNotifyMailFunction( ref strbScript ) < 0 ){
						throw new UserException( -4, 
							"スクリプトを作成中にエラーが発生しました。" );
					}
					strbScript.AppendLine();
				}
				strbScript.AppendLine( "?>" );

				// append is false, so an existing file is overwritten, using the encoding chosen
				// in the save dialog.
				writer = new StreamWriter(
					m_SaveScriptFileDialog.FileName,
					false,
					m_SaveScriptFileDialog.Encoding);

				writer.Write( strbScript.ToString() );
			}
			catch( UserException e ){
				iRet = -1;

				ErrMsg( e.Message );
			}
			catch( Exception e ){
				iRet = -2;

				ErrMsg( "スクリプトを作成中にエラーが発生しました。" + Environment.NewLine +
							e.Message );
			}
			finally{
				if( writer != null ){
					writer.Close();
					writer.Dispose();
					writer = null;
				}
			}

			return iRet;
		}

		/// <summary>
		/// Returns 1 or -1; if the resource is missing, GetManifestResourceStream returns null and
		/// the StreamReader constructor throws, which yields -1.
		/// </summary>
		private int AppendMainScript( ref StringBuilder strScript )
		{
			int iRet = 1;
			Stream strm = null;
			StreamReader reader = null;

			try{
				strm = Assembly.GetExecutingAssembly().GetManifestResourceStream( "Project.MainScript.txt" );
				reader = new StreamReader( strm );

				string strMainScript = reader.ReadToEnd();

				strMainScript = ( IsSandboxMode ) ? strMainScript.Replace( "ipnpb.paypal.com", "ipnpb.sandbox.paypal.com" ) : strMainScript;

				NotifySettingItem notifySettingItem = (NotifySettingItem)m_ComboBoxNotifySetting.SelectedItem;

				// The item receives the current notify address before its NotifyStatement is read
				// on the next line.
				notifySettingItem.ReplaceNotifyMailAddress( m_ComboBoxNotifyMailAddress.Text );

				// Only the exact text SendNotifyMail(); is matched, so the template must contain
				// it in that form for the notify choice to take effect.
				strMainScript = strMainScript.Replace( "SendNotifyMail();", notifySettingItem.NotifyStatement );

				strScript.AppendLine( strMainScript );
			}
			catch( UserException ){
				iRet = -1;
			}
			catch( Exception ){
				iRet = -1;
			}
			finally{
				if( reader != null ){
					reader.Close();
					reader.Dispose();
					reader = null;
				}

				if( strm != null ){
					strm.Close();
					strm.Dispose();
					strm = null;
				}
			}

			return iRet;
		}
		/// <summary>
		/// Appends its embedded resource unchanged, following the same read-and-close pattern as
		/// the other Append methods, and returns 1 or -1.
		/// </summary>
		private int AppendValidateMailFunctions( ref StringBuilder strScript )
		{
			int iRet = 1;
			Stream strm = null;
			StreamReader reader = null;

			try{
				strm = Assembly.GetExecutingAssembly().GetManifestResourceStream( "Project.ValidateMailFunctions.txt" );
				reader = new StreamReader( strm );

				strScript.AppendLine( reader.ReadToEnd() );
			}
			catch( UserException ){
				iRet = -1;
			}
			catch( Exception ){
				iRet = -1;
			}
			finally{
				if( reader != null ){
					reader.Close();
					reader.Dispose();
					reader = null;
				}

				if( strm != null ){
					strm.Close();
					strm.Dispose();
					strm = null;
				}
			}

			return iRet;
		}

		/// <summary>
		/// PHP の文字列リテラル（chQuote で囲むもの）に入れる文字列の \ と chQuote を、
		/// 二重引用符の場合は変数の展開を始める $ も、エスケープします。
		/// </summary>
		private static string EscapePhpString( string strText, char chQuote )
		{
			// Backslashes are escaped first so the backslashes added in front of quotes are not
			// doubled. Example with '"': a"b\ becomes a\"b\\.
			string strEscaped = strText.Replace( "\\", "\\\\" ).Replace( chQuote.ToString(), "\\" + chQuote );

			// Inside double quotes PHP expands $ as a variable, so "Price $5" becomes "Price \$5";
			// single-quoted strings leave $ alone.
			return ( chQuote == '"' ) ? strEscaped.Replace( "$", "\\$" ) : strEscaped;
		}

		private int AppendSendMailFunction( ref StringBuilder strScript )
		{
			int iRet = 1;
			Stream strm = null;
			StreamReader reader = null;

			try{
				// The free or product template is chosen by m_fFreeVersion.
				strm = Assembly.GetExecutingAssembly().GetManifestResourceStream(
					(m_fFreeVersion)?"Project.SendMailFunctionForFreeVersion.txt":"Project.SendMailFunctionForProductVersion.txt" );
				reader = new StreamReader( strm );

				StringBuilder stringBuilder = new StringBuilder( reader.ReadToEnd() );

				// Each Replace matches an exact placeholder in the template and does nothing if
				// that text is absent, so the template and these strings must be kept in step.
				stringBuilder.Replace( "mb_internal_encoding(\"\");",
									string.Format( "mb_internal_encoding(\"{0}\");",
									m_SaveScriptFileDialog.EncodingMbStringName ) );
				// The subject goes inside a double-quoted PHP string, so it is escaped for '"'.
				stringBuilder.Replace( "$subject  = \"\";",
									string.Format( "$subject  = \"{0}\";",
									EscapePhpString( Subject, '"' ) ) );
				// Only the file name of the target child form, without its folder, is written into
				// the single-quoted argument.
				stringBuilder.Replace( "$mailText = file_get_contents('');",
									string.Format( "$mailText = file_get_contents('{0}');",
									EscapePhpString( Path.GetFileName( m_TargetChildForm.FileName ), '\'' ) ) );
				// Example: name Shop and address a@b give $mailFrom = "From: " .
				// mb_encode_mimeheader("Shop") . " <a@b>";
				stringBuilder.Replace( "$mailFrom = \"From: \" . ",
									"$mailFrom = \"From: \" . " +
									string.Format( "mb_encode_mimeheader(\"{0}\") . ",
									EscapePhpString( SenderName, '"' ) ) + 
									string.Format( "\" <{0}>\";",
									EscapePhpString( SenderMailAddress, '"' ) ) );
				// The placeholder has an empty second argument (",,"), which is filled with the
				// single-quoted, escaped sender address.
				stringBuilder.Replace( "$mailText = str_ireplace('SELLER_MAIL_ADDRESS',,$mailText);",
									string.Format( "$mailText = str_ireplace('SELLER_MAIL_ADDRESS','{0}',$mailText);",
									EscapePhpString( SenderMailAddress, '\'' ) ) );

				strScript.AppendLine( stringBuilder.ToString() );
			}
			catch( UserException ){
				iRet = -1;
			}
			catch( Exception ){
				iRet = -1;
			}
			finally{
				if( reader != null ){
					reader.Close();
					reader.Dispose();
					reader = null;
				}

				if( strm != null ){
					strm.Close();
					strm.Dispose();
					strm = null;
				}
			}

			return iRet;
		}

		/// <summary>
		/// Appends the notify-mail template with only its mb_internal_encoding placeholder filled
		/// in; returns 1 or -1.
		/// </summary>
		private int AppendSendNotifyMailFunction( ref StringBuilder strScript )
		{
			int iRet = 1;
			Stream strm = null;
			StreamReader reader = null;

			try{
				strm = Assembly.GetExecutingAssembly().GetManifestResourceStream( "Project.SendNotifyMailFunction.txt" );
				reader = new StreamReader( strm );

				StringBuilder stringBuilder = new StringBuilder( reader.ReadToEnd() );

				stringBuilder.Replace( "mb_internal_encoding(\"\");",
									string.Format( "mb_internal_encoding(\"{0}\");",
									m_SaveScriptFileDialog.EncodingMbStringName ) );

				strScript.AppendLine( stringBuilder.ToString() );
			}
			catch( UserException ){
				iRet = -1;
			}
			catch( Exception ){
				iRet = -1;
			}
			finally{
				if( reader != null ){
					reader.Close();
					reader.Dispose();
					reader = null;
				}

				if( strm != null ){
					strm.Close();
					strm.Dispose();
					strm = null;
				}
			}

			return iRet;
		}
		//
		// メソッド
		//////////////////////////////////////////////////////////////////////////

		protected override void Dispose( bool disposing )
		{
			// Disposes the designer's component container only when called from Dispose(), not
			// from the finalizer.
			if( disposing && (components != null) ){
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCreateScript));
            this.m_CancelButton = new System.Windows.Forms.Button();
            this.m_CreateButton = new System.Windows.Forms.Button();
            this.m_GroupBoxScriptMode = new System.Windows.Forms.GroupBox();
            this.m_RadioButtonSandboxMode = new System.Windows.Forms.RadioButton();
            this.m_RadioButtonReleaseMode = new System.Windows.Forms.RadioButton();
            this.m_GroupBoxMailInfo = new System.Windows.Forms.GroupBox();
            this.m_ComboBoxSenderName = new ComboBoxExClassLibrary.ComboBoxEx();
            this.m_LabelSenderName = new System.Windows.Forms.Label();
            this.m_ComboBoxSenderMailAddress = new ComboBoxExClassLibrary.ComboBoxEx();
            this.m_LabelSenderMailAddress = new System.Windows.Forms.Label();
            this.m_SubjectComboBox = new ComboBoxExClassLibrary.ComboBoxEx();
            this.m_SubjectLabel = new System.Windows.Forms.Label();
            this.m_GroupBoxMailNotify = new System.Windows.Forms.GroupBox();
            this.m_ComboBoxNotifySetting = new ComboBoxExClassLibrary.ComboBoxEx();
            this.m_LabelNotifySetting = new System.Windows.Forms.Label();
            this.m_ComboBoxNotifyMailAddress = new ComboBoxExClassLibrary.ComboBoxEx();
            this.m_LabelNotifyMailAddress = new System.Windows.Forms.Label();
            this.m_GroupBoxScriptMode.SuspendLayout();
            this.m_GroupBoxMailInfo.SuspendLayout();
            this.m_GroupBoxMailNotify.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_CancelButton
            // 
            this.m_CancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_CancelButton.Location = new System.Drawing.Point(386, 324);
            this.m_CancelButton.Name = "m_CancelButton";
            this.m_CancelButton.Size = new System.Drawing.Size(112, 22);
            this.m_CancelButton.TabIndex = 4;
            this.m_CancelButton.Text = "キャンセル";
            this.m_CancelButton.UseVisualStyleBackColor = true;
            this.m_CancelButton.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // m_CreateButton
            // 
            this.m_CreateButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_CreateButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_CreateButton.Location = new System.Drawing.Point(270, 324);
            this.m_CreateButton.Name = "m_CreateButton";
            this.m_CreateButton.Size = new System.Drawing.Size(112, 22);
            this.m_CreateButton.TabIndex = 3;
            this.m_CreateButton.Text = "作成";
            this.m_CreateButton.UseVisualStyleBackColor = true;
            this.m_CreateButton.Click += new System.EventHandler(this.CreateButton_Click);
            // 
            // m_GroupBoxScriptMode
            // 
            this.m_GroupBoxScriptMode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_GroupBoxScriptMode.Controls.Add(this.m_RadioButtonSandboxMode);
            this.m_GroupBoxScriptMode.Controls.Add(this.m_RadioButtonReleaseMode);
            this.m_GroupBoxScriptMode.Location = new System.Drawing.Point(12, 10);
            this.m_GroupBoxScriptMode.Name = "m_GroupBoxScriptMode";
            this.m_GroupBoxScriptMode.Size = new System.Drawing.Size(486, 78);
            this.m_GroupBoxScriptMode.TabIndex = 0;
            this.m_GroupBoxScriptMode.TabStop = false;
            this.m_GroupBoxScriptMode.Text = "スクリプトの選択";
            // 
            // m_RadioButtonSandboxMode
            // 
            this.m_RadioButtonSandboxMode.AutoSize = true;
            this.m_RadioButtonSandboxMode.Checked = true;
            this.m_RadioButtonSandboxMode.Location = new System.Drawing.Point(28, 24);
            this.m_RadioButtonSandboxMode.Name = "m_RadioButtonSandboxMode";
            this.m_RadioButtonSandboxMode.Size = new System.Drawing.Size(128, 16);
            this.m_RadioButtonSandboxMode.TabIndex = 1;
            this.m_RadioButtonSandboxMode.TabStop = true;
            this.m_RadioButtonSandboxMode.Text = "テスト ( Sandbox ) 用";
            this.m_RadioButtonSandboxMode.UseVisualStyleBackColor = true;
            this.m_RadioButtonSandboxMode.CheckedChanged += new System.EventHandler(this.RadioButtonSandboxMode_CheckedChanged);
            // 
            // m_RadioButtonReleaseMode
            // 
            this.m_RadioButtonReleaseMode.AutoSize = true;
            this.m_RadioButtonReleaseMode.Location = new System.Drawing.Point(28, 46);
            this.m_RadioButtonReleaseMode.Name = "m_RadioButtonReleaseMode";
            this.m_RadioButtonReleaseMode.Size = new System.Drawing.Size(68, 16);
            this.m_RadioButtonReleaseMode.TabIndex = 0;
            this.m_RadioButtonReleaseMode.Text = "リリース用";
            this.m_RadioButtonReleaseMode.UseVisualStyleBackColor = true;
            this.m_RadioButtonReleaseMode.CheckedChanged += new System.EventHandler(this.RadioButtonReleaseMode_CheckedChanged);
            // 
            // m_GroupBoxMailInfo
            // 
            this.m_GroupBoxMailInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_GroupBoxMailInfo.Controls.Add(this.m_ComboBoxSenderName);
            this.m_GroupBoxMailInfo.Controls.Add(this.m_LabelSenderName);
            this.m_GroupBoxMailInfo.Controls.Add(this.m_ComboBoxSenderMailAddress);
            this.m_GroupBoxMailInfo.Controls.Add(this.m_LabelSenderMailAddress);
            this.m_GroupBoxMailInfo.Controls.Add(this.m_SubjectComboBox);
            this.m_GroupBoxMailInfo.Controls.Add(this.m_SubjectLabel);
            this.m_GroupBoxMailInfo.Location = new System.Drawing.Point(12, 98);
            this.m_GroupBoxMailInfo.Name = "m_GroupBoxMailInfo";
            this.m_GroupBoxMailInfo.Size = new System.Drawing.Size(486, 116);
            this.m_GroupBoxMailInfo.TabIndex = 1;
            this.m_GroupBoxMailInfo.TabStop = false;
            this.m_GroupBoxMailInfo.Text = "メール情報";
            // 
            // m_ComboBoxSenderName
            // 
            this.m_ComboBoxSenderName.Changed = true;
            this.m_ComboBoxSenderName.FormattingEnabled = true;
            this.m_ComboBoxSenderName.Location = new System.Drawing.Point(145, 19);
            this.m_ComboBoxSenderName.MaxItems = 16;
            this.m_ComboBoxSenderName.Name = "m_ComboBoxSenderName";
            this.m_ComboBoxSenderName.Size = new System.Drawing.Size(305, 20);
            this.m_ComboBoxSenderName.TabIndex = 1;
            this.m_ComboBoxSenderName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ComboBox_KeyDown);
            // 
            // m_LabelSenderName
            // 
            this.m_LabelSenderName.AutoSize = true;
            this.m_LabelSenderName.Location = new System.Drawing.Point(28, 24);
            this.m_LabelSenderName.Name = "m_LabelSenderName";
            this.m_LabelSenderName.Size = new System.Drawing.Size(59, 12);
            this.m_LabelSenderName.TabIndex = 0;
            this.m_LabelSenderName.Text = "送信者名：";
            // 
            // m_ComboBoxSenderMailAddress
            // 
            this.m_ComboBoxSenderMailAddress.Changed = true;
            this.m_ComboBoxSenderMailAddress.FormattingEnabled = true;
            this.m_ComboBoxSenderMailAddress.Location = new System.Drawing.Point(145, 46);
            this.m_ComboBoxSenderMailAddress.MaxItems = 16;
            this.m_ComboBoxSenderMailAddress.Name = "m_ComboBoxSenderMailAddress";
            this.m_ComboBoxSenderMailAddress.Size = new System.Drawing.Size(305, 20);
            this.m_ComboBoxSenderMailAddress.TabIndex = 3;
            this.m_ComboBoxSenderMailAddress.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ComboBox_KeyDown);
            // 
            // m_LabelSenderMailAddress
            // 
            this.m_LabelSenderMailAddress.AutoSize = true;
            this.m_LabelSenderMailAddress.Location = new System.Drawing.Point(28, 51);
            this.m_LabelSenderMailAddress.Name = "m_LabelSenderMailAddress";
            this.m_LabelSenderMailAddress.Size = new System.Drawing.Size(111, 12);
            this.m_LabelSenderMailAddress.TabIndex = 2;
            this.m_LabelSenderMailAddress.Text = "送信元メールアドレス：";
            // 
            // m_SubjectComboBox
            // 
            this.m_SubjectComboBox.Changed = true;
            this.m_SubjectComboBox.FormattingEnabled = true;
            this.m_SubjectComboBox.Location = new System.Drawing.Point(145, 72);
            this.m_SubjectComboBox.MaxItems = 16;
            this.m_SubjectComboBox.Name = "m_SubjectComboBox";
            this.m_SubjectComboBox.Size = new System.Drawing.Size(305, 20);
            this.m_SubjectComboBox.TabIndex = 5;
            this.m_SubjectComboBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ComboBox_KeyDown);
            // 
            // m_SubjectLabel
            // 
            this.m_SubjectLabel.AutoSize = true;
            this.m_SubjectLabel.Location = new System.Drawing.Point(28, 77);
            this.m_SubjectLabel.Name = "m_SubjectLabel";
            this.m_SubjectLabel.Size = new System.Drawing.Size(35, 12);
            this.m_SubjectLabel.TabIndex = 4;
            this.m_SubjectLabel.Text = "件名：";
            // 
            // m_GroupBoxMailNotify
            // 
            this.m_GroupBoxMailNotify.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_GroupBoxMailNotify.Controls.Add(this.m_ComboBoxNotifySetting);
            this.m_GroupBoxMailNotify.Controls.Add(this.m_LabelNotifySetting);
            this.m_GroupBoxMailNotify.Controls.Add(this.m_ComboBoxNotifyMailAddress);
            this.m_GroupBoxMailNotify.Controls.Add(this.m_LabelNotifyMailAddress);
            this.m_GroupBoxMailNotify.Location = new System.Drawing.Point(12, 224);
            this.m_GroupBoxMailNotify.Name = "m_GroupBoxMailNotify";
            this.m_GroupBoxMailNotify.Size = new System.Drawing.Size(486, 90);
            this.m_GroupBoxMailNotify.TabIndex = 2;
            this.m_GroupBoxMailNotify.TabStop = false;
            this.m_GroupBoxMailNotify.Text = "メールの通知";
            // 
            // m_ComboBoxNotifySetting
            // 
            this.m_ComboBoxNotifySetting.Changed = true;
            this.m_ComboBoxNotifySetting.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_ComboBoxNotifySetting.FormattingEnabled = true;
            this.m_ComboBoxNotifySetting.Location = new System.Drawing.Point(145, 19);
            this.m_ComboBoxNotifySetting.MaxItems = 16;
            this.m_ComboBoxNotifySetting.Name = "m_ComboBoxNotifySetting";
            this.m_ComboBoxNotifySetting.Size = new System.Drawing.Size(305, 20);
            this.m_ComboBoxNotifySetting.TabIndex = 1;
            // 
            // m_LabelNotifySetting
            // 
            this.m_LabelNotifySetting.AutoSize = true;
            this.m_LabelNotifySetting.Location = new System.Drawing.Point(28, 24);
            this.m_LabelNotifySetting.Name = "m_LabelNotifySetting";
            this.m_LabelNotifySetting.Size = new System.Drawing.Size(69, 12);
            this.m_LabelNotifySetting.TabIndex = 0;
            this.m_LabelNotifySetting.Text = "通知の設定：";
            // 
            // m_ComboBoxNotifyMailAddress
            // 
            this.m_ComboBoxNotifyMailAddress.Changed = true;
            this.m_ComboBoxNotifyMailAddress.FormattingEnabled = true;
            this.m_ComboBoxNotifyMailAddress.Location = new System.Drawing.Point(145, 46);
            this.m_ComboBoxNotifyMailAddress.MaxItems = 16;
            this.m_ComboBoxNotifyMailAddress.Name = "m_ComboBoxNotifyMailAddress";
            this.m_ComboBoxNotifyMailAddress.Size = new System.Drawing.Size(305, 20);
            this.m_ComboBoxNotifyMailAddress.TabIndex = 3;
            this.m_ComboBoxNotifyMailAddress.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ComboBox_KeyDown);
            // 
            // m_LabelNotifyMailAddress
            // 
            this.m_LabelNotifyMailAddress.AutoSize = true;
            this.m_LabelNotifyMailAddress.Location = new System.Drawing.Point(28, 51);
            this.m_LabelNotifyMailAddress.Name = "m_LabelNotifyMailAddress";
            this.m_LabelNotifyMailAddress.Size = new System.Drawing.Size(111, 12);
            this.m_LabelNotifyMailAddress.TabIndex = 2;
            this.m_LabelNotifyMailAddress.Text = "通知先メールアドレス：";
            // 
            // FormCreateScript
            // 
            this.AcceptButton = this.m_CreateButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_CancelButton;
            this.ClientSize = new System.Drawing.Size(510, 358);
            this.Controls.Add(this.m_GroupBoxMailNotify);
            this.Controls.Add(this.m_GroupBoxMailInfo);
            this.Controls.Add(this.m_GroupBoxScriptMode);
            this.Controls.Add(this.m_CancelButton);
            this.Controls.Add(this.m_CreateButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormCreateScript";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "スクリプトの作成 - \"ファイル名\"";
            this.m_GroupBoxScriptMode.ResumeLayout(false);
            this.m_GroupBoxScriptMode.PerformLayout();
            this.m_GroupBoxMailInfo.ResumeLayout(false);
            this.m_GroupBoxMailInfo.PerformLayout();
            this.m_GroupBoxMailNotify.ResumeLayout(false);
            this.m_GroupBoxMailNotify.PerformLayout();
            this.ResumeLayout(false);
        }
		#endregion
	}
}
