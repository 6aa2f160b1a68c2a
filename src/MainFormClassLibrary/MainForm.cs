/*
 * Declares the state and controls of the main MDI window, a partial class derived from FormEx. The
 * state includes the settings loaded before the form is built, the splash window, the version and
 * registration flags, the dialogs and helper windows it keeps, the MIDI and chord players, the
 * file history, the designer-made menus, tool strips and status bar, and the printing components.
 * InitializeMdiChild subscribes the MDI client's ControlAdded and ControlRemoved events and the
 * FormEx events raised for child windows to the MainForm_* handlers, one subscription per event.
 * MakeNewFileTitle builds untitled document names from the counter m_nFileNumber, which it
 * advances on each call. The printing fields keep a character range, the current page, a preview
 * flag and range, the DPI, the margins and the paper size next to the print components.
 */
using System.Windows.Forms;

namespace MainFormClassLibrary
{
    public partial class MainForm : FormExClassLibrary.FormEx
    {
        #region フィールド

        //--------------------------------------------------
        // フィールド
        //--------------------------------------------------

        // 設定クラス
        // 設定ファイルを読み込んだ際に、フォーム生成前の状態とフォーム終了時の状態を保持する変数
        private ConfigClassLibrary.Config m_StartConfig;

        /// <summary>
        /// スプラッシュウィンドウ
        /// </summary>
        private SplashFormClassLibrary.SplashForm m_SplashForm;

        /// <summary>
        /// 無料バージョン
        /// </summary>
        private bool m_fFreeVersion;

        /// <summary>
        /// バージョンアップ情報入手失敗時にエラーメッセージを表示する
        /// </summary>
        private bool m_fShowFormErrorMsgOfUpdate;

        /// <summary>
        /// ユーザー登録済み
        /// </summary>
        private bool m_fUserRegistration;

        //--------------------------------------------------

        /// <summary>
        /// ファイル番号
        /// </summary>
        private int m_nFileNumber;

        /// <summary>
        /// コマンドライン引数 ( 起動時に開くファイル名 )
        /// </summary>
        private string[] m_strArgs;

        //--------------------------------------------------
        // ダイアログ
        //--------------------------------------------------

        // テキストファイル読み込みダイアログ
        private OpenTextFileDialogClassLibrary.OpenTextFileDialog m_OpenTextFileDialog;

        // テキストファイル保存ダイアログ
        private SaveTextFileDialogClassLibrary.SaveTextFileDialog m_SaveTextFileDialog;

        // スタンダードMIDIファイル保存ダイアログ
        private SaveSmfDialogClassLibrary.SaveSmfDialog m_SaveSmfDialog;

        // スクリプトファイル保存ダイアログ
        private SaveScriptFileDialogClassLibrary.SaveScriptFileDialog m_SaveScriptFileDialog;

        // 新規作成ダイアログ
        private FormCreateFileWizardClassLibrary.FormCreateFileWizard m_FormCreateFileWizard;

        // 検索ダイアログ
        private FindFormClassLibrary.FindForm m_FindForm;

        // 置換えダイアログ
        private ReplaceFormClassLibrary.ReplaceForm m_ReplaceForm;

        // スコア入力ダイアログ
        private FormScoreInputClassLibrary.FormScoreInput m_FormScoreInput;

        // キーボード入力ダイアログ
        private FormKeyBoardInputClassLibrary.FormKeyBoardInput m_FormKeyBoardInput;

        // スクリプト入力ダイアログ
        private FormCreateScriptClassLibrary.FormCreateScript m_FormCreateScript;

        //--------------------------------------------------

        // ＭＩＤＩプレーヤー親フォーム
        private MidiPlayerParentFormClassLibrary.MidiPlayerParentForm m_MidiPlayerParentForm;

        // 処理情報出力フォーム
        private OutputFormClassLibrary.OutputForm m_OutputForm;

        // オプションフォーム
        private OptionFormClassLibrary.OptionForm m_OptionForm;

        // ＭＩＤＩプレーヤークラスおよびメッセージイベント
        private MidiPlayExClassLibrary.MidiPlayEx m_MidiPlayEx;

        // コード演奏クラスおよびメッセージイベント
        private ChordPlay2ClassLibrary.ChordPlay2 m_ChordPlay2;

        // ファイル履歴クラス
        private FileHistoryClassLibrary.FileHistory m_FileHistory;

        #endregion

        #region プロパティ


        #endregion

        #region コンポーネント

