/*
 * Immutable event data for FormEx.OnMdiChildAppendOutputTextLine, holding one line of text to
 * append to the output form.
 */
using System;

namespace FormExClassLibrary
{
    /// <summary>
    /// MdiChildAppendOutputTextLine イベントのデータです。出力フォームに追加する行を持ちます。
    /// </summary>
    public class OutputTextLineEventArgs : EventArgs
    {
        private string m_strText;

        public OutputTextLineEventArgs(string strText)
        {
            m_strText = strText;
        }

        /// <summary>
        /// 追加する行を取得します。
        /// </summary>
        public string Text
        {
            get { return m_strText; }
        }
    }
}
