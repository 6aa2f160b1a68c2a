/*
 * Wraps an OpenFileDialog set up for choosing several text files at once. Each ShowDialog clears
 * the previous file name, and after OK the folder of the chosen file becomes the next initial
 * directory.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace OpenTextFileDialogClassLibrary
{
    /// <summary>
    /// テキストファイルを一つ以上選んで開くダイアログです。OpenFileDialog を包みます。
    /// </summary>
    public class OpenTextFileDialog
    {
        private OpenFileDialog m_OpenFileDialog;

        /// <summary>
        /// OpenTextFileDialog
        /// </summary>
        public OpenTextFileDialog()
        {
            m_OpenFileDialog = new OpenFileDialog();
            m_OpenFileDialog.Title = "ファイルを開く";
            // The first dialog opens in the user's documents folder.
            m_OpenFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            m_OpenFileDialog.FileName = String.Empty;
            m_OpenFileDialog.Filter = "テキスト ファイル (*.txt)|*.txt|すべてのファイル (*.*)|*.*";
            m_OpenFileDialog.FilterIndex = 1;
            // With multiselect on, callers read every selection through FileNames.
            m_OpenFileDialog.Multiselect = true;
            m_OpenFileDialog.CheckFileExists = true;
            m_OpenFileDialog.CheckPathExists = true;
            // The process's current directory is put back after the dialog closes.
            m_OpenFileDialog.RestoreDirectory = true;
            m_OpenFileDialog.ShowHelp = false;
        }

        /// <summary>
        /// 初期ディレクトリ
        /// </summary>
        public String InitialDirectory
        {
            get
            {
                return m_OpenFileDialog.InitialDirectory;
            }
            set
            {
                m_OpenFileDialog.InitialDirectory = value;
            }
        }

        /// <summary>
        /// 選ばれたファイル名（フルパス）
        /// </summary>
        public String[] FileNames
        {
            get
            {
                return m_OpenFileDialog.FileNames;
            }
        }

        /// <summary>
        /// ダイアログを表示します。OK のときは、選ばれたファイルのフォルダを次の初期ディレクトリにします。
        /// </summary>
        public DialogResult ShowDialog(IWin32Window owner)
        {
            // Clearing the name keeps the previous selection out of the file name box.
            m_OpenFileDialog.FileName = String.Empty;
            DialogResult result = m_OpenFileDialog.ShowDialog(owner);
            if (result == DialogResult.OK)
            {
                // With several files selected, FileName is one of them, and all of them share one
                // folder; for example, "docs\a.txt" gives "docs".
                m_OpenFileDialog.InitialDirectory = Path.GetDirectoryName(m_OpenFileDialog.FileName);
            }
            return result;
        }

        /// <summary>
        /// 使用中のリソースを解放します。
        /// </summary>
        public void Dispose()
        {
            // Setting the field to null makes a second Dispose call do nothing.
            if (m_OpenFileDialog != null)
            {
                m_OpenFileDialog.Dispose();
                m_OpenFileDialog = null;
            }
        }
    }
}