        /// <summary>
        /// Container of the Windows Forms designer pattern. Components constructed with it are
        /// tracked by it and disposed when it is disposed, so a component that needs disposal
        /// should be created through it rather than added by hand.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Main menu bar. Each field name ends with the strip that holds it, so a name such as
        /// m_Sharp1MenuItemInMainMenuStrip can be matched with m_Sharp1ButtonInStandardToolStrip,
        /// which repeats the same command name on the standard tool strip. Keep that suffix on new
        /// controls so each command's copies can be found.
        /// </summary>
        private System.Windows.Forms.MenuStrip m_MainMenuStrip;
        /// <summary>
        /// Top-level menus of the main menu bar. File, Edit, Transpose and Help are declared here;
        /// Format, Windows, View, Tool, Link, Midi and Create follow further down.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem m_FileMenuItemInMainMenuStrip;
        /// <summary>
        /// Status bar. It holds this message label and the line, column, insert-key-mode and
        /// encoding labels declared later.
        /// </summary>
        private System.Windows.Forms.StatusStrip m_StatusStrip;
        private System.Windows.Forms.ToolStripStatusLabel m_MessageLabelInStatusStrip;
        /// <summary>
        /// Standard tool strip. Most of its buttons repeat a main menu command, and several of its
        /// MIDI controls are declared a third time for m_MidiToolStrip.
        /// </summary>
        private System.Windows.Forms.ToolStrip m_StandardToolStrip;
        private System.Windows.Forms.ToolStripMenuItem m_EditMenuItemInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_TransposeMenuItemInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_HelpMenuItemInMainMenuStrip;
        /// <summary>
        /// File menu commands: create new, open, save as, save and exit, with numbered separators
        /// between the groups. The page setting, print preview and print items, save all and the
        /// file history item are declared further down.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem m_MenuCreateNewFileItemInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_OpenMenuItemInMainMenuStrip;
        private System.Windows.Forms.ToolStripSeparator m_FileMenuSeparator1InMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_SaveAsMenuItemInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_SaveMenuItemInMainMenuStrip;
        private System.Windows.Forms.ToolStripSeparator m_FileMenuSeparator2InMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_ExitMenuItemInMainMenuStrip;
        /// <summary>
        /// Edit menu commands for undo, redo, cut, copy and paste. Find, replace, jump, select all,
        /// paste text, the ruled-line items and the keyboard image items are declared later.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem m_UndoMenuItemInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_RedoMenuItemInMainMenuStrip;
        private System.Windows.Forms.ToolStripSeparator m_EditMenuSeparator1InMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_CutMenuItemInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_CopyMenuItemInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_PasteMenuItemInMainMenuStrip;
        /// <summary>
        /// First pair of numbered sharp and flat items in the Transpose menu. Sharp2, Flat2, Flat3
        /// and Sharp3 follow later, and standard tool strip buttons carry the same numbers.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem m_Sharp1MenuItemInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_Flat1MenuItemInMainMenuStrip;
        /// <summary>
        /// Help menu entries: show help document, then a separator and the about item. The home
        /// page, update, license activation and user registration items follow later with their own
        /// separators.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemShowHelpDocumentInMainMenuStrip;
        private System.Windows.Forms.ToolStripSeparator m_HelpMenuSeparator2InMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_AboutMenuItemInMainMenuStrip;
        /// <summary>
        /// Format menu and its font dialog item; the chord font item is declared further down.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem m_FormatMenuItemInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemShowFontDialogInMainMenuStrip;
        /// <summary>
        /// Standard tool strip buttons for new, open and save, followed by the clipboard,
        /// undo/redo, print and preview buttons, with numbered separators between the groups.
        /// </summary>
        private System.Windows.Forms.ToolStripButton m_ButtonCreateNewFileInStandardToolStrip;
        private System.Windows.Forms.ToolStripButton m_OpenButtonInStandardToolStrip;
        private System.Windows.Forms.ToolStripButton m_SaveButtonInStandardToolStrip;
        private System.Windows.Forms.ToolStripSeparator m_Separator1InStandardToolStrip;
        private System.Windows.Forms.ToolStripButton m_PasteButtonInStandardToolStrip;
        private System.Windows.Forms.ToolStripButton m_UndoButtonInStandardToolStrip;
        private System.Windows.Forms.ToolStripButton m_RedoButtonInStandardToolStrip;
        private System.Windows.Forms.ToolStripSeparator m_Separator4InStandardToolStrip;
        private System.Windows.Forms.ToolStripButton m_PrintButtonInStandardToolStrip;
        private System.Windows.Forms.ToolStripButton m_ButtonShowPrintPreviewInStandardToolStrip;
        private System.Windows.Forms.ToolStripSeparator m_Separator3InStandardToolStrip;
        /// <summary>
        /// Numbered sharp and flat buttons on the standard tool strip, named after the Sharp1 and
        /// Flat1 menu items.
        /// </summary>
        private System.Windows.Forms.ToolStripButton m_Sharp1ButtonInStandardToolStrip;
        private System.Windows.Forms.ToolStripButton m_Flat1ButtonInStandardToolStrip;
        /// <summary>
        /// Combo box on the standard tool strip for the accidental mark, placed among the sharp and
        /// flat controls.
        /// </summary>
        private System.Windows.Forms.ToolStripComboBox m_ComboBoxAccidentalMarkInStandardToolStrip;
        /// <summary>
        /// Format tool strip. It holds the font name and size combos, the bold, italic and
        /// underline buttons, the font color split button, and the ruled-line label and buttons.
        /// </summary>
        private System.Windows.Forms.ToolStrip m_FormatToolStrip;
        private System.Windows.Forms.ToolStripComboBox m_FontNameComboBoxInFormatToolStrip;
        private System.Windows.Forms.ToolStripComboBox m_FontSizeComboBoxInFormatToolStrip;
        private System.Windows.Forms.ToolStripButton m_BoldButtonInFormatToolStrip;
        private System.Windows.Forms.ToolStripButton m_ItalicButtonInFormatToolStrip;
        private System.Windows.Forms.ToolStripButton m_UnderLineButtonInFormatToolStrip;
        /// <summary>
        /// File menu entries for page setting, print preview and print, set apart by the third File
        /// menu separator.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemPageSettingInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemShowPrintPreviewInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_PrintMenuItemInMainMenuStrip;
        private System.Windows.Forms.ToolStripSeparator m_FileMenuSeparator3InMainMenuStrip;
        private System.Windows.Forms.ToolStripSeparator m_Separator2InStandardToolStrip;
        /// <summary>
        /// Cut and copy buttons of the standard tool strip, declared apart from the paste button
        /// but named with the same pattern.
        /// </summary>
        private System.Windows.Forms.ToolStripButton m_CutButtonInStandardToolStrip;
        private System.Windows.Forms.ToolStripButton m_CopyButtonInStandardToolStrip;
        private System.Windows.Forms.ToolStripSeparator m_Separator1InFormatToolStrip;
        /// <summary>
        /// Ruled-line buttons of the format tool strip for the left end, horizontal, cross and
        /// right end. The vertical one is declared later. Each has a main menu counterpart with a
        /// matching name.
        /// </summary>
        private System.Windows.Forms.ToolStripButton m_ButtonRuledLineLeftEndInFormatToolStrip;
        private System.Windows.Forms.ToolStripButton m_ButtonRuledHorizontalLineInFormatToolStrip;
        private System.Windows.Forms.ToolStripButton m_ButtonRuledCrossLineInFormatToolStrip;
        private System.Windows.Forms.ToolStripButton m_ButtonRuledLineRightEndInFormatToolStrip;
        /// <summary>
        /// Label shown beside the ruled-line buttons on the format tool strip.
        /// </summary>
        private System.Windows.Forms.ToolStripLabel m_LabelRuledLineInFormatToolStrip;
        private System.Windows.Forms.ToolStripSeparator m_EditMenuSeparator2InMainMenuStrip;
        /// <summary>
        /// Main menu counterparts of the ruled-line buttons for the left end, horizontal, cross and
        /// right end, separated from the clipboard items by the second Edit menu separator.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemRuledLeftEndLineInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemRuledHorizontalLineInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemRuledCrossLineInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemRuledRightEndLineInMainMenuStrip;
        private System.Windows.Forms.ToolStripSeparator m_HelpMenuSeparator1InMainMenuStrip;
        /// <summary>
        /// Help menu item for the home page.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemShowHomePageInMainMenuStrip;
        /// <summary>
        /// ToolStripSplitButton for the font color. A split button raises ButtonClick for its
        /// button part and opens a drop-down from its arrow part, so the two parts can be handled
        /// separately.
        /// </summary>
        private System.Windows.Forms.ToolStripSplitButton m_FontColorSplitButtonInFormatToolStrip;
        private System.Windows.Forms.ToolStripSeparator m_Separator6InStandardToolStrip;
        /// <summary>
        /// Context menu of the chord rich text box. It repeats a subset of the main menu: cut,
        /// copy, paste, then a separator and sharp and flat items. Unlike the main menu and tool
        /// strip entries, these sharp and flat items carry no number.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip m_ContextMenuStripOnChordRichTextBox;
        private System.Windows.Forms.ToolStripMenuItem m_CutMenuItemInContextMenuStripOnChordRichTextBox;
        private System.Windows.Forms.ToolStripMenuItem m_CopyMenuItemInContextMenuStripOnChordRichTextBox;
        private System.Windows.Forms.ToolStripMenuItem m_PasteMenuItemInContextMenuStripOnChordRichTextBox;
        private System.Windows.Forms.ToolStripSeparator m_Separator1InContextMenuStripOnChordRichTextBox;
        private System.Windows.Forms.ToolStripMenuItem m_SharpMenuItemInContextMenuStripOnChordRichTextBox;
        private System.Windows.Forms.ToolStripMenuItem m_FlatMenuItemInContextMenuStripOnChordRichTextBox;
        /// <summary>
        /// Status bar labels for the caret line number and column.
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel m_LineNoLabelInStatusStrip;
        private System.Windows.Forms.ToolStripStatusLabel m_ColumnLabelInStatusStrip;
        /// <summary>
        /// Windows menu. The names of its layout items match the MdiLayout values Cascade,
        /// TileHorizontal, TileVertical and ArrangeIcons that Form.LayoutMdi accepts. Close all
        /// window sits beside them.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem m_WindowsMenuItemInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemMdiLayoutCascadeInMainMenuStrip;
        private System.Windows.Forms.ToolStripSeparator m_WindowsMenuSeparator1InMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemMdiLayoutTileHorizontalInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemMdiLayoutTileVerticalInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemCloseAllWindowInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemMdiLayoutArrangeIconsInMainMenuStrip;
        private System.Windows.Forms.ToolStripSeparator m_WindowsMenuSeparator2InMainMenuStrip;
        /// <summary>
        /// Edit menu entries for find, replace and jump, set apart by the third Edit menu
        /// separator.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem m_FindMenuItemInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_ReplaceMenuItemInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_JumpMenuItemInMainMenuStrip;
        private System.Windows.Forms.ToolStripSeparator m_EditMenuSeparator3InMainMenuStrip;
        /// <summary>
        /// Status bar label for the insert key mode.
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel m_LabelInsertKeyModeInStatusStrip;
        /// <summary>
        /// Help menu entries for update and license activation, followed by the third Help
        /// separator.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemUpdateInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemLicenseActivationInMainMenuStrip;
        private System.Windows.Forms.ToolStripSeparator m_HelpMenuSeparator3InMainMenuStrip;
        /// <summary>
        /// Save all is offered both as a main menu item and as a standard tool strip button.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemSaveAllInMainMenuStrip;
        private System.Windows.Forms.ToolStripButton m_ButtonSaveAllInStandardToolStrip;
        /// <summary>
        /// File menu entry for the files history, set apart by the fourth File menu separator.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemFilesHistoryInMainMenuStrip;
        private System.Windows.Forms.ToolStripSeparator m_FileMenuSeparator4InMainMenuStrip;
        /// <summary>
        /// Zoom combo on the standard tool strip; InitializeMdiChild also subscribes to
        /// MdiChildZoomChanged.
        /// </summary>
        private System.Windows.Forms.ToolStripComboBox m_ZoomComboBoxInStandardToolStrip;
        /// <summary>
        /// Edit menu entry for pasting text, separate from the plain paste item.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemPasteTextInMainMenuStrip;
        /// <summary>
        /// View menu. Its items toggle the tool bar, format bar and status bar, and, after a
        /// separator, the left margin, right margin, center and paper-width lines.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem m_ViewMenuItemInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemVisibleToolBarInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemVisibleFormatBarInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemVisibleStatusBarInMainMenuStrip;
        private System.Windows.Forms.ToolStripSeparator m_ViewMenuSeparator1InMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemVisibleLineOfLeftMarginInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemVisibleLineOfRightMarginInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemVisibleCenterLineInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemVisibleLineOfPaperWidthInMainMenuStrip;
        /// <summary>
        /// Standard tool strip buttons for the same four lines as the View menu items above, with a
        /// separator after them.
        /// </summary>
        private System.Windows.Forms.ToolStripButton m_ButtonVisibleLineOfLeftMarginInStandardToolStrip;
        private System.Windows.Forms.ToolStripButton m_ButtonVisibleLineOfRightMarginInStandardToolStrip;
        private System.Windows.Forms.ToolStripButton m_ButtonVisibleCenterLineInStandardToolStrip;
        private System.Windows.Forms.ToolStripButton m_ButtonVisibleLineOfPaperWidthInStandardToolStrip;
        private System.Windows.Forms.ToolStripSeparator m_Separator5InStandardToolStrip;
        /// <summary>
        /// Tool menu and its option item.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem m_ToolMenuItemInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_OptionMenuItemInMainMenuStrip;
        /// <summary>
        /// Edit menu entry for select all, with the fourth Edit separator.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemSelectAllInMainMenuStrip;
        private System.Windows.Forms.ToolStripSeparator m_EditMenuSeparator4InMainMenuStrip;
        /// <summary>
        /// Transpose menu separator and the sharp and flat notation items after it.
        /// </summary>
        private System.Windows.Forms.ToolStripSeparator m_TransposeMenuSeparator1InMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemSharpNotationInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemFlatNotationInMainMenuStrip;
        /// <summary>
        /// Vertical ruled-line button and its main menu counterpart, declared after the other
        /// ruled-line controls.
        /// </summary>
        private System.Windows.Forms.ToolStripButton m_ButtonRuledVerticalLineInFormatToolStrip;
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemRuledVerticalLineInMainMenuStrip;
        /// <summary>
        /// Keyboard image commands: insert at the selection on both the menu and the standard tool
        /// strip, then menu-only items to insert images for all chords and delete all images.
        /// Deleting images in the selected text is declared later.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemInsertKeyBoardImageInMainMenuStrip;
        private System.Windows.Forms.ToolStripButton m_ButtonInsertKeyBoardImageInStandardToolStrip;
        private System.Windows.Forms.ToolStripSeparator m_Separator7InStandardToolStrip;
        private System.Windows.Forms.ToolStripSeparator m_EditMenuSeparator5InMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemInsertKeyBoardImagesOfAllChordsInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemDeleteAllKeyBoardImagesInMainMenuStrip;
        /// <summary>
        /// More numbered transpose controls: Sharp2, Flat2 and Flat3 menu items and the Flat3,
        /// Flat2, Sharp2 and Sharp3 buttons. The Sharp3 menu item is declared separately further
        /// down.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem m_Sharp2MenuItemInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_Flat2MenuItemInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_Flat3MenuItemInMainMenuStrip;
        private System.Windows.Forms.ToolStripButton m_Flat3ButtonInStandardToolStrip;
        private System.Windows.Forms.ToolStripButton m_Flat2ButtonInStandardToolStrip;
        private System.Windows.Forms.ToolStripButton m_Sharp2ButtonInStandardToolStrip;
        private System.Windows.Forms.ToolStripButton m_Sharp3ButtonInStandardToolStrip;
        /// <summary>
        /// Chord playback commands: play chord, play by arpeggio and stop, each as a menu item and
        /// a standard tool strip button.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemPlayChordInMainMenuStrip;
        private System.Windows.Forms.ToolStripSeparator m_ToolMenuSeparator1InMainMenuStrip;
        private System.Windows.Forms.ToolStripButton m_ButtonPlayChordInStandardToolStrip;
        private System.Windows.Forms.ToolStripSeparator m_Separator10InStandardToolStrip;
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemPlayChordByArpeggioInMainMenuStrip;
        private System.Windows.Forms.ToolStripButton m_ButtonPlayChordByArpeggioInStandardToolStrip;
        private System.Windows.Forms.ToolStripButton m_StopButtonInStandardToolStrip;
        private System.Windows.Forms.ToolStripMenuItem m_StopMenuItemInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemDeleteKeyBoardImagesInSelectedTextInMainMenuStrip;
        /// <summary>
        /// Link entries on the tool strip and in the Link menu; a second pair is declared further
        /// down.
        /// </summary>
        private System.Windows.Forms.ToolStripButton m_ToolStripButtonLinkToJTotalMusic;
        private System.Windows.Forms.ToolStripMenuItem m_LinkMenuItemInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_ToolStripMenuItemLinkToJTotalMusicInMainMenuStrip;
        /// <summary>
        /// Format-related entry for the chord font and a print preview limited to the selected
        /// range.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemSetChordFontInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemShowPrintPreviewSelectedRangeInMainMenuStrip;
        /// <summary>
        /// Midi menu with the arrange form item and button, and the create SMF and cancel commands,
        /// each on the menu and the standard tool strip.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem m_MidiMenuItemInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemShowArrangeFormInMainMenuStrip;
        private System.Windows.Forms.ToolStripButton m_ButtonShowArrangeFormInStandardToolStrip;
        private System.Windows.Forms.ToolStripSeparator m_Separator11InStandardToolStrip;
        private System.Windows.Forms.ToolStripButton m_ButtonCreateSmfInStandardToolStrip;
        private System.Windows.Forms.ToolStripButton m_ButtonCreateSmfCancelInStandardToolStrip;
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemCreateSmfInMainMenuStrip;
        private System.Windows.Forms.ToolStripSeparator m_MidiMenuSeparator1InMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemCreateSmfCancelInMainMenuStrip;
        /// <summary>
        /// Transpose spin control of the custom ToolStripNumericUpDown type with its label. Another
        /// instance of the same type is on the MIDI tool strip.
        /// </summary>
        private ToolStripNumericUpDownClassLibrary.ToolStripNumericUpDown m_TransposeNumericUpDownInStandardToolStrip;
        private System.Windows.Forms.ToolStripLabel m_TransposeLabelInStandardToolStrip;
        private System.Windows.Forms.ToolStripSeparator m_Separator12InStandardToolStrip;
        /// <summary>
        /// Buttons and menu items that open the score input and keyboard input windows.
        /// </summary>
        private System.Windows.Forms.ToolStripButton m_ButtonShowFormScoreInputInStandardToolStrip;
        private System.Windows.Forms.ToolStripButton m_ButtonShowFormKeyBoardInputInStandardToolStrip;
        private System.Windows.Forms.ToolStripSeparator m_Separator8InStandardToolStrip;
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemShowFormScoreInputInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemShowFormKeyBoardInputInMainMenuStrip;
        private System.Windows.Forms.ToolStripSeparator m_ToolMenuSeparator2InMainMenuStrip;
        /// <summary>
        /// Time base and middle C labels with their separators. The combos of the custom types
        /// follow, and the same pair is declared again for the MIDI tool strip.
        /// </summary>
        private System.Windows.Forms.ToolStripLabel m_TimeBaseLabelInStandardToolStrip;
        private System.Windows.Forms.ToolStripLabel m_MiddleCLabelInStandardToolStrip;
        private System.Windows.Forms.ToolStripSeparator m_Separator13InStandardToolStrip;
        private System.Windows.Forms.ToolStripSeparator m_Separator14InStandardToolStrip;
        private System.Windows.Forms.ToolStripSeparator m_Separator15InStandardToolStrip;
        private ToolStripTimeBaseComboBoxClassLibrary.ToolStripTimeBaseComboBox m_TimeBaseComboBoxInStandardToolStrip;
        private ToolStripMiddleCComboBoxClassLibrary.ToolStripMiddleCComboBox m_MiddleCComboBoxInStandardToolStrip;
        /// <summary>
        /// Entries for showing the output form and the two MIDI player form items, plus the
        /// standard tool strip button for the MIDI player form.
        /// </summary>
        private System.Windows.Forms.ToolStripSeparator m_ViewMenuSeparator2InMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemShowOutputFormInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemShowMidiPlayerForm2InMainMenuStrip;
        private System.Windows.Forms.ToolStripSeparator m_ToolMenuSeparator3InMainMenuStrip;
        private System.Windows.Forms.ToolStripSeparator m_MidiMenuSeparator2InMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemShowMidiPlayerForm1InMainMenuStrip;
        private System.Windows.Forms.ToolStripButton m_ButtonShowMidiPlayerFormInStandardToolStrip;
        private System.Windows.Forms.ToolStripSeparator m_Separator9InStandardToolStrip;
        /// <summary>
        /// Sharp3 menu item, the counterpart of the Sharp3 button declared with the other numbered
        /// buttons.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem m_Sharp3MenuItemInMainMenuStrip;
        /// <summary>
        /// Pedal on and pedal off command inserts, as buttons and as menu items.
        /// </summary>
        private System.Windows.Forms.ToolStripButton m_ButtonInsertPedalOnCommandInStandardToolStrip;
        private System.Windows.Forms.ToolStripButton m_ButtonInsertPedalOffCommandInStandardToolStrip;
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemInsertPedalOnCommandInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemInsertPedalOffCommandInMainMenuStrip;
        /// <summary>
        /// Play text command as a button and a menu item.
        /// </summary>
        private System.Windows.Forms.ToolStripButton m_ButtonPlayTextInStandardToolStrip;
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemPlayTextInMainMenuStrip;
        /// <summary>
        /// MIDI tool strip. It repeats the play, stop, score and keyboard input, pedal, SMF, MIDI
        /// player, time base, middle C and transpose controls of the standard tool strip, each with
        /// its own field.
        /// </summary>
        private System.Windows.Forms.ToolStrip m_MidiToolStrip;
        private System.Windows.Forms.ToolStripButton m_ButtonPlayTextInMidiToolStrip;
        private System.Windows.Forms.ToolStripButton m_ButtonPlayChordInMidiToolStrip;
        private System.Windows.Forms.ToolStripButton m_ButtonPlayChordByArpeggioInMidiToolStrip;
        private System.Windows.Forms.ToolStripButton m_StopButtonInMidiToolStrip;
        private System.Windows.Forms.ToolStripSeparator m_Separator1InMidiToolStrip;
        private System.Windows.Forms.ToolStripButton m_ButtonShowFormScoreInputInMidiToolStrip;
        private System.Windows.Forms.ToolStripButton m_ButtonShowFormKeyBoardInputInMidiToolStrip;
        private System.Windows.Forms.ToolStripButton m_ButtonInsertPedalOnCommandInMidiToolStrip;
        private System.Windows.Forms.ToolStripButton m_ButtonInsertPedalOffCommandInMidiToolStrip;
        private System.Windows.Forms.ToolStripSeparator m_Separator2InMidiToolStrip;
        private System.Windows.Forms.ToolStripButton m_ButtonCreateSmfInMidiToolStrip;
        private System.Windows.Forms.ToolStripButton m_ButtonCreateSmfCancelInMidiToolStrip;
        private System.Windows.Forms.ToolStripSeparator m_Separator3InMidiToolStrip;
        private System.Windows.Forms.ToolStripButton m_ButtonShowMidiPlayerFormInMidiToolStrip;
        private System.Windows.Forms.ToolStripSeparator m_Separator4InMidiToolStrip;
        private System.Windows.Forms.ToolStripLabel m_TimeBaseLabelInMidiToolStrip;
        private System.Windows.Forms.ToolStripSeparator m_Separator5InMidiToolStrip;
        private System.Windows.Forms.ToolStripLabel m_MiddleCLabelInMidiToolStrip;
        private System.Windows.Forms.ToolStripSeparator m_Separator6InMidiToolStrip;
        private ToolStripTimeBaseComboBoxClassLibrary.ToolStripTimeBaseComboBox m_TimeBaseComboBoxInMidiToolStrip;
        private ToolStripMiddleCComboBoxClassLibrary.ToolStripMiddleCComboBox m_MiddleCComboBoxInMidiToolStrip;
        private System.Windows.Forms.ToolStripLabel m_TransposeLabelInMidiToolStrip;
        private ToolStripNumericUpDownClassLibrary.ToolStripNumericUpDown m_TransposeNumericUpDownInMidiToolStrip;
        /// <summary>
        /// The arrange style and musical time combos, of custom tool strip types, are declared only
        /// for the MIDI tool strip.
        /// </summary>
        private System.Windows.Forms.ToolStripLabel m_ArrangeStyleLabelInMidiToolStrip;
        private ToolStripArrangeStyleComboBoxClassLibrary.ToolStripArrangeStyleComboBox m_ArrangeStyleComboBoxInMidiToolStrip;
        private System.Windows.Forms.ToolStripLabel m_MusicalTimeLabelInMidiToolStrip;
        private ToolStripMusicalTimeComboBoxClassLibrary.ToolStripMusicalTimeComboBox m_MusicalTimeComboBoxInMidiToolStrip;
        /// <summary>
        /// Second link pair, a menu item and a tool strip button.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem m_ToolStripMenuItemLinkToGakkiMeInMainMenuStrip;
        private System.Windows.Forms.ToolStripButton m_ToolStripButtonLinkToGakkiMe;
        /// <summary>
        /// Status bar label for the text encoding.
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel m_EncodingLabelInStatusStrip;
        /// <summary>
        /// Create menu and its create script item.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem m_CreateMenuItemInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemCreateScriptInMainMenuStrip;
        private System.Windows.Forms.ToolStripSeparator m_EditMenuSeparator6InMainMenuStrip;
        /// <summary>
        /// Edit menu items for the full name, family name, first name, product name, buyer mail
        /// address and seller mail address keywords, set apart by the sixth Edit separator.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemKeyWordFullNameInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemKeyWordFamilyNameInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemKeyWordFirstNameInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemKeyWordProductNameInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemKeyWordBuyerMailAddressInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemKeyWordSellerMailAddressInMainMenuStrip;
        private System.Windows.Forms.ToolStripSeparator m_Separator16InStandardToolStrip;
        /// <summary>
        /// Create script button on the standard tool strip, after its own separator.
        /// </summary>
        private System.Windows.Forms.ToolStripButton m_ButtonCreateScriptInStandardToolStrip;
        /// <summary>
        /// Help menu item for user registration.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemUserRegistrationInMainMenuStrip;

