/*
 * Sets up and tears down the main MDI window. The constructor sets default flags and then creates
 * each dialog, tool form and MIDI helper in a fixed order, because later steps read objects built
 * by earlier ones. MainForm_Load restores settings, refreshes the menus and toolbars, closes the
 * splash form, opens the command-line files and shows the startup prompts. MainForm_FormClosing
 * first asks about unsaved SMF data and child documents, and only if both checks pass does it save
 * each helper's configuration file. Dispose then releases the helpers. m_MidiPlayEx is handed by
 * ref to several forms, so it is shared among them.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Linq;
using System.Deployment.Application;
using System.Management;

namespace MainFormClassLibrary
{
    /// <summary>
    /// メインフォーム のクラス
    /// </summary>
    public partial class MainForm : FormExClassLibrary.FormEx
    {
        /// <summary>
        /// コンストラクター
        /// </summary>
        public MainForm()
        {
            InitializeComponent();

            // These defaults are set before LoadFormConfig runs, so any value that call assigns to
            // these fields is not overwritten later in the constructor.
            m_fFreeVersion = true; // フリーバージョン
            m_SplashForm = null;
            m_nFileNumber = 1; // 作成するファイルに付ける連番
            m_StartConfig = new ConfigClassLibrary.Config();

            m_fShowFormErrorMsgOfUpdate = true; // 表示する
            m_fUserRegistration = false; // まだユーザ登録してない

            LoadFormConfig( FormConfigFileName );

            // The caption depends on m_fFreeVersion, so this call must come after that flag is
            // set.
            UpdateCaption(); // タイトルを書き換える

            InitializeMdiChild(); // 複数のフォーム の MDI の初期化

            InitializeWebBrowser();

            InitializeFileHistory();

            InitializeMenuItemAccidentalMarkInMainMenuStrip();

            InitializeMainMenuStrip();

            InitializeStandardToolStrip();

            InitializeFormatToolStrip();

            InitializePrintObject();

            InitializeStatusStrip();

            // This must follow InitializeFileHistory, InitializeStandardToolStrip and
            // InitializeFormatToolStrip, because InitializeOptionForm reads the file history, the
            // accidental-mark combo box and the font-size combo items.
            InitializeOptionForm();

            // This must follow InitializeOptionForm, because the MIDI device id comes from the
            // loaded options. It must also precede every initializer below that passes
            // m_MidiPlayEx by ref.
            InitializeMidiPlayEx();

            InitializeChordPlay();

            InitializeOpenTextFileDialog();

            InitializeSaveTextFileDialog();

            InitializeSaveSmfDialog();

            InitializeSaveScriptFileDialog();

            InitializeFormCreateFileWizard();

            InitializeFindForm();

            InitializeReplaceForm();

            InitializeFormScoreInput();

            InitializeFormKeyBoardInput();

            InitializeFormCreateScript();

            // m_SaveSmfDialog is created earlier by InitializeSaveSmfDialog, so it is already set
            // when it is passed by ref here.
            InitializeMidiPlayerForm();

            InitializeOutputForm();

        } // コンストラクター

        /// <summary>
        /// コンストラクター
        /// </summary>
        /// <param name="strArgs">コマンドライン引数 ( 起動時に開くファイル名 )</param>
        public MainForm( string[] strArgs ) : this()
        {
            // The chained parameterless constructor has already finished here, so none of its
            // initializers see the arguments. They are used later, in MainForm_Load.
            m_strArgs = strArgs;
        } // コンストラクター

        #region プロパティ

        /// <summary>
        /// フリーバージョンを示す値を得る、または、設定する
        /// </summary>
        public bool FreeVersion
        {
            get
            {
                return m_fFreeVersion;
            } // get

            set
            {
                // The setter goes through UpdateFreeVersion rather than writing m_fFreeVersion
                // directly.
                UpdateFreeVersion( value );
            } // set
        } // プロパティ FreeVersion

        /// <summary>
        /// スプラッシュフォームを得る、または、設定する
        /// </summary>
        public SplashFormClassLibrary.SplashForm SplashForm
        {
            get
            {
                return m_SplashForm;
            } // get

            set
            {
                // The assignment and the owner registration happen in one expression, so
                // AddOwnedForm receives the new value. MainForm_Load later removes the ownership
                // and closes the form.
                AddOwnedForm( m_SplashForm = value );
            } // set
        } // プロパティ SplashForm

        #endregion プロパティ

        #region メソッド

        /// <summary>
        ///  「ファイルを開く」ダイアログの初期化
        /// </summary>
        private void InitializeOpenTextFileDialog()
        {
            m_OpenTextFileDialog = new OpenTextFileDialogClassLibrary.OpenTextFileDialog();
        } // メソッド InitializeOpenTextFileDialog

        /// <summary>
        /// 「テキストファイルとして保存」ダイアログの初期化
        /// </summary>
        private void InitializeSaveTextFileDialog()
        {
            m_SaveTextFileDialog = new SaveTextFileDialogClassLibrary.SaveTextFileDialog();
        } // メソッド InitializeSaveTextFileDialog

        /// <summary>
        /// 「SMFとして保存」ダイアログの初期化
        /// </summary>
        private void InitializeSaveSmfDialog()
        {
            m_SaveSmfDialog = new SaveSmfDialogClassLibrary.SaveSmfDialog();
        } // メソッド InitializeSaveSmfDialog

        /// <summary>
        /// 「スクリプトファイルに保存」ダイアログの初期化
        /// </summary>
        private void InitializeSaveScriptFileDialog()
        {
            m_SaveScriptFileDialog = new SaveScriptFileDialogClassLibrary.SaveScriptFileDialog();
        } // メソッド InitializeSaveScriptFileDialog

        /// <summary>
        /// 新規作成(ファイル作成ウィザード)フォーム の初期化
        /// </summary>
        private void InitializeFormCreateFileWizard()
        {
            m_FormCreateFileWizard = new FormCreateFileWizardClassLibrary.FormCreateFileWizard();
        } // メソッド InitializeFormCreateFileWizard

        /// <summary>
        /// 検索フォーム の初期化
        /// </summary>
        private void InitializeFindForm()
        {
            m_FindForm = new FindFormClassLibrary.FindForm();

            // The same file name is passed to SaveConfig in MainForm_FormClosing, so settings
            // round-trip between sessions.
            m_FindForm.LoadConfig( FindFormFileName );
        } // メソッド InitializeFindForm

        /// <summary>
        /// 検索フォーム の更新
        /// </summary>
        private void UpdateFindForm()
        {
            // ActiveMdiChild is null when no document window is open. In that case the find form
            // is given null as its target.
            m_FindForm.TargetChildForm = this.ActiveMdiChild;
        } // メソッド UpdateFindForm

        /// <summary>
        /// 置換フォーム の初期化
        /// </summary>
        private void InitializeReplaceForm()
        {
            m_ReplaceForm = new ReplaceFormClassLibrary.ReplaceForm();

            m_ReplaceForm.LoadConfig( ReplaceFormFileName );
        } // メソッド InitializeReplaceForm

        /// <summary>
        /// 置換フォーム の更新
        /// </summary>
        private void UpdateReplaceForm()
        {
            m_ReplaceForm.TargetChildForm = this.ActiveMdiChild;
        } // メソッド UpdateReplaceForm

        /// <summary>
        /// 楽譜入力フォーム の初期化
        /// </summary>
        private void InitializeFormScoreInput()
        {
            // m_MidiPlayEx already holds the instance created by InitializeMidiPlayEx, because of
            // the constructor order.
            m_FormScoreInput = new FormScoreInputClassLibrary.FormScoreInput( ref m_MidiPlayEx );

            m_FormScoreInput.LoadConfig( FormScoreInputFileName );
        } // メソッド InitializeFormScoreInput

        /// <summary>
        /// 楽譜入力フォーム の更新
        /// </summary>
        private void UpdateFormScoreInput()
        {
            m_FormScoreInput.TargetChildForm = this.ActiveMdiChild;
        } // メソッド UpdateFormScoreInput

        /// <summary>
        /// キーボード入力フォーム の初期化
        /// </summary>
        private void InitializeFormKeyBoardInput()
        {
            m_FormKeyBoardInput = new FormKeyBoardInputClassLibrary.FormKeyBoardInput( ref m_MidiPlayEx );

            m_FormKeyBoardInput.LoadConfig( FormKeyBoardInputFileName );
        } // メソッド InitializeFormKeyBoardInput

        /// <summary>
        /// スクリプト作成フォーム の初期化
        /// </summary>
        private void InitializeFormCreateScript()
        {
            m_FormCreateScript = new FormCreateScriptClassLibrary.FormCreateScript();

            m_FormCreateScript.LoadConfig( FormCreateScriptFileName );
        } // メソッド InitializeFormCreateScript

        /// <summary>
        /// MidiPlayerParentForm の初期化
        /// </summary>
        private void InitializeMidiPlayerForm()
        {
            m_MidiPlayerParentForm
                = new MidiPlayerParentFormClassLibrary.MidiPlayerParentForm( ref m_MidiPlayEx, ref m_SaveSmfDialog );
            // This copies the flag only once, at construction.
            m_MidiPlayerParentForm.FreeVersion = m_fFreeVersion;
        } // メソッド InitializeMidiPlayerForm

        /// <summary>
        /// キーボード入力フォーム の更新
        /// </summary>
        private void UpdateFormKeyBoardInput()
        {
            m_FormKeyBoardInput.TargetChildForm = this.ActiveMdiChild;
        } // メソッド UpdateFormKeyBoardInput

        /// <summary>
        ///  OutputForm の初期化
        /// </summary>
        private void InitializeOutputForm()
        {
            m_OutputForm = new OutputFormClassLibrary.OutputForm();

            // Files dropped onto a child window are opened the same way as files dropped onto the
            // main form.
            ChildFormDragDrop += new FormExClassLibrary.FormEx.ChildFormDragDropEventHandler( this.MainForm_ChildFormDragDrop );
        } // メソッド InitializeOutputForm

        /// <summary>
        /// OptionForm の初期化
        /// </summary>
        private void InitializeOptionForm()
        {
            m_OptionForm = new OptionFormClassLibrary.OptionForm();
            // The minimum and maximum font sizes are the values of the first and last items in the
            // format toolbar's font-size combo box. The combo box must already be filled, because
            // an empty list makes these index lookups throw.
            m_OptionForm.MinFontSize = ( m_FontSizeComboBoxInFormatToolStrip.Items[ 0 ] as
                ItemObjectClassLibrary.ItemObject ).Value;
            m_OptionForm.MaxFontSize = ( m_FontSizeComboBoxInFormatToolStrip.Items[ m_FontSizeComboBoxInFormatToolStrip.Items.Count - 1 ] as
                ItemObjectClassLibrary.ItemObject ).Value;
            // The option form shares the history object itself, not a separate list.
            m_OptionForm.FileHistory = m_FileHistory;

            m_OptionForm.LoadOption( OptionFileName );

            // Sharp selects index 0 and Flat selects index 1. Any other value leaves the combo box
            // selection unchanged.
            switch ( m_OptionForm.AccidentalMark )
            {
                case ChordClassLibrary.AccidentalMark.Sharp:
                    {
                        m_ComboBoxAccidentalMarkInStandardToolStrip.SelectedIndex = 0;
                        break;
                    } // ブロック終了

                case ChordClassLibrary.AccidentalMark.Flat:
                    {
                        m_ComboBoxAccidentalMarkInStandardToolStrip.SelectedIndex = 1;
                        break;
                    } // ブロック終了
            } // 選択

        } // メソッド InitializeOptionForm

        /// <summary>
        /// MidiPlayEx の初期化
        /// </summary>
        private void InitializeMidiPlayEx()
        {
            m_MidiPlayEx = new MidiPlayExClassLibrary.MidiPlayEx();

            // The device id is read from options already loaded by InitializeOptionForm.
            m_MidiPlayEx.DeviceId = m_OptionForm.MidiOutDeviceId;
        } // メソッド InitializeMidiPlayEx

        /// <summary>
        /// ChordPlay の初期化
        /// </summary>
        private void InitializeChordPlay()
        {
            // The chord player receives the shared MIDI object by ref. Its timing, velocity,
            // program and range all come from the loaded options.
            m_ChordPlay2 = new ChordPlay2ClassLibrary.ChordPlay2( ref m_MidiPlayEx );
            m_ChordPlay2.GmProgram = m_OptionForm.GmProgramAtSettingsOfMidiOut;
            m_ChordPlay2.MilliSeconds = m_OptionForm.PlayTime;
            m_ChordPlay2.MilliSecondsOfEachSoundInArpeggio = m_OptionForm.PlayTimeOfEachSoundInArpeggio;
            m_ChordPlay2.Velocity = m_OptionForm.Velocity;
            m_ChordPlay2.Range = m_OptionForm.Range;
        } // メソッド InitializeChordPlay

        /// <summary>
        /// タイトルを書き換える
        /// </summary>
        private void UpdateCaption()
        {
            // With the free version the caption is just the product name. Otherwise a space and
            // the ExVersion resource text are appended, for example "ProductName ExVersionText".
            this.Text = Application.ProductName +
               ( m_fFreeVersion ? String.Empty : " " + Project.Properties.Resources.ExVersion );
        } // メソッド UpdateCaption

        /// <summary>
        /// フォーム が読み込まれた時の処理
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="e">イベント情報を格納している EventArgs</param>
        private void MainForm_Load( object sender, EventArgs e )
        {
            // Settings are loaded before the menus, toolbars and status strip are refreshed, so
            // those updates reflect the restored state.
            LoadConfig();

            UpdateFileMenuItemInMainMenuStrip();
            UpdateStandardToolStrip();
            UpdateFormatToolStrip();
            UpdateRuledLineToolStrip();
            UpdateStatusStrip();

            // The splash form is closed only after the menus and toolbars are refreshed, and
            // before any files are opened.
            if ( null != m_SplashForm )
            {
                RemoveOwnedForm( m_SplashForm );
                m_SplashForm.Close(); m_SplashForm.Dispose(); m_SplashForm = null;
            } // if の終了

            // m_strArgs is set only by the constructor that takes arguments, and it is passed here
            // whether or not it was set.
            OpenFile( m_strArgs ); // コマンドライン引数によるファイルオープン

            // If no document was opened, for example because there were no arguments, a new
            // unnamed document is created so at least one child window exists.
            if ( 0 == this.MdiChildren.Length )
            {
                CreateNewFile(); // 新規に文書に対応する Child Form を作る・無名の新規ファイルを、半ば強制的に作る
            } // if の終了

            // The form is shown before the modal dialogs below so that they have a visible owner.
            this.Show();

            // The update notice appears only for copies not deployed through ClickOnce, and only
            // while the user has not chosen to suppress it.
            if ( !ApplicationDeployment.IsNetworkDeployed
                && m_fShowFormErrorMsgOfUpdate )
            { // ClickOnce 配置されていないなら
                using ( FormErrorMsgOfUpdateClassLibrary.FormErrorMsgOfUpdate formErrorMsgOfUpdate
                        = new FormErrorMsgOfUpdateClassLibrary.FormErrorMsgOfUpdate( true ) )
                { // using の開始

                    formErrorMsgOfUpdate.FreeVersion = m_fFreeVersion;
                    formErrorMsgOfUpdate.ShowDialog( this );

                    // Ticking "don't show again" clears the flag, so the notice is not shown again
                    // while the flag stays false.
                    m_fShowFormErrorMsgOfUpdate = !formErrorMsgOfUpdate.DontShowThisMsgAgain;
                } // using の終了
            } // if の終了

            // The flag starts false in the constructor, so the registration form is shown unless
            // something set it to true before this point.
            if ( !m_fUserRegistration )
            { // ユーザ登録をしていないなら
                ShowFormUserRegistration();
            } // if の終了
        } // メソッド MainForm_Load

        /// <summary>
        /// フォームにマウス ポインタへドラッグされた場合の処理
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="e">イベント情報を格納している DragEventArgs</param>
        private void MainForm_DragEnter( object sender, DragEventArgs e )
        {
            // Only file-list data is accepted. Any other data gets DragDropEffects.None, so
            // dropping it does nothing.
            if ( e.Data.GetDataPresent( DataFormats.FileDrop ) )
            {
                e.Effect = DragDropEffects.All;
            } // if の終了
            else
            {
                e.Effect = DragDropEffects.None;
            } // else の終了
        } // メソッド MainForm_DragEnter

        /// <summary>
        ///  フォームにドロップされた場合の処理
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="e">イベント情報を格納している DragEventArgs</param>
        private void MainForm_DragDrop( object sender, DragEventArgs e )
        {
            // With autoConvert false, FileDrop data is read as the array of dropped file paths and
            // passed straight to OpenFile.
            OpenFile( ( string[] ) e.Data.GetData( DataFormats.FileDrop, false ) ); // ファイルのオープン
        } // メソッド MainForm_DragDrop

        /// <summary>
        /// 子フォームにドロップされた場合の処理
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="e">イベント情報を格納している DragEventArgs</param>
        private void MainForm_ChildFormDragDrop( object sender, DragEventArgs e )
        {
            OpenFile( ( string[] ) e.Data.GetData( DataFormats.FileDrop, false ) ); // ファイルのオープン
        } // メソッド MainForm_ChildFormDragDrop

        /// <summary>
        /// フォーム が KeyDown イベントを受け取った時の処理
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="e">イベント情報を格納している KeyEventArgs</param>
        private void MainForm_KeyDown( object sender, KeyEventArgs e )
        {
            try
            {
                // Only the Insert key toggles the mode. Any exception, such as when no child
                // window is active, is ignored.
                if ( Keys.Insert == e.KeyCode )
                {
                    this.ActiveMdiChild.ChangeInsertKeyMode(); // 挿入キー モードの切り替え
                } // if の終了
            } // try の終了
            catch ( Exception )
            {
            } // catch の終了
            finally
            {
                // The status-bar label is refreshed after every key press, whether or not the
                // toggle succeeded.
                UpdateLabelInsertKeyModeInStatusStripText();
            } // finallyの終了
        } // メソッド MainForm_KeyDown

        /// <summary>
        /// MidiPlayerParentForm で作成した、未保存のＳＭＦ を保存するかのチェック を行う
        /// <para>戻り値：チェック通過（保存しない場合を含む）なら 1</para>
        /// <para>通過（保存しない場合を含む）しないなら 0</para>
        /// <para>エラーなら -1</para>
        /// </summary>
        /// <returns>戻り値</returns>
        private int SaveCheckOfSmfInMidiPlayerParentForm()
        {
            // The default of 1 covers the case where the SMF is already saved, in which case no
            // question is asked.
            int nResult = 1; // 戻り値

            if ( !m_MidiPlayerParentForm.IsSmfSaved )
            {  // MidiPlayerParentForm で作成した、保存されてない場合
                // 終了確認
                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.AppendLine( "MIDI プレイヤーに、未保存のアレンジデータがあります。" ); // 終了確認メッセージ
                stringBuilder.AppendLine( Application.ProductName + " を終了すると、それらは、すべて破棄されます。" ); // 終了確認メッセージ2
                stringBuilder.Append( "終了しても、よろしいですか？" ); // 終了確認メッセージ3

                // Yes gives 1 and lets closing go on. No gives -1 and Cancel gives 0, and
                // MainForm_FormClosing treats both of those as a reason to stop closing, because
                // it checks for results of 0 or less.
                switch ( YesNoCancelMsg( stringBuilder.ToString() ) )
                {
                    case DialogResult.Yes:
                        {
                            nResult = 1;

                            break;
                        } // ブロック終了

                    case DialogResult.No:
                        {
                            nResult = -1;

                            break;
                        } // ブロック終了

                    case DialogResult.Cancel:
                        {
                            nResult = 0; // 終了中止
                            break;
                        } // ブロック終了
                } // 選択の終了
            } // if の終了

            return nResult;
        } // メソッド SaveCheckOfSmfInMidiPlayerParentForm

        /// <summary>
        /// MainForm が閉じられそうになる直前に行われる処理
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="formClosingEventArgs">イベント情報を格納している FormClosingEventArgs</param>
        private void MainForm_FormClosing( object sender, FormClosingEventArgs formClosingEventArgs )
        {
            try
            {
                // A result of 0 or less throws UserException, so nothing below runs and the catch
                // cancels the close.
                if ( 0 >= SaveCheckOfSmfInMidiPlayerParentForm() )
                { // MidiPlayerParentForm のチェック通過しないなら
                    throw new UserExceptionClassLibrary.UserException( -1 );
                } // if の終了

                // CloseAllChildForm follows the same convention: a result of 0 or less stops the
                // close before any settings are saved.
                if ( 0 >= CloseAllChildForm() )
                { // ＭＤＩ の Child Form のチェック通過しないなら
                    throw new UserExceptionClassLibrary.UserException( -2 );
                } // if の終了

                // The window is hidden while the configuration files are written. If any save
                // throws, the general catch shows it again.
                this.Hide();

                // Each helper saves to the same file name it loaded from during initialization. If
                // one save fails, the saves after it do not run.
                m_FileHistory.Save( FileHistoryFileName ); // ファイルの履歴の保存
                m_FindForm.SaveConfig( FindFormFileName );
                m_ReplaceForm.SaveConfig( ReplaceFormFileName );
                m_OptionForm.SaveOption( OptionFileName );
                m_FormScoreInput.SaveConfig( FormScoreInputFileName );
                m_FormKeyBoardInput.SaveConfig( FormKeyBoardInputFileName );
                m_FormCreateScript.SaveConfig( FormCreateScriptFileName );

                SaveConfig(); // 設定の保存

                SavePrintSettings(); // プリントの設定のファイルへの保存

                SaveFormConfig( FormConfigFileName );
            } // try の終了
            catch ( UserExceptionClassLibrary.UserException )
            {
                // A UserException means the user stopped the close, so the form stays open without
                // an error message.
                formClosingEventArgs.Cancel = true; // 破棄しない
            } // catch の終了
            catch ( Exception exception )
            {
                // Any other failure also cancels the close. Files saved before the failure keep
                // their new contents.
                formClosingEventArgs.Cancel = true; // 破棄しない

                // 設定の保存などに失敗した場合は、隠したウィンドウを元に戻して、エラーを知らせる。
                this.Show();
                ErrMsg( "終了処理を実行中にエラーが発生しました。" + Environment.NewLine + exception.Message );
            } // catch の終了
        } // メソッド MainForm_FormClosing

        /// <summary>
        /// 終了処理
        /// </summary>
        /// <param name="disposing">Managed リソースを開放する場合に true を、Unmanaged リソースだけを開放する場合に false を指定します</param>
        protected override void Dispose( bool disposing )
        {
            // Only the managed helper objects owned by this form are released here. Each one is
            // checked for null so that a field that was never assigned is skipped.
            if ( disposing )
            {
                if ( components != null )
                {
                    components.Dispose();
                } // if の終了

                if ( m_OpenTextFileDialog != null )
                {
                    m_OpenTextFileDialog.Dispose();
                } // if の終了

                if ( m_SaveTextFileDialog != null )
                {
                    m_SaveTextFileDialog.Dispose();
                } // if の終了

                if ( m_SaveSmfDialog != null )
                {
                    m_SaveSmfDialog.Dispose();
                } // if の終了

                if ( m_SaveScriptFileDialog != null )
                {
                    m_SaveScriptFileDialog.Dispose();
                } // if の終了

                if ( m_FormCreateFileWizard != null )
                {
                    m_FormCreateFileWizard.Dispose();
                } // if の終了

                if ( m_FindForm != null )
                {
                    m_FindForm.Dispose();
                } // if の終了

                if ( m_ReplaceForm != null )
                {
                    m_ReplaceForm.Dispose();
                } // if の終了

                if ( m_FormScoreInput != null )
                {
                    m_FormScoreInput.Dispose();
                } // if の終了

                if ( m_FormKeyBoardInput != null )
                {
                    m_FormKeyBoardInput.Dispose();
                } // if の終了

                if ( m_FormCreateScript != null )
                {
                    m_FormCreateScript.Dispose();
                } // if の終了

                if ( m_MidiPlayerParentForm != null )
                {
                    m_MidiPlayerParentForm.Dispose();
                } // if の終了

                if ( m_OutputForm != null )
                {
                    m_OutputForm.Dispose();
                } // if の終了

                if ( m_OptionForm != null )
                {
                    m_OptionForm.Dispose();
                } // if の終了

                if ( m_MidiPlayEx != null )
                {
                    m_MidiPlayEx.Dispose();
                } // if の終了

                if ( m_ChordPlay2 != null )
                {
                    m_ChordPlay2.Dispose();
                } // if の終了

                if ( m_PrintDocument != null )
                {
                    m_PrintDocument.Dispose();
                } // if の終了

                if ( m_PageSetupDialog != null )
                {
                    m_PageSetupDialog.Dispose();
                } // if の終了

                if ( m_PrintPreviewDialog != null )
                {
                    m_PrintPreviewDialog.Dispose();
                } // if の終了

                if ( m_PrintDialog != null )
                {
                    m_PrintDialog.Dispose();
                } // if の終了
            } // if の終了

            // The base class is always disposed, whatever the value of disposing.
            base.Dispose( disposing );
        } // メソッド Dispose

        #endregion メソッド
    } // クラスの終了
} // 名前空間の終了
