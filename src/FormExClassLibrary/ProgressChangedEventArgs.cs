/*
 * Immutable progress report for FormEx.OnMdiChildProgressChanged: items done, item total and a
 * status message.
 */
using System;

namespace FormExClassLibrary
{
    /// <summary>
    /// MdiChildProgressChanged イベントのデータです。処理済みの数、全体の数、ステータスバーに表示するメッセージを持ちます。
    /// </summary>
    public class ProgressChangedEventArgs : EventArgs
    {
        private int m_nValue;
        private int m_nMaximum;
        private string m_strMessage;

        /// <summary>
        /// Both counts are stored as given with no range check, so Maximum may be zero or below
        /// Value; a handler computing a ratio such as 3 of 12 = 25% must handle those cases itself.
        /// </summary>
        public ProgressChangedEventArgs(int nValue, int nMaximum, string strMessage)
        {
            m_nValue = nValue;
            m_nMaximum = nMaximum;
            m_strMessage = strMessage;
        }

        /// <summary>
        /// 処理済みの数を取得します。
        /// </summary>
        public int Value
        {
            get { return m_nValue; }
        }

        /// <summary>
        /// 全体の数を取得します。
        /// </summary>
        public int Maximum
        {
            get { return m_nMaximum; }
        }

        /// <summary>
        /// メッセージを取得します。
        /// </summary>
        public string Message
        {
            get { return m_strMessage; }
        }
    }
}
