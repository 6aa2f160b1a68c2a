using System;
using System.Text;

namespace JtmClassLibrary
{
    /// <summary>
    /// <para>J-Total Music の機能を提供するクラスです。</para>
    /// <para>コード譜のページは、タイトルが "曲名 / アーティスト名 - J-Total Music" で、
    /// コード譜が TT タグの中に、BR タグで区切られた行として書かれています。</para>
    /// </summary>
    public class Jtm : ChordSheetDownloadSiteClassLibrary.ChordSheetDownloadSite
    {
        /// <summary>
        /// <para>Jtmクラスのインスタンスを、初期化します。</para>
        /// </summary>
        public Jtm()
            : base()
        {
            m_strUrl = "http://music.j-total.net/";
            m_strPageTitle = "J-Total Music";
        }

        /// <summary>
        /// <para>Web ブラウザが表示している Web ページのタイトルと本文から、文章を取得します。</para>
        /// <para>Web ブラウザが表示している Web ページが、コード譜かどうかを取得するには、
        /// IsChordSheet プロパティを参照してください。</para>
        /// </summary>
        /// <param name="strDocumentTitle">Web ページのタイトルを指定します。</param>
        /// <param name="strBodyText">Web ページの本文の文章を指定します。</param>
        /// <param name="strBodyHtml">Web ページの本文の HTML を指定します。</param>
        /// <returns>処理が成功した場合 1 を、エラーならば -1 を返します。</returns>
        public override int GetDocument(string strDocumentTitle, string strBodyText, string strBodyHtml)
        {
            // As in GakkiMe, a failure (no page, or no "/" left in the title) clears every field
            // and returns -1, so IsChordSheet reports false.
            int nReturnValue = 1;
            try
            {
                // サイト名を除くと、"曲名 / アーティスト名" が残る。
                string strTitle = strDocumentTitle.Replace("- J-Total Music", string.Empty);
                m_strBodyText = Trim(strBodyText);
                m_strBodyHtml = Trim(strBodyHtml);
                // The song title is taken first: with no "/" it throws and control goes to the
                // catch.
                m_strSongTitle = GetSongTitle(strTitle);
                m_strArtistName = GetArtistName(strTitle);
                m_strDocumentTitle = string.Format("{0}({1})", m_strSongTitle, m_strArtistName);
            }
            catch (System.Exception)
            {
                m_strDocumentTitle = string.Empty;
                m_strBodyText = string.Empty;
                m_strBodyHtml = string.Empty;
                m_strSongTitle = string.Empty;
                m_strArtistName = string.Empty;
                nReturnValue = -1;
            }
            return nReturnValue;
        }

        #region "プロパティ メソッド"

        /// <summary>
        /// <para>取得した文章が、コード譜かどうかを取得します。</para>
        /// </summary>
        /// <value>
        /// <para>J-Total Music のコード譜ならば true を、そうでなければ false です。</para>
        /// </value>
        public override bool IsChordSheet
        {
            get
            {
                // The same rule as GakkiMe: all three fields non-empty, and the artist name taken
                // from the title also in the page text.
                if (m_strBodyText.Length == 0) return false;
                if (m_strSongTitle.Length == 0) return false;
                if (m_strArtistName.Length == 0) return false;
                if (!m_strBodyText.Contains(m_strArtistName)) return false;
                return true;
            }
        }

        #endregion

        #region "内部メソッド"

        /// <summary>
        /// <para>曲名を、取得します。"A / B" は "A" を返します。</para>
        /// </summary>
        private string GetSongTitle(string strDocumentTitle)
        {
            return strDocumentTitle.Substring(0, strDocumentTitle.LastIndexOf("/")).Trim(new char[] { ' ', '　' });
        }

        /// <summary>
        /// <para>アーティスト名を、取得します。"A / B" は "B" を返します。</para>
        /// </summary>
        private string GetArtistName(string strDocumentTitle)
        {
            return strDocumentTitle.Substring(strDocumentTitle.LastIndexOf("/") + 1).Trim(new char[] { ' ', '　' });
        }

        /// <summary>
        /// <para>TT タグ ブロックの中身を取得します。見つからない場合は空を返します。</para>
        /// </summary>
        private string GetTtBlock()
        {
            int nIndex = m_strBodyHtml.IndexOf("<tt>", StringComparison.CurrentCultureIgnoreCase);
            if (nIndex < 0) return string.Empty;
            nIndex += "<tt>".Length;
            int nEndIndex = m_strBodyHtml.IndexOf("</tt>", nIndex, StringComparison.CurrentCultureIgnoreCase);
            if (nEndIndex < 0) return string.Empty;
            return m_strBodyHtml.Substring(nIndex, nEndIndex - nIndex);
        }

