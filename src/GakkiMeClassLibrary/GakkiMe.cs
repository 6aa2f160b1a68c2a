/*
 * Extracts a chord sheet from one site's page and turns it into text for a playback program.
 * GetDocument must run first: it stores the trimmed body text and HTML and splits the page title
 * into song and artist, which IsChordSheet then checks. GetText reads the stored HTML: it finds
 * the opening div whose class is score_02, follows nested divs to its matching close, and keeps
 * each paragraph inside as a tag-free line. Lines made only of chords become chord-and-length
 * pairs, and other text lines get a "//" prefix. Helpers report failure with -1 or an empty string
 * instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace GakkiMeClassLibrary
{
    /// <summary>
    /// <para>楽器.meの機能を提供するクラスです。</para>
    /// </summary>
    public class GakkiMe : ChordSheetDownloadSiteClassLibrary.ChordSheetDownloadSite
    {
        /// <summary>
        /// <para>GakkiMeクラスのインスタンスを、初期化します。</para>
        /// </summary>
        public GakkiMe()
            : base()
        {
            // Both fields are inherited from ChordSheetDownloadSite; this constructor only fills
            // them with this site's address and display title.
            m_strUrl = "http://gakufu.gakki.me/";
            m_strPageTitle = "楽器.me";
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
            // Starts at success. Any exception inside the try switches it to -1, such as a title
            // with no '|' that makes Substring receive -1.
            int nReturnValue = 1;
            try
            {
                // The removed suffix contains its own '|', so it must go first or the last '|'
                // would fall inside it; what remains looks like "「Song」 | Artist ".
                string strTitle = strDocumentTitle.Replace("歌詞/コード検索サービス | 楽器.me", string.Empty);
                // The trimmed body text is what IsChordSheet later searches, and the trimmed HTML
                // is the only input of every HTML parsing method below, so GetText depends on this
                // call having run.
                m_strBodyText = Trim(strBodyText);
                m_strBodyHtml = Trim(strBodyHtml);
                m_strSongTitle = GetSongTitle(strTitle);
                m_strArtistName = GetArtistName(strTitle);
                // With the example title this yields "Song(Artist)".
                m_strDocumentTitle = string.Format("{0}({1})", m_strSongTitle, m_strArtistName);
            }
            catch (System.Exception ex)
            {
                // All five fields are cleared together on failure, so IsChordSheet returns false
                // instead of judging a half-parsed page.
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
        /// <para>楽器.meのコード譜ならば true を、そうでなければ false です。</para>
        /// </value>
        public override bool IsChordSheet
        {
            get
            {
                // All three fields must be non-empty and the artist name must appear in the body
                // text. A page whose title splits cleanly but whose text never names the artist is
                // rejected.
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
        /// <para>詩編名を、取得します。</para>
        /// </summary>
        /// <param name="strDocumentTitle">ドキュメントタイトルを指定します。</param>
        /// <returns></returns>
        private string GetSongTitle(string strDocumentTitle)
        {
            // Takes the text before the last '|' and trims corner brackets and ASCII or
            // ideographic spaces from both ends, so "「Song」 " gives "Song". With no '|',
            // LastIndexOf returns -1 and Substring throws, which GetDocument catches.
            return strDocumentTitle.Substring(0, strDocumentTitle.LastIndexOf("|")).Trim(new char[] {'「', '」', ' ' ,'　'});
        }

        /// <summary>
        /// <para>アーティスト名を、取得します。</para>
        /// </summary>
        /// <param name="strDocumentTitle">ドキュメントタイトルを指定します。</param>
        /// <returns></returns>
        private string GetArtistName(string strDocumentTitle)
        {
            // Takes everything after the last '|', so " Artist " gives "Artist". With no '|' the
            // start index becomes 0 and the whole title is returned.
            return strDocumentTitle.Substring(strDocumentTitle.LastIndexOf("|") + 1).Trim(new char[] { ' ', '　' });
        }


        /// <summary>
        /// <para>指定された位置から、DIV タグを検索します。</para>
        /// </summary>
        /// <param name="nStartIndex">検索を開始する位置を指定します。</param>
        /// <param name="strDiv">見つかった DIV タグを返します。見つからない場合は空を返します。</param>
        /// <returns>見つかった場合は、DIV タグの位置を返します。</returns>
        private int FindDiv(int nStartIndex, out string strDiv)
        {
            // Returns the index of the '<' of the next "<div" at or after nStartIndex, matched
            // case-insensitively, and hands back the whole opening tag through strDiv. A missing
            // "<div" or a missing '>' yields -1 and an empty tag.
            int nIndex = -1;
            strDiv = string.Empty;
            try
            {
                // DIV を見つける。
                if ((nIndex = m_strBodyHtml.IndexOf("<div", nStartIndex, StringComparison.CurrentCultureIgnoreCase)) < 0)
                {
                    // 見つからない。
                    throw new UserExceptionClassLibrary.UserException(-1);
                }
                // DIV の終わりを見つける。
                int nEndDivIndex = m_strBodyHtml.IndexOf('>', nIndex);
                if (nEndDivIndex < 0)
                {
                    // 見つからない。
                    throw new UserExceptionClassLibrary.UserException(-1);
                }
                // DIV を返す。
                strDiv = m_strBodyHtml.Substring(nIndex, nEndDivIndex - nIndex + 1);
            }
            catch (System.Exception ex)
            {
                nIndex = -1;
                strDiv = string.Empty;
            }
            return nIndex;
        }

        /// <summary>
        /// <para>DIV タグの終わりの位置を検索します。</para>
        /// </summary>
        /// <param name="nStartIndex">検索を開始する位置を指定します。</param>
        /// <returns>見つかった場合は、DIV タグの位置を返します。</returns>
        private int FindEndDiv(int nStartIndex)
        {
            // The caller starts just past an opening "<div", so that tag is not counted. Each
            // nested "<div" adds 1 and each "</div>" subtracts 1, and the first drop below zero is
            // the matching close. The return value is the index of that tag's '>': "</div>"
            // starting at 100 gives 105. Without a matching close it is -1.
            int nIndex = -1;
            // A '<' fewer than six characters from the end makes the six-character Substring
            // throw, and the catch turns that into -1, the same as an unmatched block.
            try
            {
                // DIV タグ階層数。
                int nDivTagLevel = 0;

                // 結果を、以下の２つの繰り返しで見つける。
                while ((nIndex = m_strBodyHtml.IndexOf('<', nStartIndex)) >= 0)
                {
                    // DIV タグ又は /DIV タグを、比較する。
                    string strDiv = m_strBodyHtml.Substring(nIndex, "</div>".Length);
                    // Each six-character slice adds 1 if it begins with "<div", subtracts 1 if it
                    // is "</div>", and adds 0 for any other tag. Scanning "x<div></div></div>",
                    // the level goes 1, 0, -1 and the loop stops at the last "</div>".
                    if ((nDivTagLevel += (strDiv.StartsWith("<div", StringComparison.CurrentCultureIgnoreCase) ? 1 : 0)
                                                + (strDiv.StartsWith("</div>", StringComparison.CurrentCultureIgnoreCase) ? -1 : 0))
                        < 0)
                    {
                        // 見つかった。
                        break;
                    }
                    // 次を。
                    nStartIndex = nIndex + 1;
                }
            }
            catch (System.Exception ex)
            {
                nIndex = -1;
            }
            return (nIndex < 0) ? -1 : nIndex + "</div>".Length - 1;
        }

        /// <summary>
        /// <para>指定された DIV タグが、クラス属性 "score_02" かを判定します。</para>
        /// </summary>
        /// <param name="strDiv">DIV タブを指定します。</param>
        /// <returns>クラス属性 "score_02" ならば true を返します。</returns>
        private bool IsDivClassScore02(string strDiv)
        {
            // Compares the non-empty tokens of the tag, in order and ignoring case and double
            // quotes, against div, class and score_02.
            bool fIsDivClassScore02 = false;
            try
            {
                // 属性を、取得する。
                string[] strDivParams = strDiv.Trim(new char[] { '<', '>', ' ' })
                                                .Split(new char[] { '=', ' ' });
                // 属性は、３つ以上ある。（空文字は、省く。）
                if (strDivParams.Length < 3)
                {
                    // 属性が、足りない。
                    throw new UserExceptionClassLibrary.UserException(-1);
                }
                // 比べる、クラス属性 "score_02" の配列。
                string[] strDivScore02 = { "div", "class", "score_02" };
                // strDivScore02 の比べる位置を示す。
                int nIndexParamsOfClassScore = 0;
                // Trimming '<', '>' and spaces, then splitting on '=' and ' ', turns <div
                // class="score_02"> into div, class and "score_02"; empty pieces from double
                // spaces are skipped. A fourth non-empty token, as in class="score_02 wide",
                // indexes past the three-item array, and the resulting exception yields false.
                foreach (string strText in strDivParams)
                {
                    // 空文字 NG。
                    if (strText.Length == 0) continue;
                    // 属性値を、比べる。
                    if (!strText.Trim(new char[] { '"', ' ' })
                                    .Equals(strDivScore02[nIndexParamsOfClassScore], StringComparison.CurrentCultureIgnoreCase))
                    {
                        // 違った。
                        throw new UserExceptionClassLibrary.UserException(-1);
                    }
                    ++nIndexParamsOfClassScore;
                }
                // クラス属性 "score_02" は、見つかった。
                fIsDivClassScore02 = true;
            }
            catch (System.Exception ex)
            {
                fIsDivClassScore02 = false;
            }
            return fIsDivClassScore02;
        }

        /// <summary>
        /// <para>クラス属性 "score_02" の DIV タグを見つけます。</para>
        /// </summary>
        /// <returns>見つかった場合は、クラス属性 "score_02" の DIV タグの位置を返します。</returns>
        private int FindDivClassScore02()
        {
            // Walks the opening div tags from the start of the stored HTML and returns the '<'
            // index of the first one IsDivClassScore02 accepts, or -1 when FindDiv runs out.
            int nIndex = 0;
            try
            {
                string strDiv;
                // クラス属性 "score_02" を見つける。
                while ((nIndex = FindDiv(nIndex, out strDiv)) >= 0)
                {
                    // クラス属性 "score_02" の判定。
                    if (IsDivClassScore02(strDiv))
                    {
                        // 見つかった。
                        break;
                    }
                    // Moves past the rejected tag, so the next FindDiv call starts after its '>'.
                    nIndex += strDiv.Length;
                }
            }
            catch (System.Exception ex)
            {
                nIndex = -1;
            }
            return nIndex;
        }


        /// <summary>
        /// <para>クラス属性 "score_02" の DIV タグ ブロックを取得します。</para>
        /// </summary>
        /// <returns>クラス属性 "score_02" の DIV タグ ブロックを返します。</returns>
        private string GetDivClassScore02Block()
        {
            string strDivClassScore02Block = string.Empty;
            try
            {
                // クラス属性 "score_02" を見つける。
                int nIndex = FindDivClassScore02();
                if (nIndex < 0)
                {
                    throw new UserExceptionClassLibrary.UserException(-1);
                }
                // クラス属性 "score_02" の DIV タグ ブロックのブロック終わりを見つける。
                int nEndIndex = FindEndDiv(nIndex + 1);
                // FindEndDiv started one character past the '<', so this block's own "<div" is not
                // counted. If the tag starts at 10 and the search returns 50, the block is the 41
                // characters from 10 through 50, both tags included.
                if (nEndIndex < 0)
                {
                    throw new UserExceptionClassLibrary.UserException(-1);
                }
                // クラス属性 "score_02" の DIV タグ ブロックを取得する。
                strDivClassScore02Block = m_strBodyHtml.Substring(nIndex, nEndIndex - nIndex + 1);
            }
            catch (System.Exception ex)
            {
                // A failed search or any exception gives an empty block, and GetPLines turns that
                // into an empty string.
                strDivClassScore02Block = string.Empty;
            }
            return strDivClassScore02Block;
        }

        /// <summary>
        /// <para>指定された文字列から、タグをすべて削除し返す。</para>
        /// </summary>
        /// <param name="strHtml">文字列を指定する。</param>
        /// <returns>タグを削除した文字列を返す。</returns>
        private string RemoveAllTags(string strHtml)
        {
            // Removes one '<'…'>' span at a time and restarts the search at 0, because each
            // removal shifts the text after it. For example, "<b>C</b> G" becomes "C G".
            try
            {
                int nIndex = 0;
                while ((nIndex = strHtml.IndexOf('<', nIndex)) >= 0)   // タグをすべて見つける。
                {
                    int nEndIndex = nIndex + 1;
                    if ((nEndIndex = strHtml.IndexOf('>', nEndIndex)) < 0)  // タグの終わりは見つかったか。
                    {   // 見つからない。
                        // A '<' with no later '>' stops the loop. Because strHtml was reassigned
                        // after each removal, the caller receives the text with the tags stripped
                        // so far.
                        throw new UserExceptionClassLibrary.UserException(-1);  // 戻る。
                    }
                    // タグを削除する。
                    strHtml = strHtml.Remove(nIndex, nEndIndex - nIndex + 1);
                    // 次を。
                    nIndex = 0;
                }
            }
            catch (System.Exception ex)
            {
                // スルー。
            }
            return strHtml;
        }

        /// <summary>
        /// <para>文字列の不要な文字を、標準的な文字に変換します。</para>
        /// </summary>
        /// <param name="strHtml">文字列を指定します。</param>
        /// <returns>変換された文字列を返します。</returns>
        private string ConvertUnnecessaryCharacters(string strHtml)
        {
            // "C／E&nbsp;F＃m" gives "C E F#m". Both slash forms become separators, so "C/E" reaches
            // the chord checks as two tokens.
            return strHtml.Replace("&nbsp;", " ").Replace("／", " ").Replace("/", " ").Replace("＃", "#");
        }

        /// <summary>
        /// <para>指定された文字列から、P タグのみを残します。</para>
        /// </summary>
        /// <param name="strHtml">文字列を指定します。</param>
        /// <returns>指定された文字列から、P タグのみを取得します。</returns>
        private string GetPLines(string strHtml)
        {
            // Each "<p"…"</p>" span becomes one output line: its tags are removed, its characters
            // are normalised, and AppendLine adds it, so a non-empty result ends with a line
            // break.
            string strPLines = string.Empty;
            try
            {
                System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
                int nIndex = 0;
                // P タグを、見つける。
                while ((nIndex = strHtml.IndexOf("<p", nIndex, StringComparison.CurrentCultureIgnoreCase)) >= 0)
                {
                    int nEndIndex = nIndex + "<p".Length;
                    // The close is searched from just past "<p", and the Substring length below,
                    // nEndIndex - nIndex + 4, covers the whole "</p>". For "<p>C</p>" at 0,
                    // nEndIndex is 4 and the length is 8.
                    if ((nEndIndex = strHtml.IndexOf("</p>", nEndIndex, StringComparison.CurrentCultureIgnoreCase)) < 0)    // 終了タグは無い。
                    {
                        // An opening "<p" without a close discards every line collected so far,
                        // because the catch returns an empty string.
                        throw new UserExceptionClassLibrary.UserException(-1);
                    }
                    // その位置の行を取得する。
                    string strLine = RemoveAllTags(strHtml.Substring(nIndex, "</p>".Length - 1 + nEndIndex - nIndex + 1));
                    strLine = ConvertUnnecessaryCharacters(strLine);
                    // 取得する。
                    stringBuilder.AppendLine(strLine);
                    // 次を、検索する。
                    nIndex = nEndIndex + "</p>".Length;
                }
                // 返却する値に、代入する。
                strPLines = stringBuilder.ToString();
            }
            catch (System.Exception ex)
            {
                strPLines = string.Empty;
            }
            return strPLines;
        }


        /// <summary>
        /// <para>クラス属性 "score_02" の DIV タグ ブロックから、作詞、作曲を取得します。</para>
        /// </summary>
        /// <param name="strWordsInfo">作詞を返します。</param>
        /// <param name="strMusicInfo">作曲を返します。</param>
        /// <returns>成功の場合は 1 を、失敗の場合は -1 を返します。</returns>
        private int GetMusicInfo(out string strWordsInfo, out string strMusicInfo)
        {
            // Scans the whole stored HTML, not just the score_02 block, for the first paragraph
            // that contains both 作詞 and 作曲.
            int nReturnValue = -1;
            strWordsInfo = string.Empty;
            strMusicInfo = string.Empty;

            try
            {
                // P タグを、見つける。
                int nIndex = 0;
                while ((nIndex = m_strBodyHtml.IndexOf("<p", nIndex, StringComparison.CurrentCultureIgnoreCase)) >= 0)
                {
                    int nEndIndex = nIndex + "<p".Length;
                    // Any paragraph missing its "</p>" ends the whole search with -1.
                    if ((nEndIndex = m_strBodyHtml.IndexOf("</p>", nEndIndex, StringComparison.CurrentCultureIgnoreCase)) < 0)    // 終了タグは無い。
                    {
                        throw new UserExceptionClassLibrary.UserException(-1);
                    }
                    // その位置の行を取得する。
                    string strLine = RemoveAllTags(m_strBodyHtml.Substring(nIndex, "</p>".Length - 1 + nEndIndex - nIndex + 1));
                    // 作詞、作曲の情報か。
                    int nIndexWordsInfo = strLine.IndexOf("作詞");
                    int nIndexMusicInfo = strLine.IndexOf("作曲");
                    if (nIndexWordsInfo >= 0 && nIndexMusicInfo >= 0) // 見つかった。
                    {
                        // The lyricist text runs from 作詞 up to 作曲, and the composer text runs from
                        // 作曲 to the end, so "作詞：A 作曲：B" gives "作詞：A" and "作曲：B". If 作曲 comes
                        // first, the negative length throws, the catch returns -1, and later
                        // paragraphs are not tried.
                        strWordsInfo = strLine.Substring(nIndexWordsInfo, nIndexMusicInfo - nIndexWordsInfo).Trim(new char[] { ' ', '　' });
                        strMusicInfo = strLine.Substring(nIndexMusicInfo).Trim(new char[] { ' ', '　' });
                        nReturnValue = 1;
                        break;
                    }
                    // 次を、検索する。
                    nIndex = nEndIndex + "</p>".Length;
                }
            }
            catch (System.Exception ex)
            {
                nReturnValue = -1;
            }
            return nReturnValue;
        }

        /// <summary>
        /// <para>指定された文章の前後の空白文字及びタブ文字を削除します。</para>
        /// </summary>
        /// <param name="strText">文章を指定します。</param>
        /// <returns>変換された文章を返します。</returns>
        private string Trim(string strText)
        {
            // Only the ASCII space, the ideographic space and the tab are removed; line breaks and
            // other whitespace stay.
            return strText.Trim(new char[] { ' ', '　', '\t' });
        }

        /// <summary>
        /// <para>指定された行が、標準的なコード進行行かを判定します。</para>
        /// <para>信頼性の高い判定を行うには、空白以外の文字で始まる行を指定するようにしてください。</para>
        /// </summary>
        /// <param name="strLine">行を指定します。</param>
        /// <returns>判定の結果を返します。標準的なコード進行行のとき true を返します。</returns>
        private bool ValidateChordLine(string strLine)
        {
            // Starts true, so a line with no tokens, such as an empty or all-space line, counts as
            // a chord line.
            bool fIsChordLine = true;

            // 空白区切りのスプリット。
            foreach (string strText in strLine.Split(new char[] { ' ', '　', '/', '\t' }))
            {
                // 空文字は、判定から除外する。
                if (strText.Length == 0) continue;
                // コード進行行か。
                if (!ChordClassLibrary.Chord.Validate(strText)
                    && (strText.IndexOf("(N.C)", StringComparison.CurrentCultureIgnoreCase) < 0
                        && strText.IndexOf("（Ｎ．Ｃ）", StringComparison.CurrentCultureIgnoreCase) < 0))
                {   // コード進行行ではない。
                    // One token that fails both the chord check and the no-chord marker check
                    // makes the whole line text, even if every other token is a chord.
                    fIsChordLine = false;
                    break;
                }
            }
            return fIsChordLine;
        }

        /// <summary>
        /// <para>指定された、コード進行行を、演奏ソフト形式に変換します。</para>
        /// <para>信頼性の高い変換を行うには、標準的なコード進行行を指定するようにしてください。</para>
        /// </summary>
        /// <param name="strLine">コード進行行を指定します。</param>
        /// <param name="nDeltaTime">コードの演奏時間を指定します。</param>
        /// <returns>変換されたコード進行行を返します。</returns>
        private string ConvertChordLine(string strLine, int nDeltaTime)
        {
            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();

            // Splits on the same separators as ValidateChordLine, so these tokens are the ones
            // that were checked. Tokens that fit neither branch, including empty ones, are
            // dropped.
            foreach (string strText in strLine.Split(new char[] { ' ', '　', '/', '\t' }))
            {
                if (ChordClassLibrary.Chord.Validate(strText))  // コードを見つける。
                {
                    // Each accepted chord becomes "name delta " with a trailing space. With
                    // nDeltaTime 480, a line "C (N.C)" gives "C 480 NC 480 " when Chord.Validate
                    // accepts "C".
                    stringBuilder.Append(string.Format("{0} {1} ", strText, nDeltaTime));
                }
                else if (strText.IndexOf("(N.C)", StringComparison.CurrentCultureIgnoreCase) >= 0
                         || strText.IndexOf("（Ｎ．Ｃ）", StringComparison.CurrentCultureIgnoreCase) >= 0)  // 演奏しない箇所を見つける。
                {
                    // A token containing either no-chord marker becomes "NC" with the same length,
                    // and its other characters are dropped.
                    stringBuilder.Append(string.Format("NC {0} ", nDeltaTime));
                }
            }
            return stringBuilder.ToString();
        }

        #endregion

        #region "publicメソッド"

        /// <summary>
        /// <para>楽器.me のコード譜から、演奏ソフト形式を取得します。</para>
        /// </summary>
        /// <param name="nDeltaTime">コードの演奏時間を指定します。</param>
        /// <param name="fInsertTempoCommand">テンポ命令の挿入を指定します。true は挿入、false は挿入しません。</param>
        /// <param name="nInsertTempo">テンポ命令を挿入する値を指定します。</param>
        /// <param name="fInsertToneCommand">音色命令の挿入を指定します。これは、指定した音色で演奏します。true は挿入、false は挿入しません。</param>
        /// <param name="gmProgram">挿入する音色を、指定します。</param>
        /// <returns>演奏ソフト形式の文字列を返します。</returns>
        public override string GetText(int nDeltaTime, bool fInsertTempoCommand, int nInsertTempo,
                                        bool fInsertToneCommand, MidiOutClassLibrary.GmProgram gmProgram)
        {
            // 文字列を生成する。
            System.Text.StringBuilder stringBuilder = new StringBuilder("" +
                                                "" + Environment.NewLine +
                                                "//" + m_strSongTitle + Environment.NewLine +
                                                "" + Environment.NewLine +
                                                "//" + m_strArtistName + Environment.NewLine);

            // 作詞、作曲を取得する。
            string strWordsInfo;
            string strMusicInfo;
            // The header is an empty line, "//" plus the song title, an empty line and "//" plus
            // the artist. When GetMusicInfo fails, this appends an empty line instead, so the
            // header keeps the same line count either way.
            stringBuilder.AppendLine(GetMusicInfo(out strWordsInfo, out strMusicInfo) > 0
                                        ? "//" + strWordsInfo + " / " + strMusicInfo : string.Empty);

            // テンポ命令の挿入。
            if (fInsertTempoCommand)
            {
                // The Tempo line has a line break before it and AppendLine after it, so it sits
                // between blank lines. Without tempo, the single blank line below takes its place.
                stringBuilder.AppendLine("" + Environment.NewLine +
                                string.Format("Tempo = {0} //テンポを BPM = {0} に設定します。", nInsertTempo) +
                                Environment.NewLine + "");
            }

            // コード トラック。
            if (!fInsertTempoCommand) stringBuilder.AppendLine(string.Empty);
            // ChordTrack plus a NewLine inside AppendLine leaves a blank line before any Tone line
            // or chord lines.
            stringBuilder.AppendLine("ChordTrack" +
                                        "" + Environment.NewLine);

            // 音色命令の挿入。
            if (fInsertToneCommand)
            {
                ComboBoxGmProgramClassLibrary.ComboBoxGmProgram gmPrograms = new ComboBoxGmProgramClassLibrary.ComboBoxGmProgram();
                // ToString("D") gives the enum's numeric value. The Tone number written is that
                // value plus one, while the name comes from the combo box item at the unshifted
                // value, so value 0 writes "Tone = 1" with item 0's name.
                stringBuilder.AppendLine(string.Format("Tone = {0} //音色を {1} に設定します。", (int.Parse(gmProgram.ToString("D")) + 1), ((ComboBoxGmProgramClassLibrary.ItemObjectGmProgram)gmPrograms.Items[int.Parse(gmProgram.ToString("D"))]).GmProgramName) +
                                                        Environment.NewLine + "");
            }
            // コード ブロックを取得する。
            TextBox textBoxCode = new TextBox();
            // The TextBox is used only to split the paragraph text into lines through its Lines
            // property; an empty score_02 block adds no converted chords.
            textBoxCode.Text = GetPLines(GetDivClassScore02Block());
            // 行ごとに取得する。
            for (int nIndex = 0; nIndex < textBoxCode.Lines.Length; nIndex++)
            {
                string strLine = textBoxCode.Lines[nIndex];
                // 変換。
                if (ValidateChordLine(strLine))
                {
                    // Chord lines, blank ones included, are replaced by their chord-and-length
                    // sequence; a blank line converts to an empty string.
                    strLine = ConvertChordLine(strLine, nDeltaTime);
                }
                else if (Trim(strLine).Length > 0)
                {
                    // Any other line with visible text is kept as a "//" comment line, so lyrics
                    // and headings survive in the output.
                    strLine = "//" + strLine;
                }
                // 追加する。
                stringBuilder.AppendLine(strLine);
            }


            // 返却する値に、代入する。
            return stringBuilder.ToString();
        }

        #endregion
    }
}
