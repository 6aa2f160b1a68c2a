/*
 * Wraps a SaveFileDialog for saving PHP scripts, where the chosen filter entry selects the text
 * encoding as well as the file type. The dialog's Tag holds an EncodingInfo array in the same
 * order as the six filter entries, so the 1-based FilterIndex minus one indexes that array. The
 * Encoding and EncodingMbStringName properties read from it after ShowDialog, which first presets
 * the file name and filter from the ChildForm being saved.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;
using ChildFormClassLibrary;

namespace SaveScriptFileDialogClassLibrary
{
    public class SaveScriptFileDialog
    {
        private SaveFileDialog m_SaveFileDialog;

        public SaveScriptFileDialog()
        {
            m_SaveFileDialog = new SaveFileDialog();
            m_SaveFileDialog.Title = "スクリプトを保存";
            m_SaveFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            m_SaveFileDialog.FileName = String.Empty;
            m_SaveFileDialog.Filter = "PHP ファイル、日本語(シフトJIS)|*.php" +
                                      "|PHP ファイル、日本語(EUC)|*.php" +
                                      "|PHP ファイル、日本語(JIS)|*.php" +
                                      "|PHP ファイル、UTF-8|*.php" +
                                      "|PHP ファイル、Unicode(Little-Endian)|*.php" +
                                      "|PHP ファイル、Unicode(Big-Endian)|*.php";
            m_SaveFileDialog.FilterIndex = 1;
            m_SaveFileDialog.DefaultExt = "php";
            m_SaveFileDialog.AddExtension = true;
            m_SaveFileDialog.CheckPathExists = false;
            m_SaveFileDialog.OverwritePrompt = true;
            m_SaveFileDialog.RestoreDirectory = true;
            m_SaveFileDialog.ShowHelp = false;
            // The order must match the Filter entries one for one; new UTF8Encoding(false) writes
            // UTF-8 without a byte-order mark.
            m_SaveFileDialog.Tag = new EncodingInfo[]
            {
                new EncodingInfo(Encoding.GetEncoding("SHIFT_JIS"),       "SJIS"),
                new EncodingInfo(Encoding.GetEncoding("EUC-JP"),          "EUC-JP"),
                new EncodingInfo(Encoding.GetEncoding("ISO-2022-JP"),     "JIS"   ),
                new EncodingInfo(new UTF8Encoding(false), "UTF-8"),
                new EncodingInfo(Encoding.GetEncoding("UTF-16"),          "UTF-16"),
                new EncodingInfo(Encoding.GetEncoding("unicodeFFFE"),     "UTF-16BE")
            };
        }

        public String InitialDirectory
        {
            get
            {
                return m_SaveFileDialog.InitialDirectory;
            }
            set
            {
                m_SaveFileDialog.InitialDirectory = value;
            }
        }

        public int FilterIndex
        {
            get
            {
                return m_SaveFileDialog.FilterIndex;
            }
        }

        /// <summary>
        /// Matches WebName case-insensitively and falls back to entry 1 (SHIFT_JIS) when nothing
        /// matches; for example, "utf-8" matches index 3, giving FilterIndex 4.
        /// </summary>
        public void SetFilterIndex(String strEncodingWebName)
        {
            m_SaveFileDialog.FilterIndex = 1;
            EncodingInfo[] aEncoding = (EncodingInfo[])m_SaveFileDialog.Tag;
            for (int i = 0; i < aEncoding.Length; i++)
            {
                if (strEncodingWebName.Equals(aEncoding[i].Encoding.WebName, StringComparison.CurrentCultureIgnoreCase))
                {
                    m_SaveFileDialog.FilterIndex = i + 1;
                    break;
                }
            }
        }

        public Encoding Encoding
        {
            get
            {
                EncodingInfo[] aEncoding = (EncodingInfo[])m_SaveFileDialog.Tag;
                // For example, FilterIndex 5 reads element 4, the UTF-16 entry.
                return aEncoding[m_SaveFileDialog.FilterIndex - 1].Encoding;
            }
        }

        public String EncodingMbStringName
        {
            get
            {
                EncodingInfo[] aEncoding = (EncodingInfo[])m_SaveFileDialog.Tag;
                return aEncoding[m_SaveFileDialog.FilterIndex - 1].MbStringName;
            }
        }

        public String FileName
        {
            get
            {
                return m_SaveFileDialog.FileName;
            }
            set
            {
                m_SaveFileDialog.FileName = value;
            }
        }

        public DialogResult ShowDialog(IWin32Window owner, ChildForm childForm)
        {
            // A document that can be overwritten keeps its own path with the extension changed to
            // .php; otherwise its caption serves as the suggested name.
            m_SaveFileDialog.FileName = childForm.CanOverwriteSave ? Path.ChangeExtension(childForm.FileName, ".php") : childForm.Caption;
            SetFilterIndex(childForm.EncodingWebName);
            DialogResult result = m_SaveFileDialog.ShowDialog(owner);
            if (result == DialogResult.OK)
            {
                // Only a confirmed save moves InitialDirectory to the chosen folder, so the next
                // dialog opens there; a cancel keeps the previous folder.
                m_SaveFileDialog.InitialDirectory = Path.GetDirectoryName(m_SaveFileDialog.FileName);
            }
            return result;
        }

        public void Dispose()
        {
            // The field is nulled so that a second call does nothing.
            if (m_SaveFileDialog != null)
            {
                m_SaveFileDialog.Dispose();
                m_SaveFileDialog = null;
            }
        }
    }
}
