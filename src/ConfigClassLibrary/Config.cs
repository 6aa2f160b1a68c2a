/*
 * Holds a snapshot of the main form's settings: the dialog start folders, which bars and guide
 * lines are shown, the musical time and arrange style indexes, the time base, middle C and two
 * flags. Each property reads and writes its field directly, with no checks, so any value, null
 * strings included, is stored as given. The == operator compares every field by value, so
 * snapshots taken at two moments can be compared to see whether anything changed. The != operator
 * is its negation.
 */
using System;
using DeltaTimeComboBoxClassLibrary;
using MiddleCComboBoxClassLibrary;

namespace ConfigClassLibrary
{
    /// <summary>
    /// メインフォームの設定（Config.xml に保存する値）のスナップショットです。
    /// 読み込み時と終了時の二つを == / != で値として比較し、保存が必要かどうかを決めます。
    /// </summary>
    public class Config
    {
        #region フィールドの定義
        /// <summary>
        /// No constructor sets these fields, so a new Config starts with null strings, false flags,
        /// zero indexes, and the zero value of TimeBase and MiddleC.
        /// </summary>
        private string m_strInitialDirectoryOfOpenTextFileDialog;   //!< 「ファイルを開く」ダイアログの初期ディレクトリ
        private string m_strInitialDirectoryOfSaveTextFileDialog;   //!< 「ファイルを保存」ダイアログの初期ディレクトリ
        private string m_strInitialDirectoryOfSaveSmfDialog;        //!< 「SMFを保存」ダイアログの初期ディレクトリ
        private bool m_fStandardToolStrip;                          //!< 標準ツールバーの表示状態
        private bool m_fFormatToolStrip;                            //!< 書式ツールバーの表示状態
        private bool m_fStatusStrip;                                //!< ステータスバーの表示状態
        private bool m_fLineOfLeftMargin;                           //!< 左マージン線の表示状態
        private bool m_fLineOfRightMargin;                          //!< 右マージン線の表示状態
        private bool m_fCenterLine;                                 //!< 中央線の表示状態
        private bool m_fLineOfPaperWidth;                           //!< 用紙幅線の表示状態
        private int m_nMusicalTimeIndex;                            //!< 拍子インデックス
        private int m_nArrangeStyleIndex;                           //!< アレンジスタイルインデックス
        private TimeBase m_TimeBase;                                //!< タイムベース
        private MiddleC m_MiddleC;                                  //!< 中央のド
        private bool m_fShowFormErrorMsgOfUpdate;                   //!< アップデートのエラーメッセージを表示するか
        private bool m_fUserRegistration;                           //!< ユーザ登録状態
        #endregion

        #region プロパティ
        /// <summary>
        /// 「ファイルを開く」ダイアログの初期ディレクトリ
        /// </summary>
        public string InitialDirectoryOfOpenTextFileDialog
        {
            // Null and an empty string are different values to ==, so a snapshot holding null
            // differs from one holding "".
            get { return m_strInitialDirectoryOfOpenTextFileDialog; }
            set { m_strInitialDirectoryOfOpenTextFileDialog = value; }
        }

        /// <summary>
        /// 「ファイルを保存」ダイアログの初期ディレクトリ
        /// </summary>
        public string InitialDirectoryOfSaveTextFileDialog
        {
            get { return m_strInitialDirectoryOfSaveTextFileDialog; }
            set { m_strInitialDirectoryOfSaveTextFileDialog = value; }
        }

        /// <summary>
        /// 「SMFを保存」ダイアログの初期ディレクトリ
        /// </summary>
        public string InitialDirectoryOfSaveSmfDialog
        {
            get { return m_strInitialDirectoryOfSaveSmfDialog; }
            set { m_strInitialDirectoryOfSaveSmfDialog = value; }
        }

        /// <summary>
        /// 標準ツールバーの表示状態
        /// </summary>
        public bool StandardToolStrip
        {
            get { return m_fStandardToolStrip; }
            set { m_fStandardToolStrip = value; }
        }

        /// <summary>
        /// 書式ツールバーの表示状態
        /// </summary>
        public bool FormatToolStrip
        {
            get { return m_fFormatToolStrip; }
            set { m_fFormatToolStrip = value; }
        }

        /// <summary>
        /// ステータスバーの表示状態
        /// </summary>
        public bool StatusStrip
        {
            get { return m_fStatusStrip; }
            set { m_fStatusStrip = value; }
        }

        /// <summary>
        /// 左マージン線の表示状態
        /// </summary>
        public bool LineOfLeftMargin
        {
            get { return m_fLineOfLeftMargin; }
            set { m_fLineOfLeftMargin = value; }
        }

