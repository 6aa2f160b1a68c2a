/*
 * Runs the main form's Window, help, licence and update menu items, its printing setup, and its
 * standard and MIDI tool strip buttons. InitializePrintObject builds one shared PrintDocument for
 * the page setup, preview and print dialogs and records a snapshot of its starting settings. It
 * then calls LoadPrintSettings, which applies the saved XML settings, refreshes that snapshot and
 * converts page measurements to screen pixels. SavePrintSettings writes the XML file only when
 * PrintSettingsChanged finds the current settings differ from the snapshot. During a print job,
 * BeginPrint fixes an inclusive character range in m_nPrintStart and m_nPrintEnd, and each
 * PrintPage call moves m_nPrintStart forward until the range is used up. UpdateStandardToolStrip
 * enables or disables the tool strip controls according to whether a child form is active and a
 * printer is usable.
 */
namespace MainFormClassLibrary
{
    using ChordClassLibrary;
    using FormExClassLibrary;
    using ItemObjectClassLibrary;
    using JtmClassLibrary;
    using Project.Properties;
    using System;
    using System.Deployment.Application;
    using System.Diagnostics;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Text;
    using System.Windows.Forms;
    using System.Xml;
    using UserExceptionClassLibrary;

    public partial class MainForm : FormEx
    {
        /// <summary>
        /// Removes the Window menu entry bound to the given child form, stopping at the first
        /// match. A null child throws into the empty catch, so the call then does nothing. The
        /// break also stops the foreach from moving on over a collection it has just changed.
        /// </summary>
        private void RemoveToolStripWindowMenuItem(Form mdiChild)
        {
            try
            {
                if (mdiChild == null)
                {
                    throw (new UserException(-1));
                }

                foreach (ToolStripItem toolStripItem in m_WindowsMenuItemInMainMenuStrip.DropDownItems)
                {
                    ToolStripWindowMenuItem toolStripWindowMenuItem = toolStripItem as ToolStripWindowMenuItem;
                    if (toolStripWindowMenuItem != null)
                    {
                        if (toolStripWindowMenuItem.MdiChild == mdiChild)
                        {
                            m_WindowsMenuItemInMainMenuStrip.DropDownItems.Remove(toolStripWindowMenuItem);
                            break;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Clears the check mark on every Window menu entry, checks the clicked one, then activates
        /// the form it points to.
        /// </summary>
        private void ToolStripWindowMenuItem_Click(Object sender, EventArgs e)
        {
            CheckedClearAllToolStripWindowMenuItems();

            ToolStripWindowMenuItem toolStripWindowMenuItem = (ToolStripWindowMenuItem)sender;
            toolStripWindowMenuItem.Checked = true;

            Form newMdiChild = toolStripWindowMenuItem.MdiChild;
            Form currentMdiChild = ActiveMdiChildBase;

            // The new child takes the current child's window state, so switching away from a
            // maximized child shows the next one maximized. With no active child, or a minimized
            // one, the new child opens Normal instead of staying minimized.
            newMdiChild.WindowState = (currentMdiChild != null) && (currentMdiChild.WindowState != FormWindowState.Minimized) ? currentMdiChild.WindowState : FormWindowState.Normal;
            newMdiChild.Activate();
        }

        private void ToolStripMenuItemLinkToJTotalMusicInMainMenuStrip_Click(Object sender, EventArgs e)
        {
            ShowWebBrowserForm(new Jtm());
        }

        private void ToolStripMenuItemLinkToGakkiMeInMainMenuStrip_Click(Object sender, EventArgs e)
        {
            ShowWebBrowserForm(new GakkiMeClassLibrary.GakkiMe());
        }

        /// <summary>
        /// Process.Start with a URL hands it to the shell, which opens it in the default browser.
        /// </summary>
        private void MenuItemShowHelpDocumentInMainMenuStrip_Click(object sender, EventArgs e)
        {
            Process.Start(Resources.HelpPageUrl);
        }

        private void MenuItemUserRegistrationInMainMenuStrip_Click(Object sender, EventArgs e)
        {
            ShowFormUserRegistration();
        }

        /// <summary>
        /// Sets m_fUserRegistration only when the dialog returns OK. Cancelling leaves the flag as
        /// it was and never clears it. The using block disposes the modal dialog after it closes.
        /// </summary>
        private void ShowFormUserRegistration()
        {
            using (FormUserRegistrationClassLibrary.FormUserRegistration formUserRegistration = new FormUserRegistrationClassLibrary.FormUserRegistration())
            {
                if (formUserRegistration.ShowDialog(this) == DialogResult.OK)
                {
                    m_fUserRegistration = true;
                }
            }
        }

        /// <summary>
        /// Stores the free-version flag and refreshes the caption. It then pushes the flag to every
        /// open MDI child that is a ChildForm, skipping children of other types, and to the three
        /// long-lived helper forms. Those three fields must already be created when this runs.
        /// </summary>
        private void UpdateFreeVersion(bool fFreeVersion)
        {
            m_fFreeVersion = fFreeVersion;

            UpdateCaption();

            for (int i = 0; i < MdiChildren.Length; i++)
            {
                ChildFormClassLibrary.ChildForm childForm = MdiChildren[i] as ChildFormClassLibrary.ChildForm;
                if (childForm != null)
                {
                    childForm.FreeVersion = fFreeVersion;
                }
            }

            m_FormCreateFileWizard.FreeVersion = fFreeVersion;
            m_FormCreateScript.FreeVersion = fFreeVersion;
            m_MidiPlayerParentForm.FreeVersion = fFreeVersion;
        }

        /// <summary>
        /// Activation is attempted only while running as the free version. A successful activation
        /// switches the whole UI to the licensed state through UpdateFreeVersion. Otherwise the
        /// handler only shows a message that the licence is already active.
        /// </summary>
        private void MenuItemLicenseActivationInMainMenuStrip_Click(object sender, EventArgs e)
        {
            if (m_fFreeVersion)
            {
                if (LicenseActivationClassLibrary.LicenseActivation.Activate(this))
                {
                    UpdateFreeVersion(false);
                }
            }
            else
            {
                InfoMsg("EX版ライセンスが認証されています。");
            }
        }

        /// <summary>
        /// Checks for a newer version through ClickOnce ApplicationDeployment. If one exists, a
        /// dialog shows the current and available versions, and answering Yes opens UpdateForm with
        /// the deployment object to perform the update. If none exists, the current version is
        /// reported. Each failure type gets its own message or dialog.
        /// </summary>
        private void MenuItemUpdateInMainMenuStrip_Click(Object sender, EventArgs eventArgs)
        {
            FormUpdateCheckClassLibrary.FormUpdateCheck formUpdateCheck = null;
            UpdateFormClassLibrary.UpdateForm updateForm = null;

            try
            {
                // Outside a ClickOnce installation, IsNetworkDeployed is false and
                // CurrentDeployment cannot be used. Throwing here sends control to the dedicated
                // update-error dialog instead of the generic error message.
                if (!ApplicationDeployment.IsNetworkDeployed)
                {
                    throw (new UpdateExceptionClassLibrary.UpdateException());
                }

                ApplicationDeployment applicationDeployment = ApplicationDeployment.CurrentDeployment;

                if (applicationDeployment.CheckForUpdate())
                {
                    UpdateCheckInfo updateCheckInfo = applicationDeployment.CheckForDetailedUpdate();

                    formUpdateCheck = new FormUpdateCheckClassLibrary.FormUpdateCheck();
                    formUpdateCheck.CurrentVersion = applicationDeployment.CurrentVersion;
                    formUpdateCheck.AvailableVersion = updateCheckInfo.AvailableVersion;

                    if (formUpdateCheck.ShowDialog(this) == DialogResult.Yes)
                    {
                        updateForm = new UpdateFormClassLibrary.UpdateForm();
                        updateForm.ApplicationDeployment = applicationDeployment;
                        updateForm.ShowDialog(this);
                    }
                }
                else
                {
                    Version version = applicationDeployment.CurrentVersion;
                    String strVersion = String.Format("Ver {0}.{1}.{2}.{3}", version.Major, version.Minor, version.Build, version.Revision);

                    // The free-version label from resources is appended only when running as the
                    // free version.
                    InfoMsg("最新バージョンを使用しています。" + Environment.NewLine + strVersion + (m_fFreeVersion ? " " + Project.Properties.Resources.FreeVersion : String.Empty));
                }
            }
            catch (UpdateExceptionClassLibrary.UpdateException)
            {
                using (FormErrorMsgOfUpdateClassLibrary.FormErrorMsgOfUpdate formErrorMsgOfUpdate = new FormErrorMsgOfUpdateClassLibrary.FormErrorMsgOfUpdate())
                {
                    formErrorMsgOfUpdate.FreeVersion = m_fFreeVersion;
                    formErrorMsgOfUpdate.ShowDialog(this);
                }
            }
            catch (UserException userException)
            {
                ErrMsg(userException.Message);
            }
            catch (Exception exception)
            {
                ErrMsg("アップデートをチェック中にエラーが発生しました。" + Environment.NewLine + exception.Message);
            }
            finally
            {
                // The two dialogs are created only on some paths, so they are not in using blocks.
                // This finally disposes whichever were created, even when ShowDialog or the update
                // check throws.
                if (formUpdateCheck != null)
                {
                    formUpdateCheck.Dispose();
                    formUpdateCheck = null;
                }

                if (updateForm != null)
                {
                    updateForm.Dispose();
                    updateForm = null;
                }
            }
        }

        private void MenuItemShowHomePageInMainMenuStrip_Click(Object sender, EventArgs e)
        {
            Process.Start(Resources.HomePageUrl);
        }

        private void AboutMenuItemInMainMenuStrip_Click(Object sender, EventArgs e)
        {
            using (AboutFormClassLibrary.AboutForm aboutForm = new AboutFormClassLibrary.AboutForm())
            {
                aboutForm.FreeVersion = m_fFreeVersion;
                aboutForm.ShowDialog(this);
            }
        }

        /// <summary>
        /// Creates the shared PrintDocument in portrait with margins of 50 left and right and 100
        /// top and bottom, in the hundredths of an inch that PageSettings uses (half an inch and
        /// one inch). It records those defaults as the starting settings and attaches the same
        /// document to the three print dialogs, so choices made in one dialog are seen by the
        /// others. Exceptions are swallowed, and the finally block always decides printer validity
        /// and loads the saved settings.
        /// </summary>
        private void InitializePrintObject()
        {
            try
            {
                m_PrintDocument = new PrintDocument();
                m_PrintDocument.BeginPrint += new PrintEventHandler(PrintDocument_BeginPrint);
                m_PrintDocument.PrintPage += new PrintPageEventHandler(PrintDocument_PrintPage);
                m_PrintDocument.DefaultPageSettings.Landscape = false;
                m_PrintDocument.DefaultPageSettings.Margins.Left = 50;
                m_PrintDocument.DefaultPageSettings.Margins.Top = 100;
                m_PrintDocument.DefaultPageSettings.Margins.Right = 50;
                m_PrintDocument.DefaultPageSettings.Margins.Bottom = 100;

                m_StartPrintSettings = new PrintSettingsClassLibrary.PrintSettings();
                m_StartPrintSettings.PrinterName = m_PrintDocument.PrinterSettings.PrinterName;
                m_StartPrintSettings.PaperName = m_PrintDocument.DefaultPageSettings.PaperSize.PaperName;
                m_StartPrintSettings.SourceName = m_PrintDocument.DefaultPageSettings.PaperSource.SourceName;
                m_StartPrintSettings.Landscape = m_PrintDocument.DefaultPageSettings.Landscape;
                // Margins is a reference type. Cloning keeps the snapshot from sharing the live
                // object, which the page setup dialog edits; otherwise later edits would also
                // change the snapshot and hide the change from PrintSettingsChanged.
                m_StartPrintSettings.Margins = (Margins)m_PrintDocument.DefaultPageSettings.Margins.Clone();

                m_PageSetupDialog = new PageSetupDialog();
                m_PageSetupDialog.Document = m_PrintDocument;

                m_PrintPreviewDialog = new PrintPreviewDialog();
                m_PrintPreviewDialog.Document = m_PrintDocument;
                m_PrintPreviewDialog.ShowIcon = true;
                m_PrintPreviewDialog.Icon = Resources.PrintPreviewIcon;
                // With Manual, the preview window uses its Location property instead of being
                // placed automatically.
                m_PrintPreviewDialog.StartPosition = FormStartPosition.Manual;

                m_PrintDialog = new PrintDialog();
                m_PrintDialog.Document = m_PrintDocument;
                m_PrintDialog.AllowPrintToFile = false;
                // Allowing Selection lets the user pick the Selection print range, which
                // PrintDocument_BeginPrint reads from m_PrintDialog.PrinterSettings.PrintRange.
                m_PrintDialog.AllowSelection = true;
            }
            catch (Exception)
            {
            }
            finally
            {
                // This runs in finally, so m_fPrinterValid is set even when setup threw part way.
                // The PaperSize getter returns null when the page settings cannot be read, and
                // that marks the printer as unusable. LoadPrintSettings then runs in either case.
                m_fPrinterValid = (PaperSize != null);

                LoadPrintSettings();
            }
        }

        /// <summary>
        /// Fixes the inclusive character range for the job and resets the page counter before the
        /// first PrintPage call. Print preview picks the range from m_PrintPreviewRange, while real
        /// printing follows the range chosen in the print dialog. If there is no active child or
        /// any error occurs, it shows a message and cancels the whole job.
        /// </summary>
        private void PrintDocument_BeginPrint(Object sender, PrintEventArgs printEventArgs)
        {
            try
            {
                ChildFormClassLibrary.ChildForm childForm = ActiveMdiChild;

                if (childForm == null)
                {
                    throw (new UserException(-1, "印刷、および、印刷プレビュを実行することができません。"));
                }

                if (m_fPrintPreview)
                {
                    if (m_PrintPreviewRange == PrintPreviewRange.Selection)
                    {
                        m_nPrintStart = childForm.SelectionStart;
                        m_nPrintEnd = childForm.SelectionEnd;
                    }
                    else
                    {
                        m_nPrintStart = 0;
                        // The end is inclusive. Example: TextLength 120 gives the range 0 to 119.
                        // Empty text gives an end of -1, so the start is already past the end.
                        m_nPrintEnd = childForm.TextLength - 1;
                    }
                }
                else
                {
                    if (m_PrintDialog.PrinterSettings.PrintRange == System.Drawing.Printing.PrintRange.Selection)
                    {
                        m_nPrintStart = childForm.SelectionStart;
                        m_nPrintEnd = childForm.SelectionEnd;
                    }
                    else
                    {
                        m_nPrintStart = 0;
                        m_nPrintEnd = childForm.TextLength - 1;
                    }
                }

                m_nCurrentPage = 1;
            }
            catch (UserException userException)
            {
                ErrMsg(userException.Message);
                printEventArgs.Cancel = true;
            }
            catch (Exception exception)
            {
                ErrMsg("印刷、および、印刷プレビューを実行中にエラーが発生しました。" + Environment.NewLine + exception.Message);
                printEventArgs.Cancel = true;
            }
        }

        /// <summary>
        /// Prints one page per call. ChildForm.PrintPage returns the position where the next page
        /// must start, and that value replaces m_nPrintStart. Example: for the range 0 to 119, if
        /// the first page returns 60, then 60 &lt;= 119 asks for another page and m_nCurrentPage
        /// becomes 2; if the next call returns 120, the job ends.
        /// </summary>
        private void PrintDocument_PrintPage(Object sender, PrintPageEventArgs printPageEventArgs)
        {
            try
            {
                ChildFormClassLibrary.ChildForm childForm = ActiveMdiChild;

                if (childForm == null)
                {
                    throw (new UserException(-1, "印刷、および、印刷プレビュを実行することができません。"));
                }

                // m_nPrintEnd is inclusive, so the bound passed is one past the last character of
                // the range.
                m_nPrintStart = childForm.PrintPage(m_nPrintStart, m_nPrintEnd + 1, printPageEventArgs, true);

                if (m_nPrintStart <= m_nPrintEnd)
                {
                    printPageEventArgs.HasMorePages = true;
                    m_nCurrentPage++;
                }
                else
                {
                    printPageEventArgs.HasMorePages = false;
                }
            }
            catch (UserException userException)
            {
                ErrMsg(userException.Message);
                // Setting both Cancel and HasMorePages to false stops the page loop right after
                // the error message.
                printPageEventArgs.Cancel = true;
                printPageEventArgs.HasMorePages = false;
            }
            catch (Exception exception)
            {
                ErrMsg("印刷、および、印刷プレビューを実行中にエラーが発生しました。" + Environment.NewLine + exception.Message);
                printPageEventArgs.Cancel = true;
                printPageEventArgs.HasMorePages = false;
            }
        }

        /// <summary>
        /// Uses exact, case-sensitive string equality against every installed printer name. Returns
        /// false when no printers are installed.
        /// </summary>
        private Boolean ContainsInInstalledPrinter(string strTargetPrinterName)
        {
            foreach (String strPrinterName in PrinterSettings.InstalledPrinters)
            {
                if (strPrinterName == strTargetPrinterName)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns null instead of throwing when the default page settings cannot be read.
        /// InitializePrintObject relies on this to decide whether a printer is usable.
        /// </summary>
        private PaperSize PaperSize
        {
            get
            {
                PaperSize paperSize = null;

                try
                {
                    paperSize = m_PrintDocument.DefaultPageSettings.PaperSize;
                }
                catch (Exception)
                {
                    paperSize = null;
                }

                return paperSize;
            }
        }

        private PaperSource PaperSource
        {
            get
            {
                PaperSource paperSource = null;

                try
                {
                    paperSource = m_PrintDocument.DefaultPageSettings.PaperSource;
                }
                catch (Exception)
                {
                    paperSource = null;
                }

                return paperSource;
            }
        }

        /// <summary>
        /// Returns an empty string on any failure, so the settings snapshot can still be filled
        /// when no printer is available.
        /// </summary>
        private String PaperName
        {
            get
            {
                String strPaperName = String.Empty;

                try
                {
                    strPaperName = m_PrintDocument.DefaultPageSettings.PaperSize.PaperName;
                }
                catch (Exception)
                {
                    strPaperName = String.Empty;
                }

                return strPaperName;
            }
        }

        private String PaperSourceName
        {
            get
            {
                String strPaperSourceName = String.Empty;

                try
                {
                    strPaperSourceName = m_PrintDocument.DefaultPageSettings.PaperSource.SourceName;
                }
                catch (Exception)
                {
                    strPaperSourceName = String.Empty;
                }

                return strPaperSourceName;
            }
        }

        private Boolean IsPrinterValid
        {
            get
            {
                return m_fPrinterValid;
            }
        }

        /// <summary>
        /// Applies saved settings from the XML file in document order, reading the value from each
        /// element's first attribute. Returns 1 on success and -1 on any failure, including an
        /// unusable printer, a missing file, an unknown printer or a bad value. Settings applied
        /// before a failure stay applied. The finally block always re-records the snapshot and
        /// recomputes the pixel measurements.
        /// </summary>
        private int LoadPrintSettings()
        {
            int nCode = 1;

            XmlTextReader xmlTextReader = null;

            try
            {
                if (!IsPrinterValid)
                {
                    throw (new UserException(0));
                }

                xmlTextReader = new XmlTextReader(PrintSettingsFileName);
                // A null XmlResolver stops the reader from fetching external DTDs or entities that
                // the file refers to.
                xmlTextReader.XmlResolver = null;

                while (xmlTextReader.Read())
                {
                    if (xmlTextReader.NodeType == XmlNodeType.Element)
                    {
                        switch (xmlTextReader.LocalName)
                        {
                            case "Printer":
                                // Reads attributes by position, so the file must list them in the
                                // order SavePrintSettings writes them.
                                xmlTextReader.MoveToAttribute(0);

                                // A saved printer that is no longer installed aborts the rest of
                                // the file. This matters because paper size and source are stored
                                // as indexes into that printer's own collections.
                                if (!ContainsInInstalledPrinter(xmlTextReader.Value))
                                {
                                    throw (new UserException(-1));
                                }

                                m_PrintDocument.PrinterSettings.PrinterName = xmlTextReader.Value;
                                break;

                            case "PaperSize":
                                xmlTextReader.MoveToAttribute(0);
                                // The stored index selects from the current printer's PaperSizes.
                                // The value -1, which is saved when no match was found, or any
                                // out-of-range index throws and ends loading.
                                m_PrintDocument.DefaultPageSettings.PaperSize = m_PrintDocument.PrinterSettings.PaperSizes[int.Parse(xmlTextReader.Value)];
                                break;

                            case "PaperSource":
                                xmlTextReader.MoveToAttribute(0);
                                m_PrintDocument.DefaultPageSettings.PaperSource = m_PrintDocument.PrinterSettings.PaperSources[int.Parse(xmlTextReader.Value)];
                                break;

                            case "Landscape":
                                xmlTextReader.MoveToAttribute(0);
                                m_PrintDocument.DefaultPageSettings.Landscape = Boolean.Parse(xmlTextReader.Value);
                                break;

                            case "Margins":
                                xmlTextReader.MoveToAttribute(0);
                                // Attributes 0 to 3 are taken as Left, Top, Right and Bottom,
                                // matching the order SavePrintSettings writes them.
                                m_PrintDocument.DefaultPageSettings.Margins.Left = int.Parse(xmlTextReader.Value);
                                xmlTextReader.MoveToAttribute(1);
                                m_PrintDocument.DefaultPageSettings.Margins.Top = int.Parse(xmlTextReader.Value);
                                xmlTextReader.MoveToAttribute(2);
                                m_PrintDocument.DefaultPageSettings.Margins.Right = int.Parse(xmlTextReader.Value);
                                xmlTextReader.MoveToAttribute(3);
                                m_PrintDocument.DefaultPageSettings.Margins.Bottom = int.Parse(xmlTextReader.Value);
                                break;
                        }
                    }
                }
            }
            catch (Exception)
            {
                nCode = -1;
            }
            finally
            {
                // Re-recording the snapshot after loading makes PrintSettingsChanged compare
                // against what was loaded rather than the built-in defaults. The PaperName and
                // PaperSourceName getters are used here because they give empty strings instead of
                // throwing.
                m_StartPrintSettings.PrinterName = m_PrintDocument.PrinterSettings.PrinterName;
                m_StartPrintSettings.PaperName = PaperName;
                m_StartPrintSettings.SourceName = PaperSourceName;
                m_StartPrintSettings.Landscape = m_PrintDocument.DefaultPageSettings.Landscape;
                m_StartPrintSettings.Margins = (Margins)m_PrintDocument.DefaultPageSettings.Margins.Clone();

                UpdatePageSettings();

                if (xmlTextReader != null)
                {
                    xmlTextReader.Close();
                    xmlTextReader = null;
                }
            }

            return nCode;
        }

        /// <summary>
        /// Builds a PrintSettings from the document's current values and compares it with the
        /// snapshot using the PrintSettings != operator. Unlike the safe getters, it reads
        /// PaperSize and PaperSource directly, so it throws if they cannot be read.
        /// </summary>
        private Boolean PrintSettingsChanged
        {
            get
            {
                PrintSettingsClassLibrary.PrintSettings currentPrintSettings = new PrintSettingsClassLibrary.PrintSettings()
                {
                    PrinterName = m_PrintDocument.PrinterSettings.PrinterName,
                    PaperName = m_PrintDocument.DefaultPageSettings.PaperSize.PaperName,
                    SourceName = m_PrintDocument.DefaultPageSettings.PaperSource.SourceName,
                    Landscape = m_PrintDocument.DefaultPageSettings.Landscape,
                    Margins = m_PrintDocument.DefaultPageSettings.Margins
                };

                return (currentPrintSettings != m_StartPrintSettings) ? true : false;
            }
        }

        /// <summary>
        /// Finds the first entry in the printer's PaperSizes whose name equals the current paper's
        /// name, or returns -1. Example: with sizes [Letter, A4, B5] and A4 selected, it returns 1.
        /// </summary>
        private int PaperSizeIndex
        {
            get
            {
                int nPaperSizeIndex = -1;

                for (int i = 0; i < m_PrintDocument.PrinterSettings.PaperSizes.Count; i++)
                {
                    if (m_PrintDocument.PrinterSettings.PaperSizes[i].PaperName.Equals(m_PrintDocument.DefaultPageSettings.PaperSize.PaperName))
                    {
                        nPaperSizeIndex = i;
                        break;
                    }
                }

                return nPaperSizeIndex;
            }
        }

        /// <summary>
        /// Same lookup as PaperSizeIndex, matching paper sources by SourceName and returning -1
        /// when none matches.
        /// </summary>
        private int PaperSourceIndex
        {
            get
            {
                int nPaperSourceIndex = -1;

                for (int i = 0; i < m_PrintDocument.PrinterSettings.PaperSources.Count; i++)
                {
                    if (m_PrintDocument.PrinterSettings.PaperSources[i].SourceName.Equals(m_PrintDocument.DefaultPageSettings.PaperSource.SourceName))
                    {
                        nPaperSourceIndex = i;
                        break;
                    }
                }

                return nPaperSourceIndex;
            }
        }

        /// <summary>
        /// Writes the settings only when they differ from the snapshot. The unchanged case throws a
        /// UserException built with 0, and the method returns that exception's Code. A successful
        /// write returns 1, and any other error returns -1. The file is UTF-16, indented four
        /// spaces, with a root PrinterSettings element holding Printer, PaperSize, PaperSource,
        /// Landscape and Margins.
        /// </summary>
        private int SavePrintSettings()
        {
            int nCode = 1;

            XmlTextWriter xmlTextWriter = null;

            try
            {
                if (!PrintSettingsChanged)
                {
                    throw (new UserException(0));
                }

                xmlTextWriter = new XmlTextWriter(PrintSettingsFileName, Encoding.Unicode);
                xmlTextWriter.Formatting = Formatting.Indented;
                xmlTextWriter.Indentation = 4;

                // Passing true writes standalone="yes" in the XML declaration.
                xmlTextWriter.WriteStartDocument(true);
                xmlTextWriter.WriteStartElement("PrinterSettings");

                xmlTextWriter.WriteStartElement("Printer");
                xmlTextWriter.WriteAttributeString("Name", m_PrintDocument.PrinterSettings.PrinterName);
                xmlTextWriter.WriteEndElement();

                xmlTextWriter.WriteStartElement("PaperSize");
                // Paper size and source are saved as indexes, not names. LoadPrintSettings reads
                // them back as indexes into the same printer's collections, which is why it stops
                // when the printer has changed.
                xmlTextWriter.WriteAttributeString("Value", PaperSizeIndex.ToString());
                xmlTextWriter.WriteEndElement();

                xmlTextWriter.WriteStartElement("PaperSource");
                xmlTextWriter.WriteAttributeString("Value", PaperSourceIndex.ToString());
                xmlTextWriter.WriteEndElement();

                xmlTextWriter.WriteStartElement("Landscape");
                // Boolean.ToString writes "True" or "False", which Boolean.Parse in
                // LoadPrintSettings accepts.
                xmlTextWriter.WriteAttributeString("Value", m_PrintDocument.DefaultPageSettings.Landscape.ToString());
                xmlTextWriter.WriteEndElement();

                xmlTextWriter.WriteStartElement("Margins");
                xmlTextWriter.WriteAttributeString("Left", m_PrintDocument.DefaultPageSettings.Margins.Left.ToString());
                xmlTextWriter.WriteAttributeString("Top", m_PrintDocument.DefaultPageSettings.Margins.Top.ToString());
                xmlTextWriter.WriteAttributeString("Right", m_PrintDocument.DefaultPageSettings.Margins.Right.ToString());
                xmlTextWriter.WriteAttributeString("Bottom", m_PrintDocument.DefaultPageSettings.Margins.Bottom.ToString());
                xmlTextWriter.WriteEndElement();

                xmlTextWriter.WriteEndElement();
                xmlTextWriter.WriteEndDocument();
            }
            catch (UserException userException)
            {
                nCode = userException.Code;
            }
            catch (Exception)
            {
                nCode = -1;
            }
            finally
            {
                if (xmlTextWriter != null)
                {
                    xmlTextWriter.Close();
                    xmlTextWriter = null;
                }
            }

            return nCode;
        }

        /// <summary>
        /// Page width in hundredths of an inch from the page bounds, which include orientation. It
        /// falls back to 827 when the bounds cannot be read.
        /// </summary>
        private int PaperWidth
        {
            get
            {
                int nPaperWidth = 827;

                try
                {
                    nPaperWidth = m_PrintDocument.DefaultPageSettings.Bounds.Width;
                }
                catch (Exception)
                {
                    nPaperWidth = 827;
                }

                return nPaperWidth;
            }
        }

        /// <summary>
        /// Page height in hundredths of an inch, falling back to 0 when the bounds cannot be read.
        /// </summary>
        private int PaperHeight
        {
            get
            {
                int nPaperHeight = 0;

                try
                {
                    nPaperHeight = m_PrintDocument.DefaultPageSettings.Bounds.Height;
                }
                catch (Exception)
                {
                    nPaperHeight = 0;
                }

                return nPaperHeight;
            }
        }

        /// <summary>
        /// Converts hundredths of an inch to screen pixels at the form's current DPI.
        /// m_nRightMargin holds the x position of the right margin, not its width. Example at 96
        /// DPI with a width of 850 and margins of 50: left margin 50*96/100 = 48, right margin
        /// position (850-50)*96/100 = 768, paper width 816.
        /// </summary>
        private void UpdatePageSettings()
        {
            using (Graphics graphics = CreateGraphics())
            {
                m_DpiX = graphics.DpiX;
                m_DpiY = graphics.DpiY;
                m_nLeftMargin = (int)Math.Round((m_PrintDocument.DefaultPageSettings.Margins.Left * m_DpiX) / 100.0);
                m_nRightMargin = (int)Math.Round(((PaperWidth - m_PrintDocument.DefaultPageSettings.Margins.Right) * m_DpiX) / 100.0);
                m_PaperSize.Width = (int)Math.Round((PaperWidth * m_DpiX) / 100.0);
                m_PaperSize.Height = (int)Math.Round((PaperHeight * m_DpiY) / 100.0);
            }
        }

        private void InitializeStandardToolStrip()
        {
            InitializeComboBoxAccidentalMarkInStandardToolStrip();
            InitializeZoomComboBoxInStandardToolStrip();
        }

        /// <summary>
        /// Fills the accidental combo with a sharp item and a flat item, each carrying its
        /// AccidentalMark value, and selects the sharp item.
        /// </summary>
        private void InitializeComboBoxAccidentalMarkInStandardToolStrip()
        {
            m_ComboBoxAccidentalMarkInStandardToolStrip.Items.AddRange(new ItemObject[]{
                new ItemObject("♯を使用する", AccidentalMark.Sharp),
                new ItemObject("♭を使用する", AccidentalMark.Flat)
            });

            m_ComboBoxAccidentalMarkInStandardToolStrip.SelectedIndex = 0;
        }

        private void InitializeZoomComboBoxInStandardToolStrip()
        {
            m_ZoomComboBoxInStandardToolStrip.Items.AddRange(new ItemObjectClassLibrary.ItemObject[]{
                new ItemObject("300%", 300),
                new ItemObject("275%", 275),
                new ItemObject("250%", 250),
                new ItemObject("225%", 225),
                new ItemObject("200%", 200),
                new ItemObject("175%", 175),
                new ItemObject("150%", 150),
                new ItemObject("125%", 125),
                new ItemObject("100%", 100),
                new ItemObject("75%", 75),
                new ItemObject("50%", 50),
                new ItemObject("25%", 25)
            });

            // The list runs from 300% down in steps of 25, so the ninth entry is the default.
            m_ZoomComboBoxInStandardToolStrip.SelectedIndex = 8;    // 100%
        }

        /// <summary>
        /// With no active child, reading Caption throws. The catch then restores the generic
        /// tooltip and disables the button, so this try also serves as the no-document test.
        /// </summary>
        private void UpdateSaveButtonInStandardToolStrip()
        {
            try
            {
                m_SaveButtonInStandardToolStrip.ToolTipText = ActiveMdiChild.Caption + " の保存 ( Ctrl+S )";
                m_SaveButtonInStandardToolStrip.Enabled = true;
            }
            catch (Exception)
            {
                m_SaveButtonInStandardToolStrip.ToolTipText = "上書き保存 ( Ctrl+S )";
                m_SaveButtonInStandardToolStrip.Enabled = false;
            }
        }

        /// <summary>
        /// With no active child, reading CanUndo throws and the catch disables the button.
        /// </summary>
        private void UpdateUndoButtonInStandardToolStrip()
        {
            try
            {
                m_UndoButtonInStandardToolStrip.Enabled = ActiveMdiChild.CanUndo;
            }
            catch (Exception)
            {
                m_UndoButtonInStandardToolStrip.Enabled = false;
            }
        }

        /// <summary>
        /// With no active child, reading CanRedo throws and the catch disables the button.
        /// </summary>
        private void UpdateRedoButtonInStandardToolStrip()
        {
            try
            {
                m_RedoButtonInStandardToolStrip.Enabled = ActiveMdiChild.CanRedo;
            }
            catch (Exception)
            {
                m_RedoButtonInStandardToolStrip.Enabled = false;
            }
        }

        /// <summary>
        /// Printing needs both a usable printer and an open document. The tooltip names the current
        /// printer, or shows fixed text when there is none.
        /// </summary>
        private void UpdatePrintButtonInStandardToolStrip()
        {
            m_PrintButtonInStandardToolStrip.Enabled = (IsPrinterValid && (ActiveMdiChild != null));
            m_PrintButtonInStandardToolStrip.ToolTipText = String.Format("印刷 ( Ctrl+P ) {0}", IsPrinterValid ? m_PrintDocument.PrinterSettings.PrinterName : "プリンタなし");
        }

        /// <summary>
        /// Keeps the create-MIDI buttons on the standard and MIDI tool strips in step, naming the
        /// active document in both tooltips.
        /// </summary>
        private void UpdateButtonCreateSmfInStandardToolStrip()
        {
            ChildFormClassLibrary.ChildForm childForm = ActiveMdiChild;
            Boolean fEnabled = (childForm != null);

            m_ButtonCreateSmfInStandardToolStrip.Enabled = fEnabled;
            m_ButtonCreateSmfInStandardToolStrip.ToolTipText = fEnabled ? childForm.Caption + " の MIDI ファイルを作成" : "MIDI ファイルを作成";
            m_ButtonCreateSmfInMidiToolStrip.Enabled = fEnabled;
            m_ButtonCreateSmfInMidiToolStrip.ToolTipText = fEnabled ? childForm.Caption + " の MIDI ファイルを作成" : "MIDI ファイルを作成";
        }

        /// <summary>
        /// Restores the accidental choice from an index stored in the combo's Tag, using 0 when
        /// that index is out of range. Example: Tag 1 selects the flat item, and Tag 5 selects item
        /// 0. With no active child, or a Tag that is not a boxed int, the catch disables the combo
        /// and clears its selection.
        /// </summary>
        private void UpdateComboBoxAccidentalMarkInStandardToolStrip()
        {
            try
            {
                if (ActiveMdiChild == null)
                {
                    throw (new UserException(-1));
                }

                m_ComboBoxAccidentalMarkInStandardToolStrip.Enabled = true;
                int nTaggedValue = (int)m_ComboBoxAccidentalMarkInStandardToolStrip.Tag;
                m_ComboBoxAccidentalMarkInStandardToolStrip.SelectedIndex = ((nTaggedValue >= 0) && (nTaggedValue < m_ComboBoxAccidentalMarkInStandardToolStrip.Items.Count)) ? nTaggedValue : 0;
            }
            catch (Exception)
            {
                m_ComboBoxAccidentalMarkInStandardToolStrip.Enabled = false;
                m_ComboBoxAccidentalMarkInStandardToolStrip.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Refreshes every standard and MIDI tool strip control after the active document changes.
        /// Controls that depend only on whether a document is open are set directly. Controls with
        /// extra conditions or tooltip text go through their own update helpers.
        /// </summary>
        private void UpdateStandardToolStrip()
        {
            bool fFormOpened = (ActiveMdiChild != null);

            UpdateSaveButtonInStandardToolStrip();

            UpdatePrintButtonInStandardToolStrip();
            // Preview renders through the same PrintDocument, so it needs a usable printer as well
            // as an open document.
            m_ButtonShowPrintPreviewInStandardToolStrip.Enabled = (IsPrinterValid && fFormOpened);

            m_CutButtonInStandardToolStrip.Enabled = fFormOpened;
            m_CopyButtonInStandardToolStrip.Enabled = fFormOpened;
            m_PasteButtonInStandardToolStrip.Enabled = fFormOpened;

            UpdateUndoButtonInStandardToolStrip();
            UpdateRedoButtonInStandardToolStrip();

            m_ButtonPlayTextInStandardToolStrip.Enabled = fFormOpened;
            m_ButtonPlayChordInStandardToolStrip.Enabled = fFormOpened;
            m_ButtonPlayChordByArpeggioInStandardToolStrip.Enabled = fFormOpened;
            m_StopButtonInStandardToolStrip.Enabled = fFormOpened;
            m_ButtonInsertKeyBoardImageInStandardToolStrip.Enabled = fFormOpened;

            m_ButtonPlayTextInMidiToolStrip.Enabled = fFormOpened;
            m_ButtonPlayChordInMidiToolStrip.Enabled = fFormOpened;
            m_ButtonPlayChordByArpeggioInMidiToolStrip.Enabled = fFormOpened;
            m_StopButtonInMidiToolStrip.Enabled = fFormOpened;

            UpdateButtonCreateSmfInStandardToolStrip();

            m_Sharp3ButtonInStandardToolStrip.Enabled = fFormOpened;
            m_Sharp2ButtonInStandardToolStrip.Enabled = fFormOpened;
            m_Sharp1ButtonInStandardToolStrip.Enabled = fFormOpened;
            m_Flat1ButtonInStandardToolStrip.Enabled = fFormOpened;
            m_Flat2ButtonInStandardToolStrip.Enabled = fFormOpened;
            m_Flat3ButtonInStandardToolStrip.Enabled = fFormOpened;
            UpdateComboBoxAccidentalMarkInStandardToolStrip();

            UpdateZoomComboBoxInStandardToolStrip();
        }

        private void ButtonCreateNewFileInStandardToolStrip_Click(Object sender, EventArgs e)
        {
            CreateNewFile(true);
        }

        private void OpenButtonInStandardToolStrip_Click(Object sender, EventArgs e)
        {
            OpenFile();
        }

        private void SaveButtonInStandardToolStrip_Click(Object sender, EventArgs e)
        {
            Save();
        }

        private void ButtonSaveAllInStandardToolStrip_Click(Object sender, EventArgs e)
        {
            SaveAll();
        }

        private void PrintButtonInStandardToolStrip_Click(Object sender, EventArgs e)
        {
            Print();
        }

        private void ButtonShowPrintPreviewInStandardToolStrip_Click(Object sender, EventArgs e)
        {
            // The toolbar preview always covers the whole document. The Selection range is not
            // offered here.
            PrintPreview(PrintPreviewRange.AllPages);
        }

        private void CutButtonInStandardToolStrip_Click(Object sender, EventArgs e)
        {
            Cut();
        }

        private void CopyButtonInStandardToolStrip_Click(Object sender, EventArgs e)
        {
            Copy();
        }

        private void PasteButtonInStandardToolStrip_Click(Object sender, EventArgs e)
        {
            Paste();
        }

        private void UndoButtonInStandardToolStrip_Click(Object sender, EventArgs e)
        {
            Undo();
        }

        private void RedoButtonInStandardToolStrip_Click(Object sender, EventArgs e)
        {
            Redo();
        }

        /// <summary>
        /// Passes the button's Checked state as it stands when Click fires.
        /// </summary>
        private void ButtonVisibleLineOfLeftMarginInStandardToolStrip_Click(object sender, EventArgs e)
        {
            SetVisibleLineOfLeftMargin(((ToolStripButton)sender).Checked);
        }

        private void ButtonVisibleLineOfRightMarginInStandardToolStrip_Click(object sender, EventArgs e)
        {
            SetVisibleLineOfRightMargin(((ToolStripButton)sender).Checked);
        }

        private void ButtonVisibleCenterLineInStandardToolStrip_Click(object sender, EventArgs e)
        {
            SetVisibleCenterLine(((ToolStripButton)sender).Checked);
        }

        private void ButtonVisibleLineOfPaperWidthInStandardToolStrip_Click(object sender, EventArgs e)
        {
            SetVisibleLineOfPaperWidth(((ToolStripButton)sender).Checked);
        }

        private void ButtonPlayTextInStandardToolStrip_Click(Object sender, EventArgs e)
        {
            PlayText();
        }

        private void ButtonPlayChordInStandardToolStrip_Click(object sender, EventArgs e)
        {
            PlayChord(false);
        }

        private void ButtonPlayChordByArpeggioInStandardToolStrip_Click(object sender, EventArgs e)
        {
            PlayChord(true);
        }

        private void StopButtonInStandardToolStrip_Click(Object sender, EventArgs e)
        {
            Stop();
        }

        private void ButtonInsertKeyBoardImageInStandardToolStrip_Click(object sender, EventArgs e)
        {
            InsertKeyBoardImage();
        }

        private void ButtonShowFormScoreInputInStandardToolStrip_Click(object sender, EventArgs e)
        {
            // Passes the active child and its selected text, or null and an empty string when no
            // document is open.
            m_FormScoreInput.Show(this, ActiveMdiChild, (ActiveMdiChild != null) ? ActiveMdiChild.SelectedText : String.Empty);
        }

        private void ButtonShowFormKeyBoardInputInStandardToolStrip_Click(object sender, EventArgs e)
        {
            m_FormKeyBoardInput.Show(this, ActiveMdiChild, (ActiveMdiChild != null) ? ActiveMdiChild.SelectedText : String.Empty);
        }

        /// <summary>
        /// Replaces the selection with PedOn, adding a space on each side only where the text there
        /// is not already split. With no active child the access throws and the empty catch turns
        /// the click into a no-op.
        /// </summary>
        private void ButtonInsertPedalOnCommandInStandardToolStrip_Click(object sender, EventArgs e)
        {
            try
            {
                ActiveMdiChild.SelectedText = (ActiveMdiChild.IsSplitBeforeSelectionStart ? String.Empty : " ") + "PedOn" + (ActiveMdiChild.IsSplitAfterSelectionEnd ? String.Empty : " ");
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Same as the PedOn button but inserts PedOff.
        /// </summary>
        private void ButtonInsertPedalOffCommandInStandardToolStrip_Click(object sender, EventArgs e)
        {
            try
            {
                ActiveMdiChild.SelectedText = (ActiveMdiChild.IsSplitBeforeSelectionStart ? String.Empty : " ") + "PedOff" + (ActiveMdiChild.IsSplitAfterSelectionEnd ? String.Empty : " ");
            }
            catch (Exception)
            {
            }
        }

        private void ButtonCreateSmfInStandardToolStrip_Click(Object sender, EventArgs e)
        {
            CreateSmf();
        }

        /// <summary>
        /// Cancels MIDI file creation on the child that the output form is tracking. If there is no
        /// such child, the exception is swallowed.
        /// </summary>
        private void ButtonCreateSmfCancelInStandardToolStrip_Click(Object sender, EventArgs e)
        {
            try
            {
                m_OutputForm.TargetChildForm.CreateSmfCancel();
            }
            catch (Exception)
            {
            }
        }

        private void ButtonShowArrangeFormInStandardToolStrip_Click(object sender, EventArgs e)
        {

        }

        private void ButtonShowMidiPlayerFormInStandardToolStrip_Click(Object sender, EventArgs e)
        {
            m_MidiPlayerParentForm.Show(this);
        }

        /// <summary>
        /// The transpose amount comes from the button's Tag, which must be a string holding an
        /// integer. Any other Tag makes the cast or the parse throw.
        /// </summary>
        private void TransposeButtonInStandardToolStrip_Click(object sender, EventArgs e)
        {
            Transpose(Int32.Parse((string)((ToolStripButton)sender).Tag));
        }
    }
}
