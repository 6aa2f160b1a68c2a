/*
 * Keeps a newest-first list of recently used file paths, shows it as numbered sub-items of a given
 * menu item, and stores it in an XML file. The constructor loads the file and builds the menu.
 * Each later change, through Add, Clear or MaxItems, updates the list, trims it to the limit and
 * rebuilds all sub-items from scratch. Only Save writes the file, so the owner must call it.
 * Clicking a sub-item runs the handler passed in, and the item's Tag holds the full path.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace FileHistoryClassLibrary
{
    /// <summary>
    /// <para>最近使用したファイルの履歴です。</para>
    /// <para>履歴の各ファイルを、指定のメニュー項目の下に、新しい順にメニュー項目として並べます。各メニュー項目の Tag
    /// にはファイルのパスを設定し、クリックされると指定のイベントハンドラを呼び出します。</para>
    /// </summary>
    public class FileHistory
    {
        #region private フィールド
        private ToolStripMenuItem m_FilesHistoryMenuItem;   //!< 履歴を並べるメニュー項目
        private EventHandler m_ItemClickHandler;            //!< 履歴のメニュー項目のクリックイベントハンドラ
        private List<string> m_listFileName;                //!< 履歴のファイル名 ( 新しい順 )
        private int m_nMaxItems;                            //!< 履歴の最大数
        #endregion

        /// <summary>
        /// <para>FileHistory クラスのインスタンスを、初期化し、履歴をファイルから読み込みます。</para>
        /// <para>ファイルが無い、または、読み込めない場合は、空の履歴になります。</para>
        /// </summary>
        /// <param name="filesHistoryMenuItem">履歴を並べるメニュー項目。</param>
        /// <param name="itemClickHandler">履歴のメニュー項目がクリックされたときのイベントハンドラ。</param>
        /// <param name="strFileHistoryFileName">履歴ファイル名。</param>
        public FileHistory(ToolStripMenuItem filesHistoryMenuItem, EventHandler itemClickHandler, string strFileHistoryFileName)
        {
            m_FilesHistoryMenuItem = filesHistoryMenuItem;
            m_ItemClickHandler = itemClickHandler;
            m_listFileName = new List<string>();
            // Nine is the default, which keeps menu numbers to the single digits &1 to &9. A
            // MaxFiles value in the loaded file replaces it.
            m_nMaxItems = 9;

            // The result is ignored. On failure, only the entries read before the error remain,
            // and there are none if the file cannot be opened.
            Load(strFileHistoryFileName);
            UpdateMenuItems();
        }

        #region public プロパティ
        /// <summary>
        /// <para>履歴の最大数です。小さくすると、古い履歴から削除します。</para>
        /// </summary>
        public int MaxItems
        {
            get
            {
                return m_nMaxItems;
            }
            set
            {
                m_nMaxItems = value;
                // Trimming before the rebuild keeps entries past the new limit out of the menu.
                // The limit must be zero or more, because RemoveRange throws on a negative start.
                TrimItems();
                UpdateMenuItems();
            }
        }
        #endregion

        #region public メソッド
        /// <summary>
        /// <para>ファイルを履歴の先頭に追加します。既に履歴にあるファイルは、先頭に移動します。</para>
        /// </summary>
        /// <param name="strFileName">ファイル名。</param>
        public void Add(string strFileName)
        {
            // 大文字と小文字だけが違うパスは、同じファイルとする ( MainForm.ActivateChildForm と同じ比較 ) 。
            m_listFileName.RemoveAll(delegate (string str) { return str.Equals(strFileName, StringComparison.CurrentCultureIgnoreCase); });
            // Case-insensitive matches are removed first, then the path goes to index 0 with the
            // caller's casing. For example, adding "c:\a.txt" while "C:\A.txt" is listed replaces
            // it.
            m_listFileName.Insert(0, strFileName);
            TrimItems();
            UpdateMenuItems();
        }

        /// <summary>
        /// <para>履歴をすべて削除します。</para>
        /// </summary>
        public void Clear()
        {
            m_listFileName.Clear();
            UpdateMenuItems();
        }

        /// <summary>
        /// <para>履歴をファイルに保存します。</para>
        /// </summary>
        /// <param name="strFileHistoryFileName">履歴ファイル名。</param>
        /// <returns>
        /// 1        ： 成功。
        /// -1       ： 失敗。
        /// </returns>
        public int Save(string strFileHistoryFileName)
        {
            int iResult = 1;
            XmlTextWriter writer = null;

            try
            {
                // Writes UTF-16 text and overwrites any existing file. Load reads back the Value
                // attributes written on MaxFiles and File.
                writer = new XmlTextWriter(strFileHistoryFileName, Encoding.Unicode);
                writer.Formatting = Formatting.Indented;
                writer.Indentation = 4;

                // 要素の書込み
                writer.WriteStartDocument(true);
                writer.WriteStartElement("FileHistoryInfo");

                writer.WriteStartElement("MaxFiles");
                // The limit is saved with the list, so it is restored on load.
                writer.WriteAttributeString("Value", m_nMaxItems.ToString());
                writer.WriteEndElement();

                // 新しい順に書き込み、Load はこの順に並べる。
                writer.WriteStartElement("Files");
                foreach (string strFileName in m_listFileName)
                {
                    writer.WriteStartElement("File");
                    writer.WriteAttributeString("Value", strFileName);
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();

                writer.WriteEndElement();
                writer.WriteEndDocument();
            }
            catch (Exception)
            {
                // Any failure, such as a bad path or no write access, shows up only as -1, and
                // part of the file may already be written.
                iResult = -1;
            }
            finally
            {
                if (writer != null)
                {
                    // Closing in finally flushes and releases the file on both success and
                    // failure.
                    writer.Close();
                    writer = null;
                }
            }
            return iResult;
        }
        #endregion

        #region private メソッド
        /// <summary>
        /// <para>履歴をファイルから読み込みます。</para>
        /// </summary>
        private int Load(string strFileHistoryFileName)
        {
            int iResult = 1;
            XmlTextReader reader = null;

            try
            {
                reader = new XmlTextReader(strFileHistoryFileName);
                // With no resolver, references to external resources such as a DTD are not
                // fetched.
                reader.XmlResolver = null;
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.LocalName)
                        {
                            case "MaxFiles":
                                // Reads the element's first attribute, whatever its name; Save
                                // writes Value in that position. An element with no attributes
                                // throws here and ends the load with -1.
                                reader.MoveToAttribute(0);
                                // A non-numeric value throws here. Trimming waits until the whole
                                // file is read, so element order does not affect the limit.
                                m_nMaxItems = int.Parse(reader.Value);
                                break;
                            case "File":
                                reader.MoveToAttribute(0);
                                // Entries are appended in file order, which Save writes newest
                                // first. Duplicates in the file are kept.
                                m_listFileName.Add(reader.Value);
                                break;
                            default:
                                break;
                        }
                    }
                }
                TrimItems();
            }
            catch (Exception)
            {
                iResult = -1;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                    reader = null;
                }
            }
            return iResult;
        }

        /// <summary>
        /// <para>最大数を超えた古い履歴を削除します。</para>
        /// </summary>
        private void TrimItems()
        {
            if (m_listFileName.Count > m_nMaxItems)
            {
                // Removes the oldest entries at the end; for example, 12 entries with a limit of 9
                // removes 3, starting at index 9.
                m_listFileName.RemoveRange(m_nMaxItems, m_listFileName.Count - m_nMaxItems);
            }
        }

        /// <summary>
        /// <para>履歴のメニュー項目を作り直します。履歴が無いときは、メニュー項目を無効にします。</para>
        /// </summary>
        private void UpdateMenuItems()
        {
            // The old sub-items, along with their handler subscriptions, are dropped, and new ones
            // are built every time.
            m_FilesHistoryMenuItem.DropDownItems.Clear();
            for (int i = 0; i < m_listFileName.Count; i++)
            {
                // 例： "&1 C:\Mail\order.txt"。パスの & は、ニーモニックにならないように重ねる。
                ToolStripMenuItem menuItem = new ToolStripMenuItem(string.Format("&{0} {1}", i + 1, m_listFileName[i].Replace("&", "&&")));
                // Tag holds the raw path, not the text with doubled ampersands, so the click
                // handler gets the path from Tag.
                menuItem.Tag = m_listFileName[i];
                menuItem.Click += m_ItemClickHandler;
                m_FilesHistoryMenuItem.DropDownItems.Add(menuItem);
            }
            // The menu item is disabled when the list is empty, for example right after Clear.
            m_FilesHistoryMenuItem.Enabled = m_listFileName.Count > 0;
        }
        #endregion
    }
}
