using System;
using System.Windows.Forms;

namespace ChordSheetDownloadSiteClassLibrary
{
    /// <summary>
    /// <para>コード譜を取得する Web サイトの基本クラスです。</para>
    /// <para>派生クラスは、サイトの URL とページタイトルを設定し、ページの文章からコード譜を取得します。</para>
    /// </summary>
    public abstract class ChordSheetDownloadSite
    {
        #region "フィールド"

        /// <summary>サイトの URL です。</summary>
        protected string m_strUrl;
        /// <summary>サイトのページタイトルです。</summary>
        protected string m_strPageTitle;
        /// <summary>取得したコード譜の文書タイトルです。</summary>
        protected string m_strDocumentTitle;
        /// <summary>取得した Web ページの本文の文章です。</summary>
        protected string m_strBodyText;
        /// <summary>取得した Web ページの本文の HTML です。</summary>
        protected string m_strBodyHtml;
        /// <summary>取得したコード譜の曲名です。</summary>
        protected string m_strSongTitle;
        /// <summary>取得したコード譜のアーティスト名です。</summary>
        protected string m_strArtistName;

        #endregion

        /// <summary>
        /// <para>ChordSheetDownloadSite クラスのインスタンスを、初期化します。</para>
        /// </summary>
        protected ChordSheetDownloadSite()
        {
            m_strUrl = string.Empty;
            m_strPageTitle = string.Empty;
            m_strDocumentTitle = string.Empty;
            m_strBodyText = string.Empty;
            m_strBodyHtml = string.Empty;
            m_strSongTitle = string.Empty;
            m_strArtistName = string.Empty;
        }

        #region "プロパティ メソッド"

        /// <summary>
        /// <para>サイトの URL を取得します。</para>
        /// </summary>
        public string Url
        {
            get { return m_strUrl; }
        }

        /// <summary>
        /// <para>サイトのページタイトルを取得します。</para>
        /// </summary>
        public string PageTitle
        {
            get { return m_strPageTitle; }
        }

        /// <summary>
        /// <para>取得したコード譜の文書タイトルを取得します。</para>
        /// </summary>
        public string DocumentTitle
        {
            get { return m_strDocumentTitle; }
        }

        /// <summary>
        /// <para>取得した文章が、コード譜かどうかを取得します。</para>
        /// </summary>
        public abstract bool IsChordSheet { get; }

        #endregion

        #region "publicメソッド"

        /// <summary>
        /// <para>指定された Web ブラウザが表示している Web ページの文章を取得します。</para>
        /// </summary>
        /// <param name="webBrowser">Web ブラウザコントロールを指定します。</param>
        /// <returns>処理が成功した場合 1 を、エラーならば -1 を返します。</returns>
        public int GetDocument(WebBrowser webBrowser)
        {
            // A browser with no page gives null texts, which GetDocument below refuses with -1.
            HtmlElement body = (webBrowser.Document != null) ? webBrowser.Document.Body : null;
            return GetDocument(webBrowser.DocumentTitle,
                               (body != null) ? body.InnerText : null,
                               (body != null) ? body.OuterHtml : null);
        }

        /// <summary>
        /// <para>Web ページのタイトル、本文の文章及び HTML から、コード譜の情報を取得します。</para>
        /// </summary>
        /// <param name="strDocumentTitle">Web ページのタイトルを指定します。</param>
        /// <param name="strBodyText">Web ページの本文の文章を指定します。</param>
        /// <param name="strBodyHtml">Web ページの本文の HTML を指定します。</param>
        /// <returns>処理が成功した場合 1 を、エラーならば -1 を返します。</returns>
        public abstract int GetDocument(string strDocumentTitle, string strBodyText, string strBodyHtml);

        /// <summary>
        /// <para>取得したコード譜から、演奏ソフト形式を取得します。</para>
        /// </summary>
        /// <param name="nDeltaTime">コードの演奏時間を指定します。</param>
        /// <param name="fInsertTempoCommand">テンポ命令の挿入を指定します。</param>
        /// <param name="nInsertTempo">テンポ命令を挿入する値を指定します。</param>
        /// <param name="fInsertToneCommand">音色命令の挿入を指定します。</param>
        /// <param name="gmProgram">挿入する音色を、指定します。</param>
        /// <returns>演奏ソフト形式の文字列を返します。</returns>
        public abstract string GetText(int nDeltaTime, bool fInsertTempoCommand, int nInsertTempo,
                                       bool fInsertToneCommand, MidiOutClassLibrary.GmProgram gmProgram);

        #endregion

        #region "比較"

        /// <summary>
        /// <para>同じサイト ( URL ) ならば、等しいとします。</para>
        /// </summary>
        public override bool Equals(object obj)
        {
            ChordSheetDownloadSite chordSheetDownloadSite = obj as ChordSheetDownloadSite;
            return chordSheetDownloadSite != null && m_strUrl == chordSheetDownloadSite.m_strUrl;
        }

        /// <summary>
        /// <para>サイトの URL のハッシュ値を返します。</para>
        /// </summary>
        public override int GetHashCode()
        {
            return m_strUrl.GetHashCode();
        }

        /// <summary>
        /// <para>２つのサイトが、同じサイトかを判定します。</para>
        /// </summary>
        public static bool operator ==(ChordSheetDownloadSite site1, ChordSheetDownloadSite site2)
        {
            return object.ReferenceEquals(site1, null) ? object.ReferenceEquals(site2, null) : site1.Equals(site2);
        }

        /// <summary>
        /// <para>２つのサイトが、違うサイトかを判定します。</para>
        /// </summary>
        public static bool operator !=(ChordSheetDownloadSite site1, ChordSheetDownloadSite site2)
        {
            return !(site1 == site2);
        }

        #endregion
    }
}
