/*
 * Tests the layers the program is built on: the licence key file and its Rijndael encryption,
 * detection of a text file's encoding, MDI event routing and window placement in FormEx, and the
 * message and about forms. The licence test writes and deletes the file at LicenseKey.FileName,
 * and the encoding and placement tests use temporary files removed in finally blocks.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using AboutFormClassLibrary;
using CharEncodingClassLibrary;
using FormErrorMsgOfFreeVersionClassLibrary;
using FormExClassLibrary;
using FormMsgLicenseActivationClassLibrary;
using FormYesNoWarningMsgOfFreeVersionClassLibrary;
using LicenseKeyClassLibrary;
using RijndaelClassLibrary;
using Xunit;

namespace Project.Tests
{
    public class FoundationTests
    {
        // The licence check as LicenseActivation.Activate(out bool) runs it: a made-up key stored in
        // the .lic file is read back, refused, and the program stays the free edition.
        [Fact]
        public void MadeUpLicenceKeyIsRefusedAndTheProgramStaysFree()
        {
            Assert.Equal(1, new LicenseKey().SaveLicenseKeyFile("ABCD-EFGH-IJKL-MNOP"));
            try
            {
                LicenseKey licenseKey = new LicenseKey();
                // Activate returns false for the refused key yet sets IsActivated, leaving the
                // free edition chosen and the product edition off.
                Assert.False(licenseKey.Activate());
                Assert.True(licenseKey.IsActivated);
                Assert.True(licenseKey.IsFreeVersion);
                Assert.False(licenseKey.IsProductVersion);
                Assert.False(new LicenseKey().Activate("ABCD-EFGH-IJKL-MNOP"));
            }
            finally
            {
                // In finally, so a failed assertion still leaves no licence file behind.
                File.Delete(LicenseKey.FileName);
            }
        }

        // The .lic file layout: what SaveLicenseKeyFile encrypts, LoadLicenseKeyFile decrypts with
        // the stored IV and key; a wrong key does not give the text back.
        [Fact]
        public void LicenceFileEncryptionReadsBackOnlyWithItsKey()
        {
            Rijndael rijndael = new Rijndael();
            rijndael.Original = "ABCDEFGH　鍵";
            // A new IV and key are made before Encrypt, which turns Original into Encrypted.
            rijndael.GenerateIV();
            rijndael.GenerateKey();
            rijndael.Encrypt();

            // A second instance given only the IV, key and ciphertext must rebuild the text,
            // full-width space and kanji included.
            Rijndael reader = new Rijndael();
            reader.IV = rijndael.IV;
            reader.Key = rijndael.Key;
            reader.Encrypted = rijndael.Encrypted;
            reader.Decrypt();
            Assert.Equal("ABCDEFGH　鍵", reader.Original);

            // A fresh random key replaces the right one; decryption then either throws or gives
            // other text, and either way the equality fails.
            reader.GenerateKey();
            Assert.NotEqual("ABCDEFGH　鍵", DecryptOrNull(reader));
        }

        /// <summary>
        /// Turns a CryptographicException from Decrypt into null, so a wrong key that makes Decrypt
        /// throw can be checked like one that gives garbage.
        /// </summary>
        private static string DecryptOrNull(Rijndael rijndael)
        {
            try
            {
                rijndael.Decrypt();
                return rijndael.Original;
            }
            catch (System.Security.Cryptography.CryptographicException)
            {
                return null;
            }
        }

        // Opening a text file: the encoding is told from the bytes and the text reads back whole.
        [Theory]
        [InlineData("shift_jis")]
        [InlineData("euc-jp")]
        [InlineData("utf-8")]
        public void CharEncodingTellsJapaneseEncodingsApart(string strWebName)
        {
            string strText = "日本語のテキストです。\r\nコード C → G7 ｶﾅ\r\n";
            string strFileName = Path.GetTempFileName();
            try
            {
                // UTF-8 is written without a byte order mark, so detection has to come from the
                // bytes alone.
                Encoding encoding = strWebName == "utf-8" ? new UTF8Encoding(false) : Encoding.GetEncoding(strWebName);
                File.WriteAllBytes(strFileName, encoding.GetBytes(strText));

                Encoding detected = CharEncoding.GetEncoding(strFileName);
                // WebName is lower case, as the inline data is, and the text must decode back
                // unchanged with the detected encoding.
                Assert.Equal(strWebName, detected.WebName);
                Assert.Equal(strText, File.ReadAllText(strFileName, detected));
            }
            finally
            {
                File.Delete(strFileName);
            }
        }

        [Fact]
        public void CharEncodingGivesNullForBytesNoEncodingReads()
        {
            string strFileName = Path.GetTempFileName();
            try
            {
                // For these four bytes GetEncoding gives null rather than some encoding.
                File.WriteAllBytes(strFileName, new byte[] { 0x41, 0x80, 0x80, 0x42 });
                Assert.Null(CharEncoding.GetEncoding(strFileName));
            }
            finally
            {
                File.Delete(strFileName);
            }
        }

        // ChildForm and ChordRichTextBox report to MainForm through OnMdiChildXxx: the event is
        // raised on the MDI parent with the child as sender; a form without a parent raises its own.
        [Fact]
        public void OnMdiChildEventOfAChildReachesTheParentHandler()
        {
            using (FormEx parent = new FormEx())
            {
                parent.IsMdiContainer = true;
                FormEx child = new FormEx();
                child.MdiParent = parent;

                object sender = null;
                int nZoom = 0;
                parent.MdiChildZoomChanged += (s, e) => { sender = s; nZoom = e.Zoom; };
                bool fChildOwnEvent = false;
                child.MdiChildZoomChanged += (s, e) => fChildOwnEvent = true;

                // Raised on the child, the event runs the parent's handlers with the child as
                // sender and skips the child's own handler.
                child.OnMdiChildZoomChanged(new ZoomChangedEventArgs(150));
                Assert.Same(child, sender);
                Assert.Equal(150, nZoom);
                Assert.False(fChildOwnEvent);

                // A form with no MDI parent raises the event to its own handlers, with itself as
                // sender.
                parent.OnMdiChildZoomChanged(new ZoomChangedEventArgs(75));
                Assert.Same(parent, sender);
                Assert.Equal(75, nZoom);
            }
        }

        /// <summary>
        /// Makes the protected LoadFormConfig and SaveFormConfig callable from the test.
        /// </summary>
        private class FormConfigForm : FormEx
        {
            public int LoadConfig(string strFileName) { return LoadFormConfig(strFileName); }
            public int SaveConfig(string strFileName) { return SaveFormConfig(strFileName); }
        }

        // MainForm keeps its window placement in <exe>.Form.xml between runs.
        [Fact]
        public void FormConfigRestoresWindowPlacement()
        {
            string strFileName = Path.GetTempFileName();
            try
            {
                using (FormConfigForm form = new FormConfigForm())
                {
                    form.Bounds = new Rectangle(40, 30, 500, 400);
                    // The maximized state is saved with the bounds; on load it comes back with
                    // StartPosition set to Manual, so the restored placement is used.
                    form.WindowState = FormWindowState.Maximized;
                    Assert.Equal(1, form.SaveConfig(strFileName));
                }
                using (FormConfigForm form = new FormConfigForm())
                {
                    Assert.Equal(1, form.LoadConfig(strFileName));
                    Assert.Equal(FormWindowState.Maximized, form.WindowState);
                    Assert.Equal(FormStartPosition.Manual, form.StartPosition);
                }

                // With the file gone, LoadConfig gives -1 and leaves the bounds as the new form
                // had them.
                File.Delete(strFileName);
                using (FormConfigForm form = new FormConfigForm())
                {
                    Rectangle bounds = form.Bounds;
                    Assert.Equal(-1, form.LoadConfig(strFileName));
                    Assert.Equal(bounds, form.Bounds);
                }
            }
            finally
            {
                // File.Delete does not throw for a missing file, so this also works after the
                // delete above.
                File.Delete(strFileName);
            }
        }

        // The message forms read their placeholder art and the Properties.Resources texts.
        [Fact]
        public void MessageFormsLoadTheirResources()
        {
            using (FormErrorMsgOfFreeVersion form = new FormErrorMsgOfFreeVersion())
            {
                Assert.StartsWith("エラーメッセージ - ", form.Text);
                Assert.NotNull(form.Icon);
            }
            using (FormYesNoWarningMsgOfFreeVersion form = new FormYesNoWarningMsgOfFreeVersion())
            {
                Assert.StartsWith("エラーメッセージ - ", form.Text);
            }
            using (FormMsgLicenseActivation form = new FormMsgLicenseActivation())
            {
                Assert.EndsWith(" のライセンス認証", form.Text);
            }
            using (AboutForm form = new AboutForm())
            {
                form.FreeVersion = true;
                Assert.True(form.FreeVersion);
            }
        }
    }
}
