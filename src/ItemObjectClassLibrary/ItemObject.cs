namespace ItemObjectClassLibrary
{
    /// <summary>
    /// コンボボックスの項目です。表示する文字列と、値のオブジェクトを持ちます。
    /// </summary>
    public class ItemObject
    {
        #region フィールドの定義
        /// <summary>
        /// 表示する文字列
        /// </summary>
        private string m_strText;

        /// <summary>
        /// 値のオブジェクト
        /// </summary>
        private object m_Tag;
        #endregion

        #region 構築
        /// <summary>
        /// ItemObject を構築します。
        /// </summary>
        /// <param name="strText">表示する文字列</param>
        /// <param name="tag">値のオブジェクト</param>
        public ItemObject(string strText, object tag)
        {
            m_strText = strText;
            m_Tag = tag;
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// 値を int として取得します。値が int でなければ InvalidCastException になります。
        /// </summary>
        public int Value
        {
            get { return (int)m_Tag; }
        }

        /// <summary>
        /// 値のオブジェクトを取得します。
        /// </summary>
        public object Tag
        {
            get { return m_Tag; }
        }
        #endregion

        /// <summary>
        /// コンボボックスは ToString で項目を表示するので、表示する文字列を返します。
        /// </summary>
        public override string ToString()
        {
            return m_strText;
        }
    }
}