        #endregion

        #region メソッド

        /// <summary>
        /// 初期化
        /// </summary>
        private void InitializeMdiChild()
        {
            // The MdiClient property is read once, and both subscriptions below go to that
            // instance.
            System.Windows.Forms.MdiClient mdiClient = this.MdiClient;
            // MDI child forms are hosted as controls of the MdiClient, so ControlAdded and
            // ControlRemoved fire as child windows are opened and closed. This lets the main form
            // track children without each child calling it.
            mdiClient.ControlAdded += new System.Windows.Forms.ControlEventHandler(MdiClient_ControlAdded);
            mdiClient.ControlRemoved += new System.Windows.Forms.ControlEventHandler(MdiClient_ControlRemoved);

            // Notifications about the active child's state: entering, drag and drop, caption,
            // text, selection and zoom changes. Each += adds one delegate, so a second call of
            // InitializeMdiChild would attach every handler again and each event would then run
            // its handler twice.
            this.MdiChildEnter += new FormExClassLibrary.FormEx.MdiChildEnterEventHandler(MainForm_MdiChildEnter);
            this.MdiChildDragEnter += new FormExClassLibrary.FormEx.MdiChildDragEnterEventHandler(MainForm_MdiChildDragEnter);
            this.MdiChildDragDrop += new FormExClassLibrary.FormEx.MdiChildDragDropEventHandler(MainForm_MdiChildDragDrop);
            this.MdiChildCaptionChanged += new FormExClassLibrary.FormEx.MdiChildCaptionChangedEventHandler(MainForm_MdiChildCaptionChanged);
            this.MdiChildTextChanged += new FormExClassLibrary.FormEx.MdiChildTextChangedEventHandler(MainForm_MdiChildTextChanged);
            this.MdiChildTextSelectionChanged += new FormExClassLibrary.FormEx.MdiChildTextSelectionChangedEventHandler(MainForm_MdiChildTextSelectionChanged);
            this.MdiChildZoomChanged += new FormExClassLibrary.FormEx.MdiChildZoomChangedEventHandler(MainForm_MdiChildZoomChanged);

            // Requests a child passes up to the main form: progress, showing the font dialog, and
            // clearing or appending lines and new lines of output text.
            this.MdiChildProgressChanged += new FormExClassLibrary.FormEx.MdiChildProgressChangedEventHandler(MainForm_MdiChildProgressChanged);
            this.MdiChildShowFontDialog += new FormExClassLibrary.FormEx.MdiChildShowFontDialogEventHandler(MainForm_MdiChildShowFontDialog);
            this.MdiChildClearOutputText += new FormExClassLibrary.FormEx.MdiChildClearOutputTextEventHandler(MainForm_MdiChildClearOutputText);
            this.MdiChildAppendOutputTextLine += new FormExClassLibrary.FormEx.MdiChildAppendOutputTextLineEventHandler(MainForm_MdiChildAppendOutputTextLine);
            this.MdiChildAppendOutputNewLine += new FormExClassLibrary.FormEx.MdiChildAppendOutputNewLineEventHandler(MainForm_MdiChildAppendOutputNewLine);
            // Work requests from a child for playing text, creating an SMF and creating a script.
            // Completion of SMF creation arrives as its own event, separate from the start
            // request.
            this.MdiChildPlayText += new FormExClassLibrary.FormEx.MdiChildPlayTextEventHandler(MainForm_MdiChildPlayText);
            this.MdiChildCreateSmf += new FormExClassLibrary.FormEx.MdiChildCreateSmfEventHandler(MainForm_MdiChildCreateSmf);
            this.MdiChildCreateScript += new FormExClassLibrary.FormEx.MdiChildCreateScriptEventHandler(MainForm_MdiChildCreateScript);
            this.MdiChildCreateSmfWorkCompleted += new FormExClassLibrary.FormEx.MdiChildCreateSmfWorkCompletedEventHandler(MainForm_MdiChildCreateSmfWorkCompleted);
        }

