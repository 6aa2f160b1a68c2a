/*
 * Immutable event data passed with FormEx.OnMdiChildNotifyCreate, holding the title and body text
 * of a document to be created; both strings are stored as given, including null.
 */
using System;

namespace FormExClassLibrary
{
    /// <summary>
    /// MdiChildNotifyCreate イベントのデータです。作成する文書のタイトルと本文を持ちます。
    /// </summary>
    public class NotifyCreateEventArgs : EventArgs
    {
        private string m_strTitle;
        private string m_strText;

        public NotifyCreateEventArgs(string strTitle, string strText)
        {
            m_strTitle = strTitle;
            m_strText = strText;
        }

        /// <summary>
        /// タイトルを取得します。
        /// </summary>
        public string Title
        {
            get { return m_strTitle; }
        }

        /// <summary>
        /// 本文を取得します。
        /// </summary>
        public string Text
        {
            get { return m_strText; }
        }
    }
}