        /// <summary>
        /// 右マージン線の表示状態
        /// </summary>
        public bool LineOfRightMargin
        {
            get { return m_fLineOfRightMargin; }
            set { m_fLineOfRightMargin = value; }
        }

        /// <summary>
        /// 中央線の表示状態
        /// </summary>
        public bool CenterLine
        {
            get { return m_fCenterLine; }
            set { m_fCenterLine = value; }
        }

        /// <summary>
        /// 用紙幅線の表示状態
        /// </summary>
        public bool LineOfPaperWidth
        {
            get { return m_fLineOfPaperWidth; }
            set { m_fLineOfPaperWidth = value; }
        }

        /// <summary>
        /// 拍子インデックス
        /// </summary>
        public int MusicalTimeIndex
        {
            // This is a list position. No range is checked here, so any integer is kept.
            get { return m_nMusicalTimeIndex; }
            set { m_nMusicalTimeIndex = value; }
        }

        /// <summary>
        /// アレンジスタイルインデックス
        /// </summary>
        public int ArrangeStyleIndex
        {
            get { return m_nArrangeStyleIndex; }
            set { m_nArrangeStyleIndex = value; }
        }

        /// <summary>
        /// タイムベース
        /// </summary>
        public TimeBase TimeBase
        {
            // The numeric value is the tick count per quarter note; for example, TimeBase480 is
            // 480.
            get { return m_TimeBase; }
            set { m_TimeBase = value; }
        }

        /// <summary>
        /// 中央のド
        /// </summary>
        public MiddleC MiddleC
        {
            get { return m_MiddleC; }
            set { m_MiddleC = value; }
        }

        /// <summary>
        /// アップデートのエラーメッセージを表示するか
        /// </summary>
        public bool ShowFormErrorMsgOfUpdate
        {
            get { return m_fShowFormErrorMsgOfUpdate; }
            set { m_fShowFormErrorMsgOfUpdate = value; }
        }

        /// <summary>
        /// ユーザ登録状態
        /// </summary>
        public bool UserRegistration
        {
            get { return m_fUserRegistration; }
            set { m_fUserRegistration = value; }
        }
        #endregion

        #region 比較
        /// <summary>
        /// すべての設定値が等しいとき true を返します。
        /// </summary>
        public static bool operator ==(Config a, Config b)
        {
            // Checking this first makes the same instance, or two nulls, count as equal without
            // reading any field. ReferenceEquals is used instead of == so this operator does not
            // call itself.
            if (ReferenceEquals(a, b))
            {
                return true;
            }

            // Only one side can be null at this point, because two nulls already returned true
            // above.
            if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
            {
                return false;
            }

            // Strings use ordinal, case-sensitive equality, so a folder path that differs only in
            // letter case counts as a change. The chain stops at the first field that differs.
            return a.m_strInitialDirectoryOfOpenTextFileDialog == b.m_strInitialDirectoryOfOpenTextFileDialog
                && a.m_strInitialDirectoryOfSaveTextFileDialog == b.m_strInitialDirectoryOfSaveTextFileDialog
                && a.m_strInitialDirectoryOfSaveSmfDialog == b.m_strInitialDirectoryOfSaveSmfDialog
                && a.m_fStandardToolStrip == b.m_fStandardToolStrip
                && a.m_fFormatToolStrip == b.m_fFormatToolStrip
                && a.m_fStatusStrip == b.m_fStatusStrip
                && a.m_fLineOfLeftMargin == b.m_fLineOfLeftMargin
                && a.m_fLineOfRightMargin == b.m_fLineOfRightMargin
                && a.m_fCenterLine == b.m_fCenterLine
                && a.m_fLineOfPaperWidth == b.m_fLineOfPaperWidth
                && a.m_nMusicalTimeIndex == b.m_nMusicalTimeIndex
                && a.m_nArrangeStyleIndex == b.m_nArrangeStyleIndex
                && a.m_TimeBase == b.m_TimeBase
                && a.m_MiddleC == b.m_MiddleC
                && a.m_fShowFormErrorMsgOfUpdate == b.m_fShowFormErrorMsgOfUpdate
                && a.m_fUserRegistration == b.m_fUserRegistration;
        }

        /// <summary>
        /// いずれかの設定値が異なるとき true を返します。
        /// </summary>
        public static bool operator !=(Config a, Config b)
        {
            // Negating == keeps the two operators consistent on nulls; for example, a null Config
            // and a non-null one are unequal.
            return !(a == b);
        }
        #endregion
    }
}
