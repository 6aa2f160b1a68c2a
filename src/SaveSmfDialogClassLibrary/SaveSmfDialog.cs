/*
 * Wraps one SaveFileDialog that the constructor configures for .mid files. Each ShowDialog call
 * sets the initial file name, shows the dialog, and on OK remembers the chosen folder for the next
 * call. FileName is read afterwards. After Dispose the wrapped dialog is null, so no other member
 * may be used.
 */
using System;
using System.Windows.Forms;
using System.IO;
using ChildFormClassLibrary;

namespace SaveSmfDialogClassLibrary
{
    /// <summary>
    /// 「SMF として保存」ダイアログです。SaveFileDialog を包み、文書の SMF 作成と
    /// MIDI プレイヤーのアレンジデータの保存で共有されます。
    /// </summary>
    public class SaveSmfDialog
    {
        /// <summary>
        /// Created in the constructor and set to null by Dispose.
        /// </summary>
        private SaveFileDialog m_SaveFileDialog;

        public SaveSmfDialog()
        {
            m_SaveFileDialog = new SaveFileDialog();
            m_SaveFileDialog.Title = "SMF として保存";
            // Personal is the user's documents folder.
            m_SaveFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            m_SaveFileDialog.FileName = String.Empty;
            m_SaveFileDialog.Filter = "スタンダード MIDI ファイル (*.mid)|*.mid";
            m_SaveFileDialog.FilterIndex = 1;
            m_SaveFileDialog.DefaultExt = "mid";
            m_SaveFileDialog.AddExtension = true;
            // The dialog does not reject a typed path whose folder doesn't exist, and it asks
            // before replacing an existing file.
            m_SaveFileDialog.CheckPathExists = false;
            m_SaveFileDialog.OverwritePrompt = true;
            // Restores the process's current directory after the dialog closes, so picking a
            // folder doesn't change it.
            m_SaveFileDialog.RestoreDirectory = true;
            m_SaveFileDialog.ShowHelp = false;
        }

        /// <summary>
        /// 初期ディレクトリです。保存に成功するたびに保存先のフォルダになります。
        /// </summary>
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

        /// <summary>
        /// 選択された SMF のファイル名（フルパス）です。
        /// </summary>
        public String FileName
        {
            get
            {
                return m_SaveFileDialog.FileName;
            }
        }

        /// <summary>
        /// 文書の SMF を保存するファイル名を尋ねます。上書き保存できる文書はそのファイル名の
        /// 拡張子を .mid にしたもの、それ以外はキャプションを初期値とします。
        /// </summary>
        public DialogResult ShowDialog(IWin32Window owner, ChildForm childForm)
        {
            // For example, a saved document "C:\data\song.txt" proposes "C:\data\song.mid". An
            // unsaved "文書1" proposes "文書1", and AddExtension with DefaultExt adds .mid if the user
            // keeps it.
            return ShowDialog(owner, childForm.CanOverwriteSave ? Path.ChangeExtension(childForm.FileName, ".mid") : childForm.Caption);
        }

        /// <summary>
        /// MIDI プレイヤーの曲を保存するファイル名を、strFileName を初期値として尋ねます。
        /// </summary>
        public DialogResult ShowDialog(IWin32Window owner, String strFileName)
        {
            // The name is set on every call, so an earlier choice is not carried over.
            m_SaveFileDialog.FileName = strFileName;
            DialogResult result = m_SaveFileDialog.ShowDialog(owner);
            // On Cancel, InitialDirectory stays as it was.
            if (result == DialogResult.OK)
            {
                // 次回の保存のために、選択したフォルダを覚えておく
                m_SaveFileDialog.InitialDirectory = Path.GetDirectoryName(m_SaveFileDialog.FileName);
            }
            return result;
        }

        /// <summary>
        /// 2 回目以降の呼び出しは何もしません。
        /// </summary>
        public void Dispose()
        {
            // The null check makes a second call do nothing.
            if (m_SaveFileDialog != null)
            {
                m_SaveFileDialog.Dispose();
                m_SaveFileDialog = null;
            }
        }
    }
}