        /// <summary>
        /// <para>TT タグ ブロックを、BR タグで区切られた行に分け、タグを削除して返します。</para>
        /// </summary>
        private string[] GetTtLines(string strTtBlock)
        {
            // Line breaks in the HTML source are only white space; the lines are the BR tags.
            string strText = strTtBlock.Replace("\r", string.Empty).Replace("\n", string.Empty);
            int nIndex = 0;
            while ((nIndex = strText.IndexOf("<br", nIndex, StringComparison.CurrentCultureIgnoreCase)) >= 0)
            {
                int nEndIndex = strText.IndexOf('>', nIndex);
                if (nEndIndex < 0) break;
                strText = strText.Remove(nIndex, nEndIndex - nIndex + 1).Insert(nIndex, "\n");
                ++nIndex;
            }
            // A block that ends with BR gives a last empty line, as GakkiMe's last P line does.
            strText = ConvertUnnecessaryCharacters(RemoveAllTags(strText));
            return (strText.Length > 0) ? strText.Split('\n') : new string[0];
        }

        /// <summary>
        /// <para>指定された文字列から、タグをすべて削除し返す。</para>
        /// </summary>
        private string RemoveAllTags(string strHtml)
        {
            // An unclosed '<' stops the removal and is kept with what follows it.
            int nIndex;
            int nEndIndex;
            while ((nIndex = strHtml.IndexOf('<')) >= 0 && (nEndIndex = strHtml.IndexOf('>', nIndex)) >= 0)
            {
                strHtml = strHtml.Remove(nIndex, nEndIndex - nIndex + 1);
            }
            return strHtml;
        }

        /// <summary>
        /// <para>文字列の不要な文字を、標準的な文字に変換します。</para>
        /// </summary>
        private string ConvertUnnecessaryCharacters(string strHtml)
        {
            return strHtml.Replace("&nbsp;", " ").Replace("／", " ").Replace("/", " ").Replace("＃", "#");
        }

        /// <summary>
        /// <para>本文の文章から、作詞、作曲を取得します。</para>
        /// </summary>
        /// <param name="strWordsInfo">作詞を返します。</param>
        /// <param name="strMusicInfo">作曲を返します。</param>
        /// <returns>成功の場合は 1 を、失敗の場合は -1 を返します。</returns>
        private int GetMusicInfo(out string strWordsInfo, out string strMusicInfo)
        {
            // The first line holding both "作詞" and "作曲" gives them, labels kept: "作詞:A 作曲:B"
            // gives "作詞:A" and "作曲:B". "作曲" before "作詞" throws and gives -1, as in GakkiMe.
            int nReturnValue = -1;
            strWordsInfo = string.Empty;
            strMusicInfo = string.Empty;
            char[] trimChars = new char[] { ' ', '　', '\t', '\r', '/', '／' };

            try
            {
                foreach (string strLine in m_strBodyText.Split('\n'))
                {
                    int nIndexWordsInfo = strLine.IndexOf("作詞");
                    int nIndexMusicInfo = strLine.IndexOf("作曲");
                    if (nIndexWordsInfo >= 0 && nIndexMusicInfo >= 0)
                    {
                        strWordsInfo = strLine.Substring(nIndexWordsInfo, nIndexMusicInfo - nIndexWordsInfo).Trim(trimChars);
                        strMusicInfo = strLine.Substring(nIndexMusicInfo).Trim(trimChars);
                        nReturnValue = 1;
                        break;
                    }
                }
            }
            catch (System.Exception)
            {
                strWordsInfo = string.Empty;
                strMusicInfo = string.Empty;
                nReturnValue = -1;
            }
            return nReturnValue;
        }

        /// <summary>
        /// <para>指定された文章の前後の空白文字及びタブ文字を削除します。</para>
        /// </summary>
        private string Trim(string strText)
        {
            // Line breaks are not removed.
            return strText.Trim(new char[] { ' ', '　', '\t' });
        }

