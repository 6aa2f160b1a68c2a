using System.Text;

namespace SaveScriptFileDialogClassLibrary
{
    /// <summary>
    /// 保存する文字エンコーディングと、PHP の mbstring でのその名前の組です。
    /// </summary>
    public class EncodingInfo
    {
        #region フィールドの定義
        /// <summary>
        /// 文字エンコーディング
        /// </summary>
        private Encoding m_Encoding;

        /// <summary>
        /// mbstring でのエンコーディング名
        /// </summary>
        private string m_strMbStringName;
        #endregion

        #region 構築
        /// <summary>
        /// EncodingInfo を構築します。
        /// </summary>
        /// <param name="encoding">文字エンコーディング</param>
        /// <param name="strMbStringName">mbstring でのエンコーディング名</param>
        public EncodingInfo(Encoding encoding, string strMbStringName)
        {
            m_Encoding = encoding;
            m_strMbStringName = strMbStringName;
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// 文字エンコーディングを取得します。
        /// </summary>
        public Encoding Encoding
        {
            get { return m_Encoding; }
        }

        /// <summary>
        /// mbstring でのエンコーディング名を取得します。
        /// </summary>
        public string MbStringName
        {
            get { return m_strMbStringName; }
        }
        #endregion
    }
}
