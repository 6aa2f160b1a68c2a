/*
 * Holds the word and track rules that TextMidi uses to scan the music text. SplitWords cuts text
 * into positioned words at blanks, around "=", and before "//" comments. IsTrackCommand finds
 * track switches and their numbers, and GetChannel maps a track number to a MIDI channel.
 * CreatePositionMessage turns a character position into the line, column and text shown in error
 * messages.
 */
namespace ChordRichTextBoxClassLibrary
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;

    /// <summary>
    /// 音楽テキストの単語（位置付き）です。
    /// </summary>
    internal struct TextWord
    {
        /// <summary>
        /// Start is the word's character offset in the string that SplitWords was given.
        /// </summary>
        public TextWord(string strText, int nStart)
        {
            Text = strText;
            Start = nStart;
        }

        public readonly string Text;  //単語の文字列
        public readonly int Start;  //テキスト先頭からの文字位置
    }

    /// <summary>
    /// 音楽テキストのトラック命令（Track1 ～ Track256、ChordTrack）を扱います。
    /// </summary>
    public static class Tracks
    {
        #region 定数
        /// <summary>
        /// コードトラック（ChordTrack）のトラック番号
        /// </summary>
        public const int ChordTrackNo = -1;

        /// <summary>
        /// 最初のトラック命令より前の部分のトラック番号
        /// </summary>
        public const int HeaderTrackNo = 0;

        /// <summary>
        /// ノートトラックの最大トラック番号
        /// </summary>
        public const int MaxTrackNo = 256;

        /// <summary>
        /// "ChordTrack" must match as a whole word; "Track" is a prefix that digits must follow.
        /// </summary>
        private const string ChordTrackCommand = "ChordTrack";
        private const string TrackCommand = "Track";
        #endregion

        #region メソッド
        /// <summary>
        /// テキストにコードトラック命令があるかどうかを判定します（コメントの中は対象外です）。
        /// </summary>
        /// <param name="lines">テキストの各行</param>
        /// <returns>コードトラック命令がある時は true が返ります。</returns>
        public static bool ContainsChordTrack(string[] lines)
        {
            // Lines are split one at a time, so a "//" comment ends at its own line; invalid track
            // numbers count as no match here.
            foreach (string strLine in lines)
            {
                foreach (TextWord word in SplitWords(strLine))
                {
                    int nTrackNo;
                    string strErrorMsg;
                    if ((IsTrackCommand(word.Text, out nTrackNo, out strErrorMsg) > 0) && (nTrackNo == ChordTrackNo)) return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 単語がトラック命令かどうかを判定します。
        /// </summary>
        /// <param name="strWord">判定する単語</param>
        /// <param name="nTrackNo">トラック番号（ChordTrack は ChordTrackNo）</param>
        /// <param name="strErrorMsg">エラーメッセージ</param>
        /// <returns>
        /// <para>１：トラック命令です。</para>
        /// <para>０：トラック命令ではありません。</para>
        /// <para>負値：トラック番号が不正です。</para>
        /// </returns>
        public static int IsTrackCommand(string strWord, out int nTrackNo, out string strErrorMsg)
        {
            nTrackNo = 0;
            strErrorMsg = string.Empty;
            if (string.Equals(strWord, ChordTrackCommand, StringComparison.OrdinalIgnoreCase))
            {
                nTrackNo = ChordTrackNo;
                return 1;
            }
            // Any other word starting with "Track" is treated as a track command, so "Tracks" or a
            // bare "Track" gives -1 rather than 0.
            if (!strWord.StartsWith(TrackCommand, StringComparison.OrdinalIgnoreCase)) return 0;
            // NumberStyles.None allows digits only, with no sign or spaces: "Track007" is track 7,
            // and "Track0" and "Track257" are errors.
            if (!int.TryParse(strWord.Substring(TrackCommand.Length), NumberStyles.None, CultureInfo.InvariantCulture, out nTrackNo) || (nTrackNo < 1) || (nTrackNo > MaxTrackNo))
            {
                strErrorMsg = string.Format("トラック番号は 1 ～ {0} の範囲で指定してください。", MaxTrackNo);
                return -1;
            }
            return 1;
        }

        /// <summary>
        /// トラック番号から MIDI チャンネル（0 ～ 15）を求めます。
        /// <para>TrackN は (N - 1) % 16、ChordTrack は 15、最初のトラック命令より前は 0 です。</para>
        /// </summary>
        /// <param name="nTrackNo">トラック番号</param>
        /// <returns>MIDI チャンネルが返ります。</returns>
        public static int GetChannel(int nTrackNo)
        {
            if (nTrackNo == ChordTrackNo) return 15;
            if (nTrackNo == HeaderTrackNo) return 0;
            // Channels wrap every 16 tracks: Track17 shares channel 0 with Track1 and the header
            // part, and Track16 shares 15 with ChordTrack.
            return (nTrackNo - 1) % 16;
        }

        /// <summary>
        /// テキストを ChordRichTextBox.SelectRightWordEx と同じ規則で単語に分けます。
        /// <para>空白（半角、全角、タブ、改行）で区切り、"//" から行末まではコメントとして読み飛ばします。
        /// "=" は常に１つの単語になります。</para>
        /// </summary>
        /// <param name="strText">テキスト</param>
        /// <returns>単語のリストが返ります。</returns>
        internal static List<TextWord> SplitWords(string strText)
        {
            List<TextWord> words = new List<TextWord>();
            int i = 0;
            while (i < strText.Length)
            {
                // Blanks only separate words and never become part of one.
                if (IsBlank(strText[i]))
                {
                    i++;
                }
                else if (strText[i] == '/')
                {
                    // A lone "/" is skipped as one character; "//" skips to the end of the line.
                    if (IsComment(strText, i)) while ((i < strText.Length) && (strText[i] != '\n')) i++;
                    else i++;
                }
                else
                {
                    // "=" is always a one-character word. Any other word runs until a blank, "="
                    // or "//", so "Key=2//x" gives "Key", "=", "2". A single "/" inside a word, as
                    // in "C/E", stays part of it.
                    int nStart = i++;
                    if (strText[nStart] != '=')
                    {
                        while ((i < strText.Length) && !IsBlank(strText[i]) && (strText[i] != '=') && !IsComment(strText, i)) i++;
                    }
                    // The position kept is the word's first character, which CreatePositionMessage
                    // uses.
                    words.Add(new TextWord(strText.Substring(nStart, i - nStart), nStart));
                }
            }
            return words;
        }

        /// <summary>
        /// 文字が単語の区切り（空白）かどうかを判定します。
        /// </summary>
        internal static bool IsBlank(char c)
        {
            // Half-width space, full-width space, tab, LF and CR.
            return (c == ' ') || (c == '　') || (c == '\x09') || (c == '\n') || (c == '\r');
        }

        private static bool IsComment(string strText, int nIndex)
        {
            // Needs two characters, so a "/" at the very end is never a comment start.
            return ((nIndex + 1) < strText.Length) && (strText[nIndex] == '/') && (strText[nIndex + 1] == '/');
        }

        /// <summary>
        /// 文字位置の行番号、列番号と、その行（コメントを除く）を
        /// ChordRichTextBox の再生エラーと同じ書式「n 行、m 列： "行"」で返します。
        /// </summary>
        /// <param name="strText">テキスト</param>
        /// <param name="nIndex">文字位置</param>
        /// <returns>位置を示す文字列が返ります。</returns>
        internal static string CreatePositionMessage(string strText, int nIndex)
        {
            // The line starts just after the last '\n' before nIndex: for "Tempo = 120\nTrack0"
            // and nIndex 12, it starts at 12.
            int nLineStart = (nIndex == 0) ? 0 : strText.LastIndexOf('\n', nIndex - 1) + 1;
            int nLineEnd = strText.IndexOf('\n', nLineStart);
            string strLine = (nLineEnd < 0) ? strText.Substring(nLineStart) : strText.Substring(nLineStart, nLineEnd - nLineStart);
            int nLineNo = 0;
            // Counting newlines before the line start gives a 0-based line number; the example
            // above gives 1.
            for (int i = 0; i < nLineStart; i++) if (strText[i] == '\n') nLineNo++;
            int nComment = strLine.IndexOf("//");
            // The line's comment and outer blanks are removed before it is quoted.
            string strErrorWord = (nComment >= 0 ? strLine.Remove(nComment) : strLine).Trim(new char[] { ' ', '　', '\x09', '\r' });
            // Line and column are shown 1-based, so the example reads 2 行、1 列： "Track0".
            return string.Format("{0} 行、{1} 列： \"{2}\"", nLineNo + 1, nIndex - nLineStart + 1, strErrorWord);
        }
        #endregion
    }
}