        /// <summary>
        /// <para>指定された行が、標準的なコード進行行かを判定します。</para>
        /// </summary>
        private bool ValidateChordLine(string strLine)
        {
            // A blank line counts as a chord line; one token that is neither a chord nor N.C
            // makes the line a lyric line.
            foreach (string strText in strLine.Split(new char[] { ' ', '　', '/', '\t' }))
            {
                if (strText.Length == 0) continue;
                if (!ChordClassLibrary.Chord.Validate(strText) && !IsNoChord(strText))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// <para>演奏しない箇所 ( N.C ) かを判定します。</para>
        /// </summary>
        private bool IsNoChord(string strText)
        {
            return strText.IndexOf("(N.C)", StringComparison.CurrentCultureIgnoreCase) >= 0
                   || strText.IndexOf("（Ｎ．Ｃ）", StringComparison.CurrentCultureIgnoreCase) >= 0;
        }

        /// <summary>
        /// <para>指定された、コード進行行を、演奏ソフト形式に変換します。</para>
        /// </summary>
        /// <param name="strLine">コード進行行を指定します。</param>
        /// <param name="nDeltaTime">コードの演奏時間を指定します。</param>
        /// <returns>変換されたコード進行行を返します。</returns>
        private string ConvertChordLine(string strLine, int nDeltaTime)
        {
            StringBuilder stringBuilder = new StringBuilder();

            foreach (string strText in strLine.Split(new char[] { ' ', '　', '/', '\t' }))
            {
                if (ChordClassLibrary.Chord.Validate(strText))
                {
                    stringBuilder.Append(string.Format("{0} {1} ", strText, nDeltaTime));
                }
                else if (IsNoChord(strText))
                {
                    stringBuilder.Append(string.Format("NC {0} ", nDeltaTime));
                }
            }
            return stringBuilder.ToString();
        }

        #endregion

        #region "publicメソッド"

        /// <summary>
        /// <para>J-Total Music のコード譜から、演奏ソフト形式を取得します。</para>
        /// <para>形式は、GakkiMe.GetText と同じです。</para>
        /// </summary>
        /// <param name="nDeltaTime">コードの演奏時間を指定します。</param>
        /// <param name="fInsertTempoCommand">テンポ命令の挿入を指定します。true は挿入、false は挿入しません。</param>
        /// <param name="nInsertTempo">テンポ命令を挿入する値を指定します。</param>
        /// <param name="fInsertToneCommand">音色命令の挿入を指定します。true は挿入、false は挿入しません。</param>
        /// <param name="gmProgram">挿入する音色を、指定します。</param>
        /// <returns>演奏ソフト形式の文字列を返します。</returns>
        public override string GetText(int nDeltaTime, bool fInsertTempoCommand, int nInsertTempo,
                                        bool fInsertToneCommand, MidiOutClassLibrary.GmProgram gmProgram)
        {
            // 曲名、アーティスト名。
            StringBuilder stringBuilder = new StringBuilder(Environment.NewLine +
                                                "//" + m_strSongTitle + Environment.NewLine +
                                                Environment.NewLine +
                                                "//" + m_strArtistName + Environment.NewLine);

            // 作詞、作曲。無い場合は、空行。
            string strWordsInfo;
            string strMusicInfo;
            stringBuilder.AppendLine(GetMusicInfo(out strWordsInfo, out strMusicInfo) > 0
                                        ? "//" + strWordsInfo + " / " + strMusicInfo : string.Empty);

            // テンポ命令の挿入。
            if (fInsertTempoCommand)
            {
                stringBuilder.AppendLine(Environment.NewLine +
                                string.Format("Tempo = {0} //テンポを BPM = {0} に設定します。", nInsertTempo) +
                                Environment.NewLine);
            }
            else
            {
                stringBuilder.AppendLine();
            }

            // コード トラック。
            stringBuilder.AppendLine("ChordTrack" + Environment.NewLine);

            // 音色命令の挿入。番号は 1 から、名前は音色の順の項目から取得する。
            if (fInsertToneCommand)
            {
                int nProgram = int.Parse(gmProgram.ToString("D"));
                ComboBoxGmProgramClassLibrary.ComboBoxGmProgram gmPrograms = new ComboBoxGmProgramClassLibrary.ComboBoxGmProgram();
                stringBuilder.AppendLine(string.Format("Tone = {0} //音色を {1} に設定します。", nProgram + 1,
                                            ((ComboBoxGmProgramClassLibrary.ItemObjectGmProgram)gmPrograms.Items[nProgram]).GmProgramName) +
                                            Environment.NewLine);
            }

            // コード譜の行ごとに、コード進行行は変換し、それ以外 ( 歌詞 ) は注釈にする。
            foreach (string strTtLine in GetTtLines(GetTtBlock()))
            {
                string strLine = strTtLine;
                if (ValidateChordLine(strLine))
                {
                    strLine = ConvertChordLine(strLine, nDeltaTime);
                }
                else if (Trim(strLine).Length > 0)
                {
                    strLine = "//" + strLine;
                }
                stringBuilder.AppendLine(strLine);
            }

            return stringBuilder.ToString();
        }

        #endregion
    }
}
