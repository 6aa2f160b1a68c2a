/*
 * Carries the result of SMF creation from a child form to the MDI parent through
 * FormEx.OnMdiChildCreateSmfWorkCompleted: the file names produced, the title and the arrange
 * style, all set once in the constructor and read-only afterwards.
 */
using System;

namespace FormExClassLibrary
{
    /// <summary>
    /// MdiChildCreateSmfWorkCompleted イベントのデータです。作成した SMF のファイル名、曲名、アレンジスタイルを持ちます。
    /// </summary>
    public class CreateSmfWorkCompletedEventArgs : EventArgs
    {
        private string[] m_astrSmfNames;
        private string m_strTitle;
        private string m_strArrangeStyle;

        /// <summary>
        /// The array reference is stored as given, not copied, so later changes to the caller's
        /// array show through SmfNames.
        /// </summary>
        public CreateSmfWorkCompletedEventArgs(string[] strSmfNames, string strTitle, string strArrangeStyle)
        {
            m_astrSmfNames = strSmfNames;
            m_strTitle = strTitle;
            m_strArrangeStyle = strArrangeStyle;
        }

        /// <summary>
        /// 作成した SMF のファイル名を取得します。
        /// </summary>
        public string[] SmfNames
        {
            get { return m_astrSmfNames; }
        }

        /// <summary>
        /// 曲名を取得します。
        /// </summary>
        public string Title
        {
            get { return m_strTitle; }
        }

        /// <summary>
        /// アレンジスタイルを取得します。
        /// </summary>
        public string ArrangeStyle
        {
            get { return m_strArrangeStyle; }
        }
    }
}