        /// <summary>
        /// ファイル名（ファイル番号付き）の作成
        /// </summary>
        private string MakeNewFileTitle()
        {
            // Post-increment: the current counter value goes into the title and the field is
            // increased afterwards. For example, with m_nFileNumber at 3, the title is the
            // Document resource string followed by 3, and the next call uses 4. This method only
            // increases the counter.
            return string.Format("{0}{1}",
                    Project.Properties.Resources.Document, m_nFileNumber++);
        }

        #endregion

        #region ■印刷■

        //==================================================
        // ■印刷■
        //==================================================

        #region フィールド

        //--------------------------------------------------
        // フィールド
        //--------------------------------------------------

        /// <summary>
        /// 印刷開始文字列インデックス
        /// </summary>
        private int m_nPrintStart;

        /// <summary>
        /// 印刷終了文字列インデックス
        /// </summary>
        private int m_nPrintEnd;

        /// <summary>
        /// 印刷ページ
        /// </summary>
        private int m_nCurrentPage;

        /// <summary>
        /// プレビューページ
        /// </summary>
        private bool m_fPrintPreview;

        /// <summary>
        /// プレビュー印刷の選択範囲
        /// </summary>
        private PrintPreviewRange m_PrintPreviewRange;


        #endregion

        #region コンポーネント

