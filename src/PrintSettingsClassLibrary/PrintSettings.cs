/*
 * Holds five print settings as plain read/write properties with no checks on the values. The ==
 * operator compares two instances field by field, and != is its negation. Equals and GetHashCode
 * are not overridden, so only these operators compare by value.
 */
using System;
using System.Drawing.Printing;

namespace PrintSettingsClassLibrary
{
    /// <summary>
    /// 印刷の設定（PrintSettings.xml に保存する値）のスナップショットです。
    /// 読み込み時と終了時の二つを == / != で値として比較し、保存が必要かどうかを決めます。
    /// </summary>
    public class PrintSettings
    {
        #region フィールドの定義
        private string m_strPrinterName;    //!< プリンタ名
        private string m_strPaperName;      //!< 用紙名
        private string m_strSourceName;     //!< 給紙方法名
        private bool m_fLandscape;          //!< 横向きか
        /// <summary>
        /// Margins is a reference type and may be null; the comparison in operator == allows for
        /// that.
        /// </summary>
        private Margins m_Margins;          //!< 余白（1/100 インチ）
        #endregion

        #region プロパティ
        /// <summary>
        /// プリンタ名
        /// </summary>
        public string PrinterName
        {
            get { return m_strPrinterName; }
            set { m_strPrinterName = value; }
        }

        /// <summary>
        /// 用紙名
        /// </summary>
        public string PaperName
        {
            get { return m_strPaperName; }
            set { m_strPaperName = value; }
        }

        /// <summary>
        /// 給紙方法名
        /// </summary>
        public string SourceName
        {
            get { return m_strSourceName; }
            set { m_strSourceName = value; }
        }

        /// <summary>
        /// 横向きか
        /// </summary>
        public bool Landscape
        {
            get { return m_fLandscape; }
            set { m_fLandscape = value; }
        }

        /// <summary>
        /// 余白
        /// </summary>
        public Margins Margins
        {
            get { return m_Margins; }
            set { m_Margins = value; }
        }
        #endregion

        #region 比較
        /// <summary>
        /// すべての設定値が等しいとき true を返します。余白は上下左右の値で比較します。
        /// </summary>
        public static bool operator ==(PrintSettings a, PrintSettings b)
        {
            // This also covers both being null. ReferenceEquals is used because writing a == b
            // here would call this same operator again and recurse.
            if (ReferenceEquals(a, b))
            {
                return true;
            }

            // Exactly one side is null at this point, so the two can't be equal.
            if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
            {
                return false;
            }

            // String == is ordinal and case-sensitive, so "A4" and "a4" count as different.
            // object.Equals returns true when both margins are null, false when only one is, and
            // otherwise calls Margins.Equals.
            return a.m_strPrinterName == b.m_strPrinterName
                && a.m_strPaperName == b.m_strPaperName
                && a.m_strSourceName == b.m_strSourceName
                && a.m_fLandscape == b.m_fLandscape
                && object.Equals(a.m_Margins, b.m_Margins);
        }

        /// <summary>
        /// いずれかの設定値が異なるとき true を返します。
        /// </summary>
        public static bool operator !=(PrintSettings a, PrintSettings b)
        {
            // Defined through == so the two operators can never disagree.
            return !(a == b);
        }
        #endregion
    }
}
