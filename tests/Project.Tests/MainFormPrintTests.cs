/*
 * Prints through the running program and checks the result as PDF files. Each test starts the
 * program on a text file and works on its MainForm in the callback; the print document is reached
 * through the private m_PrintDocument field. After printing, WaitForPdf polls the PDF folder under
 * HOME for a file newer than the job, and ReadPdfText extracts its text with Ghostscript's
 * txtwrite device, so the printed lines can be compared with the file's. The page setup test
 * switches the thread to en-US and restores the old culture in finally.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using MainFormClassLibrary;
using Xunit;

namespace Project.Tests
{
    public partial class MainFormTests
    {
        // The standard tool strip's print button on the PDF printer that .ci/run sets up (cups-pdf writes ~/PDF/*.pdf):
        // the PDF holds every line once, in order, on as many pages as the preview lays out.
        [Fact]
        public void PrintButton_PrintsEveryLineOnceOnAsManyPagesAsThePreview()
        {
            string[] lines = Enumerable.Range(1, 150).Select(i => "Line " + i + " C Am F G7").ToArray();
            File.WriteAllText(m_strTextFileName, string.Join("\r\n", lines));
            // Taking a second off lets a PDF stamped in the same second as the job still pass the
            // LastWriteTime >= printTime check.
            DateTime printTime = DateTime.Now.AddSeconds(-1);
            int nPreviewPages = 0;

            Start(new[] { m_strTextFileName }, mainForm =>
            {
                PrintDocument printDocument = PrintDocumentOf(mainForm);
                PrintController printController = printDocument.PrintController;
                PreviewPrintController previewPrintController = new PreviewPrintController();
                // With the preview controller, Print lays the pages out in memory and sends
                // nothing to the printer; that page count is what the PDF must match.
                printDocument.PrintController = previewPrintController;
                printDocument.Print();
                nPreviewPages = previewPrintController.GetPreviewPageInfo().Length;
                // Restored before the button click, otherwise that print would also go to the
                // preview controller.
                printDocument.PrintController = printController;

                ToolStrip standardToolStrip = (ToolStrip)mainForm.Controls["m_StandardToolStrip"];
                standardToolStrip.Items["m_PrintButtonInStandardToolStrip"].PerformClick();
                Exit(mainForm);
            });

            string strText;
            string strPdfFileName = WaitForPdf(printTime, lines.Last(), out strText);
            Assert.True(nPreviewPages > 1);
            // The \b after Page keeps /Type /Pages from matching, so only page objects are
            // counted, and their number must equal the preview's.
            Assert.Equal(nPreviewPages, Regex.Matches(File.ReadAllText(strPdfFileName), "/Type */Page\\b").Count);
            // Trimmed, non-empty lines of the extracted text must equal the file's lines exactly:
            // each once and in order.
            Assert.Equal(lines, strText.Split('\n').Select(line => line.Trim()).Where(line => line.Length > 0));
        }

        // Mono's preview leaves its preview controller on the document: a print after a preview still reaches the printer.
        [Fact]
        public void PrintButton_AfterAPreviewPrintsOnThePrinter()
        {
            string[] lines = Enumerable.Range(1, 60).Select(i => "Line " + i + " C Am F G7").ToArray();
            File.WriteAllText(m_strTextFileName, string.Join("\r\n", lines));
            DateTime printTime = DateTime.Now.AddSeconds(-1);

            Start(new[] { m_strTextFileName }, mainForm =>
            {
                List<Form> closedForms = CancelNextModalForm();
                MenuItem(mainForm, "m_MenuItemShowPrintPreviewInMainMenuStrip").PerformClick();
                Assert.IsType<PrintPreviewDialog>(Assert.Single(closedForms));
                ToolStrip standardToolStrip = (ToolStrip)mainForm.Controls["m_StandardToolStrip"];
                standardToolStrip.Items["m_PrintButtonInStandardToolStrip"].PerformClick();
                Exit(mainForm);
            });

            string strText;
            Assert.NotNull(WaitForPdf(printTime, lines.Last(), out strText));
            Assert.Equal(lines, strText.Split('\n').Select(line => line.Trim()).Where(line => line.Length > 0));
        }

        // Outside metric regions the page setup dialog takes and gives margins in hundredths of an inch, as they are kept.
        [Fact]
        public void PageSetup_CancelledOutsideMetricRegionsKeepsTheMargins()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            Thread.CurrentThread.CurrentCulture.ClearCachedData();
            try
            {
                Start(new[] { m_strTextFileName }, mainForm =>
                {
                    // A clone keeps the values from before the dialog, so the check compares a
                    // snapshot rather than the same object.
                    Margins margins = (Margins)PrintDocumentOf(mainForm).DefaultPageSettings.Margins.Clone();
                    List<Form> closedForms = CancelNextModalForm();
                    MenuItem(mainForm, "m_MenuItemPageSettingInMainMenuStrip").PerformClick();
                    Assert.Single(closedForms);
                    Assert.Equal(margins, PrintDocumentOf(mainForm).DefaultPageSettings.Margins);
                    Exit(mainForm);
                });
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
                Thread.CurrentThread.CurrentCulture.ClearCachedData();
            }
        }

        private static PrintDocument PrintDocumentOf(MainForm mainForm)
        {
            // If the field is renamed, GetField gives null and the GetValue call throws.
            return (PrintDocument)typeof(MainForm).GetField("m_PrintDocument", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(mainForm);
        }

        // cups-pdf writes the file a few seconds after the job; Ghostscript reads its text.
        private static string WaitForPdf(DateTime printTime, string strLastLine, out string strText)
        {
            string strPdfFolder = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF");
            string strPdfFileName = null;
            strText = "";
            // Up to 60 tries a second apart; it stops early once the text holds the last line,
            // which means the whole document reached the file.
            for (int i = 0; (i < 60) && !strText.Contains(strLastLine); i++)
            {
                Thread.Sleep(1000);
                // The first PDF not older than printTime is taken; while the folder is missing or
                // no such file exists, the name is null.
                strPdfFileName = Directory.Exists(strPdfFolder) ? new DirectoryInfo(strPdfFolder).GetFiles("*.pdf").Where(file => file.LastWriteTime >= printTime).Select(file => file.FullName).FirstOrDefault() : null;
                if (strPdfFileName != null) strText = ReadPdfText(strPdfFileName);
            }
            return strPdfFileName;
        }

        private static string ReadPdfText(string strFileName)
        {
            // -q silences messages, txtwrite renders text and -o - sends it to standard output;
            // UseShellExecute must be false for the output to be redirected.
            using (Process process = Process.Start(new ProcessStartInfo("gs", "-q -sDEVICE=txtwrite -o - \"" + strFileName + "\"") { UseShellExecute = false, RedirectStandardOutput = true }))
            {
                // Reading the output to the end before WaitForExit keeps gs from blocking on a
                // full pipe.
                string strOutput = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return strOutput;
            }
        }
    }
}