        /// <summary>
        /// PrintDocument for the print path. Its state sits in the fields above: a start and end
        /// character index, the current page, a preview flag and a preview range.
        /// </summary>
        private System.Drawing.Printing.PrintDocument m_PrintDocument;
        /// <summary>
        /// Page setup dialog. The margin, paper size and DPI fields below hold measurements for the
        /// layout.
        /// </summary>
        private System.Windows.Forms.PageSetupDialog m_PageSetupDialog;
        /// <summary>
        /// Print preview dialog, used alongside the m_fPrintPreview flag and the
        /// m_PrintPreviewRange selection.
        /// </summary>
        private System.Windows.Forms.PrintPreviewDialog m_PrintPreviewDialog;
        /// <summary>
        /// Print dialog for choosing the printer and its options before printing.
        /// </summary>
        private System.Windows.Forms.PrintDialog m_PrintDialog;

        #endregion

        #region フィールド

        //--------------------------------------------------
        // フィールド
        //--------------------------------------------------

        // 印刷設定クラス
        // 設定ファイルを読み込んだ際に、フォーム生成前の状態とフォーム終了時の状態を保持する変数
        private PrintSettingsClassLibrary.PrintSettings m_StartPrintSettings;

        //--------------------------------------------------

        /// <summary>
        /// DPI X
        /// </summary>
        private double m_DpiX;

        /// <summary>
        /// DPI Y
        /// </summary>
        private double m_DpiY;

        /// <summary>
        /// 余白左
        /// </summary>
        private int m_nLeftMargin;

        /// <summary>
        /// 余白右
        /// </summary>
        private int m_nRightMargin;

        /// <summary>
        /// 用紙のサイズ
        /// </summary>
        private System.Drawing.Size m_PaperSize;

        //--------------------------------------------------

        /// <summary>
        /// プリンター取得判定
        /// </summary>
        private bool m_fPrinterValid;

        #endregion

        #endregion
    }
}
