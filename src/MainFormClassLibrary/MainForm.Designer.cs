namespace MainFormClassLibrary
{
    partial class MainForm
    {
        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.m_MainMenuStrip = new System.Windows.Forms.MenuStrip();
            this.m_FileMenuItemInMainMenuStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.m_MenuCreateNewFileItemInMainMenuStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.m_OpenMenuItemInMainMenuStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.m_FileMenuSeparator1InMainMenuStrip = new System.Windows.Forms.ToolStripSeparator();
            this.m_SaveMenuItemInMainMenuStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.m_SaveAsMenuItemInMainMenuStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.m_MenuItemSaveAllInMainMenuStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.m_FileMenuSeparator2InMainMenuStrip = new System.Windows.Forms.ToolStripSeparator();
            this.m_MenuItemPageSettingInMainMenuStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.m_MenuItemShowPrintPreviewInMainMenuStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.m_MenuItemShowPrintPreviewSelectedRangeInMainMenuStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.m_PrintMenuItemInMainMenuStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.m_FileMenuSeparator3InMainMenuStrip = new System.Windows.Forms.ToolStripSeparator();
            this.m_MenuItemFilesHistoryInMainMenuStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.m_FileMenuSeparator4InMainMenuStrip = new System.Windows.Forms.ToolStripSeparator();
            this.m_ExitMenuItemInMainMenuStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.m_EditMenuItemInMainMenuStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.m_UndoMenuItemInMainMenuStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.m_RedoMenuItemInMainMenuStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.m_EditMenuSeparator1InMainMenuStrip = new System.Windows.Forms.ToolStripSeparator();
            this.m_CutMenuItemInMainMenuStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.m_CopyMenuItemInMainMenuStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.m_PasteMenuItemInMainMenuStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.m_MenuItemPasteTextInMainMenuStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.m_EditMenuSeparator4InMainMenuStrip = new System.Windows.Forms.ToolStripSeparator();
            this.m_MenuItemSelectAllInMainMenuStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.m_EditMenuSeparator3InMainMenuStrip = new System.Windows.Forms.ToolStripSeparator();
            this.m_FindMenuItemInMainMenuStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.m_ReplaceMenuItemInMainMenuStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.m_JumpMenuItemInMainMenuStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.m_EditMenuSeparator2InMainMenuStrip = new System.Windows.Forms.ToolStripSeparator();
            this.m_MenuItemRuledVerticalLineInMainMenuStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.m_MenuItemRuledLeftEndLineInMainMenuStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.m_MenuItemRuledHorizontalLineInMainMenuStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.m_MenuItemRuledCrossLineInMainMenuStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.m_MenuItemRuledRightEndLineInMainMenuStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.m_EditMenuSeparator5InMainMenuStrip = new System.Windows.Forms.ToolStripSeparator();
            this.m_MenuItemInsertKeyBoardImageInMainMenuStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.m_MenuItemInsertKeyBoardImagesOfAllChordsInMainMenuStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.m_MenuItemDeleteKeyBoardImagesInSelectedTextInMainMenuStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.m_MenuItemDeleteAllKeyBoardImagesInMainMenuStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.m_EditMenuSeparator6InMainMenuStrip = new System.Windows.Forms.ToolStripSeparator();
            this.m_MenuItemKeyWordFullNameInMainMenuStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.m_MenuItemKeyWordFamilyNameInMainMenuStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.m_MenuItemKeyWordFirstNameInMainMenuStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.m_MenuItemKeyWordProductNameInMainMenuStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.m_MenuItemKeyWordBuyerMailAddressInMainMenuStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.m_MenuItemKeyWordSellerMailAddressInMainMenuStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.m_ViewMenuItemInMainMenuStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.m_MenuItemVisibleToolBarInMainMenuStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.m_MenuItemVisibleFormatBarInMainMenuStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.m_MenuItemVisibleStatusBarInMainMenuStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.m_ViewMenuSeparator1InMainMenuStrip = new System.Windows.Forms.ToolStripSeparator();
            this.m_MenuItemVisibleLineOfLeftMarginInMainMenuStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.m_MenuItemVisibleLineOfRightMarginInMainMenuStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.m_MenuItemVisibleCenterLineInMainMenuStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.m_MenuItemVisibleLineOfPaperWidthInMainMenuStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.m_ViewMenuSeparator2InMainMenuStrip = new System.Windows.Forms.ToolStripSeparator();
            this.m_MenuItemShowOutputFormInMainMenuStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.m_CreateMenuItemInMainMenuStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.m_MenuItemCreateScriptInMainMenuStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.m_TransposeMenuItemInMainMenuStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.m_Sharp3MenuItemInMainMenuStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.m_Sharp2MenuItemInMainMenuStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.m_Sharp1MenuItemInMainMenuStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.m_Flat1MenuItemInMainMenuStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.m_Flat2MenuItemInMainMenuStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.m_Flat3MenuItemInMainMenuStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.m_TransposeMenuSeparator1InMainMenuStrip = new System.Windows.Forms.ToolStripSeparator();
            this.m_MenuItemSharpNotationInMainMenuStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.m_MenuItemFlatNotationInMainMenuStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.m_MidiMenuItemInMainMenuStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.m_MenuItemCreateSmfInMainMenuStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.m_MenuItemCreateSmfCancelInMainMenuStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.m_MidiMenuSeparator1InMainMenuStrip = new System.Windows.Forms.ToolStripSeparator();
            this.m_MenuItemShowArrangeFormInMainMenuStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.m_MidiMenuSeparator2InMainMenuStrip = new System.Windows.Forms.ToolStripSeparator();
            this.m_MenuItemShowMidiPlayerForm1InMainMenuStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.m_FormatMenuItemInMainMenuStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.m_MenuItemShowFontDialogInMainMenuStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.m_MenuItemSetChordFontInMainMenuStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.m_ToolMenuItemInMainMenuStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.m_MenuItemPlayTextInMainMenuStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.m_MenuItemPlayChordInMainMenuStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.m_MenuItemPlayChordByArpeggioInMainMenuStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.m_StopMenuItemInMainMenuStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.m_ToolMenuSeparator1InMainMenuStrip = new System.Windows.Forms.ToolStripSeparator();
            this.m_MenuItemInsertPedalOnCommandInMainMenuStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.m_MenuItemInsertPedalOffCommandInMainMenuStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.m_MenuItemShowFormScoreInputInMainMenuStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.m_MenuItemShowFormKeyBoardInputInMainMenuStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.m_ToolMenuSeparator3InMainMenuStrip = new System.Windows.Forms.ToolStripSeparator();
            this.m_MenuItemShowMidiPlayerForm2InMainMenuStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.m_ToolMenuSeparator2InMainMenuStrip = new System.Windows.Forms.ToolStripSeparator();
            this.m_OptionMenuItemInMainMenuStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.m_WindowsMenuItemInMainMenuStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.m_MenuItemMdiLayoutCascadeInMainMenuStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.m_MenuItemMdiLayoutTileHorizontalInMainMenuStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.m_MenuItemMdiLayoutTileVerticalInMainMenuStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.m_MenuItemMdiLayoutArrangeIconsInMainMenuStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.m_WindowsMenuSeparator1InMainMenuStrip = new System.Windows.Forms.ToolStripSeparator();
            this.m_MenuItemCloseAllWindowInMainMenuStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.m_WindowsMenuSeparator2InMainMenuStrip = new System.Windows.Forms.ToolStripSeparator();
            this.m_LinkMenuItemInMainMenuStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.m_ToolStripMenuItemLinkToGakkiMeInMainMenuStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.m_ToolStripMenuItemLinkToJTotalMusicInMainMenuStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.m_HelpMenuItemInMainMenuStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.m_MenuItemShowHelpDocumentInMainMenuStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.m_HelpMenuSeparator1InMainMenuStrip = new System.Windows.Forms.ToolStripSeparator();
            this.m_MenuItemShowHomePageInMainMenuStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.m_HelpMenuSeparator3InMainMenuStrip = new System.Windows.Forms.ToolStripSeparator();
            this.m_MenuItemUpdateInMainMenuStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.m_MenuItemLicenseActivationInMainMenuStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.m_MenuItemUserRegistrationInMainMenuStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.m_HelpMenuSeparator2InMainMenuStrip = new System.Windows.Forms.ToolStripSeparator();
            this.m_AboutMenuItemInMainMenuStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.m_StandardToolStrip = new System.Windows.Forms.ToolStrip();
            this.m_ButtonCreateNewFileInStandardToolStrip = new System.Windows.Forms.ToolStripButton();
            this.m_OpenButtonInStandardToolStrip = new System.Windows.Forms.ToolStripButton();
            this.m_SaveButtonInStandardToolStrip = new System.Windows.Forms.ToolStripButton();
            this.m_ButtonSaveAllInStandardToolStrip = new System.Windows.Forms.ToolStripButton();
            this.m_Separator4InStandardToolStrip = new System.Windows.Forms.ToolStripSeparator();
            this.m_PrintButtonInStandardToolStrip = new System.Windows.Forms.ToolStripButton();
            this.m_ButtonShowPrintPreviewInStandardToolStrip = new System.Windows.Forms.ToolStripButton();
            this.m_Separator2InStandardToolStrip = new System.Windows.Forms.ToolStripSeparator();
            this.m_CutButtonInStandardToolStrip = new System.Windows.Forms.ToolStripButton();
            this.m_CopyButtonInStandardToolStrip = new System.Windows.Forms.ToolStripButton();
            this.m_PasteButtonInStandardToolStrip = new System.Windows.Forms.ToolStripButton();
            this.m_Separator1InStandardToolStrip = new System.Windows.Forms.ToolStripSeparator();
            this.m_UndoButtonInStandardToolStrip = new System.Windows.Forms.ToolStripButton();
            this.m_RedoButtonInStandardToolStrip = new System.Windows.Forms.ToolStripButton();
            this.m_Separator5InStandardToolStrip = new System.Windows.Forms.ToolStripSeparator();
            this.m_ButtonVisibleLineOfLeftMarginInStandardToolStrip = new System.Windows.Forms.ToolStripButton();
            this.m_ButtonVisibleLineOfRightMarginInStandardToolStrip = new System.Windows.Forms.ToolStripButton();
            this.m_ButtonVisibleCenterLineInStandardToolStrip = new System.Windows.Forms.ToolStripButton();
            this.m_ButtonVisibleLineOfPaperWidthInStandardToolStrip = new System.Windows.Forms.ToolStripButton();
            this.m_Separator6InStandardToolStrip = new System.Windows.Forms.ToolStripSeparator();
            this.m_ZoomComboBoxInStandardToolStrip = new System.Windows.Forms.ToolStripComboBox();
            this.m_Separator16InStandardToolStrip = new System.Windows.Forms.ToolStripSeparator();
            this.m_ButtonCreateScriptInStandardToolStrip = new System.Windows.Forms.ToolStripButton();
            this.m_Separator3InStandardToolStrip = new System.Windows.Forms.ToolStripSeparator();
            this.m_Sharp3ButtonInStandardToolStrip = new System.Windows.Forms.ToolStripButton();
            this.m_Sharp2ButtonInStandardToolStrip = new System.Windows.Forms.ToolStripButton();
            this.m_Sharp1ButtonInStandardToolStrip = new System.Windows.Forms.ToolStripButton();
            this.m_Flat1ButtonInStandardToolStrip = new System.Windows.Forms.ToolStripButton();
            this.m_Flat2ButtonInStandardToolStrip = new System.Windows.Forms.ToolStripButton();
            this.m_Flat3ButtonInStandardToolStrip = new System.Windows.Forms.ToolStripButton();
            this.m_ComboBoxAccidentalMarkInStandardToolStrip = new System.Windows.Forms.ToolStripComboBox();
            this.m_Separator7InStandardToolStrip = new System.Windows.Forms.ToolStripSeparator();
            this.m_ButtonInsertKeyBoardImageInStandardToolStrip = new System.Windows.Forms.ToolStripButton();
            this.m_Separator10InStandardToolStrip = new System.Windows.Forms.ToolStripSeparator();
            this.m_ButtonPlayTextInStandardToolStrip = new System.Windows.Forms.ToolStripButton();
            this.m_ButtonPlayChordInStandardToolStrip = new System.Windows.Forms.ToolStripButton();
            this.m_ButtonPlayChordByArpeggioInStandardToolStrip = new System.Windows.Forms.ToolStripButton();
            this.m_StopButtonInStandardToolStrip = new System.Windows.Forms.ToolStripButton();
            this.m_Separator8InStandardToolStrip = new System.Windows.Forms.ToolStripSeparator();
            this.m_ButtonShowFormScoreInputInStandardToolStrip = new System.Windows.Forms.ToolStripButton();
            this.m_ButtonShowFormKeyBoardInputInStandardToolStrip = new System.Windows.Forms.ToolStripButton();
            this.m_ButtonInsertPedalOnCommandInStandardToolStrip = new System.Windows.Forms.ToolStripButton();
            this.m_ButtonInsertPedalOffCommandInStandardToolStrip = new System.Windows.Forms.ToolStripButton();
            this.m_Separator11InStandardToolStrip = new System.Windows.Forms.ToolStripSeparator();
            this.m_ButtonShowArrangeFormInStandardToolStrip = new System.Windows.Forms.ToolStripButton();
            this.m_ButtonCreateSmfInStandardToolStrip = new System.Windows.Forms.ToolStripButton();
            this.m_ButtonCreateSmfCancelInStandardToolStrip = new System.Windows.Forms.ToolStripButton();
            this.m_Separator9InStandardToolStrip = new System.Windows.Forms.ToolStripSeparator();
            this.m_ButtonShowMidiPlayerFormInStandardToolStrip = new System.Windows.Forms.ToolStripButton();
            this.m_Separator12InStandardToolStrip = new System.Windows.Forms.ToolStripSeparator();
            this.m_TransposeLabelInStandardToolStrip = new System.Windows.Forms.ToolStripLabel();
            this.m_TransposeNumericUpDownInStandardToolStrip = new ToolStripNumericUpDownClassLibrary.ToolStripNumericUpDown();
            this.m_Separator13InStandardToolStrip = new System.Windows.Forms.ToolStripSeparator();
            this.m_TimeBaseLabelInStandardToolStrip = new System.Windows.Forms.ToolStripLabel();
            this.m_TimeBaseComboBoxInStandardToolStrip = new ToolStripTimeBaseComboBoxClassLibrary.ToolStripTimeBaseComboBox();
            this.m_Separator14InStandardToolStrip = new System.Windows.Forms.ToolStripSeparator();
            this.m_MiddleCLabelInStandardToolStrip = new System.Windows.Forms.ToolStripLabel();
            this.m_MiddleCComboBoxInStandardToolStrip = new ToolStripMiddleCComboBoxClassLibrary.ToolStripMiddleCComboBox();
            this.m_Separator15InStandardToolStrip = new System.Windows.Forms.ToolStripSeparator();
            this.m_ToolStripButtonLinkToGakkiMe = new System.Windows.Forms.ToolStripButton();
            this.m_ToolStripButtonLinkToJTotalMusic = new System.Windows.Forms.ToolStripButton();
            this.m_FormatToolStrip = new System.Windows.Forms.ToolStrip();
            this.m_FontNameComboBoxInFormatToolStrip = new System.Windows.Forms.ToolStripComboBox();
            this.m_FontSizeComboBoxInFormatToolStrip = new System.Windows.Forms.ToolStripComboBox();
            this.m_BoldButtonInFormatToolStrip = new System.Windows.Forms.ToolStripButton();
            this.m_ItalicButtonInFormatToolStrip = new System.Windows.Forms.ToolStripButton();
            this.m_UnderLineButtonInFormatToolStrip = new System.Windows.Forms.ToolStripButton();
            this.m_FontColorSplitButtonInFormatToolStrip = new System.Windows.Forms.ToolStripSplitButton();
            this.m_Separator1InFormatToolStrip = new System.Windows.Forms.ToolStripSeparator();
            this.m_LabelRuledLineInFormatToolStrip = new System.Windows.Forms.ToolStripLabel();
            this.m_ButtonRuledVerticalLineInFormatToolStrip = new System.Windows.Forms.ToolStripButton();
            this.m_ButtonRuledLineLeftEndInFormatToolStrip = new System.Windows.Forms.ToolStripButton();
            this.m_ButtonRuledHorizontalLineInFormatToolStrip = new System.Windows.Forms.ToolStripButton();
            this.m_ButtonRuledCrossLineInFormatToolStrip = new System.Windows.Forms.ToolStripButton();
            this.m_ButtonRuledLineRightEndInFormatToolStrip = new System.Windows.Forms.ToolStripButton();
            this.m_MidiToolStrip = new System.Windows.Forms.ToolStrip();
            this.m_ButtonPlayTextInMidiToolStrip = new System.Windows.Forms.ToolStripButton();
            this.m_ButtonPlayChordInMidiToolStrip = new System.Windows.Forms.ToolStripButton();
            this.m_ButtonPlayChordByArpeggioInMidiToolStrip = new System.Windows.Forms.ToolStripButton();
            this.m_StopButtonInMidiToolStrip = new System.Windows.Forms.ToolStripButton();
            this.m_Separator1InMidiToolStrip = new System.Windows.Forms.ToolStripSeparator();
            this.m_ButtonShowFormScoreInputInMidiToolStrip = new System.Windows.Forms.ToolStripButton();
            this.m_ButtonShowFormKeyBoardInputInMidiToolStrip = new System.Windows.Forms.ToolStripButton();
            this.m_ButtonInsertPedalOnCommandInMidiToolStrip = new System.Windows.Forms.ToolStripButton();
            this.m_ButtonInsertPedalOffCommandInMidiToolStrip = new System.Windows.Forms.ToolStripButton();
            this.m_Separator2InMidiToolStrip = new System.Windows.Forms.ToolStripSeparator();
            this.m_ButtonCreateSmfInMidiToolStrip = new System.Windows.Forms.ToolStripButton();
            this.m_ButtonCreateSmfCancelInMidiToolStrip = new System.Windows.Forms.ToolStripButton();
            this.m_Separator3InMidiToolStrip = new System.Windows.Forms.ToolStripSeparator();
            this.m_ButtonShowMidiPlayerFormInMidiToolStrip = new System.Windows.Forms.ToolStripButton();
            this.m_Separator4InMidiToolStrip = new System.Windows.Forms.ToolStripSeparator();
            this.m_TimeBaseLabelInMidiToolStrip = new System.Windows.Forms.ToolStripLabel();
            this.m_TimeBaseComboBoxInMidiToolStrip = new ToolStripTimeBaseComboBoxClassLibrary.ToolStripTimeBaseComboBox();
            this.m_Separator5InMidiToolStrip = new System.Windows.Forms.ToolStripSeparator();
            this.m_MiddleCLabelInMidiToolStrip = new System.Windows.Forms.ToolStripLabel();
            this.m_MiddleCComboBoxInMidiToolStrip = new ToolStripMiddleCComboBoxClassLibrary.ToolStripMiddleCComboBox();
            this.m_Separator6InMidiToolStrip = new System.Windows.Forms.ToolStripSeparator();
            this.m_TransposeLabelInMidiToolStrip = new System.Windows.Forms.ToolStripLabel();
            this.m_TransposeNumericUpDownInMidiToolStrip = new ToolStripNumericUpDownClassLibrary.ToolStripNumericUpDown();
            this.m_ArrangeStyleLabelInMidiToolStrip = new System.Windows.Forms.ToolStripLabel();
            this.m_ArrangeStyleComboBoxInMidiToolStrip = new ToolStripArrangeStyleComboBoxClassLibrary.ToolStripArrangeStyleComboBox();
            this.m_MusicalTimeLabelInMidiToolStrip = new System.Windows.Forms.ToolStripLabel();
            this.m_MusicalTimeComboBoxInMidiToolStrip = new ToolStripMusicalTimeComboBoxClassLibrary.ToolStripMusicalTimeComboBox();
            this.m_StatusStrip = new System.Windows.Forms.StatusStrip();
            this.m_MessageLabelInStatusStrip = new System.Windows.Forms.ToolStripStatusLabel();
            this.m_EncodingLabelInStatusStrip = new System.Windows.Forms.ToolStripStatusLabel();
            this.m_LineNoLabelInStatusStrip = new System.Windows.Forms.ToolStripStatusLabel();
            this.m_ColumnLabelInStatusStrip = new System.Windows.Forms.ToolStripStatusLabel();
            this.m_LabelInsertKeyModeInStatusStrip = new System.Windows.Forms.ToolStripStatusLabel();
            this.m_ContextMenuStripOnChordRichTextBox = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.m_CutMenuItemInContextMenuStripOnChordRichTextBox = new System.Windows.Forms.ToolStripMenuItem();
            this.m_CopyMenuItemInContextMenuStripOnChordRichTextBox = new System.Windows.Forms.ToolStripMenuItem();
            this.m_PasteMenuItemInContextMenuStripOnChordRichTextBox = new System.Windows.Forms.ToolStripMenuItem();
            this.m_Separator1InContextMenuStripOnChordRichTextBox = new System.Windows.Forms.ToolStripSeparator();
            this.m_SharpMenuItemInContextMenuStripOnChordRichTextBox = new System.Windows.Forms.ToolStripMenuItem();
            this.m_FlatMenuItemInContextMenuStripOnChordRichTextBox = new System.Windows.Forms.ToolStripMenuItem();
            this.m_MainMenuStrip.SuspendLayout();
            this.m_StandardToolStrip.SuspendLayout();
            this.m_FormatToolStrip.SuspendLayout();
            this.m_MidiToolStrip.SuspendLayout();
            this.m_StatusStrip.SuspendLayout();
            this.m_ContextMenuStripOnChordRichTextBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_MainMenuStrip
            // 
            this.m_MainMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_FileMenuItemInMainMenuStrip,
            this.m_EditMenuItemInMainMenuStrip,
            this.m_ViewMenuItemInMainMenuStrip,
            this.m_CreateMenuItemInMainMenuStrip,
            this.m_TransposeMenuItemInMainMenuStrip,
            this.m_MidiMenuItemInMainMenuStrip,
            this.m_FormatMenuItemInMainMenuStrip,
            this.m_ToolMenuItemInMainMenuStrip,
            this.m_WindowsMenuItemInMainMenuStrip,
            this.m_LinkMenuItemInMainMenuStrip,
            this.m_HelpMenuItemInMainMenuStrip});
            this.m_MainMenuStrip.Location = new System.Drawing.Point(0, 0);
            this.m_MainMenuStrip.Name = "m_MainMenuStrip";
            this.m_MainMenuStrip.Size = new System.Drawing.Size(800, 26);
            this.m_MainMenuStrip.TabIndex = 0;
            // 
            // m_FileMenuItemInMainMenuStrip
            // 
            this.m_FileMenuItemInMainMenuStrip.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_MenuCreateNewFileItemInMainMenuStrip,
            this.m_OpenMenuItemInMainMenuStrip,
            this.m_FileMenuSeparator1InMainMenuStrip,
            this.m_SaveMenuItemInMainMenuStrip,
            this.m_SaveAsMenuItemInMainMenuStrip,
            this.m_MenuItemSaveAllInMainMenuStrip,
            this.m_FileMenuSeparator2InMainMenuStrip,
            this.m_MenuItemPageSettingInMainMenuStrip,
            this.m_MenuItemShowPrintPreviewInMainMenuStrip,
            this.m_MenuItemShowPrintPreviewSelectedRangeInMainMenuStrip,
            this.m_PrintMenuItemInMainMenuStrip,
            this.m_FileMenuSeparator3InMainMenuStrip,
            this.m_MenuItemFilesHistoryInMainMenuStrip,
            this.m_FileMenuSeparator4InMainMenuStrip,
            this.m_ExitMenuItemInMainMenuStrip});
            this.m_FileMenuItemInMainMenuStrip.Name = "m_FileMenuItemInMainMenuStrip";
            this.m_FileMenuItemInMainMenuStrip.Text = "ファイル(&F)";
            // 
            // m_MenuCreateNewFileItemInMainMenuStrip
            // 
            this.m_MenuCreateNewFileItemInMainMenuStrip.Name = "m_MenuCreateNewFileItemInMainMenuStrip";
            this.m_MenuCreateNewFileItemInMainMenuStrip.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.m_MenuCreateNewFileItemInMainMenuStrip.Text = "新規作成(&N)...";
            this.m_MenuCreateNewFileItemInMainMenuStrip.Click += new System.EventHandler(this.MenuCreateNewFileItemInMainMenuStrip_Click);
            // 
            // m_OpenMenuItemInMainMenuStrip
            // 
            this.m_OpenMenuItemInMainMenuStrip.Name = "m_OpenMenuItemInMainMenuStrip";
            this.m_OpenMenuItemInMainMenuStrip.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.m_OpenMenuItemInMainMenuStrip.Text = "開く(&O)...";
            this.m_OpenMenuItemInMainMenuStrip.Click += new System.EventHandler(this.OpenMenuItemInMainMenuStrip_Click);
            // 
            // m_FileMenuSeparator1InMainMenuStrip
            // 
            this.m_FileMenuSeparator1InMainMenuStrip.Name = "m_FileMenuSeparator1InMainMenuStrip";
            // 
            // m_SaveMenuItemInMainMenuStrip
            // 
            this.m_SaveMenuItemInMainMenuStrip.Name = "m_SaveMenuItemInMainMenuStrip";
            this.m_SaveMenuItemInMainMenuStrip.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.m_SaveMenuItemInMainMenuStrip.Text = "上書き保存(&S)";
            this.m_SaveMenuItemInMainMenuStrip.Click += new System.EventHandler(this.SaveMenuItemInMainMenuStrip_Click);
            // 
            // m_SaveAsMenuItemInMainMenuStrip
            // 
            this.m_SaveAsMenuItemInMainMenuStrip.Name = "m_SaveAsMenuItemInMainMenuStrip";
            this.m_SaveAsMenuItemInMainMenuStrip.Text = "名前を付けて保存(&A)";
            this.m_SaveAsMenuItemInMainMenuStrip.Click += new System.EventHandler(this.SaveAsMenuItemInMainMenuStrip_Click);
            // 
            // m_MenuItemSaveAllInMainMenuStrip
            // 
            this.m_MenuItemSaveAllInMainMenuStrip.Name = "m_MenuItemSaveAllInMainMenuStrip";
            this.m_MenuItemSaveAllInMainMenuStrip.Text = "すべて保存(&L)";
            this.m_MenuItemSaveAllInMainMenuStrip.Click += new System.EventHandler(this.MenuItemSaveAllInMainMenuStrip_Click);
            // 
            // m_FileMenuSeparator2InMainMenuStrip
            // 
            this.m_FileMenuSeparator2InMainMenuStrip.Name = "m_FileMenuSeparator2InMainMenuStrip";
            // 
            // m_MenuItemPageSettingInMainMenuStrip
            // 
            this.m_MenuItemPageSettingInMainMenuStrip.Name = "m_MenuItemPageSettingInMainMenuStrip";
            this.m_MenuItemPageSettingInMainMenuStrip.Text = "ページ設定(&U)...";
            this.m_MenuItemPageSettingInMainMenuStrip.Click += new System.EventHandler(this.MenuItemPageSettingInMainMenuStrip_Click);
            // 
            // m_MenuItemShowPrintPreviewInMainMenuStrip
            // 
            this.m_MenuItemShowPrintPreviewInMainMenuStrip.Name = "m_MenuItemShowPrintPreviewInMainMenuStrip";
            this.m_MenuItemShowPrintPreviewInMainMenuStrip.Text = "印刷プレビュー(&V)";
            this.m_MenuItemShowPrintPreviewInMainMenuStrip.Click += new System.EventHandler(this.MenuItemShowPrintPreviewInMainMenuStrip_Click);
            // 
            // m_MenuItemShowPrintPreviewSelectedRangeInMainMenuStrip
            // 
            this.m_MenuItemShowPrintPreviewSelectedRangeInMainMenuStrip.Name = "m_MenuItemShowPrintPreviewSelectedRangeInMainMenuStrip";
            this.m_MenuItemShowPrintPreviewSelectedRangeInMainMenuStrip.Text = "選択範囲の印刷プレビュー(&M)";
            this.m_MenuItemShowPrintPreviewSelectedRangeInMainMenuStrip.Click += new System.EventHandler(this.MenuItemShowPrintPreviewSelectedRangeInMainMenuStrip_Click);
            // 
            // m_PrintMenuItemInMainMenuStrip
            // 
            this.m_PrintMenuItemInMainMenuStrip.Name = "m_PrintMenuItemInMainMenuStrip";
            this.m_PrintMenuItemInMainMenuStrip.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P)));
            this.m_PrintMenuItemInMainMenuStrip.Text = "印刷(&P)...";
            this.m_PrintMenuItemInMainMenuStrip.Click += new System.EventHandler(this.PrintMenuItemInMainMenuStrip_Click);
            // 
            // m_FileMenuSeparator3InMainMenuStrip
            // 
            this.m_FileMenuSeparator3InMainMenuStrip.Name = "m_FileMenuSeparator3InMainMenuStrip";
            // 
            // m_MenuItemFilesHistoryInMainMenuStrip
            // 
            this.m_MenuItemFilesHistoryInMainMenuStrip.Name = "m_MenuItemFilesHistoryInMainMenuStrip";
            this.m_MenuItemFilesHistoryInMainMenuStrip.Text = "最近使ったファイル(&R)";
            // 
            // m_FileMenuSeparator4InMainMenuStrip
            // 
            this.m_FileMenuSeparator4InMainMenuStrip.Name = "m_FileMenuSeparator4InMainMenuStrip";
            // 
            // m_ExitMenuItemInMainMenuStrip
            // 
            this.m_ExitMenuItemInMainMenuStrip.Name = "m_ExitMenuItemInMainMenuStrip";
            this.m_ExitMenuItemInMainMenuStrip.Text = "プログラムの終了(&X)";
            this.m_ExitMenuItemInMainMenuStrip.Click += new System.EventHandler(this.ExitMenuItemInMainMenuStrip_Click);
            // 
            // m_EditMenuItemInMainMenuStrip
            // 
            this.m_EditMenuItemInMainMenuStrip.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_UndoMenuItemInMainMenuStrip,
            this.m_RedoMenuItemInMainMenuStrip,
            this.m_EditMenuSeparator1InMainMenuStrip,
            this.m_CutMenuItemInMainMenuStrip,
            this.m_CopyMenuItemInMainMenuStrip,
            this.m_PasteMenuItemInMainMenuStrip,
            this.m_MenuItemPasteTextInMainMenuStrip,
            this.m_EditMenuSeparator4InMainMenuStrip,
            this.m_MenuItemSelectAllInMainMenuStrip,
            this.m_EditMenuSeparator3InMainMenuStrip,
            this.m_FindMenuItemInMainMenuStrip,
            this.m_ReplaceMenuItemInMainMenuStrip,
            this.m_JumpMenuItemInMainMenuStrip,
            this.m_EditMenuSeparator2InMainMenuStrip,
            this.m_MenuItemRuledVerticalLineInMainMenuStrip,
            this.m_MenuItemRuledLeftEndLineInMainMenuStrip,
            this.m_MenuItemRuledHorizontalLineInMainMenuStrip,
            this.m_MenuItemRuledCrossLineInMainMenuStrip,
            this.m_MenuItemRuledRightEndLineInMainMenuStrip,
            this.m_EditMenuSeparator5InMainMenuStrip,
            this.m_MenuItemInsertKeyBoardImageInMainMenuStrip,
            this.m_MenuItemInsertKeyBoardImagesOfAllChordsInMainMenuStrip,
            this.m_MenuItemDeleteKeyBoardImagesInSelectedTextInMainMenuStrip,
            this.m_MenuItemDeleteAllKeyBoardImagesInMainMenuStrip,
            this.m_EditMenuSeparator6InMainMenuStrip,
            this.m_MenuItemKeyWordFullNameInMainMenuStrip,
            this.m_MenuItemKeyWordFamilyNameInMainMenuStrip,
            this.m_MenuItemKeyWordFirstNameInMainMenuStrip,
            this.m_MenuItemKeyWordProductNameInMainMenuStrip,
            this.m_MenuItemKeyWordBuyerMailAddressInMainMenuStrip,
            this.m_MenuItemKeyWordSellerMailAddressInMainMenuStrip});
            this.m_EditMenuItemInMainMenuStrip.Name = "m_EditMenuItemInMainMenuStrip";
            this.m_EditMenuItemInMainMenuStrip.Text = "編集(&E)";
            // 
            // m_UndoMenuItemInMainMenuStrip
            // 
            this.m_UndoMenuItemInMainMenuStrip.Name = "m_UndoMenuItemInMainMenuStrip";
            this.m_UndoMenuItemInMainMenuStrip.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z)));
            this.m_UndoMenuItemInMainMenuStrip.Text = "元に戻す(&U)";
            this.m_UndoMenuItemInMainMenuStrip.Click += new System.EventHandler(this.UndoMenuItemInMainMenuStrip_Click);
            // 
            // m_RedoMenuItemInMainMenuStrip
            // 
            this.m_RedoMenuItemInMainMenuStrip.Name = "m_RedoMenuItemInMainMenuStrip";
            this.m_RedoMenuItemInMainMenuStrip.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Y)));
            this.m_RedoMenuItemInMainMenuStrip.Text = "やり直し(&R)";
            this.m_RedoMenuItemInMainMenuStrip.Click += new System.EventHandler(this.RedoMenuItemInMainMenuStrip_Click);
            // 
            // m_EditMenuSeparator1InMainMenuStrip
            // 
            this.m_EditMenuSeparator1InMainMenuStrip.Name = "m_EditMenuSeparator1InMainMenuStrip";
            // 
            // m_CutMenuItemInMainMenuStrip
            // 
            this.m_CutMenuItemInMainMenuStrip.Name = "m_CutMenuItemInMainMenuStrip";
            this.m_CutMenuItemInMainMenuStrip.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
            this.m_CutMenuItemInMainMenuStrip.Text = "切り取り(&T)";
            this.m_CutMenuItemInMainMenuStrip.Click += new System.EventHandler(this.CutMenuItemInMainMenuStrip_Click);
            // 
            // m_CopyMenuItemInMainMenuStrip
            // 
            this.m_CopyMenuItemInMainMenuStrip.Name = "m_CopyMenuItemInMainMenuStrip";
            this.m_CopyMenuItemInMainMenuStrip.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.m_CopyMenuItemInMainMenuStrip.Text = "コピー(&C)";
            this.m_CopyMenuItemInMainMenuStrip.Click += new System.EventHandler(this.CopyMenuItemInMainMenuStrip_Click);
            // 
            // m_PasteMenuItemInMainMenuStrip
            // 
            this.m_PasteMenuItemInMainMenuStrip.Name = "m_PasteMenuItemInMainMenuStrip";
            this.m_PasteMenuItemInMainMenuStrip.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.m_PasteMenuItemInMainMenuStrip.Text = "貼り付け(&P)";
            this.m_PasteMenuItemInMainMenuStrip.Click += new System.EventHandler(this.PasteMenuItemInMainMenuStrip_Click);
            // 
            // m_MenuItemPasteTextInMainMenuStrip
            // 
            this.m_MenuItemPasteTextInMainMenuStrip.Name = "m_MenuItemPasteTextInMainMenuStrip";
            this.m_MenuItemPasteTextInMainMenuStrip.Text = "テキストのみ貼り付け(&D)";
            this.m_MenuItemPasteTextInMainMenuStrip.Click += new System.EventHandler(this.MenuItemPasteTextInMainMenuStrip_Click);
            // 
            // m_EditMenuSeparator4InMainMenuStrip
            // 
            this.m_EditMenuSeparator4InMainMenuStrip.Name = "m_EditMenuSeparator4InMainMenuStrip";
            // 
            // m_MenuItemSelectAllInMainMenuStrip
            // 
            this.m_MenuItemSelectAllInMainMenuStrip.Name = "m_MenuItemSelectAllInMainMenuStrip";
            this.m_MenuItemSelectAllInMainMenuStrip.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
            this.m_MenuItemSelectAllInMainMenuStrip.Text = "すべて選択(&A)";
            this.m_MenuItemSelectAllInMainMenuStrip.Click += new System.EventHandler(this.MenuItemSelectAllInMainMenuStrip_Click);
            // 
            // m_EditMenuSeparator3InMainMenuStrip
            // 
            this.m_EditMenuSeparator3InMainMenuStrip.Name = "m_EditMenuSeparator3InMainMenuStrip";
            // 
            // m_FindMenuItemInMainMenuStrip
            // 
            this.m_FindMenuItemInMainMenuStrip.Name = "m_FindMenuItemInMainMenuStrip";
            this.m_FindMenuItemInMainMenuStrip.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F)));
            this.m_FindMenuItemInMainMenuStrip.Text = "検索(&F)...";
            this.m_FindMenuItemInMainMenuStrip.Click += new System.EventHandler(this.FindMenuItemInMainMenuStrip_Click);
            // 
            // m_ReplaceMenuItemInMainMenuStrip
            // 
            this.m_ReplaceMenuItemInMainMenuStrip.Name = "m_ReplaceMenuItemInMainMenuStrip";
            this.m_ReplaceMenuItemInMainMenuStrip.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.H)));
            this.m_ReplaceMenuItemInMainMenuStrip.Text = "置換(&R)...";
            this.m_ReplaceMenuItemInMainMenuStrip.Click += new System.EventHandler(this.ReplaceMenuItemInMainMenuStrip_Click);
            // 
            // m_JumpMenuItemInMainMenuStrip
            // 
            this.m_JumpMenuItemInMainMenuStrip.Name = "m_JumpMenuItemInMainMenuStrip";
            this.m_JumpMenuItemInMainMenuStrip.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.G)));
            this.m_JumpMenuItemInMainMenuStrip.Text = "ページ番号/行番号を指定して移動(&G)...";
            this.m_JumpMenuItemInMainMenuStrip.Click += new System.EventHandler(this.JumpMenuItemInMainMenuStrip_Click);
            // 
            // m_EditMenuSeparator2InMainMenuStrip
            // 
            this.m_EditMenuSeparator2InMainMenuStrip.Name = "m_EditMenuSeparator2InMainMenuStrip";
            // 
            // m_MenuItemRuledVerticalLineInMainMenuStrip
            // 
            this.m_MenuItemRuledVerticalLineInMainMenuStrip.Name = "m_MenuItemRuledVerticalLineInMainMenuStrip";
            this.m_MenuItemRuledVerticalLineInMainMenuStrip.Text = "罫線 ( │ ) を挿入";
            this.m_MenuItemRuledVerticalLineInMainMenuStrip.Click += new System.EventHandler(this.MenuItemRuledVerticalLineInMainMenuStrip_Click);
            // 
            // m_MenuItemRuledLeftEndLineInMainMenuStrip
            // 
            this.m_MenuItemRuledLeftEndLineInMainMenuStrip.Name = "m_MenuItemRuledLeftEndLineInMainMenuStrip";
            this.m_MenuItemRuledLeftEndLineInMainMenuStrip.Text = "罫線 ( ├ ) を挿入";
            this.m_MenuItemRuledLeftEndLineInMainMenuStrip.Click += new System.EventHandler(this.MenuItemRuledLeftEndLineInMainMenuStrip_Click);
            // 
            // m_MenuItemRuledHorizontalLineInMainMenuStrip
            // 
            this.m_MenuItemRuledHorizontalLineInMainMenuStrip.Name = "m_MenuItemRuledHorizontalLineInMainMenuStrip";
            this.m_MenuItemRuledHorizontalLineInMainMenuStrip.Text = "罫線 ( ─ ) を挿入";
            this.m_MenuItemRuledHorizontalLineInMainMenuStrip.Click += new System.EventHandler(this.MenuItemRuledHorizontalLineInMainMenuStrip_Click);
            // 
            // m_MenuItemRuledCrossLineInMainMenuStrip
            // 
            this.m_MenuItemRuledCrossLineInMainMenuStrip.Name = "m_MenuItemRuledCrossLineInMainMenuStrip";
            this.m_MenuItemRuledCrossLineInMainMenuStrip.Text = "罫線 ( ┼ ) を挿入";
            this.m_MenuItemRuledCrossLineInMainMenuStrip.Click += new System.EventHandler(this.MenuItemRuledCrossLineInMainMenuStrip_Click);
            // 
            // m_MenuItemRuledRightEndLineInMainMenuStrip
            // 
            this.m_MenuItemRuledRightEndLineInMainMenuStrip.Name = "m_MenuItemRuledRightEndLineInMainMenuStrip";
            this.m_MenuItemRuledRightEndLineInMainMenuStrip.Text = "罫線 ( ┤ ) を挿入";
            this.m_MenuItemRuledRightEndLineInMainMenuStrip.Click += new System.EventHandler(this.MenuItemRuledRightEndLineInMainMenuStrip_Click);
            // 
            // m_EditMenuSeparator5InMainMenuStrip
            // 
            this.m_EditMenuSeparator5InMainMenuStrip.Name = "m_EditMenuSeparator5InMainMenuStrip";
            this.m_EditMenuSeparator5InMainMenuStrip.Visible = false;
            // 
            // m_MenuItemInsertKeyBoardImageInMainMenuStrip
            // 
            this.m_MenuItemInsertKeyBoardImageInMainMenuStrip.Name = "m_MenuItemInsertKeyBoardImageInMainMenuStrip";
            this.m_MenuItemInsertKeyBoardImageInMainMenuStrip.Text = "鍵盤イメージを挿入(&K)";
            this.m_MenuItemInsertKeyBoardImageInMainMenuStrip.Click += new System.EventHandler(this.MenuItemInsertKeyBoardImageInMainMenuStrip_Click);
            // 
            // m_MenuItemInsertKeyBoardImagesOfAllChordsInMainMenuStrip
            // 
            this.m_MenuItemInsertKeyBoardImagesOfAllChordsInMainMenuStrip.Name = "m_MenuItemInsertKeyBoardImagesOfAllChordsInMainMenuStrip";
            this.m_MenuItemInsertKeyBoardImagesOfAllChordsInMainMenuStrip.Text = "すべてのコードの鍵盤イメージを挿入(&L)";
            this.m_MenuItemInsertKeyBoardImagesOfAllChordsInMainMenuStrip.Click += new System.EventHandler(this.MenuItemInsertKeyBoardImagesOfAllChordsInMainMenuStrip_Click);
            // 
            // m_MenuItemDeleteKeyBoardImagesInSelectedTextInMainMenuStrip
            // 
            this.m_MenuItemDeleteKeyBoardImagesInSelectedTextInMainMenuStrip.Name = "m_MenuItemDeleteKeyBoardImagesInSelectedTextInMainMenuStrip";
            this.m_MenuItemDeleteKeyBoardImagesInSelectedTextInMainMenuStrip.Text = "鍵盤イメージを削除(&E)";
            this.m_MenuItemDeleteKeyBoardImagesInSelectedTextInMainMenuStrip.Click += new System.EventHandler(this.MenuItemDeleteKeyBoardImagesInSelectedTextInMainMenuStrip_Click);
            // 
            // m_MenuItemDeleteAllKeyBoardImagesInMainMenuStrip
            // 
            this.m_MenuItemDeleteAllKeyBoardImagesInMainMenuStrip.Name = "m_MenuItemDeleteAllKeyBoardImagesInMainMenuStrip";
            this.m_MenuItemDeleteAllKeyBoardImagesInMainMenuStrip.Text = "すべての鍵盤イメージを削除(&D)";
            this.m_MenuItemDeleteAllKeyBoardImagesInMainMenuStrip.Click += new System.EventHandler(this.MenuItemDeleteAllKeyBoardImagesInMainMenuStrip_Click);
            // 
            // m_EditMenuSeparator6InMainMenuStrip
            // 
            this.m_EditMenuSeparator6InMainMenuStrip.Name = "m_EditMenuSeparator6InMainMenuStrip";
            // 
            // m_MenuItemKeyWordFullNameInMainMenuStrip
            // 
            this.m_MenuItemKeyWordFullNameInMainMenuStrip.Name = "m_MenuItemKeyWordFullNameInMainMenuStrip";
            this.m_MenuItemKeyWordFullNameInMainMenuStrip.Tag = "FULL_NAME";
            this.m_MenuItemKeyWordFullNameInMainMenuStrip.Text = "購入者名 ( FULL_NAME ) を挿入";
            this.m_MenuItemKeyWordFullNameInMainMenuStrip.Click += new System.EventHandler(this.MenuItemInsertKeyWordInMainMenuStrip_Click);
            // 
            // m_MenuItemKeyWordFamilyNameInMainMenuStrip
            // 
            this.m_MenuItemKeyWordFamilyNameInMainMenuStrip.Name = "m_MenuItemKeyWordFamilyNameInMainMenuStrip";
            this.m_MenuItemKeyWordFamilyNameInMainMenuStrip.Tag = "FAMILY_NAME";
            this.m_MenuItemKeyWordFamilyNameInMainMenuStrip.Text = "購入者名 ( 性 ) ( FAMILY_NAME ) を挿入";
            this.m_MenuItemKeyWordFamilyNameInMainMenuStrip.Click += new System.EventHandler(this.MenuItemInsertKeyWordInMainMenuStrip_Click);
            // 
            // m_MenuItemKeyWordFirstNameInMainMenuStrip
            // 
            this.m_MenuItemKeyWordFirstNameInMainMenuStrip.Name = "m_MenuItemKeyWordFirstNameInMainMenuStrip";
            this.m_MenuItemKeyWordFirstNameInMainMenuStrip.Tag = "FIRST_NAME";
            this.m_MenuItemKeyWordFirstNameInMainMenuStrip.Text = "購入者名 ( 名 ) ( FIRST_NAME ) を挿入";
            this.m_MenuItemKeyWordFirstNameInMainMenuStrip.Click += new System.EventHandler(this.MenuItemInsertKeyWordInMainMenuStrip_Click);
            // 
            // m_MenuItemKeyWordProductNameInMainMenuStrip
            // 
            this.m_MenuItemKeyWordProductNameInMainMenuStrip.Name = "m_MenuItemKeyWordProductNameInMainMenuStrip";
            this.m_MenuItemKeyWordProductNameInMainMenuStrip.Tag = "PRODUCT_NAME";
            this.m_MenuItemKeyWordProductNameInMainMenuStrip.Text = "商品名 ( PRODUCT_NAME ) を挿入";
            this.m_MenuItemKeyWordProductNameInMainMenuStrip.Click += new System.EventHandler(this.MenuItemInsertKeyWordInMainMenuStrip_Click);
            // 
            // m_MenuItemKeyWordBuyerMailAddressInMainMenuStrip
            // 
            this.m_MenuItemKeyWordBuyerMailAddressInMainMenuStrip.Name = "m_MenuItemKeyWordBuyerMailAddressInMainMenuStrip";
            this.m_MenuItemKeyWordBuyerMailAddressInMainMenuStrip.Tag = "BUYER_MAIL_ADDRESS";
            this.m_MenuItemKeyWordBuyerMailAddressInMainMenuStrip.Text = "購入者のメールアドレス ( BUYER_MAIL_ADDRESS ) を挿入";
            this.m_MenuItemKeyWordBuyerMailAddressInMainMenuStrip.Click += new System.EventHandler(this.MenuItemInsertKeyWordInMainMenuStrip_Click);
            // 
            // m_MenuItemKeyWordSellerMailAddressInMainMenuStrip
            // 
            this.m_MenuItemKeyWordSellerMailAddressInMainMenuStrip.Name = "m_MenuItemKeyWordSellerMailAddressInMainMenuStrip";
            this.m_MenuItemKeyWordSellerMailAddressInMainMenuStrip.Tag = "SELLER_MAIL_ADDRESS";
            this.m_MenuItemKeyWordSellerMailAddressInMainMenuStrip.Text = "販売者のメールアドレス ( SELLER_MAIL_ADDRESS ) を挿入";
            this.m_MenuItemKeyWordSellerMailAddressInMainMenuStrip.Click += new System.EventHandler(this.MenuItemInsertKeyWordInMainMenuStrip_Click);
            // 
            // m_ViewMenuItemInMainMenuStrip
            // 
            this.m_ViewMenuItemInMainMenuStrip.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_MenuItemVisibleToolBarInMainMenuStrip,
            this.m_MenuItemVisibleFormatBarInMainMenuStrip,
            this.m_MenuItemVisibleStatusBarInMainMenuStrip,
            this.m_ViewMenuSeparator1InMainMenuStrip,
            this.m_MenuItemVisibleLineOfLeftMarginInMainMenuStrip,
            this.m_MenuItemVisibleLineOfRightMarginInMainMenuStrip,
            this.m_MenuItemVisibleCenterLineInMainMenuStrip,
            this.m_MenuItemVisibleLineOfPaperWidthInMainMenuStrip,
            this.m_ViewMenuSeparator2InMainMenuStrip,
            this.m_MenuItemShowOutputFormInMainMenuStrip});
            this.m_ViewMenuItemInMainMenuStrip.Name = "m_ViewMenuItemInMainMenuStrip";
            this.m_ViewMenuItemInMainMenuStrip.Text = "表示(&V)";
            // 
            // m_MenuItemVisibleToolBarInMainMenuStrip
            // 
            this.m_MenuItemVisibleToolBarInMainMenuStrip.Checked = true;
            this.m_MenuItemVisibleToolBarInMainMenuStrip.CheckOnClick = true;
            this.m_MenuItemVisibleToolBarInMainMenuStrip.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_MenuItemVisibleToolBarInMainMenuStrip.Name = "m_MenuItemVisibleToolBarInMainMenuStrip";
            this.m_MenuItemVisibleToolBarInMainMenuStrip.Text = "ツールバー(&T)";
            this.m_MenuItemVisibleToolBarInMainMenuStrip.CheckedChanged += new System.EventHandler(this.MenuItemVisibleToolBarInMainMenuStrip_CheckedChanged);
            // 
            // m_MenuItemVisibleFormatBarInMainMenuStrip
            // 
            this.m_MenuItemVisibleFormatBarInMainMenuStrip.Checked = true;
            this.m_MenuItemVisibleFormatBarInMainMenuStrip.CheckOnClick = true;
            this.m_MenuItemVisibleFormatBarInMainMenuStrip.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_MenuItemVisibleFormatBarInMainMenuStrip.Name = "m_MenuItemVisibleFormatBarInMainMenuStrip";
            this.m_MenuItemVisibleFormatBarInMainMenuStrip.Text = "書式バー(&F)";
            this.m_MenuItemVisibleFormatBarInMainMenuStrip.CheckedChanged += new System.EventHandler(this.MenuItemVisibleFormatBarInMainMenuStrip_CheckedChanged);
            // 
            // m_MenuItemVisibleStatusBarInMainMenuStrip
            // 
            this.m_MenuItemVisibleStatusBarInMainMenuStrip.Checked = true;
            this.m_MenuItemVisibleStatusBarInMainMenuStrip.CheckOnClick = true;
            this.m_MenuItemVisibleStatusBarInMainMenuStrip.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_MenuItemVisibleStatusBarInMainMenuStrip.Name = "m_MenuItemVisibleStatusBarInMainMenuStrip";
            this.m_MenuItemVisibleStatusBarInMainMenuStrip.Text = "ステータスバー(&S)";
            this.m_MenuItemVisibleStatusBarInMainMenuStrip.CheckedChanged += new System.EventHandler(this.MenuItemVisibleStatusBarInMainMenuStrip_CheckedChanged);
            // 
            // m_ViewMenuSeparator1InMainMenuStrip
            // 
            this.m_ViewMenuSeparator1InMainMenuStrip.Name = "m_ViewMenuSeparator1InMainMenuStrip";
            // 
            // m_MenuItemVisibleLineOfLeftMarginInMainMenuStrip
            // 
            this.m_MenuItemVisibleLineOfLeftMarginInMainMenuStrip.CheckOnClick = true;
            this.m_MenuItemVisibleLineOfLeftMarginInMainMenuStrip.Name = "m_MenuItemVisibleLineOfLeftMarginInMainMenuStrip";
            this.m_MenuItemVisibleLineOfLeftMarginInMainMenuStrip.Text = "左余白ライン(&L)";
            this.m_MenuItemVisibleLineOfLeftMarginInMainMenuStrip.Click += new System.EventHandler(this.MenuItemVisibleLineOfLeftMarginInMainMenuStrip_Click);
            // 
            // m_MenuItemVisibleLineOfRightMarginInMainMenuStrip
            // 
            this.m_MenuItemVisibleLineOfRightMarginInMainMenuStrip.CheckOnClick = true;
            this.m_MenuItemVisibleLineOfRightMarginInMainMenuStrip.Name = "m_MenuItemVisibleLineOfRightMarginInMainMenuStrip";
            this.m_MenuItemVisibleLineOfRightMarginInMainMenuStrip.Text = "右余白ライン(&R)";
            this.m_MenuItemVisibleLineOfRightMarginInMainMenuStrip.Click += new System.EventHandler(this.MenuItemVisibleLineOfRightMarginInMainMenuStrip_Click);
            // 
            // m_MenuItemVisibleCenterLineInMainMenuStrip
            // 
            this.m_MenuItemVisibleCenterLineInMainMenuStrip.CheckOnClick = true;
            this.m_MenuItemVisibleCenterLineInMainMenuStrip.Name = "m_MenuItemVisibleCenterLineInMainMenuStrip";
            this.m_MenuItemVisibleCenterLineInMainMenuStrip.Text = "センターライン(&C)";
            this.m_MenuItemVisibleCenterLineInMainMenuStrip.Click += new System.EventHandler(this.MenuItemVisibleCenterLineInMainMenuStrip_Click);
            // 
            // m_MenuItemVisibleLineOfPaperWidthInMainMenuStrip
            // 
            this.m_MenuItemVisibleLineOfPaperWidthInMainMenuStrip.CheckOnClick = true;
            this.m_MenuItemVisibleLineOfPaperWidthInMainMenuStrip.Name = "m_MenuItemVisibleLineOfPaperWidthInMainMenuStrip";
            this.m_MenuItemVisibleLineOfPaperWidthInMainMenuStrip.Text = "用紙幅ライン(&P)";
            this.m_MenuItemVisibleLineOfPaperWidthInMainMenuStrip.Click += new System.EventHandler(this.MenuItemVisibleLineOfPaperWidthInMainMenuStrip_Click);
            // 
            // m_ViewMenuSeparator2InMainMenuStrip
            // 
            this.m_ViewMenuSeparator2InMainMenuStrip.Name = "m_ViewMenuSeparator2InMainMenuStrip";
            // 
            // m_MenuItemShowOutputFormInMainMenuStrip
            // 
            this.m_MenuItemShowOutputFormInMainMenuStrip.Name = "m_MenuItemShowOutputFormInMainMenuStrip";
            this.m_MenuItemShowOutputFormInMainMenuStrip.Text = "アウトプット(&O)";
            this.m_MenuItemShowOutputFormInMainMenuStrip.Click += new System.EventHandler(this.MenuItemShowOutputFormInMainMenuStrip_Click);
            // 
            // m_CreateMenuItemInMainMenuStrip
            // 
            this.m_CreateMenuItemInMainMenuStrip.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_MenuItemCreateScriptInMainMenuStrip});
            this.m_CreateMenuItemInMainMenuStrip.Name = "m_CreateMenuItemInMainMenuStrip";
            this.m_CreateMenuItemInMainMenuStrip.Text = "作成(&C)";
            // 
            // m_MenuItemCreateScriptInMainMenuStrip
            // 
            this.m_MenuItemCreateScriptInMainMenuStrip.Name = "m_MenuItemCreateScriptInMainMenuStrip";
            this.m_MenuItemCreateScriptInMainMenuStrip.Text = "スクリプトの作成(&S)...";
            this.m_MenuItemCreateScriptInMainMenuStrip.Click += new System.EventHandler(this.MenuItemCreateScriptInMainMenuStrip_Click);
            // 
            // m_TransposeMenuItemInMainMenuStrip
            // 
            this.m_TransposeMenuItemInMainMenuStrip.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_Sharp3MenuItemInMainMenuStrip,
            this.m_Sharp2MenuItemInMainMenuStrip,
            this.m_Sharp1MenuItemInMainMenuStrip,
            this.m_Flat1MenuItemInMainMenuStrip,
            this.m_Flat2MenuItemInMainMenuStrip,
            this.m_Flat3MenuItemInMainMenuStrip,
            this.m_TransposeMenuSeparator1InMainMenuStrip,
            this.m_MenuItemSharpNotationInMainMenuStrip,
            this.m_MenuItemFlatNotationInMainMenuStrip});
            this.m_TransposeMenuItemInMainMenuStrip.Name = "m_TransposeMenuItemInMainMenuStrip";
            this.m_TransposeMenuItemInMainMenuStrip.Text = "移調(&I)";
            // 
            // m_Sharp3MenuItemInMainMenuStrip
            // 
            this.m_Sharp3MenuItemInMainMenuStrip.Name = "m_Sharp3MenuItemInMainMenuStrip";
            this.m_Sharp3MenuItemInMainMenuStrip.Tag = "3";
            this.m_Sharp3MenuItemInMainMenuStrip.Text = "半音(×3)上げる";
            this.m_Sharp3MenuItemInMainMenuStrip.Click += new System.EventHandler(this.TransposeMenuItemInMainMenuStrip_Click);
            // 
            // m_Sharp2MenuItemInMainMenuStrip
            // 
            this.m_Sharp2MenuItemInMainMenuStrip.Name = "m_Sharp2MenuItemInMainMenuStrip";
            this.m_Sharp2MenuItemInMainMenuStrip.Tag = "2";
            this.m_Sharp2MenuItemInMainMenuStrip.Text = "半音(×2)上げる";
            this.m_Sharp2MenuItemInMainMenuStrip.Click += new System.EventHandler(this.TransposeMenuItemInMainMenuStrip_Click);
            // 
            // m_Sharp1MenuItemInMainMenuStrip
            // 
            this.m_Sharp1MenuItemInMainMenuStrip.Name = "m_Sharp1MenuItemInMainMenuStrip";
            this.m_Sharp1MenuItemInMainMenuStrip.Tag = "1";
            this.m_Sharp1MenuItemInMainMenuStrip.Text = "半音上げる(&S)";
            this.m_Sharp1MenuItemInMainMenuStrip.Click += new System.EventHandler(this.TransposeMenuItemInMainMenuStrip_Click);
            // 
            // m_Flat1MenuItemInMainMenuStrip
            // 
            this.m_Flat1MenuItemInMainMenuStrip.Name = "m_Flat1MenuItemInMainMenuStrip";
            this.m_Flat1MenuItemInMainMenuStrip.Tag = "-1";
            this.m_Flat1MenuItemInMainMenuStrip.Text = "半音下げる(&F)";
            this.m_Flat1MenuItemInMainMenuStrip.Click += new System.EventHandler(this.TransposeMenuItemInMainMenuStrip_Click);
            // 
            // m_Flat2MenuItemInMainMenuStrip
            // 
            this.m_Flat2MenuItemInMainMenuStrip.Name = "m_Flat2MenuItemInMainMenuStrip";
            this.m_Flat2MenuItemInMainMenuStrip.Tag = "-2";
            this.m_Flat2MenuItemInMainMenuStrip.Text = "半音(×2)下げる";
            this.m_Flat2MenuItemInMainMenuStrip.Click += new System.EventHandler(this.TransposeMenuItemInMainMenuStrip_Click);
            // 
            // m_Flat3MenuItemInMainMenuStrip
            // 
            this.m_Flat3MenuItemInMainMenuStrip.Name = "m_Flat3MenuItemInMainMenuStrip";
            this.m_Flat3MenuItemInMainMenuStrip.Tag = "-3";
            this.m_Flat3MenuItemInMainMenuStrip.Text = "半音(×3)下げる";
            this.m_Flat3MenuItemInMainMenuStrip.Click += new System.EventHandler(this.TransposeMenuItemInMainMenuStrip_Click);
            // 
            // m_TransposeMenuSeparator1InMainMenuStrip
            // 
            this.m_TransposeMenuSeparator1InMainMenuStrip.Name = "m_TransposeMenuSeparator1InMainMenuStrip";
            // 
            // m_MenuItemSharpNotationInMainMenuStrip
            // 
            this.m_MenuItemSharpNotationInMainMenuStrip.Name = "m_MenuItemSharpNotationInMainMenuStrip";
            this.m_MenuItemSharpNotationInMainMenuStrip.Text = "♯を使用する(&H)";
            this.m_MenuItemSharpNotationInMainMenuStrip.Click += new System.EventHandler(this.MenuItemSharpNotationInMainMenuStrip_Click);
            // 
            // m_MenuItemFlatNotationInMainMenuStrip
            // 
            this.m_MenuItemFlatNotationInMainMenuStrip.Name = "m_MenuItemFlatNotationInMainMenuStrip";
            this.m_MenuItemFlatNotationInMainMenuStrip.Text = "♭を使用する(&B)";
            this.m_MenuItemFlatNotationInMainMenuStrip.Click += new System.EventHandler(this.MenuItemFlatNotationInMainMenuStrip_Click);
            // 
            // m_MidiMenuItemInMainMenuStrip
            // 
            this.m_MidiMenuItemInMainMenuStrip.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_MenuItemCreateSmfInMainMenuStrip,
            this.m_MenuItemCreateSmfCancelInMainMenuStrip,
            this.m_MidiMenuSeparator1InMainMenuStrip,
            this.m_MenuItemShowArrangeFormInMainMenuStrip,
            this.m_MidiMenuSeparator2InMainMenuStrip,
            this.m_MenuItemShowMidiPlayerForm1InMainMenuStrip});
            this.m_MidiMenuItemInMainMenuStrip.Name = "m_MidiMenuItemInMainMenuStrip";
            this.m_MidiMenuItemInMainMenuStrip.Text = "MIDI(&M)";
            // 
            // m_MenuItemCreateSmfInMainMenuStrip
            // 
            this.m_MenuItemCreateSmfInMainMenuStrip.Name = "m_MenuItemCreateSmfInMainMenuStrip";
            this.m_MenuItemCreateSmfInMainMenuStrip.Text = "MIDI ファイルを作成(&M)";
            this.m_MenuItemCreateSmfInMainMenuStrip.Click += new System.EventHandler(this.MenuItemCreateSmfInMainMenuStrip_Click);
            // 
            // m_MenuItemCreateSmfCancelInMainMenuStrip
            // 
            this.m_MenuItemCreateSmfCancelInMainMenuStrip.Enabled = false;
            this.m_MenuItemCreateSmfCancelInMainMenuStrip.Name = "m_MenuItemCreateSmfCancelInMainMenuStrip";
            this.m_MenuItemCreateSmfCancelInMainMenuStrip.Text = "MIDI ファイルの作成を中止(&C)";
            this.m_MenuItemCreateSmfCancelInMainMenuStrip.Click += new System.EventHandler(this.MenuItemCreateSmfCancelInMainMenuStrip_Click);
            // 
            // m_MidiMenuSeparator1InMainMenuStrip
            // 
            this.m_MidiMenuSeparator1InMainMenuStrip.Name = "m_MidiMenuSeparator1InMainMenuStrip";
            // 
            // m_MenuItemShowArrangeFormInMainMenuStrip
            // 
            this.m_MenuItemShowArrangeFormInMainMenuStrip.Name = "m_MenuItemShowArrangeFormInMainMenuStrip";
            this.m_MenuItemShowArrangeFormInMainMenuStrip.Text = "ビートを付加する(&D)...";
            this.m_MenuItemShowArrangeFormInMainMenuStrip.Click += new System.EventHandler(this.MenuItemShowArrangeFormInMainMenuStrip_Click);
            // 
            // m_MidiMenuSeparator2InMainMenuStrip
            // 
            this.m_MidiMenuSeparator2InMainMenuStrip.Name = "m_MidiMenuSeparator2InMainMenuStrip";
            // 
            // m_MenuItemShowMidiPlayerForm1InMainMenuStrip
            // 
            this.m_MenuItemShowMidiPlayerForm1InMainMenuStrip.Name = "m_MenuItemShowMidiPlayerForm1InMainMenuStrip";
            this.m_MenuItemShowMidiPlayerForm1InMainMenuStrip.Text = "MIDI プレイヤー(&E)...";
            this.m_MenuItemShowMidiPlayerForm1InMainMenuStrip.Click += new System.EventHandler(this.MenuItemShowMidiPlayerFormInMainMenuStrip_Click);
            // 
            // m_FormatMenuItemInMainMenuStrip
            // 
            this.m_FormatMenuItemInMainMenuStrip.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_MenuItemShowFontDialogInMainMenuStrip,
            this.m_MenuItemSetChordFontInMainMenuStrip});
            this.m_FormatMenuItemInMainMenuStrip.Name = "m_FormatMenuItemInMainMenuStrip";
            this.m_FormatMenuItemInMainMenuStrip.Text = "書式(&O)";
            // 
            // m_MenuItemShowFontDialogInMainMenuStrip
            // 
            this.m_MenuItemShowFontDialogInMainMenuStrip.Name = "m_MenuItemShowFontDialogInMainMenuStrip";
            this.m_MenuItemShowFontDialogInMainMenuStrip.Text = "フォント(&F)...";
            this.m_MenuItemShowFontDialogInMainMenuStrip.Click += new System.EventHandler(this.MenuItemShowFontDialogInMainMenuStrip_Click);
            // 
            // m_MenuItemSetChordFontInMainMenuStrip
            // 
            this.m_MenuItemSetChordFontInMainMenuStrip.Name = "m_MenuItemSetChordFontInMainMenuStrip";
            this.m_MenuItemSetChordFontInMainMenuStrip.Text = "コードフォント(&C)...";
            this.m_MenuItemSetChordFontInMainMenuStrip.Click += new System.EventHandler(this.MenuItemSetChordFontInMainMenuStrip_Click);
            // 
            // m_ToolMenuItemInMainMenuStrip
            // 
            this.m_ToolMenuItemInMainMenuStrip.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_MenuItemPlayTextInMainMenuStrip,
            this.m_MenuItemPlayChordInMainMenuStrip,
            this.m_MenuItemPlayChordByArpeggioInMainMenuStrip,
            this.m_StopMenuItemInMainMenuStrip,
            this.m_ToolMenuSeparator1InMainMenuStrip,
            this.m_MenuItemInsertPedalOnCommandInMainMenuStrip,
            this.m_MenuItemInsertPedalOffCommandInMainMenuStrip,
            this.m_MenuItemShowFormScoreInputInMainMenuStrip,
            this.m_MenuItemShowFormKeyBoardInputInMainMenuStrip,
            this.m_ToolMenuSeparator3InMainMenuStrip,
            this.m_MenuItemShowMidiPlayerForm2InMainMenuStrip,
            this.m_ToolMenuSeparator2InMainMenuStrip,
            this.m_OptionMenuItemInMainMenuStrip});
            this.m_ToolMenuItemInMainMenuStrip.Name = "m_ToolMenuItemInMainMenuStrip";
            this.m_ToolMenuItemInMainMenuStrip.Text = "ツール(&T)";
            // 
            // m_MenuItemPlayTextInMainMenuStrip
            // 
            this.m_MenuItemPlayTextInMainMenuStrip.Name = "m_MenuItemPlayTextInMainMenuStrip";
            this.m_MenuItemPlayTextInMainMenuStrip.Text = "読み上げ再生(&R)";
            this.m_MenuItemPlayTextInMainMenuStrip.Click += new System.EventHandler(this.MenuItemPlayTextInMainMenuStrip_Click);
            // 
            // m_MenuItemPlayChordInMainMenuStrip
            // 
            this.m_MenuItemPlayChordInMainMenuStrip.Name = "m_MenuItemPlayChordInMainMenuStrip";
            this.m_MenuItemPlayChordInMainMenuStrip.Text = "和音演奏(&C)";
            this.m_MenuItemPlayChordInMainMenuStrip.Click += new System.EventHandler(this.MenuItemPlayChordInMainMenuStrip_Click);
            // 
            // m_MenuItemPlayChordByArpeggioInMainMenuStrip
            // 
            this.m_MenuItemPlayChordByArpeggioInMainMenuStrip.Name = "m_MenuItemPlayChordByArpeggioInMainMenuStrip";
            this.m_MenuItemPlayChordByArpeggioInMainMenuStrip.Text = "和音アルペジオ演奏(&A)";
            this.m_MenuItemPlayChordByArpeggioInMainMenuStrip.Click += new System.EventHandler(this.MenuItemPlayChordByArpeggioInMainMenuStrip_Click);
            // 
            // m_StopMenuItemInMainMenuStrip
            // 
            this.m_StopMenuItemInMainMenuStrip.Name = "m_StopMenuItemInMainMenuStrip";
            this.m_StopMenuItemInMainMenuStrip.Text = "停止(&O)";
            this.m_StopMenuItemInMainMenuStrip.Click += new System.EventHandler(this.StopMenuItemInMainMenuStrip_Click);
            // 
            // m_ToolMenuSeparator1InMainMenuStrip
            // 
            this.m_ToolMenuSeparator1InMainMenuStrip.Name = "m_ToolMenuSeparator1InMainMenuStrip";
            // 
            // m_MenuItemInsertPedalOnCommandInMainMenuStrip
            // 
            this.m_MenuItemInsertPedalOnCommandInMainMenuStrip.Name = "m_MenuItemInsertPedalOnCommandInMainMenuStrip";
            this.m_MenuItemInsertPedalOnCommandInMainMenuStrip.Text = "ペダル・オン ( PedOn ) コマンドを挿入";
            this.m_MenuItemInsertPedalOnCommandInMainMenuStrip.Click += new System.EventHandler(this.MenuItemInsertPedalOnCommandInMainMenuStrip_Click);
            // 
            // m_MenuItemInsertPedalOffCommandInMainMenuStrip
            // 
            this.m_MenuItemInsertPedalOffCommandInMainMenuStrip.Name = "m_MenuItemInsertPedalOffCommandInMainMenuStrip";
            this.m_MenuItemInsertPedalOffCommandInMainMenuStrip.Text = "ペダル・オフ ( PedOff ) コマンドを挿入";
            this.m_MenuItemInsertPedalOffCommandInMainMenuStrip.Click += new System.EventHandler(this.MenuItemInsertPedalOffCommandInMainMenuStrip_Click);
            // 
            // m_MenuItemShowFormScoreInputInMainMenuStrip
            // 
            this.m_MenuItemShowFormScoreInputInMainMenuStrip.Name = "m_MenuItemShowFormScoreInputInMainMenuStrip";
            this.m_MenuItemShowFormScoreInputInMainMenuStrip.Text = "楽譜入力(&I)...";
            this.m_MenuItemShowFormScoreInputInMainMenuStrip.Click += new System.EventHandler(this.MenuItemShowFormScoreInputInMainMenuStrip_Click);
            // 
            // m_MenuItemShowFormKeyBoardInputInMainMenuStrip
            // 
            this.m_MenuItemShowFormKeyBoardInputInMainMenuStrip.Name = "m_MenuItemShowFormKeyBoardInputInMainMenuStrip";
            this.m_MenuItemShowFormKeyBoardInputInMainMenuStrip.Text = "キーボード入力(&K)...";
            this.m_MenuItemShowFormKeyBoardInputInMainMenuStrip.Click += new System.EventHandler(this.MenuItemShowFormKeyBoardInputInMainMenuStrip_Click);
            // 
            // m_ToolMenuSeparator3InMainMenuStrip
            // 
            this.m_ToolMenuSeparator3InMainMenuStrip.Name = "m_ToolMenuSeparator3InMainMenuStrip";
            this.m_ToolMenuSeparator3InMainMenuStrip.Visible = false;
            // 
            // m_MenuItemShowMidiPlayerForm2InMainMenuStrip
            // 
            this.m_MenuItemShowMidiPlayerForm2InMainMenuStrip.Name = "m_MenuItemShowMidiPlayerForm2InMainMenuStrip";
            this.m_MenuItemShowMidiPlayerForm2InMainMenuStrip.Text = "MIDI プレイヤー(&E)...";
            this.m_MenuItemShowMidiPlayerForm2InMainMenuStrip.Click += new System.EventHandler(this.MenuItemShowMidiPlayerFormInMainMenuStrip_Click);
            // 
            // m_ToolMenuSeparator2InMainMenuStrip
            // 
            this.m_ToolMenuSeparator2InMainMenuStrip.Name = "m_ToolMenuSeparator2InMainMenuStrip";
            // 
            // m_OptionMenuItemInMainMenuStrip
            // 
            this.m_OptionMenuItemInMainMenuStrip.Name = "m_OptionMenuItemInMainMenuStrip";
            this.m_OptionMenuItemInMainMenuStrip.Text = "オプション(&O)...";
            this.m_OptionMenuItemInMainMenuStrip.Click += new System.EventHandler(this.OptionMenuItemInMainMenuStrip_Click);
            // 
            // m_WindowsMenuItemInMainMenuStrip
            // 
            this.m_WindowsMenuItemInMainMenuStrip.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_MenuItemMdiLayoutCascadeInMainMenuStrip,
            this.m_MenuItemMdiLayoutTileHorizontalInMainMenuStrip,
            this.m_MenuItemMdiLayoutTileVerticalInMainMenuStrip,
            this.m_MenuItemMdiLayoutArrangeIconsInMainMenuStrip,
            this.m_WindowsMenuSeparator1InMainMenuStrip,
            this.m_MenuItemCloseAllWindowInMainMenuStrip,
            this.m_WindowsMenuSeparator2InMainMenuStrip});
            this.m_WindowsMenuItemInMainMenuStrip.Name = "m_WindowsMenuItemInMainMenuStrip";
            this.m_WindowsMenuItemInMainMenuStrip.Text = "ウィンドウ(&W)";
            // 
            // m_MenuItemMdiLayoutCascadeInMainMenuStrip
            // 
            this.m_MenuItemMdiLayoutCascadeInMainMenuStrip.Name = "m_MenuItemMdiLayoutCascadeInMainMenuStrip";
            this.m_MenuItemMdiLayoutCascadeInMainMenuStrip.Text = "重ねて表示(&C)";
            this.m_MenuItemMdiLayoutCascadeInMainMenuStrip.Click += new System.EventHandler(this.MenuItemMdiLayoutCascadeInMainMenuStrip_Click);
            // 
            // m_MenuItemMdiLayoutTileHorizontalInMainMenuStrip
            // 
            this.m_MenuItemMdiLayoutTileHorizontalInMainMenuStrip.Name = "m_MenuItemMdiLayoutTileHorizontalInMainMenuStrip";
            this.m_MenuItemMdiLayoutTileHorizontalInMainMenuStrip.Text = "左右に並べて表示(&T)";
            this.m_MenuItemMdiLayoutTileHorizontalInMainMenuStrip.Click += new System.EventHandler(this.MenuItemMdiLayoutTileHorizontalInMainMenuStrip_Click);
            // 
            // m_MenuItemMdiLayoutTileVerticalInMainMenuStrip
            // 
            this.m_MenuItemMdiLayoutTileVerticalInMainMenuStrip.Name = "m_MenuItemMdiLayoutTileVerticalInMainMenuStrip";
            this.m_MenuItemMdiLayoutTileVerticalInMainMenuStrip.Text = "上下に並べて表示(&Z)";
            this.m_MenuItemMdiLayoutTileVerticalInMainMenuStrip.Click += new System.EventHandler(this.MenuItemMdiLayoutTileVerticalInMainMenuStrip_Click);
            // 
            // m_MenuItemMdiLayoutArrangeIconsInMainMenuStrip
            // 
            this.m_MenuItemMdiLayoutArrangeIconsInMainMenuStrip.Name = "m_MenuItemMdiLayoutArrangeIconsInMainMenuStrip";
            this.m_MenuItemMdiLayoutArrangeIconsInMainMenuStrip.Text = "アイコンの整列(&I)";
            this.m_MenuItemMdiLayoutArrangeIconsInMainMenuStrip.Click += new System.EventHandler(this.MenuItemMdiLayoutArrangeIconsInMainMenuStrip_Click);
            // 
            // m_WindowsMenuSeparator1InMainMenuStrip
            // 
            this.m_WindowsMenuSeparator1InMainMenuStrip.Name = "m_WindowsMenuSeparator1InMainMenuStrip";
            // 
            // m_MenuItemCloseAllWindowInMainMenuStrip
            // 
            this.m_MenuItemCloseAllWindowInMainMenuStrip.Name = "m_MenuItemCloseAllWindowInMainMenuStrip";
            this.m_MenuItemCloseAllWindowInMainMenuStrip.Text = "すべてのウィンドウを閉じる(&L)";
            this.m_MenuItemCloseAllWindowInMainMenuStrip.Click += new System.EventHandler(this.MenuItemCloseAllWindowInMainMenuStrip_Click);
            // 
            // m_WindowsMenuSeparator2InMainMenuStrip
            // 
            this.m_WindowsMenuSeparator2InMainMenuStrip.Name = "m_WindowsMenuSeparator2InMainMenuStrip";
            // 
            // m_LinkMenuItemInMainMenuStrip
            // 
            this.m_LinkMenuItemInMainMenuStrip.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_ToolStripMenuItemLinkToGakkiMeInMainMenuStrip,
            this.m_ToolStripMenuItemLinkToJTotalMusicInMainMenuStrip});
            this.m_LinkMenuItemInMainMenuStrip.Name = "m_LinkMenuItemInMainMenuStrip";
            this.m_LinkMenuItemInMainMenuStrip.Text = "リンク(&L)";
            // 
            // m_ToolStripMenuItemLinkToGakkiMeInMainMenuStrip
            // 
            this.m_ToolStripMenuItemLinkToGakkiMeInMainMenuStrip.Name = "m_ToolStripMenuItemLinkToGakkiMeInMainMenuStrip";
            this.m_ToolStripMenuItemLinkToGakkiMeInMainMenuStrip.Text = "楽器.me からコード譜を取得(&G)";
            this.m_ToolStripMenuItemLinkToGakkiMeInMainMenuStrip.Click += new System.EventHandler(this.ToolStripMenuItemLinkToGakkiMeInMainMenuStrip_Click);
            // 
            // m_ToolStripMenuItemLinkToJTotalMusicInMainMenuStrip
            // 
            this.m_ToolStripMenuItemLinkToJTotalMusicInMainMenuStrip.Name = "m_ToolStripMenuItemLinkToJTotalMusicInMainMenuStrip";
            this.m_ToolStripMenuItemLinkToJTotalMusicInMainMenuStrip.Text = "J-Total Music からコード譜を取得(&J)";
            this.m_ToolStripMenuItemLinkToJTotalMusicInMainMenuStrip.Click += new System.EventHandler(this.ToolStripMenuItemLinkToJTotalMusicInMainMenuStrip_Click);
            // 
            // m_HelpMenuItemInMainMenuStrip
            // 
            this.m_HelpMenuItemInMainMenuStrip.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_MenuItemShowHelpDocumentInMainMenuStrip,
            this.m_HelpMenuSeparator1InMainMenuStrip,
            this.m_MenuItemShowHomePageInMainMenuStrip,
            this.m_HelpMenuSeparator3InMainMenuStrip,
            this.m_MenuItemUpdateInMainMenuStrip,
            this.m_MenuItemLicenseActivationInMainMenuStrip,
            this.m_MenuItemUserRegistrationInMainMenuStrip,
            this.m_HelpMenuSeparator2InMainMenuStrip,
            this.m_AboutMenuItemInMainMenuStrip});
            this.m_HelpMenuItemInMainMenuStrip.Name = "m_HelpMenuItemInMainMenuStrip";
            this.m_HelpMenuItemInMainMenuStrip.Text = "ヘルプ(&H)";
            // 
            // m_MenuItemShowHelpDocumentInMainMenuStrip
            // 
            this.m_MenuItemShowHelpDocumentInMainMenuStrip.Name = "m_MenuItemShowHelpDocumentInMainMenuStrip";
            this.m_MenuItemShowHelpDocumentInMainMenuStrip.Text = "ヘルプ(&H)";
            this.m_MenuItemShowHelpDocumentInMainMenuStrip.Click += new System.EventHandler(this.MenuItemShowHelpDocumentInMainMenuStrip_Click);
            // 
            // m_HelpMenuSeparator1InMainMenuStrip
            // 
            this.m_HelpMenuSeparator1InMainMenuStrip.Name = "m_HelpMenuSeparator1InMainMenuStrip";
            // 
            // m_MenuItemShowHomePageInMainMenuStrip
            // 
            this.m_MenuItemShowHomePageInMainMenuStrip.Name = "m_MenuItemShowHomePageInMainMenuStrip";
            this.m_MenuItemShowHomePageInMainMenuStrip.Text = "ホームページ(&W)";
            this.m_MenuItemShowHomePageInMainMenuStrip.Click += new System.EventHandler(this.MenuItemShowHomePageInMainMenuStrip_Click);
            // 
            // m_HelpMenuSeparator3InMainMenuStrip
            // 
            this.m_HelpMenuSeparator3InMainMenuStrip.Name = "m_HelpMenuSeparator3InMainMenuStrip";
            // 
            // m_MenuItemUpdateInMainMenuStrip
            // 
            this.m_MenuItemUpdateInMainMenuStrip.Name = "m_MenuItemUpdateInMainMenuStrip";
            this.m_MenuItemUpdateInMainMenuStrip.Text = "最新バージョンのチェック(&U)...";
            this.m_MenuItemUpdateInMainMenuStrip.Click += new System.EventHandler(this.MenuItemUpdateInMainMenuStrip_Click);
            // 
            // m_MenuItemLicenseActivationInMainMenuStrip
            // 
            this.m_MenuItemLicenseActivationInMainMenuStrip.Name = "m_MenuItemLicenseActivationInMainMenuStrip";
            this.m_MenuItemLicenseActivationInMainMenuStrip.Text = "ライセンス認証(&L)...";
            this.m_MenuItemLicenseActivationInMainMenuStrip.Click += new System.EventHandler(this.MenuItemLicenseActivationInMainMenuStrip_Click);
            // 
            // m_MenuItemUserRegistrationInMainMenuStrip
            // 
            this.m_MenuItemUserRegistrationInMainMenuStrip.Name = "m_MenuItemUserRegistrationInMainMenuStrip";
            this.m_MenuItemUserRegistrationInMainMenuStrip.Text = "ユーザー登録(&R)...";
            this.m_MenuItemUserRegistrationInMainMenuStrip.Click += new System.EventHandler(this.MenuItemUserRegistrationInMainMenuStrip_Click);
            // 
            // m_HelpMenuSeparator2InMainMenuStrip
            // 
            this.m_HelpMenuSeparator2InMainMenuStrip.Name = "m_HelpMenuSeparator2InMainMenuStrip";
            // 
            // m_AboutMenuItemInMainMenuStrip
            // 
            this.m_AboutMenuItemInMainMenuStrip.Name = "m_AboutMenuItemInMainMenuStrip";
            this.m_AboutMenuItemInMainMenuStrip.Text = "バージョン情報(&A)...";
            this.m_AboutMenuItemInMainMenuStrip.Click += new System.EventHandler(this.AboutMenuItemInMainMenuStrip_Click);
            // 
            // m_StandardToolStrip
            // 
            this.m_StandardToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_ButtonCreateNewFileInStandardToolStrip,
            this.m_OpenButtonInStandardToolStrip,
            this.m_SaveButtonInStandardToolStrip,
            this.m_ButtonSaveAllInStandardToolStrip,
            this.m_Separator4InStandardToolStrip,
            this.m_PrintButtonInStandardToolStrip,
            this.m_ButtonShowPrintPreviewInStandardToolStrip,
            this.m_Separator2InStandardToolStrip,
            this.m_CutButtonInStandardToolStrip,
            this.m_CopyButtonInStandardToolStrip,
            this.m_PasteButtonInStandardToolStrip,
            this.m_Separator1InStandardToolStrip,
            this.m_UndoButtonInStandardToolStrip,
            this.m_RedoButtonInStandardToolStrip,
            this.m_Separator5InStandardToolStrip,
            this.m_ButtonVisibleLineOfLeftMarginInStandardToolStrip,
            this.m_ButtonVisibleLineOfRightMarginInStandardToolStrip,
            this.m_ButtonVisibleCenterLineInStandardToolStrip,
            this.m_ButtonVisibleLineOfPaperWidthInStandardToolStrip,
            this.m_Separator6InStandardToolStrip,
            this.m_ZoomComboBoxInStandardToolStrip,
            this.m_Separator16InStandardToolStrip,
            this.m_ButtonCreateScriptInStandardToolStrip,
            this.m_Separator3InStandardToolStrip,
            this.m_Sharp3ButtonInStandardToolStrip,
            this.m_Sharp2ButtonInStandardToolStrip,
            this.m_Sharp1ButtonInStandardToolStrip,
            this.m_Flat1ButtonInStandardToolStrip,
            this.m_Flat2ButtonInStandardToolStrip,
            this.m_Flat3ButtonInStandardToolStrip,
            this.m_ComboBoxAccidentalMarkInStandardToolStrip,
            this.m_Separator7InStandardToolStrip,
            this.m_ButtonInsertKeyBoardImageInStandardToolStrip,
            this.m_Separator10InStandardToolStrip,
            this.m_ButtonPlayTextInStandardToolStrip,
            this.m_ButtonPlayChordInStandardToolStrip,
            this.m_ButtonPlayChordByArpeggioInStandardToolStrip,
            this.m_StopButtonInStandardToolStrip,
            this.m_Separator8InStandardToolStrip,
            this.m_ButtonShowFormScoreInputInStandardToolStrip,
            this.m_ButtonShowFormKeyBoardInputInStandardToolStrip,
            this.m_ButtonInsertPedalOnCommandInStandardToolStrip,
            this.m_ButtonInsertPedalOffCommandInStandardToolStrip,
            this.m_Separator11InStandardToolStrip,
            this.m_ButtonShowArrangeFormInStandardToolStrip,
            this.m_ButtonCreateSmfInStandardToolStrip,
            this.m_ButtonCreateSmfCancelInStandardToolStrip,
            this.m_Separator9InStandardToolStrip,
            this.m_ButtonShowMidiPlayerFormInStandardToolStrip,
            this.m_Separator12InStandardToolStrip,
            this.m_TransposeLabelInStandardToolStrip,
            this.m_TransposeNumericUpDownInStandardToolStrip,
            this.m_Separator13InStandardToolStrip,
            this.m_TimeBaseLabelInStandardToolStrip,
            this.m_TimeBaseComboBoxInStandardToolStrip,
            this.m_Separator14InStandardToolStrip,
            this.m_MiddleCLabelInStandardToolStrip,
            this.m_MiddleCComboBoxInStandardToolStrip,
            this.m_Separator15InStandardToolStrip,
            this.m_ToolStripButtonLinkToGakkiMe,
            this.m_ToolStripButtonLinkToJTotalMusic});
            this.m_StandardToolStrip.Location = new System.Drawing.Point(0, 26);
            this.m_StandardToolStrip.Name = "m_StandardToolStrip";
            this.m_StandardToolStrip.Size = new System.Drawing.Size(800, 25);
            this.m_StandardToolStrip.TabIndex = 1;
            // 
            // m_ButtonCreateNewFileInStandardToolStrip
            // 
            this.m_ButtonCreateNewFileInStandardToolStrip.Image = ((System.Drawing.Image)(resources.GetObject("m_ButtonCreateNewFileInStandardToolStrip.Image")));
            this.m_ButtonCreateNewFileInStandardToolStrip.Name = "m_ButtonCreateNewFileInStandardToolStrip";
            this.m_ButtonCreateNewFileInStandardToolStrip.Text = "新規作成";
            this.m_ButtonCreateNewFileInStandardToolStrip.Click += new System.EventHandler(this.ButtonCreateNewFileInStandardToolStrip_Click);
            // 
            // m_OpenButtonInStandardToolStrip
            // 
            this.m_OpenButtonInStandardToolStrip.Image = ((System.Drawing.Image)(resources.GetObject("m_OpenButtonInStandardToolStrip.Image")));
            this.m_OpenButtonInStandardToolStrip.Name = "m_OpenButtonInStandardToolStrip";
            this.m_OpenButtonInStandardToolStrip.Text = "開く";
            this.m_OpenButtonInStandardToolStrip.Click += new System.EventHandler(this.OpenButtonInStandardToolStrip_Click);
            // 
            // m_SaveButtonInStandardToolStrip
            // 
            this.m_SaveButtonInStandardToolStrip.Image = ((System.Drawing.Image)(resources.GetObject("m_SaveButtonInStandardToolStrip.Image")));
            this.m_SaveButtonInStandardToolStrip.Name = "m_SaveButtonInStandardToolStrip";
            this.m_SaveButtonInStandardToolStrip.Text = "上書き保存 ( Ctrl+S )";
            this.m_SaveButtonInStandardToolStrip.Click += new System.EventHandler(this.SaveButtonInStandardToolStrip_Click);
            // 
            // m_ButtonSaveAllInStandardToolStrip
            // 
            this.m_ButtonSaveAllInStandardToolStrip.Image = ((System.Drawing.Image)(resources.GetObject("m_ButtonSaveAllInStandardToolStrip.Image")));
            this.m_ButtonSaveAllInStandardToolStrip.Name = "m_ButtonSaveAllInStandardToolStrip";
            this.m_ButtonSaveAllInStandardToolStrip.Text = "すべて保存";
            this.m_ButtonSaveAllInStandardToolStrip.Click += new System.EventHandler(this.ButtonSaveAllInStandardToolStrip_Click);
            // 
            // m_Separator4InStandardToolStrip
            // 
            this.m_Separator4InStandardToolStrip.Name = "m_Separator4InStandardToolStrip";
            // 
            // m_PrintButtonInStandardToolStrip
            // 
            this.m_PrintButtonInStandardToolStrip.Image = ((System.Drawing.Image)(resources.GetObject("m_PrintButtonInStandardToolStrip.Image")));
            this.m_PrintButtonInStandardToolStrip.Name = "m_PrintButtonInStandardToolStrip";
            this.m_PrintButtonInStandardToolStrip.Text = "印刷 ( Ctrl+P )";
            this.m_PrintButtonInStandardToolStrip.Click += new System.EventHandler(this.PrintButtonInStandardToolStrip_Click);
            // 
            // m_ButtonShowPrintPreviewInStandardToolStrip
            // 
            this.m_ButtonShowPrintPreviewInStandardToolStrip.Image = ((System.Drawing.Image)(resources.GetObject("m_ButtonShowPrintPreviewInStandardToolStrip.Image")));
            this.m_ButtonShowPrintPreviewInStandardToolStrip.Name = "m_ButtonShowPrintPreviewInStandardToolStrip";
            this.m_ButtonShowPrintPreviewInStandardToolStrip.Text = "印刷プレビュー";
            this.m_ButtonShowPrintPreviewInStandardToolStrip.Click += new System.EventHandler(this.ButtonShowPrintPreviewInStandardToolStrip_Click);
            // 
            // m_Separator2InStandardToolStrip
            // 
            this.m_Separator2InStandardToolStrip.Name = "m_Separator2InStandardToolStrip";
            // 
            // m_CutButtonInStandardToolStrip
            // 
            this.m_CutButtonInStandardToolStrip.Image = ((System.Drawing.Image)(resources.GetObject("m_CutButtonInStandardToolStrip.Image")));
            this.m_CutButtonInStandardToolStrip.Name = "m_CutButtonInStandardToolStrip";
            this.m_CutButtonInStandardToolStrip.Text = "切り取り";
            this.m_CutButtonInStandardToolStrip.Click += new System.EventHandler(this.CutButtonInStandardToolStrip_Click);
            // 
            // m_CopyButtonInStandardToolStrip
            // 
            this.m_CopyButtonInStandardToolStrip.Image = ((System.Drawing.Image)(resources.GetObject("m_CopyButtonInStandardToolStrip.Image")));
            this.m_CopyButtonInStandardToolStrip.Name = "m_CopyButtonInStandardToolStrip";
            this.m_CopyButtonInStandardToolStrip.Text = "コピー";
            this.m_CopyButtonInStandardToolStrip.Click += new System.EventHandler(this.CopyButtonInStandardToolStrip_Click);
            // 
            // m_PasteButtonInStandardToolStrip
            // 
            this.m_PasteButtonInStandardToolStrip.Image = ((System.Drawing.Image)(resources.GetObject("m_PasteButtonInStandardToolStrip.Image")));
            this.m_PasteButtonInStandardToolStrip.Name = "m_PasteButtonInStandardToolStrip";
            this.m_PasteButtonInStandardToolStrip.Text = "貼り付け";
            this.m_PasteButtonInStandardToolStrip.Click += new System.EventHandler(this.PasteButtonInStandardToolStrip_Click);
            // 
            // m_Separator1InStandardToolStrip
            // 
            this.m_Separator1InStandardToolStrip.Name = "m_Separator1InStandardToolStrip";
            // 
            // m_UndoButtonInStandardToolStrip
            // 
            this.m_UndoButtonInStandardToolStrip.Image = ((System.Drawing.Image)(resources.GetObject("m_UndoButtonInStandardToolStrip.Image")));
            this.m_UndoButtonInStandardToolStrip.Name = "m_UndoButtonInStandardToolStrip";
            this.m_UndoButtonInStandardToolStrip.Text = "元に戻す";
            this.m_UndoButtonInStandardToolStrip.Click += new System.EventHandler(this.UndoButtonInStandardToolStrip_Click);
            // 
            // m_RedoButtonInStandardToolStrip
            // 
            this.m_RedoButtonInStandardToolStrip.Image = ((System.Drawing.Image)(resources.GetObject("m_RedoButtonInStandardToolStrip.Image")));
            this.m_RedoButtonInStandardToolStrip.Name = "m_RedoButtonInStandardToolStrip";
            this.m_RedoButtonInStandardToolStrip.Text = "やり直し";
            this.m_RedoButtonInStandardToolStrip.Click += new System.EventHandler(this.RedoButtonInStandardToolStrip_Click);
            // 
            // m_Separator5InStandardToolStrip
            // 
            this.m_Separator5InStandardToolStrip.Name = "m_Separator5InStandardToolStrip";
            // 
            // m_ButtonVisibleLineOfLeftMarginInStandardToolStrip
            // 
            this.m_ButtonVisibleLineOfLeftMarginInStandardToolStrip.CheckOnClick = true;
            this.m_ButtonVisibleLineOfLeftMarginInStandardToolStrip.Image = ((System.Drawing.Image)(resources.GetObject("m_ButtonVisibleLineOfLeftMarginInStandardToolStrip.Image")));
            this.m_ButtonVisibleLineOfLeftMarginInStandardToolStrip.Name = "m_ButtonVisibleLineOfLeftMarginInStandardToolStrip";
            this.m_ButtonVisibleLineOfLeftMarginInStandardToolStrip.Text = "左余白ライン";
            this.m_ButtonVisibleLineOfLeftMarginInStandardToolStrip.Click += new System.EventHandler(this.ButtonVisibleLineOfLeftMarginInStandardToolStrip_Click);
            // 
            // m_ButtonVisibleLineOfRightMarginInStandardToolStrip
            // 
            this.m_ButtonVisibleLineOfRightMarginInStandardToolStrip.CheckOnClick = true;
            this.m_ButtonVisibleLineOfRightMarginInStandardToolStrip.Image = ((System.Drawing.Image)(resources.GetObject("m_ButtonVisibleLineOfRightMarginInStandardToolStrip.Image")));
            this.m_ButtonVisibleLineOfRightMarginInStandardToolStrip.Name = "m_ButtonVisibleLineOfRightMarginInStandardToolStrip";
            this.m_ButtonVisibleLineOfRightMarginInStandardToolStrip.Text = "右余白ライン";
            this.m_ButtonVisibleLineOfRightMarginInStandardToolStrip.Click += new System.EventHandler(this.ButtonVisibleLineOfRightMarginInStandardToolStrip_Click);
            // 
            // m_ButtonVisibleCenterLineInStandardToolStrip
            // 
            this.m_ButtonVisibleCenterLineInStandardToolStrip.CheckOnClick = true;
            this.m_ButtonVisibleCenterLineInStandardToolStrip.Image = ((System.Drawing.Image)(resources.GetObject("m_ButtonVisibleCenterLineInStandardToolStrip.Image")));
            this.m_ButtonVisibleCenterLineInStandardToolStrip.Name = "m_ButtonVisibleCenterLineInStandardToolStrip";
            this.m_ButtonVisibleCenterLineInStandardToolStrip.Text = "センターライン";
            this.m_ButtonVisibleCenterLineInStandardToolStrip.Click += new System.EventHandler(this.ButtonVisibleCenterLineInStandardToolStrip_Click);
            // 
            // m_ButtonVisibleLineOfPaperWidthInStandardToolStrip
            // 
            this.m_ButtonVisibleLineOfPaperWidthInStandardToolStrip.CheckOnClick = true;
            this.m_ButtonVisibleLineOfPaperWidthInStandardToolStrip.Image = ((System.Drawing.Image)(resources.GetObject("m_ButtonVisibleLineOfPaperWidthInStandardToolStrip.Image")));
            this.m_ButtonVisibleLineOfPaperWidthInStandardToolStrip.Name = "m_ButtonVisibleLineOfPaperWidthInStandardToolStrip";
            this.m_ButtonVisibleLineOfPaperWidthInStandardToolStrip.Text = "用紙幅ライン";
            this.m_ButtonVisibleLineOfPaperWidthInStandardToolStrip.Click += new System.EventHandler(this.ButtonVisibleLineOfPaperWidthInStandardToolStrip_Click);
            // 
            // m_Separator6InStandardToolStrip
            // 
            this.m_Separator6InStandardToolStrip.Name = "m_Separator6InStandardToolStrip";
            // 
            // m_ZoomComboBoxInStandardToolStrip
            // 
            this.m_ZoomComboBoxInStandardToolStrip.Name = "m_ZoomComboBoxInStandardToolStrip";
            this.m_ZoomComboBoxInStandardToolStrip.Size = new System.Drawing.Size(75, 25);
            this.m_ZoomComboBoxInStandardToolStrip.ToolTipText = "ズーム";
            this.m_ZoomComboBoxInStandardToolStrip.SelectedIndexChanged += new System.EventHandler(this.ZoomComboBoxInStandardToolStrip_SelectedIndexChanged);
            this.m_ZoomComboBoxInStandardToolStrip.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ZoomComboBoxInStandardToolStrip_KeyDown);
            // 
            // m_Separator16InStandardToolStrip
            // 
            this.m_Separator16InStandardToolStrip.Name = "m_Separator16InStandardToolStrip";
            // 
            // m_ButtonCreateScriptInStandardToolStrip
            // 
            this.m_ButtonCreateScriptInStandardToolStrip.Image = ((System.Drawing.Image)(resources.GetObject("m_ButtonCreateScriptInStandardToolStrip.Image")));
            this.m_ButtonCreateScriptInStandardToolStrip.Name = "m_ButtonCreateScriptInStandardToolStrip";
            this.m_ButtonCreateScriptInStandardToolStrip.Text = "スクリプトの作成";
            this.m_ButtonCreateScriptInStandardToolStrip.Click += new System.EventHandler(this.ButtonCreateScriptInStandardToolStrip_Click);
            // 
            // m_Separator3InStandardToolStrip
            // 
            this.m_Separator3InStandardToolStrip.Name = "m_Separator3InStandardToolStrip";
            // 
            // m_Sharp3ButtonInStandardToolStrip
            // 
            this.m_Sharp3ButtonInStandardToolStrip.Image = ((System.Drawing.Image)(resources.GetObject("m_Sharp3ButtonInStandardToolStrip.Image")));
            this.m_Sharp3ButtonInStandardToolStrip.Name = "m_Sharp3ButtonInStandardToolStrip";
            this.m_Sharp3ButtonInStandardToolStrip.Tag = "3";
            this.m_Sharp3ButtonInStandardToolStrip.Text = "半音(×3)上げる";
            this.m_Sharp3ButtonInStandardToolStrip.Click += new System.EventHandler(this.TransposeButtonInStandardToolStrip_Click);
            // 
            // m_Sharp2ButtonInStandardToolStrip
            // 
            this.m_Sharp2ButtonInStandardToolStrip.Image = ((System.Drawing.Image)(resources.GetObject("m_Sharp2ButtonInStandardToolStrip.Image")));
            this.m_Sharp2ButtonInStandardToolStrip.Name = "m_Sharp2ButtonInStandardToolStrip";
            this.m_Sharp2ButtonInStandardToolStrip.Tag = "2";
            this.m_Sharp2ButtonInStandardToolStrip.Text = "半音(×2)上げる";
            this.m_Sharp2ButtonInStandardToolStrip.Click += new System.EventHandler(this.TransposeButtonInStandardToolStrip_Click);
            // 
            // m_Sharp1ButtonInStandardToolStrip
            // 
            this.m_Sharp1ButtonInStandardToolStrip.Image = ((System.Drawing.Image)(resources.GetObject("m_Sharp1ButtonInStandardToolStrip.Image")));
            this.m_Sharp1ButtonInStandardToolStrip.Name = "m_Sharp1ButtonInStandardToolStrip";
            this.m_Sharp1ButtonInStandardToolStrip.Tag = "1";
            this.m_Sharp1ButtonInStandardToolStrip.Text = "半音上げる";
            this.m_Sharp1ButtonInStandardToolStrip.Click += new System.EventHandler(this.TransposeButtonInStandardToolStrip_Click);
            // 
            // m_Flat1ButtonInStandardToolStrip
            // 
            this.m_Flat1ButtonInStandardToolStrip.Image = ((System.Drawing.Image)(resources.GetObject("m_Flat1ButtonInStandardToolStrip.Image")));
            this.m_Flat1ButtonInStandardToolStrip.Name = "m_Flat1ButtonInStandardToolStrip";
            this.m_Flat1ButtonInStandardToolStrip.Tag = "-1";
            this.m_Flat1ButtonInStandardToolStrip.Text = "半音下げる";
            this.m_Flat1ButtonInStandardToolStrip.Click += new System.EventHandler(this.TransposeButtonInStandardToolStrip_Click);
            // 
            // m_Flat2ButtonInStandardToolStrip
            // 
            this.m_Flat2ButtonInStandardToolStrip.Image = ((System.Drawing.Image)(resources.GetObject("m_Flat2ButtonInStandardToolStrip.Image")));
            this.m_Flat2ButtonInStandardToolStrip.Name = "m_Flat2ButtonInStandardToolStrip";
            this.m_Flat2ButtonInStandardToolStrip.Tag = "-2";
            this.m_Flat2ButtonInStandardToolStrip.Text = "半音(×2)下げる";
            this.m_Flat2ButtonInStandardToolStrip.Click += new System.EventHandler(this.TransposeButtonInStandardToolStrip_Click);
            // 
            // m_Flat3ButtonInStandardToolStrip
            // 
            this.m_Flat3ButtonInStandardToolStrip.Image = ((System.Drawing.Image)(resources.GetObject("m_Flat3ButtonInStandardToolStrip.Image")));
            this.m_Flat3ButtonInStandardToolStrip.Name = "m_Flat3ButtonInStandardToolStrip";
            this.m_Flat3ButtonInStandardToolStrip.Tag = "-3";
            this.m_Flat3ButtonInStandardToolStrip.Text = "半音(×3)下げる";
            this.m_Flat3ButtonInStandardToolStrip.Click += new System.EventHandler(this.TransposeButtonInStandardToolStrip_Click);
            // 
            // m_ComboBoxAccidentalMarkInStandardToolStrip
            // 
            this.m_ComboBoxAccidentalMarkInStandardToolStrip.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_ComboBoxAccidentalMarkInStandardToolStrip.Name = "m_ComboBoxAccidentalMarkInStandardToolStrip";
            this.m_ComboBoxAccidentalMarkInStandardToolStrip.Size = new System.Drawing.Size(110, 25);
            this.m_ComboBoxAccidentalMarkInStandardToolStrip.ToolTipText = "音名の表記";
            this.m_ComboBoxAccidentalMarkInStandardToolStrip.SelectedIndexChanged += new System.EventHandler(this.ComboBoxAccidentalMarkInStandardToolStrip_SelectedIndexChanged);
            // 
            // m_Separator7InStandardToolStrip
            // 
            this.m_Separator7InStandardToolStrip.Name = "m_Separator7InStandardToolStrip";
            // 
            // m_ButtonInsertKeyBoardImageInStandardToolStrip
            // 
            this.m_ButtonInsertKeyBoardImageInStandardToolStrip.Image = ((System.Drawing.Image)(resources.GetObject("m_ButtonInsertKeyBoardImageInStandardToolStrip.Image")));
            this.m_ButtonInsertKeyBoardImageInStandardToolStrip.Name = "m_ButtonInsertKeyBoardImageInStandardToolStrip";
            this.m_ButtonInsertKeyBoardImageInStandardToolStrip.Text = "鍵盤イメージを挿入";
            this.m_ButtonInsertKeyBoardImageInStandardToolStrip.Click += new System.EventHandler(this.ButtonInsertKeyBoardImageInStandardToolStrip_Click);
            // 
            // m_Separator10InStandardToolStrip
            // 
            this.m_Separator10InStandardToolStrip.Name = "m_Separator10InStandardToolStrip";
            // 
            // m_ButtonPlayTextInStandardToolStrip
            // 
            this.m_ButtonPlayTextInStandardToolStrip.Image = ((System.Drawing.Image)(resources.GetObject("m_ButtonPlayTextInStandardToolStrip.Image")));
            this.m_ButtonPlayTextInStandardToolStrip.Name = "m_ButtonPlayTextInStandardToolStrip";
            this.m_ButtonPlayTextInStandardToolStrip.Text = "読み上げ再生";
            this.m_ButtonPlayTextInStandardToolStrip.Click += new System.EventHandler(this.ButtonPlayTextInStandardToolStrip_Click);
            // 
            // m_ButtonPlayChordInStandardToolStrip
            // 
            this.m_ButtonPlayChordInStandardToolStrip.Image = ((System.Drawing.Image)(resources.GetObject("m_ButtonPlayChordInStandardToolStrip.Image")));
            this.m_ButtonPlayChordInStandardToolStrip.Name = "m_ButtonPlayChordInStandardToolStrip";
            this.m_ButtonPlayChordInStandardToolStrip.Text = "和音演奏";
            this.m_ButtonPlayChordInStandardToolStrip.Click += new System.EventHandler(this.ButtonPlayChordInStandardToolStrip_Click);
            // 
            // m_ButtonPlayChordByArpeggioInStandardToolStrip
            // 
            this.m_ButtonPlayChordByArpeggioInStandardToolStrip.Image = ((System.Drawing.Image)(resources.GetObject("m_ButtonPlayChordByArpeggioInStandardToolStrip.Image")));
            this.m_ButtonPlayChordByArpeggioInStandardToolStrip.Name = "m_ButtonPlayChordByArpeggioInStandardToolStrip";
            this.m_ButtonPlayChordByArpeggioInStandardToolStrip.Text = "和音アルペジオ演奏";
            this.m_ButtonPlayChordByArpeggioInStandardToolStrip.Click += new System.EventHandler(this.ButtonPlayChordByArpeggioInStandardToolStrip_Click);
            // 
            // m_StopButtonInStandardToolStrip
            // 
            this.m_StopButtonInStandardToolStrip.Image = ((System.Drawing.Image)(resources.GetObject("m_StopButtonInStandardToolStrip.Image")));
            this.m_StopButtonInStandardToolStrip.Name = "m_StopButtonInStandardToolStrip";
            this.m_StopButtonInStandardToolStrip.Text = "停止";
            this.m_StopButtonInStandardToolStrip.Click += new System.EventHandler(this.StopButtonInStandardToolStrip_Click);
            // 
            // m_Separator8InStandardToolStrip
            // 
            this.m_Separator8InStandardToolStrip.Name = "m_Separator8InStandardToolStrip";
            // 
            // m_ButtonShowFormScoreInputInStandardToolStrip
            // 
            this.m_ButtonShowFormScoreInputInStandardToolStrip.Image = ((System.Drawing.Image)(resources.GetObject("m_ButtonShowFormScoreInputInStandardToolStrip.Image")));
            this.m_ButtonShowFormScoreInputInStandardToolStrip.Name = "m_ButtonShowFormScoreInputInStandardToolStrip";
            this.m_ButtonShowFormScoreInputInStandardToolStrip.Text = "楽譜入力";
            this.m_ButtonShowFormScoreInputInStandardToolStrip.Click += new System.EventHandler(this.ButtonShowFormScoreInputInStandardToolStrip_Click);
            // 
            // m_ButtonShowFormKeyBoardInputInStandardToolStrip
            // 
            this.m_ButtonShowFormKeyBoardInputInStandardToolStrip.Image = ((System.Drawing.Image)(resources.GetObject("m_ButtonShowFormKeyBoardInputInStandardToolStrip.Image")));
            this.m_ButtonShowFormKeyBoardInputInStandardToolStrip.Name = "m_ButtonShowFormKeyBoardInputInStandardToolStrip";
            this.m_ButtonShowFormKeyBoardInputInStandardToolStrip.Text = "キーボード入力";
            this.m_ButtonShowFormKeyBoardInputInStandardToolStrip.Click += new System.EventHandler(this.ButtonShowFormKeyBoardInputInStandardToolStrip_Click);
            // 
            // m_ButtonInsertPedalOnCommandInStandardToolStrip
            // 
            this.m_ButtonInsertPedalOnCommandInStandardToolStrip.Image = ((System.Drawing.Image)(resources.GetObject("m_ButtonInsertPedalOnCommandInStandardToolStrip.Image")));
            this.m_ButtonInsertPedalOnCommandInStandardToolStrip.Name = "m_ButtonInsertPedalOnCommandInStandardToolStrip";
            this.m_ButtonInsertPedalOnCommandInStandardToolStrip.Text = "ペダル・オン ( PedOn ) コマンドを挿入";
            this.m_ButtonInsertPedalOnCommandInStandardToolStrip.Click += new System.EventHandler(this.ButtonInsertPedalOnCommandInStandardToolStrip_Click);
            // 
            // m_ButtonInsertPedalOffCommandInStandardToolStrip
            // 
            this.m_ButtonInsertPedalOffCommandInStandardToolStrip.Image = ((System.Drawing.Image)(resources.GetObject("m_ButtonInsertPedalOffCommandInStandardToolStrip.Image")));
            this.m_ButtonInsertPedalOffCommandInStandardToolStrip.Name = "m_ButtonInsertPedalOffCommandInStandardToolStrip";
            this.m_ButtonInsertPedalOffCommandInStandardToolStrip.Text = "ペダル・オフ ( PedOff ) コマンドを挿入";
            this.m_ButtonInsertPedalOffCommandInStandardToolStrip.Click += new System.EventHandler(this.ButtonInsertPedalOffCommandInStandardToolStrip_Click);
            // 
            // m_Separator11InStandardToolStrip
            // 
            this.m_Separator11InStandardToolStrip.Name = "m_Separator11InStandardToolStrip";
            // 
            // m_ButtonShowArrangeFormInStandardToolStrip
            // 
            this.m_ButtonShowArrangeFormInStandardToolStrip.Image = ((System.Drawing.Image)(resources.GetObject("m_ButtonShowArrangeFormInStandardToolStrip.Image")));
            this.m_ButtonShowArrangeFormInStandardToolStrip.Name = "m_ButtonShowArrangeFormInStandardToolStrip";
            this.m_ButtonShowArrangeFormInStandardToolStrip.Text = "ビートを付加する";
            this.m_ButtonShowArrangeFormInStandardToolStrip.Click += new System.EventHandler(this.ButtonShowArrangeFormInStandardToolStrip_Click);
            // 
            // m_ButtonCreateSmfInStandardToolStrip
            // 
            this.m_ButtonCreateSmfInStandardToolStrip.Image = ((System.Drawing.Image)(resources.GetObject("m_ButtonCreateSmfInStandardToolStrip.Image")));
            this.m_ButtonCreateSmfInStandardToolStrip.Name = "m_ButtonCreateSmfInStandardToolStrip";
            this.m_ButtonCreateSmfInStandardToolStrip.Text = "MIDI ファイルを作成";
            this.m_ButtonCreateSmfInStandardToolStrip.Click += new System.EventHandler(this.ButtonCreateSmfInStandardToolStrip_Click);
            // 
            // m_ButtonCreateSmfCancelInStandardToolStrip
            // 
            this.m_ButtonCreateSmfCancelInStandardToolStrip.Enabled = false;
            this.m_ButtonCreateSmfCancelInStandardToolStrip.Image = ((System.Drawing.Image)(resources.GetObject("m_ButtonCreateSmfCancelInStandardToolStrip.Image")));
            this.m_ButtonCreateSmfCancelInStandardToolStrip.Name = "m_ButtonCreateSmfCancelInStandardToolStrip";
            this.m_ButtonCreateSmfCancelInStandardToolStrip.Text = "MIDI ファイルの作成を中止";
            this.m_ButtonCreateSmfCancelInStandardToolStrip.Click += new System.EventHandler(this.ButtonCreateSmfCancelInStandardToolStrip_Click);
            // 
            // m_Separator9InStandardToolStrip
            // 
            this.m_Separator9InStandardToolStrip.Name = "m_Separator9InStandardToolStrip";
            // 
            // m_ButtonShowMidiPlayerFormInStandardToolStrip
            // 
            this.m_ButtonShowMidiPlayerFormInStandardToolStrip.Image = ((System.Drawing.Image)(resources.GetObject("m_ButtonShowMidiPlayerFormInStandardToolStrip.Image")));
            this.m_ButtonShowMidiPlayerFormInStandardToolStrip.Name = "m_ButtonShowMidiPlayerFormInStandardToolStrip";
            this.m_ButtonShowMidiPlayerFormInStandardToolStrip.Text = "MIDI プレイヤー";
            this.m_ButtonShowMidiPlayerFormInStandardToolStrip.Click += new System.EventHandler(this.ButtonShowMidiPlayerFormInStandardToolStrip_Click);
            // 
            // m_Separator12InStandardToolStrip
            // 
            this.m_Separator12InStandardToolStrip.Name = "m_Separator12InStandardToolStrip";
            this.m_Separator12InStandardToolStrip.Visible = false;
            // 
            // m_TransposeLabelInStandardToolStrip
            // 
            this.m_TransposeLabelInStandardToolStrip.Name = "m_TransposeLabelInStandardToolStrip";
            this.m_TransposeLabelInStandardToolStrip.Text = "移調";
            this.m_TransposeLabelInStandardToolStrip.Visible = false;
            // 
            // m_TransposeNumericUpDownInStandardToolStrip
            // 
            this.m_TransposeNumericUpDownInStandardToolStrip.Name = "m_TransposeNumericUpDownInStandardToolStrip";
            this.m_TransposeNumericUpDownInStandardToolStrip.Visible = false;
            // 
            // m_Separator13InStandardToolStrip
            // 
            this.m_Separator13InStandardToolStrip.Name = "m_Separator13InStandardToolStrip";
            this.m_Separator13InStandardToolStrip.Visible = false;
            // 
            // m_TimeBaseLabelInStandardToolStrip
            // 
            this.m_TimeBaseLabelInStandardToolStrip.Name = "m_TimeBaseLabelInStandardToolStrip";
            this.m_TimeBaseLabelInStandardToolStrip.Text = "分解能";
            this.m_TimeBaseLabelInStandardToolStrip.Visible = false;
            // 
            // m_TimeBaseComboBoxInStandardToolStrip
            // 
            this.m_TimeBaseComboBoxInStandardToolStrip.Name = "m_TimeBaseComboBoxInStandardToolStrip";
            this.m_TimeBaseComboBoxInStandardToolStrip.Visible = false;
            this.m_TimeBaseComboBoxInStandardToolStrip.SelectedIndexChanged += new System.EventHandler(this.TimeBaseComboBoxInStandardToolStrip_SelectedIndexChanged);
            // 
            // m_Separator14InStandardToolStrip
            // 
            this.m_Separator14InStandardToolStrip.Name = "m_Separator14InStandardToolStrip";
            this.m_Separator14InStandardToolStrip.Visible = false;
            // 
            // m_MiddleCLabelInStandardToolStrip
            // 
            this.m_MiddleCLabelInStandardToolStrip.Name = "m_MiddleCLabelInStandardToolStrip";
            this.m_MiddleCLabelInStandardToolStrip.Text = "中央のド";
            this.m_MiddleCLabelInStandardToolStrip.Visible = false;
            // 
            // m_MiddleCComboBoxInStandardToolStrip
            // 
            this.m_MiddleCComboBoxInStandardToolStrip.Name = "m_MiddleCComboBoxInStandardToolStrip";
            this.m_MiddleCComboBoxInStandardToolStrip.Visible = false;
            this.m_MiddleCComboBoxInStandardToolStrip.SelectedIndexChanged += new System.EventHandler(this.MiddleCComboBoxInStandardToolStrip_SelectedIndexChanged);
            // 
            // m_Separator15InStandardToolStrip
            // 
            this.m_Separator15InStandardToolStrip.Name = "m_Separator15InStandardToolStrip";
            // 
            // m_ToolStripButtonLinkToGakkiMe
            // 
            this.m_ToolStripButtonLinkToGakkiMe.Image = ((System.Drawing.Image)(resources.GetObject("m_ToolStripButtonLinkToGakkiMe.Image")));
            this.m_ToolStripButtonLinkToGakkiMe.Name = "m_ToolStripButtonLinkToGakkiMe";
            this.m_ToolStripButtonLinkToGakkiMe.Text = "楽器.me";
            this.m_ToolStripButtonLinkToGakkiMe.Click += new System.EventHandler(this.ToolStripButtonLinkToGakkiMe_Click);
            // 
            // m_ToolStripButtonLinkToJTotalMusic
            // 
            this.m_ToolStripButtonLinkToJTotalMusic.Image = ((System.Drawing.Image)(resources.GetObject("m_ToolStripButtonLinkToJTotalMusic.Image")));
            this.m_ToolStripButtonLinkToJTotalMusic.Name = "m_ToolStripButtonLinkToJTotalMusic";
            this.m_ToolStripButtonLinkToJTotalMusic.Text = "J-Total Music";
            this.m_ToolStripButtonLinkToJTotalMusic.Click += new System.EventHandler(this.ToolStripButtonLinkToJTotalMusic_Click);
            // 
            // m_FormatToolStrip
            // 
            this.m_FormatToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_FontNameComboBoxInFormatToolStrip,
            this.m_FontSizeComboBoxInFormatToolStrip,
            this.m_BoldButtonInFormatToolStrip,
            this.m_ItalicButtonInFormatToolStrip,
            this.m_UnderLineButtonInFormatToolStrip,
            this.m_FontColorSplitButtonInFormatToolStrip,
            this.m_Separator1InFormatToolStrip,
            this.m_LabelRuledLineInFormatToolStrip,
            this.m_ButtonRuledVerticalLineInFormatToolStrip,
            this.m_ButtonRuledLineLeftEndInFormatToolStrip,
            this.m_ButtonRuledHorizontalLineInFormatToolStrip,
            this.m_ButtonRuledCrossLineInFormatToolStrip,
            this.m_ButtonRuledLineRightEndInFormatToolStrip});
            this.m_FormatToolStrip.Location = new System.Drawing.Point(0, 51);
            this.m_FormatToolStrip.Name = "m_FormatToolStrip";
            this.m_FormatToolStrip.Size = new System.Drawing.Size(800, 25);
            this.m_FormatToolStrip.TabIndex = 2;
            // 
            // m_FontNameComboBoxInFormatToolStrip
            // 
            this.m_FontNameComboBoxInFormatToolStrip.Name = "m_FontNameComboBoxInFormatToolStrip";
            this.m_FontNameComboBoxInFormatToolStrip.Size = new System.Drawing.Size(200, 25);
            this.m_FontNameComboBoxInFormatToolStrip.ToolTipText = "フォント";
            this.m_FontNameComboBoxInFormatToolStrip.SelectedIndexChanged += new System.EventHandler(this.FontNameComboBoxInFormatToolStrip_SelectedIndexChanged);
            this.m_FontNameComboBoxInFormatToolStrip.ComboBox.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.FontNameComboBoxInFormatToolStrip_MeasureItem);
            // 
            // m_FontSizeComboBoxInFormatToolStrip
            // 
            this.m_FontSizeComboBoxInFormatToolStrip.Name = "m_FontSizeComboBoxInFormatToolStrip";
            this.m_FontSizeComboBoxInFormatToolStrip.Size = new System.Drawing.Size(50, 25);
            this.m_FontSizeComboBoxInFormatToolStrip.ToolTipText = "フォント サイズ";
            this.m_FontSizeComboBoxInFormatToolStrip.SelectedIndexChanged += new System.EventHandler(this.FontSizeComboBoxInFormatToolStrip_SelectedIndexChanged);
            this.m_FontSizeComboBoxInFormatToolStrip.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FontSizeComboBoxInFormatToolStrip_KeyDown);
            // 
            // m_BoldButtonInFormatToolStrip
            // 
            this.m_BoldButtonInFormatToolStrip.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.m_BoldButtonInFormatToolStrip.CheckOnClick = true;
            this.m_BoldButtonInFormatToolStrip.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_BoldButtonInFormatToolStrip.Name = "m_BoldButtonInFormatToolStrip";
            this.m_BoldButtonInFormatToolStrip.Text = "B";
            this.m_BoldButtonInFormatToolStrip.ToolTipText = "太字";
            this.m_BoldButtonInFormatToolStrip.Click += new System.EventHandler(this.BoldButtonInFormatToolStrip_Click);
            // 
            // m_ItalicButtonInFormatToolStrip
            // 
            this.m_ItalicButtonInFormatToolStrip.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.m_ItalicButtonInFormatToolStrip.CheckOnClick = true;
            this.m_ItalicButtonInFormatToolStrip.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Italic);
            this.m_ItalicButtonInFormatToolStrip.Name = "m_ItalicButtonInFormatToolStrip";
            this.m_ItalicButtonInFormatToolStrip.Text = "I";
            this.m_ItalicButtonInFormatToolStrip.ToolTipText = "斜体";
            this.m_ItalicButtonInFormatToolStrip.Click += new System.EventHandler(this.ItalicButtonInFormatToolStrip_Click);
            // 
            // m_UnderLineButtonInFormatToolStrip
            // 
            this.m_UnderLineButtonInFormatToolStrip.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.m_UnderLineButtonInFormatToolStrip.CheckOnClick = true;
            this.m_UnderLineButtonInFormatToolStrip.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Underline);
            this.m_UnderLineButtonInFormatToolStrip.Name = "m_UnderLineButtonInFormatToolStrip";
            this.m_UnderLineButtonInFormatToolStrip.Text = "U";
            this.m_UnderLineButtonInFormatToolStrip.ToolTipText = "下線";
            this.m_UnderLineButtonInFormatToolStrip.Click += new System.EventHandler(this.UnderLineButtonInFormatToolStrip_Click);
            // 
            // m_FontColorSplitButtonInFormatToolStrip
            // 
            this.m_FontColorSplitButtonInFormatToolStrip.Image = ((System.Drawing.Image)(resources.GetObject("m_FontColorSplitButtonInFormatToolStrip.Image")));
            this.m_FontColorSplitButtonInFormatToolStrip.Name = "m_FontColorSplitButtonInFormatToolStrip";
            this.m_FontColorSplitButtonInFormatToolStrip.Text = "文字の色";
            this.m_FontColorSplitButtonInFormatToolStrip.ButtonClick += new System.EventHandler(this.FontColorSplitButtonInFormatToolStrip_ButtonClick);
            this.m_FontColorSplitButtonInFormatToolStrip.DropDownOpening += new System.EventHandler(this.FontColorSplitButtonInFormatToolStrip_DropDownOpening);
            // 
            // m_Separator1InFormatToolStrip
            // 
            this.m_Separator1InFormatToolStrip.Name = "m_Separator1InFormatToolStrip";
            // 
            // m_LabelRuledLineInFormatToolStrip
            // 
            this.m_LabelRuledLineInFormatToolStrip.Name = "m_LabelRuledLineInFormatToolStrip";
            this.m_LabelRuledLineInFormatToolStrip.Text = "罫線";
            // 
            // m_ButtonRuledVerticalLineInFormatToolStrip
            // 
            this.m_ButtonRuledVerticalLineInFormatToolStrip.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.m_ButtonRuledVerticalLineInFormatToolStrip.Name = "m_ButtonRuledVerticalLineInFormatToolStrip";
            this.m_ButtonRuledVerticalLineInFormatToolStrip.Text = "│";
            this.m_ButtonRuledVerticalLineInFormatToolStrip.Click += new System.EventHandler(this.ButtonRuledVerticalLineInFormatToolStrip_Click);
            // 
            // m_ButtonRuledLineLeftEndInFormatToolStrip
            // 
            this.m_ButtonRuledLineLeftEndInFormatToolStrip.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.m_ButtonRuledLineLeftEndInFormatToolStrip.Name = "m_ButtonRuledLineLeftEndInFormatToolStrip";
            this.m_ButtonRuledLineLeftEndInFormatToolStrip.Text = "├";
            this.m_ButtonRuledLineLeftEndInFormatToolStrip.Click += new System.EventHandler(this.ButtonRuledLineLeftEndInFormatToolStrip_Click);
            // 
            // m_ButtonRuledHorizontalLineInFormatToolStrip
            // 
            this.m_ButtonRuledHorizontalLineInFormatToolStrip.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.m_ButtonRuledHorizontalLineInFormatToolStrip.Name = "m_ButtonRuledHorizontalLineInFormatToolStrip";
            this.m_ButtonRuledHorizontalLineInFormatToolStrip.Text = "─";
            this.m_ButtonRuledHorizontalLineInFormatToolStrip.Click += new System.EventHandler(this.ButtonRuledHorizontalLineInFormatToolStrip_Click);
            // 
            // m_ButtonRuledCrossLineInFormatToolStrip
            // 
            this.m_ButtonRuledCrossLineInFormatToolStrip.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.m_ButtonRuledCrossLineInFormatToolStrip.Name = "m_ButtonRuledCrossLineInFormatToolStrip";
            this.m_ButtonRuledCrossLineInFormatToolStrip.Text = "┼";
            this.m_ButtonRuledCrossLineInFormatToolStrip.Click += new System.EventHandler(this.ButtonRuledCrossLineInFormatToolStrip_Click);
            // 
            // m_ButtonRuledLineRightEndInFormatToolStrip
            // 
            this.m_ButtonRuledLineRightEndInFormatToolStrip.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.m_ButtonRuledLineRightEndInFormatToolStrip.Name = "m_ButtonRuledLineRightEndInFormatToolStrip";
            this.m_ButtonRuledLineRightEndInFormatToolStrip.Text = "┤";
            this.m_ButtonRuledLineRightEndInFormatToolStrip.Click += new System.EventHandler(this.ButtonRuledLineRightEndInFormatToolStrip_Click);
            // 
            // m_MidiToolStrip
            // 
            this.m_MidiToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_ButtonPlayTextInMidiToolStrip,
            this.m_ButtonPlayChordInMidiToolStrip,
            this.m_ButtonPlayChordByArpeggioInMidiToolStrip,
            this.m_StopButtonInMidiToolStrip,
            this.m_Separator1InMidiToolStrip,
            this.m_ButtonShowFormScoreInputInMidiToolStrip,
            this.m_ButtonShowFormKeyBoardInputInMidiToolStrip,
            this.m_ButtonInsertPedalOnCommandInMidiToolStrip,
            this.m_ButtonInsertPedalOffCommandInMidiToolStrip,
            this.m_Separator2InMidiToolStrip,
            this.m_ButtonCreateSmfInMidiToolStrip,
            this.m_ButtonCreateSmfCancelInMidiToolStrip,
            this.m_Separator3InMidiToolStrip,
            this.m_ButtonShowMidiPlayerFormInMidiToolStrip,
            this.m_Separator4InMidiToolStrip,
            this.m_TimeBaseLabelInMidiToolStrip,
            this.m_TimeBaseComboBoxInMidiToolStrip,
            this.m_Separator5InMidiToolStrip,
            this.m_MiddleCLabelInMidiToolStrip,
            this.m_MiddleCComboBoxInMidiToolStrip,
            this.m_Separator6InMidiToolStrip,
            this.m_TransposeLabelInMidiToolStrip,
            this.m_TransposeNumericUpDownInMidiToolStrip,
            this.m_ArrangeStyleLabelInMidiToolStrip,
            this.m_ArrangeStyleComboBoxInMidiToolStrip,
            this.m_MusicalTimeLabelInMidiToolStrip,
            this.m_MusicalTimeComboBoxInMidiToolStrip});
            this.m_MidiToolStrip.Location = new System.Drawing.Point(0, 76);
            this.m_MidiToolStrip.Name = "m_MidiToolStrip";
            this.m_MidiToolStrip.Size = new System.Drawing.Size(800, 25);
            this.m_MidiToolStrip.TabIndex = 3;
            // 
            // m_ButtonPlayTextInMidiToolStrip
            // 
            this.m_ButtonPlayTextInMidiToolStrip.Image = ((System.Drawing.Image)(resources.GetObject("m_ButtonPlayTextInMidiToolStrip.Image")));
            this.m_ButtonPlayTextInMidiToolStrip.Name = "m_ButtonPlayTextInMidiToolStrip";
            this.m_ButtonPlayTextInMidiToolStrip.Text = "読み上げ再生";
            this.m_ButtonPlayTextInMidiToolStrip.Click += new System.EventHandler(this.ButtonPlayTextInStandardToolStrip_Click);
            // 
            // m_ButtonPlayChordInMidiToolStrip
            // 
            this.m_ButtonPlayChordInMidiToolStrip.Image = ((System.Drawing.Image)(resources.GetObject("m_ButtonPlayChordInMidiToolStrip.Image")));
            this.m_ButtonPlayChordInMidiToolStrip.Name = "m_ButtonPlayChordInMidiToolStrip";
            this.m_ButtonPlayChordInMidiToolStrip.Text = "和音演奏";
            this.m_ButtonPlayChordInMidiToolStrip.Click += new System.EventHandler(this.ButtonPlayChordInStandardToolStrip_Click);
            // 
            // m_ButtonPlayChordByArpeggioInMidiToolStrip
            // 
            this.m_ButtonPlayChordByArpeggioInMidiToolStrip.Image = ((System.Drawing.Image)(resources.GetObject("m_ButtonPlayChordByArpeggioInMidiToolStrip.Image")));
            this.m_ButtonPlayChordByArpeggioInMidiToolStrip.Name = "m_ButtonPlayChordByArpeggioInMidiToolStrip";
            this.m_ButtonPlayChordByArpeggioInMidiToolStrip.Text = "和音アルペジオ演奏";
            this.m_ButtonPlayChordByArpeggioInMidiToolStrip.Click += new System.EventHandler(this.ButtonPlayChordByArpeggioInStandardToolStrip_Click);
            // 
            // m_StopButtonInMidiToolStrip
            // 
            this.m_StopButtonInMidiToolStrip.Image = ((System.Drawing.Image)(resources.GetObject("m_StopButtonInMidiToolStrip.Image")));
            this.m_StopButtonInMidiToolStrip.Name = "m_StopButtonInMidiToolStrip";
            this.m_StopButtonInMidiToolStrip.Text = "停止";
            this.m_StopButtonInMidiToolStrip.Click += new System.EventHandler(this.StopButtonInStandardToolStrip_Click);
            // 
            // m_Separator1InMidiToolStrip
            // 
            this.m_Separator1InMidiToolStrip.Name = "m_Separator1InMidiToolStrip";
            // 
            // m_ButtonShowFormScoreInputInMidiToolStrip
            // 
            this.m_ButtonShowFormScoreInputInMidiToolStrip.Image = ((System.Drawing.Image)(resources.GetObject("m_ButtonShowFormScoreInputInMidiToolStrip.Image")));
            this.m_ButtonShowFormScoreInputInMidiToolStrip.Name = "m_ButtonShowFormScoreInputInMidiToolStrip";
            this.m_ButtonShowFormScoreInputInMidiToolStrip.Text = "楽譜入力";
            this.m_ButtonShowFormScoreInputInMidiToolStrip.Click += new System.EventHandler(this.ButtonShowFormScoreInputInStandardToolStrip_Click);
            // 
            // m_ButtonShowFormKeyBoardInputInMidiToolStrip
            // 
            this.m_ButtonShowFormKeyBoardInputInMidiToolStrip.Image = ((System.Drawing.Image)(resources.GetObject("m_ButtonShowFormKeyBoardInputInMidiToolStrip.Image")));
            this.m_ButtonShowFormKeyBoardInputInMidiToolStrip.Name = "m_ButtonShowFormKeyBoardInputInMidiToolStrip";
            this.m_ButtonShowFormKeyBoardInputInMidiToolStrip.Text = "キーボード入力";
            this.m_ButtonShowFormKeyBoardInputInMidiToolStrip.Click += new System.EventHandler(this.ButtonShowFormKeyBoardInputInStandardToolStrip_Click);
            // 
            // m_ButtonInsertPedalOnCommandInMidiToolStrip
            // 
            this.m_ButtonInsertPedalOnCommandInMidiToolStrip.Image = ((System.Drawing.Image)(resources.GetObject("m_ButtonInsertPedalOnCommandInMidiToolStrip.Image")));
            this.m_ButtonInsertPedalOnCommandInMidiToolStrip.Name = "m_ButtonInsertPedalOnCommandInMidiToolStrip";
            this.m_ButtonInsertPedalOnCommandInMidiToolStrip.Text = "ペダル・オン ( PedOn ) コマンドを挿入";
            this.m_ButtonInsertPedalOnCommandInMidiToolStrip.Click += new System.EventHandler(this.ButtonInsertPedalOnCommandInStandardToolStrip_Click);
            // 
            // m_ButtonInsertPedalOffCommandInMidiToolStrip
            // 
            this.m_ButtonInsertPedalOffCommandInMidiToolStrip.Image = ((System.Drawing.Image)(resources.GetObject("m_ButtonInsertPedalOffCommandInMidiToolStrip.Image")));
            this.m_ButtonInsertPedalOffCommandInMidiToolStrip.Name = "m_ButtonInsertPedalOffCommandInMidiToolStrip";
            this.m_ButtonInsertPedalOffCommandInMidiToolStrip.Text = "ペダル・オフ ( PedOff ) コマンドを挿入";
            this.m_ButtonInsertPedalOffCommandInMidiToolStrip.Click += new System.EventHandler(this.ButtonInsertPedalOffCommandInStandardToolStrip_Click);
            // 
            // m_Separator2InMidiToolStrip
            // 
            this.m_Separator2InMidiToolStrip.Name = "m_Separator2InMidiToolStrip";
            // 
            // m_ButtonCreateSmfInMidiToolStrip
            // 
            this.m_ButtonCreateSmfInMidiToolStrip.Image = ((System.Drawing.Image)(resources.GetObject("m_ButtonCreateSmfInMidiToolStrip.Image")));
            this.m_ButtonCreateSmfInMidiToolStrip.Name = "m_ButtonCreateSmfInMidiToolStrip";
            this.m_ButtonCreateSmfInMidiToolStrip.Text = "MIDI ファイルを作成";
            this.m_ButtonCreateSmfInMidiToolStrip.Click += new System.EventHandler(this.ButtonCreateSmfInStandardToolStrip_Click);
            // 
            // m_ButtonCreateSmfCancelInMidiToolStrip
            // 
            this.m_ButtonCreateSmfCancelInMidiToolStrip.Enabled = false;
            this.m_ButtonCreateSmfCancelInMidiToolStrip.Image = ((System.Drawing.Image)(resources.GetObject("m_ButtonCreateSmfCancelInMidiToolStrip.Image")));
            this.m_ButtonCreateSmfCancelInMidiToolStrip.Name = "m_ButtonCreateSmfCancelInMidiToolStrip";
            this.m_ButtonCreateSmfCancelInMidiToolStrip.Text = "MIDI ファイルの作成を中止";
            this.m_ButtonCreateSmfCancelInMidiToolStrip.Click += new System.EventHandler(this.ButtonCreateSmfCancelInStandardToolStrip_Click);
            // 
            // m_Separator3InMidiToolStrip
            // 
            this.m_Separator3InMidiToolStrip.Name = "m_Separator3InMidiToolStrip";
            // 
            // m_ButtonShowMidiPlayerFormInMidiToolStrip
            // 
            this.m_ButtonShowMidiPlayerFormInMidiToolStrip.Image = ((System.Drawing.Image)(resources.GetObject("m_ButtonShowMidiPlayerFormInMidiToolStrip.Image")));
            this.m_ButtonShowMidiPlayerFormInMidiToolStrip.Name = "m_ButtonShowMidiPlayerFormInMidiToolStrip";
            this.m_ButtonShowMidiPlayerFormInMidiToolStrip.Text = "MIDI プレイヤー";
            this.m_ButtonShowMidiPlayerFormInMidiToolStrip.Click += new System.EventHandler(this.ButtonShowMidiPlayerFormInStandardToolStrip_Click);
            // 
            // m_Separator4InMidiToolStrip
            // 
            this.m_Separator4InMidiToolStrip.Name = "m_Separator4InMidiToolStrip";
            // 
            // m_TimeBaseLabelInMidiToolStrip
            // 
            this.m_TimeBaseLabelInMidiToolStrip.Name = "m_TimeBaseLabelInMidiToolStrip";
            this.m_TimeBaseLabelInMidiToolStrip.Text = "分解能";
            // 
            // m_TimeBaseComboBoxInMidiToolStrip
            // 
            this.m_TimeBaseComboBoxInMidiToolStrip.Name = "m_TimeBaseComboBoxInMidiToolStrip";
            this.m_TimeBaseComboBoxInMidiToolStrip.Size = new System.Drawing.Size(60, 25);
            this.m_TimeBaseComboBoxInMidiToolStrip.SelectedIndexChanged += new System.EventHandler(this.TimeBaseComboBoxInStandardToolStrip_SelectedIndexChanged);
            // 
            // m_Separator5InMidiToolStrip
            // 
            this.m_Separator5InMidiToolStrip.Name = "m_Separator5InMidiToolStrip";
            // 
            // m_MiddleCLabelInMidiToolStrip
            // 
            this.m_MiddleCLabelInMidiToolStrip.Name = "m_MiddleCLabelInMidiToolStrip";
            this.m_MiddleCLabelInMidiToolStrip.Text = "中央のド";
            // 
            // m_MiddleCComboBoxInMidiToolStrip
            // 
            this.m_MiddleCComboBoxInMidiToolStrip.Name = "m_MiddleCComboBoxInMidiToolStrip";
            this.m_MiddleCComboBoxInMidiToolStrip.Size = new System.Drawing.Size(50, 25);
            this.m_MiddleCComboBoxInMidiToolStrip.SelectedIndexChanged += new System.EventHandler(this.MiddleCComboBoxInStandardToolStrip_SelectedIndexChanged);
            // 
            // m_Separator6InMidiToolStrip
            // 
            this.m_Separator6InMidiToolStrip.Name = "m_Separator6InMidiToolStrip";
            // 
            // m_TransposeLabelInMidiToolStrip
            // 
            this.m_TransposeLabelInMidiToolStrip.Name = "m_TransposeLabelInMidiToolStrip";
            this.m_TransposeLabelInMidiToolStrip.Text = "移調";
            // 
            // m_TransposeNumericUpDownInMidiToolStrip
            // 
            this.m_TransposeNumericUpDownInMidiToolStrip.Name = "m_TransposeNumericUpDownInMidiToolStrip";
            // 
            // m_ArrangeStyleLabelInMidiToolStrip
            // 
            this.m_ArrangeStyleLabelInMidiToolStrip.Name = "m_ArrangeStyleLabelInMidiToolStrip";
            this.m_ArrangeStyleLabelInMidiToolStrip.Text = "スタイル";
            // 
            // m_ArrangeStyleComboBoxInMidiToolStrip
            // 
            this.m_ArrangeStyleComboBoxInMidiToolStrip.Name = "m_ArrangeStyleComboBoxInMidiToolStrip";
            this.m_ArrangeStyleComboBoxInMidiToolStrip.Size = new System.Drawing.Size(120, 25);
            // 
            // m_MusicalTimeLabelInMidiToolStrip
            // 
            this.m_MusicalTimeLabelInMidiToolStrip.Name = "m_MusicalTimeLabelInMidiToolStrip";
            this.m_MusicalTimeLabelInMidiToolStrip.Text = "拍子";
            // 
            // m_MusicalTimeComboBoxInMidiToolStrip
            // 
            this.m_MusicalTimeComboBoxInMidiToolStrip.Name = "m_MusicalTimeComboBoxInMidiToolStrip";
            this.m_MusicalTimeComboBoxInMidiToolStrip.Size = new System.Drawing.Size(60, 25);
            // 
            // m_StatusStrip
            // 
            this.m_StatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_MessageLabelInStatusStrip,
            this.m_EncodingLabelInStatusStrip,
            this.m_LineNoLabelInStatusStrip,
            this.m_ColumnLabelInStatusStrip,
            this.m_LabelInsertKeyModeInStatusStrip});
            this.m_StatusStrip.Location = new System.Drawing.Point(0, 578);
            this.m_StatusStrip.Name = "m_StatusStrip";
            this.m_StatusStrip.Size = new System.Drawing.Size(800, 22);
            this.m_StatusStrip.TabIndex = 4;
            // 
            // m_MessageLabelInStatusStrip
            // 
            this.m_MessageLabelInStatusStrip.Name = "m_MessageLabelInStatusStrip";
            this.m_MessageLabelInStatusStrip.Spring = true;
            this.m_MessageLabelInStatusStrip.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_EncodingLabelInStatusStrip
            // 
            this.m_EncodingLabelInStatusStrip.Name = "m_EncodingLabelInStatusStrip";
            // 
            // m_LineNoLabelInStatusStrip
            // 
            this.m_LineNoLabelInStatusStrip.Name = "m_LineNoLabelInStatusStrip";
            // 
            // m_ColumnLabelInStatusStrip
            // 
            this.m_ColumnLabelInStatusStrip.Name = "m_ColumnLabelInStatusStrip";
            // 
            // m_LabelInsertKeyModeInStatusStrip
            // 
            this.m_LabelInsertKeyModeInStatusStrip.Name = "m_LabelInsertKeyModeInStatusStrip";
            // 
            // m_ContextMenuStripOnChordRichTextBox
            // 
            this.m_ContextMenuStripOnChordRichTextBox.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_CutMenuItemInContextMenuStripOnChordRichTextBox,
            this.m_CopyMenuItemInContextMenuStripOnChordRichTextBox,
            this.m_PasteMenuItemInContextMenuStripOnChordRichTextBox,
            this.m_Separator1InContextMenuStripOnChordRichTextBox,
            this.m_SharpMenuItemInContextMenuStripOnChordRichTextBox,
            this.m_FlatMenuItemInContextMenuStripOnChordRichTextBox});
            this.m_ContextMenuStripOnChordRichTextBox.Name = "m_ContextMenuStripOnChordRichTextBox";
            // 
            // m_CutMenuItemInContextMenuStripOnChordRichTextBox
            // 
            this.m_CutMenuItemInContextMenuStripOnChordRichTextBox.Name = "m_CutMenuItemInContextMenuStripOnChordRichTextBox";
            this.m_CutMenuItemInContextMenuStripOnChordRichTextBox.Text = "切り取り(&T)";
            // 
            // m_CopyMenuItemInContextMenuStripOnChordRichTextBox
            // 
            this.m_CopyMenuItemInContextMenuStripOnChordRichTextBox.Name = "m_CopyMenuItemInContextMenuStripOnChordRichTextBox";
            this.m_CopyMenuItemInContextMenuStripOnChordRichTextBox.Text = "コピー(&C)";
            // 
            // m_PasteMenuItemInContextMenuStripOnChordRichTextBox
            // 
            this.m_PasteMenuItemInContextMenuStripOnChordRichTextBox.Name = "m_PasteMenuItemInContextMenuStripOnChordRichTextBox";
            this.m_PasteMenuItemInContextMenuStripOnChordRichTextBox.Text = "貼り付け(&P)";
            // 
            // m_Separator1InContextMenuStripOnChordRichTextBox
            // 
            this.m_Separator1InContextMenuStripOnChordRichTextBox.Name = "m_Separator1InContextMenuStripOnChordRichTextBox";
            // 
            // m_SharpMenuItemInContextMenuStripOnChordRichTextBox
            // 
            this.m_SharpMenuItemInContextMenuStripOnChordRichTextBox.Name = "m_SharpMenuItemInContextMenuStripOnChordRichTextBox";
            this.m_SharpMenuItemInContextMenuStripOnChordRichTextBox.Text = "半音上げる(&S)";
            // 
            // m_FlatMenuItemInContextMenuStripOnChordRichTextBox
            // 
            this.m_FlatMenuItemInContextMenuStripOnChordRichTextBox.Name = "m_FlatMenuItemInContextMenuStripOnChordRichTextBox";
            this.m_FlatMenuItemInContextMenuStripOnChordRichTextBox.Text = "半音下げる(&F)";
            // 
            // MainForm
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.m_MidiToolStrip);
            this.Controls.Add(this.m_FormatToolStrip);
            this.Controls.Add(this.m_StandardToolStrip);
            this.Controls.Add(this.m_StatusStrip);
            this.Controls.Add(this.m_MainMenuStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.KeyPreview = true;
            this.MainMenuStrip = this.m_MainMenuStrip;
            this.Name = "MainForm";
            this.Text = "MainForm";
            this.MdiChildActivate += new System.EventHandler(this.MainForm_MdiChildActivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.MainForm_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.MainForm_DragEnter);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyDown);
            this.m_MainMenuStrip.ResumeLayout(false);
            this.m_MainMenuStrip.PerformLayout();
            this.m_StandardToolStrip.ResumeLayout(false);
            this.m_StandardToolStrip.PerformLayout();
            this.m_FormatToolStrip.ResumeLayout(false);
            this.m_FormatToolStrip.PerformLayout();
            this.m_MidiToolStrip.ResumeLayout(false);
            this.m_MidiToolStrip.PerformLayout();
            this.m_StatusStrip.ResumeLayout(false);
            this.m_StatusStrip.PerformLayout();
            this.m_ContextMenuStripOnChordRichTextBox.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
