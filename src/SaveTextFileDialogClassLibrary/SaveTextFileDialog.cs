/*
 * Wraps one SaveFileDialog whose six text filters each stand for one character encoding. An
 * Encoding array kept in the dialog's Tag lists those encodings in the same order. ShowDialog
 * proposes the document's path or caption and preselects the filter that matches the document's
 * encoding. After the dialog closes, the Encoding property turns the chosen FilterIndex back into
 * an Encoding. Dispose releases the dialog, and nothing may be used after it.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;
using ChildFormClassLibrary;

namespace SaveTextFileDialogClassLibrary
{
    /// <summary>
    /// <para>ドキュメントを保存するファイル名と文字エンコーディングを入力する、名前を付けて保存ダイアログです。</para>
    /// <para>SaveFileDialog の Tag に、フィルタの行ごとの文字エンコーディングを持ちます。フィルタの番号は 1 から
    /// 始まるので、フィルタ n は Tag の n-1 番目になります。</para>
    /// </summary>
    public class SaveTextFileDialog
    {
        /// <summary>
        /// Created in the constructor and set to null by Dispose; its Tag holds the Encoding array.
        /// </summary>
        private SaveFileDialog m_SaveFileDialog;

        /// <summary>
        /// <para>SaveTextFileDialog クラスのインスタンスを、初期化します。</para>
        /// </summary>
        public SaveTextFileDialog()
        {
            m_SaveFileDialog = new SaveFileDialog();
            m_SaveFileDialog.Title = "名前を付けて保存";
            m_SaveFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            m_SaveFileDialog.FileName = String.Empty;
            // All six entries use *.txt and differ only in encoding. Their count and order must
            // match the Tag array, or Encoding returns the wrong item or indexes past the end.
            m_SaveFileDialog.Filter = "テキスト ファイル、日本語(シフトJIS)|*.txt" +
                                      "|テキスト ファイル、日本語(EUC)|*.txt" +
                                      "|テキスト ファイル、日本語(JIS)|*.txt" +
                                      "|テキスト ファイル、UTF-8|*.txt" +
                                      "|テキスト ファイル、Unicode(Little-Endian)|*.txt" +
                                      "|テキスト ファイル、Unicode(Big-Endian)|*.txt";
            // SetFilterIndex overwrites this on every ShowDialog.
            m_SaveFileDialog.FilterIndex = 1;
            m_SaveFileDialog.DefaultExt = "txt";
            m_SaveFileDialog.AddExtension = true;
            m_SaveFileDialog.CheckPathExists = false;
            m_SaveFileDialog.OverwritePrompt = true;
            m_SaveFileDialog.RestoreDirectory = true;
            // The wrapped dialog asks before overwriting and doesn't reject a missing folder.
            m_SaveFileDialog.ShowHelp = false;
            // Filter と一対一で同じ順に並べる ( SaveScriptFileDialog と同じ文字エンコーディング ) 。
            m_SaveFileDialog.Tag = new Encoding[]
            {
                Encoding.GetEncoding("SHIFT_JIS"),
                Encoding.GetEncoding("EUC-JP"),
                Encoding.GetEncoding("ISO-2022-JP"),
                new UTF8Encoding(false),
                Encoding.GetEncoding("UTF-16"),
                Encoding.GetEncoding("unicodeFFFE")
            };
        }

        /// <summary>
        /// <para>ダイアログが最初に表示するフォルダです。</para>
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
        /// <para>選ばれた文字エンコーディングです。</para>
        /// </summary>
        public Encoding Encoding
        {
            get
            {
                // The Tag is cast back to the array built in the constructor.
                Encoding[] aEncoding = (Encoding[])m_SaveFileDialog.Tag;
                // For example, choosing the fourth filter (UTF-8) gives FilterIndex 4, so
                // aEncoding[3] is returned: UTF8Encoding(false), which writes no byte order mark.
                return aEncoding[m_SaveFileDialog.FilterIndex - 1];
            }
        }

        /// <summary>
        /// <para>入力されたファイル名です。</para>
        /// </summary>
        public String FileName
        {
            get
            {
                return m_SaveFileDialog.FileName;
            }
        }

        /// <summary>
        /// <para>ドキュメントのファイル名と文字エンコーディングを初期値にして、ダイアログを表示します。</para>
        /// </summary>
        /// <param name="owner">親ウィンドウ。</param>
        /// <param name="childForm">保存するドキュメント。</param>
        public DialogResult ShowDialog(IWin32Window owner, ChildForm childForm)
        {
            // ファイルのあるドキュメントはそのパスを、無いドキュメントはタイトル ( 例："文書1" ) を初期値にする。
            m_SaveFileDialog.FileName = childForm.CanOverwriteSave ? childForm.FileName : childForm.Caption;
            // This runs before the dialog opens, so the dialog starts on the filter for the
            // document's current encoding.
            SetFilterIndex(childForm.EncodingWebName);
            DialogResult result = m_SaveFileDialog.ShowDialog(owner);
            // On Cancel, InitialDirectory stays as it was.
            if (result == DialogResult.OK)
            {
                // 次回のために、選ばれたフォルダを覚える。
                m_SaveFileDialog.InitialDirectory = Path.GetDirectoryName(m_SaveFileDialog.FileName);
            }
            return result;
        }

        /// <summary>
        /// <para>ドキュメントの文字エンコーディングのフィルタを選びます。該当が無い ( ファイルの無いドキュメントなど )
        /// 場合は、最初のフィルタ ( シフトJIS ) になります。</para>
        /// </summary>
        private void SetFilterIndex(String strEncodingWebName)
        {
            // Starting at 1 makes Shift_JIS the choice when no name matches.
            m_SaveFileDialog.FilterIndex = 1;
            // The array order matches the filter order, so index i belongs to filter i + 1.
            Encoding[] aEncoding = (Encoding[])m_SaveFileDialog.Tag;
            for (int i = 0; i < aEncoding.Length; i++)
            {
                // The argument must not be null, since Equals is called on it. The match ignores
                // case, so "Shift_JIS" matches the web name "shift_jis". The break keeps the first
                // match.
                if (strEncodingWebName.Equals(aEncoding[i].WebName, StringComparison.CurrentCultureIgnoreCase))
                {
                    m_SaveFileDialog.FilterIndex = i + 1;
                    break;
                }
            }
        }

        /// <summary>
        /// <para>ダイアログを破棄します。二度目の呼び出しは何もしません。</para>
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
