/*
 * Checks the text the script dialog writes, the notify items and the new-file wizard. CreateScript
 * builds a throwaway folder with a template and a settings file and loads both. It then sets the
 * private dialog field and calls the private CreateScript method through reflection, so no save
 * dialog waits for a user. It reads the result back in the encoding the chosen filter gives. The
 * script tests check the returned PHP for the statements that the settings and the edition lead
 * to.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using ChildFormClassLibrary;
using FileHistoryClassLibrary;
using FormCreateFileWizardClassLibrary;
using FormCreateScriptClassLibrary;
using SaveScriptFileDialogClassLibrary;
using Xunit;

namespace Project.Tests
{
    public class ScriptTests
    {
        /// <summary>
        /// This holds the notify call's arguments up to the address, which differs by setting: a
        /// quoted address in the active call, or $notify_email in the line left as a comment.
        /// </summary>
        const string Notify = "SendNotifyMail(date('Y,m,d,l,H,i,s'),$last_name,$first_name,$item_name,$payment_status,$txn_id,$receiver_email,";

        // Writes a saved template and the dialog's settings file, then lets FormCreateScript write
        // the script as CreateButton_Click does after the save dialog (which waits for the user).
        static string CreateScript(bool fFreeVersion, bool fSandbox, int nNotifySetting, string strWebName, string strSubject = "ご購入ありがとうございます", string strTemplateName = "お礼.txt")
        {
            string strDir = Path.Combine(Path.GetTempPath(), "ScriptTests" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(strDir);
            string strTemplate = Path.Combine(strDir, strTemplateName);
            File.WriteAllText(strTemplate, "FULL_NAME 様" + Environment.NewLine, Encoding.GetEncoding("Shift_JIS"));
            string strConfig = Path.Combine(strDir, "FormCreateScript.xml");
            // SandboxMode and ReleaseMode are always written as opposites. The subject goes
            // through SecurityElement.Escape so quotes and ampersands stay valid inside the XML
            // attribute.
            File.WriteAllText(strConfig, "<FormCreateScriptInfo>"
                + string.Format("<SandboxMode Value=\"{0}\"/><ReleaseMode Value=\"{1}\"/>", fSandbox, !fSandbox)
                + "<SenderName Value=\"販売 太郎\"/><SelectedIndexOfSenderName Value=\"0\"/>"
                + "<SenderMailAddress Value=\"seller@example.com\"/><SelectedIndexOfSenderMailAddress Value=\"0\"/>"
                + "<Subject Value=\"" + System.Security.SecurityElement.Escape(strSubject) + "\"/><SelectedIndexOfSubject Value=\"0\"/>"
                + string.Format("<SelectedIndexOfNotifySetting Value=\"{0}\"/>", nNotifySetting)
                + "<NotifyMailAddress Value=\"notify@example.com\"/><SelectedIndexOfNotifyMailAddress Value=\"0\"/>"
                + "</FormCreateScriptInfo>");

            using (ChildForm childForm = new ChildForm() { FileHistory = new FileHistory(new ToolStripMenuItem(), null, Path.Combine(strDir, "History.xml")) })
            using (FormCreateScript form = new FormCreateScript() { FreeVersion = fFreeVersion })
            {
                Assert.Equal(1, childForm.LoadFile(strTemplate));
                Assert.Equal(1, form.LoadConfig(strConfig));
                form.TargetChildForm = childForm;
                SaveScriptFileDialog saveScriptFileDialog = new SaveScriptFileDialog() { FileName = Path.Combine(strDir, "ipn.php") };
                // The filter picked by name sets the dialog's Encoding, which is also used to read
                // the script back.
                saveScriptFileDialog.SetFilterIndex(strWebName);
                typeof(FormCreateScript).GetField("m_SaveScriptFileDialog", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, saveScriptFileDialog);
                // Invoked through reflection because CreateScript is private; the test requires a
                // return value of 1.
                Assert.Equal(1, typeof(FormCreateScript).GetMethod("CreateScript", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null));
                string strScript = File.ReadAllText(saveScriptFileDialog.FileName, saveScriptFileDialog.Encoding);
                saveScriptFileDialog.Dispose();
                Directory.Delete(strDir, true);
                return strScript;
            }
        }

        [Fact]
        public void FreeEditionScriptFillsEveryPlaceholderWithoutKeywords()
        {
            string strScript = CreateScript(true, true, 1, "euc-jp");
            Assert.StartsWith("<?php", strScript);
            Assert.EndsWith("?>" + Environment.NewLine, strScript);
            Assert.Contains("curl_init('https://ipnpb.sandbox.paypal.com/cgi-bin/webscr');", strScript);
            // Splitting on the statement and subtracting one counts its occurrences, which must be
            // exactly two.
            Assert.Equal(2, strScript.Split(new[] { "mb_internal_encoding(\"EUC-JP\");" }, StringSplitOptions.None).Length - 1);
            Assert.Contains("$subject  = \"ご購入ありがとうございます\";", strScript);
            Assert.Contains("$mailText = file_get_contents('お礼.txt');", strScript);
            Assert.Contains("$mailFrom = \"From: \" . mb_encode_mimeheader(\"販売 太郎\") . \" <seller@example.com>\";", strScript);
            Assert.Contains("$mailText = str_ireplace('SELLER_MAIL_ADDRESS','seller@example.com',$mailText);", strScript);
            // Setting 1 sends the notify mail only when the mail to the buyer failed, passes the
            // configured address in quotes, and defines the function it calls.
            Assert.Contains("\tif( !$sendMailResult ){ " + Notify + "\"notify@example.com\",$payer_email,$sendMailResult); }", strScript);
            Assert.Contains("function SendNotifyMail(", strScript);
            Assert.DoesNotContain("SendNotifyMail();", strScript);
            // The template's FULL_NAME does not appear: the script names the template only by its
            // file name, and this edition writes no replacement for that keyword.
            Assert.DoesNotContain("FULL_NAME", strScript);
        }

        [Fact]
        public void ReleaseScriptWithoutNotifyPostsToTheLiveHostAndLeavesTheNotifyMailOut()
        {
            // Release mode, notify setting 2, and a subject and file name that hold characters PHP
            // treats specially.
            string strScript = CreateScript(true, false, 2, "utf-8", "5\" \\ $total", "Tom's.txt");
            Assert.Contains("curl_init('https://ipnpb.paypal.com/cgi-bin/webscr');", strScript);
            // Inside the double-quoted PHP string, the quote, the backslash and the dollar sign
            // each get a backslash, so $total is not read as a variable.
            Assert.Contains("$subject  = \"5\\\" \\\\ \\$total\";", strScript);
            // The single-quoted file name escapes its apostrophe as \'.
            Assert.Contains("$mailText = file_get_contents('Tom\\'s.txt');", strScript);
            Assert.Contains("mb_internal_encoding(\"UTF-8\");", strScript);
            // With setting 2, the notify call stays in the script only as a comment using
            // $notify_email, and no SendNotifyMail function is defined.
            Assert.Contains("\t//" + Notify + "$notify_email,$payer_email,$sendMailResult);", strScript);
            Assert.DoesNotContain("function SendNotifyMail(", strScript);
        }

        [Fact]
        public void NotifyStatementTakesTheAddressOfEachScript()
        {
            // The dialog lives as long as the main window, so its items serve every script made.
            NotifySettingItem item = new NotifySettingOnErrorItem("t", "SendNotifyMail($notify_email);");
            item.ReplaceNotifyMailAddress("a@example.com");
            item.ReplaceNotifyMailAddress("b@example.com");
            // Only the second address shows, so each call replaces $notify_email in the stored
            // statement, not in the text the previous call produced.
            Assert.Equal("SendNotifyMail(\"b@example.com\");", item.NotifyStatement);
        }

        [Fact]
        public void WizardGivesTheCheckedTemplateOrAnEmptyFile()
        {
            using (FormCreateFileWizard wizard = new FormCreateFileWizard())
            {
                // With no radio button changed, the default choice gives the template without
                // keywords: no placeholder ending in _NAME.
                string strFree = wizard.CreateFileText();
                Assert.Contains("お買い上げいただき", strFree);
                Assert.DoesNotContain("_NAME", strFree);
                ((RadioButton)wizard.Controls.Find("m_RadioButtonCreateTemplateFileWithKeywords", true)[0]).Checked = true;
                string strProduct = wizard.CreateFileText();
                foreach (string strKeyword in new[] { "FULL_NAME", "FAMILY_NAME", "FIRST_NAME", "PRODUCT_NAME", "BUYER_MAIL_ADDRESS", "SELLER_MAIL_ADDRESS" })
                    Assert.Contains(strKeyword, strProduct);
                ((RadioButton)wizard.Controls.Find("m_RadioButtonCreateEmptyFile", true)[0]).Checked = true;
                Assert.Equal(string.Empty, wizard.CreateFileText());
            }
        }
    }
}
