using System;

namespace UserExceptionClassLibrary
{
    /// <summary>
    /// エラーコードを持つ例外です。
    /// </summary>
    /// <remarks>
    /// 負のコードはエラー、0 は中止を表します。メソッドは受け取ったコードをそのまま戻り値にします。
    /// </remarks>
    public class UserException : Exception
    {
        #region フィールドの定義
        /// <summary>
        /// エラーコード
        /// </summary>
        private int m_nCode;
        #endregion

        #region 構築
        /// <summary>
        /// エラーコードだけを指定して、UserException を構築します。
        /// </summary>
        /// <param name="nCode">エラーコード</param>
        public UserException(int nCode)
            : this(nCode, string.Empty)
        {
        }

        /// <summary>
        /// エラーコードとメッセージを指定して、UserException を構築します。
        /// </summary>
        /// <param name="nCode">エラーコード</param>
        /// <param name="strMessage">メッセージ</param>
        public UserException(int nCode, string strMessage)
            : base(strMessage)
        {
            m_nCode = nCode;
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// エラーコードを取得します。
        /// </summary>
        public int Code
        {
            get { return m_nCode; }
        }
        #endregion
    }
}
