/*
 * Turns a RichTextBox into an editor for chord and music text, adding word selection, keyword
 * highlighting, find and replace, fonts, keyboard images, transposition, playback, printing, zoom
 * and guide lines. Most bulk edits copy RTF into the hidden m_TempRichTextBox, change it there and
 * write it back through SelectedRtf. While they do, m_fOnTextChanged is off, so OnTextChanged does
 * not recolour lines in between. PlayText parses such a copy from the caret into m_PlayTextList,
 * and TimerProc then walks that list on each timer tick, reaching the control through Invoke-based
 * helpers and PostSelectTextMessage. Differences under Mono are absorbed by the SelectionLength
 * overrides and by MendMonoRtf.
 */
namespace ChordRichTextBoxClassLibrary
{
    using AccompClassLibrary;
    using ChordClassLibrary;
    using ChordPlay2ClassLibrary;
    using CharEncodingClassLibrary;
    using DeltaTimeComboBoxClassLibrary;
    using FormExClassLibrary;
    using KeyBoardImageClassLibrary;
    using MidiPlayExClassLibrary;
    using MultiMediaTimerClassLibrary;
    using MiddleCComboBoxClassLibrary;
    using RichEdit32ApiClassLibrary;
    using StandardClassLibrary;
    using User32ApiClassLibrary;
    using UserExceptionClassLibrary;
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.IO;
    using System.Diagnostics;
    using System.Drawing.Printing;
    using System.Drawing;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Resources;
    using System.Runtime.InteropServices;
    using System.Drawing.Drawing2D;

    /// <summary>
    /// Many public operations return an int: a positive value or count on success, 0 when there is
    /// nothing to do, and a negative value on failure. Inside, a UserException carrying that code
    /// is thrown as an early exit, and its Code becomes the result. Some methods also keep the
    /// exception message in m_strLastError for LastError.
    /// </summary>
    public class ChordRichTextBox : RichTextBox
    {
        #region  ビジュアルテキストエディット
        /// <summary>
        /// テンポラリー RichTextBox オブジェクトを初期化し、他のスタティック変数を初期化します。
        /// </summary>
        public ChordRichTextBox()
        {
            // The scratch box is built before any Initialize call because InitializeFont, the
            // highlighting, replace, font, image and playback code all use it. WordWrap is off so
            // that its GetLineFromCharIndex counts text lines, which the playback error report
            // turns into line and column numbers.
            m_TempRichTextBox = new TempRichTextBox();
            m_TempRichTextBox.WordWrap = false;
            // Stays empty until a load, save, replace, playback or keyboard-image operation fails;
            // LastError returns it.
            m_strLastError = string.Empty;

            // Begins with no IME composition running and the candidate window closed, the only
            // state in which OnMouseMove may switch to the arrow cursor.
            m_ImeComposition = ImeComposition.End;
            m_ImeStatus = ImeStatus.CloseCandicate;

            // Each Initialize call fills one region's fields. InitializeFile must run so that
            // m_strFileName and m_strSmfName are non-null strings, because IsFileNameEmpty,
            // CanOverwriteSave and IsSmfNameEmpty read their Length.
            InitializeFile();
            InitializeEdit();
            InitializeSyntaxHighLight();
            InitializeFont();
            InitializeLayout();
            InitializeZoom();
            InitializeTextMidi();
            InitializeMultiMediaTimer();
            InitializePlayTextList();
        }

        //
        // 定数
        //
        private const int WmSelectText = 0x8001;  //文字列選択メッセージ
        /// <summary>
        /// Notification codes that arrive in the WParam of WM_IME_NOTIFY; OnWmImeNotify compares
        /// against them to track whether the IME candidate window is open.
        /// </summary>
        private const int IMN_CLOSECANDIDATE = 0x0004;  //候補ウィンドウのクローズ通知
        private const int IMN_OPENCANDIDATE = 0x0005;  //候補ウィンドウのオープン通知

        //
        // フィールド変数
        //
        private RichTextBox m_TempRichTextBox; //テンポラリーRichTextBox
        /// <summary>
        /// Holds the message of the most recent failure. A later success does not clear it, so
        /// callers should read it only after a negative result.
        /// </summary>
        private string m_strLastError;

        /// <summary>
        /// Updated by the IME message handlers that WndProc dispatches to, and read by OnMouseMove.
        /// </summary>
        private ImeComposition m_ImeComposition;
        private ImeStatus m_ImeStatus;
        /// <summary>
        /// Created by InitializeTextMidi. CreateSmf, CreateSmfCancel and the playback setup in
        /// PlayText and CreatePlayTextList use it, and it is disposed together with the control.
        /// </summary>
        private TextMidi m_TextMidi;

        /// <summary>
        /// Only Start, Composition and End, and open or closed candidate window, are distinguished.
        /// </summary>
        private enum ImeComposition { Start, Composition, End }
        private enum ImeStatus { OpenCandicate, CloseCandicate }

        /// <summary>
        /// コンテナの基本サイズ情報を渡します。
        /// </summary>
        protected override void OnCreateControl()
        {
            // EM_SETTABSTOPS with a single value of 16 puts every tab stop 16 dialog units apart,
            // which is four average character widths. LoadFile sends the same message again before
            // loading text.
            User32Api.SendMessage(this.Handle, User32Api.EM_SETTABSTOPS, 1, new int[] { 16 });
            base.OnCreateControl();
        }

        /// <summary>
        /// 現在の入力位置のある単語を選択します。
        /// </summary>
        /// <returns>選択文字列の文字数が返ります（エラーの時は負値が返ります）。</returns>
        public int SelectWord()
        {
            // Expands the selection to the whole word around the caret, where a word is a run of
            // characters other than space, ideographic space, tab and line feed. Every early exit
            // throws code 0, so the result is the word length or 0, never negative; exceptions
            // other than UserException are not caught here.
            int nSelectedLength = 0;
            try
            {
                // Empty text leaves nothing to select.
                if (TextLength == 0) throw new UserException(0);

                this.SelectionLength = 1;
                // Selecting one character at the caret leaves length 0 at the end of the text,
                // which also ends with 0.
                if (this.SelectionLength == 0) throw new UserException(0);

                // A separator under the caret means there is no word there; the catch then
                // collapses the selection and returns 0.
                if (this.SelectedText == " ") throw new UserException(0);
                else if (this.SelectedText == "　") throw new UserException(0);
                else if (this.SelectedText == "\x09") throw new UserException(0);
                else if (this.SelectedText == "\n") throw new UserException(0);

                while ((this.SelectionStart > 0) && (this.SelectedText != " ") && (this.SelectedText != "　") && (this.SelectedText != "\x09") && (this.SelectedText != "\n")) this.SelectionStart--;
                // The loop above moves the one-character selection back until it sits on a
                // separator or on index 0. Moving SelectionStart keeps the length at 1, so
                // SelectedText is always that single character. If the loop stopped on a
                // separator, the start steps one place right onto the word's first character.
                this.SelectionStart += ((this.SelectedText == " ") || (this.SelectedText == "　") || (this.SelectedText == "\x09") || (this.SelectedText == "\n")) ? 1 : 0;
                while ((SelectionEnd < TextLength - 1) && (this.SelectedText[this.SelectionLength - 1] != ' ') && (this.SelectedText[this.SelectionLength - 1] != '　') && (this.SelectedText[this.SelectionLength - 1] != '\x09') && (this.SelectedText[this.SelectionLength - 1] != '\n')) this.SelectionLength++;
                // The loop above grows the selection until its last character is a separator or
                // its end reaches the last character of the text; a trailing separator is then
                // dropped. Example: in "C  Am7 G" with the caret on 'm' (index 4), the start moves
                // back to the space at 2 and then to 3, the length grows to 4 ("Am7 ") and is
                // trimmed to 3, so "Am7" is selected and 3 returned.
                this.SelectionLength -= ((this.SelectedText[this.SelectionLength - 1] == ' ') || (this.SelectedText[this.SelectionLength - 1] == '　') || (this.SelectedText[this.SelectionLength - 1] == '\x09') || (this.SelectedText[this.SelectionLength - 1] == '\n')) ? 1 : 0;
                // The returned length equals the selection now left in the control.
                nSelectedLength = this.SelectionLength;
            }
            catch (UserException e)
            {
                // Code is 0 for every exit here, so this collapses the selection at its start and
                // returns 0.
                this.SelectionLength = e.Code;
                nSelectedLength = e.Code;
            }
            return nSelectedLength;
        }

        /// <summary>
        /// 現在の入力位置から次の単語を選択します。
        /// </summary>
        /// <returns>選択文字列の文字数が返ります（エラーの時は負値が返ります）。</returns>
        public int SelectRightWord()
        {
            // Works on m_TempRichTextBox, not on this control: it selects forward from the temp
            // box's current SelectionStart to the end of the word there, without looking back. The
            // chord font, keyboard-image and transposition loops set the temp caret and then call
            // it.
            int nSelectedLength = 0;
            try
            {
                m_TempRichTextBox.SelectionLength = 1;
                if (m_TempRichTextBox.SelectionLength == 0) throw new UserException(0);

                // A separator at the start position yields 0; the calling loops then step one
                // character on.
                if (m_TempRichTextBox.SelectedText == " ") throw new UserException(0);
                else if (m_TempRichTextBox.SelectedText == "　") throw new UserException(0);
                else if (m_TempRichTextBox.SelectedText == "\x09") throw new UserException(0);
                else if (m_TempRichTextBox.SelectedText == "\n") throw new UserException(0);

                while ((TextBoxInfo.GetSelectionEnd(m_TempRichTextBox) < m_TempRichTextBox.TextLength - 1) && (m_TempRichTextBox.SelectedText[m_TempRichTextBox.SelectionLength - 1] != ' ') && (m_TempRichTextBox.SelectedText[m_TempRichTextBox.SelectionLength - 1] != '　') && (m_TempRichTextBox.SelectedText[m_TempRichTextBox.SelectionLength - 1] != '\x09') && (m_TempRichTextBox.SelectedText[m_TempRichTextBox.SelectionLength - 1] != '\n')) m_TempRichTextBox.SelectionLength++;
                // Same forward growth and trailing-separator trim as in SelectWord, bounded by
                // TextBoxInfo.GetSelectionEnd of the temp box. Example: with temp text "G7 C" and
                // the caret at 0, the selection grows to "G7 " and is trimmed to "G7", so 2 is
                // returned.
                m_TempRichTextBox.SelectionLength -= ((m_TempRichTextBox.SelectedText[m_TempRichTextBox.SelectionLength - 1] == ' ') || (m_TempRichTextBox.SelectedText[m_TempRichTextBox.SelectionLength - 1] == '　') || (m_TempRichTextBox.SelectedText[m_TempRichTextBox.SelectionLength - 1] == '\x09') || (m_TempRichTextBox.SelectedText[m_TempRichTextBox.SelectionLength - 1] == '\n')) ? 1 : 0;
                nSelectedLength = m_TempRichTextBox.SelectionLength;
            }
            catch (UserException e)
            {
                m_TempRichTextBox.SelectionLength = e.Code;
                nSelectedLength = e.Code;
            }
            return nSelectedLength;
        }

        /// <summary>
        /// 現在の入力位置から次の単語を選択します（テンポラリー RichTextBox オブジェクトの指定可能）。
        /// </summary>
        /// <param name="fTempRichTextBox">テンポラリー RichTextBox オブジェクトの指定フラグ</param>
        /// <returns>選択文字列の文字数が返ります（エラーの時は負値が返ります）。</returns>
        public int SelectRightWord(bool fTempRichTextBox)
        {
            int nSelectedLength = 0;
            // Same as SelectRightWord(), except that fTempRichTextBox chooses the box: true for
            // m_TempRichTextBox, false for this control.
            RichTextBox rtb = fTempRichTextBox ? m_TempRichTextBox : this;
            try
            {
                rtb.SelectionLength = 1;
                if (rtb.SelectionLength == 0) throw new UserException(0);

                if (rtb.SelectedText == " ") throw new UserException(0);
                else if (rtb.SelectedText == "　") throw new UserException(0);
                else if (rtb.SelectedText == "\x09") throw new UserException(0);
                else if (rtb.SelectedText == "\n") throw new UserException(0);

                while ((TextBoxInfo.GetSelectionEnd(rtb) < rtb.TextLength - 1) && (rtb.SelectedText[rtb.SelectionLength - 1] != ' ') && (rtb.SelectedText[rtb.SelectionLength - 1] != '　') && (rtb.SelectedText[rtb.SelectionLength - 1] != '\x09') && (rtb.SelectedText[rtb.SelectionLength - 1] != '\n')) rtb.SelectionLength++;
                rtb.SelectionLength -= ((rtb.SelectedText[rtb.SelectionLength - 1] == ' ') || (rtb.SelectedText[rtb.SelectionLength - 1] == '　') || (rtb.SelectedText[rtb.SelectionLength - 1] == '\x09') || (rtb.SelectedText[rtb.SelectionLength - 1] == '\n')) ? 1 : 0;
                nSelectedLength = rtb.SelectionLength;
            }
            catch (UserException e)
            {
                rtb.SelectionLength = e.Code;
                nSelectedLength = e.Code;
            }
            return nSelectedLength;
        }

        /// <summary>
        /// 記述中のコメント行を判定します（テンポラリー RichTextBox オブジェクトの指定可能）。
        /// </summary>
        /// <param name="fTempRichTextBox">テンポラリー RichTextBox オブジェクトの指定フラグ</param>
        /// <returns>処理結果を返します。
        /// <para> 1：    対象行はコメント行ではありません </para>
        /// <para> 0：    対象行はコメント行です </para>
        /// <para> 負値： エラーが発生しました </para>
        /// </returns>
        public int SkipCommentLine(bool fTempRichTextBox)
        {
            // Checks whether the caret stands inside a // comment on its own line and, if so,
            // moves it past the comment. The result is 1 when the caret is not in a comment or
            // could be moved on to more text, and 0 when the caret is at the end of the text or
            // the comment reaches the end of the text, in which case PlayText does not start.
            int nResult = 1; //対象行はコメント行ではありません
            RichTextBox rtb = fTempRichTextBox ? m_TempRichTextBox : this;
            try
            {
                // Selecting one character only tests that the caret is not at the end of the text;
                // a length of 0 there gives 0.
                rtb.SelectionLength = 1;
                if (rtb.SelectionLength == 0) throw new UserException(0);

                // Walks back from the caret towards the start of its line. Index 0 is never
                // examined, and a pair of slashes counts when the caret is on its first slash.
                for (int i = rtb.SelectionStart; i > 0; i--)
                {
                    if (rtb.Text[i] == '\n') break;
                    if (((i + 1) < rtb.TextLength) && (rtb.Text[i] == '/') && (rtb.Text[i + 1] == '/'))
                    {
                        int n = 2;
                        // Counts from the caret, starting two characters on, up to the next line
                        // feed or the end of the text, then moves the caret by that count.
                        // Example: in "C // x\nD" with the caret at 4 (the space after the
                        // slashes), the slashes are found at 2, the count stops at the line feed
                        // at 6, and the caret moves to 6.
                        for (; (rtb.SelectionStart + n < rtb.TextLength) && (rtb.Text[rtb.SelectionStart + n] != '\n'); n++) ;
                        rtb.SelectionStart += n;
                        // At the end of the text the one-character selection collapses to length
                        // 0, which reports the comment as reaching the end.
                        if (rtb.SelectionLength == 0) throw new UserException(0);
                        break;
                    }
                }
            }
            catch (UserException e)
            {
                nResult = e.Code;
            }
            finally
            {
                // The selection is always left empty at the caret, moved or not.
                rtb.SelectionLength = 0;
            }
            return nResult;
        }

        /// <summary>
        /// 現在の入力位置のある単語の先頭位置を取得します（テンポラリー RichTextBox オブジェクトの指定可能）。
        /// </summary>
        /// <param name="fTempRichTextBox">テンポラリー RichTextBox オブジェクトの指定フラグ</param>
        /// <returns>入力位置のある単語の先頭位置が返ります。</returns>
        public int SelectCurrentWordStart(bool fTempRichTextBox)
        {
            // Moves the chosen box's caret back to the first character of the word it stands in,
            // with the same backward walk as SelectWord, and returns the new SelectionStart. When
            // the text is empty or the caret is on a separator, the caret is not moved and its
            // position is returned. A one-character selection may remain afterwards.
            RichTextBox rtb = fTempRichTextBox ? m_TempRichTextBox : this;
            try
            {
                // Empty text returns the current SelectionStart unchanged.
                if (rtb.TextLength == 0) throw new UserException(0);

                rtb.SelectionLength = 1;
                if (rtb.SelectionLength == 0) throw new UserException(0);

                if (rtb.SelectedText == " ") throw new UserException(0);
                else if (rtb.SelectedText == "　") throw new UserException(0);
                else if (rtb.SelectedText == "\x09") throw new UserException(0);
                else if (rtb.SelectedText == "\n") throw new UserException(0);

                while ((rtb.SelectionStart > 0) && (rtb.SelectedText != " ") && (rtb.SelectedText != "　") && (rtb.SelectedText != "\x09") && (rtb.SelectedText != "\n")) rtb.SelectionStart--;
                // Step right when the walk stopped on a separator, so the result is the word's
                // first character.
                rtb.SelectionStart += ((rtb.SelectedText == " ") || (rtb.SelectedText == "　") || (rtb.SelectedText == "\x09") || (rtb.SelectedText == "\n")) ? 1 : 0;
            }
            catch (UserException) { }
            // Read after the catch, so every path returns a position.
            return rtb.SelectionStart;
        }

        /// <summary>
        /// 現在の入力位置から次の単語を選択し、割愛された空行数も返します（テンポラリー RichTextBox オブジェクトの指定可能）。
        /// </summary>
        /// <param name="fTempRichTextBox">テンポラリー RichTextBox オブジェクトの指定フラグ</param>
        /// <param name="nBlankCount">割愛された空行数を格納する変数</param>
        /// <returns>選択文字列の文字数が返ります（エラーの時は負値が返ります）。</returns>
        public int SelectRightWordEx(bool fTempRichTextBox, out int nBlankCount)
        {
            // Like SelectRightWord, but first skips separators and // comments, adding the number
            // of skipped characters to nBlankCount, and splits words at '=' and before //. So
            // "T=120" is read as "T", "=" and "120" over three calls. CreatePlayTextList reads the
            // music text word by word with it.
            int nSelectedLength = 0;
            nBlankCount = 0;
            RichTextBox rtb = fTempRichTextBox ? m_TempRichTextBox : this;
            try
            {
                rtb.SelectionLength = 1;
                if (rtb.SelectionLength == 0) throw new UserException(0);

                // Each pass skips one separator or single '/', or a whole // comment up to (not
                // including) its line feed, which the next pass then skips. The loop ends on the
                // first other character, or when the end of the text leaves the selection empty.
                while ((rtb.SelectedText == " ") || (rtb.SelectedText == "　") || (rtb.SelectedText == "\x09") || (rtb.SelectedText == "\n") || (rtb.SelectedText == "/"))
                {
                    if (((rtb.SelectionStart + 1) < rtb.TextLength) && (rtb.Text[rtb.SelectionStart] == '/') && (rtb.Text[rtb.SelectionStart + 1] == '/'))
                    {
                        int n = 2;
                        for (; (rtb.SelectionStart + n < rtb.TextLength) && (rtb.Text[rtb.SelectionStart + n] != '\n'); n++) ;
                        rtb.SelectionStart += n;
                        // nBlankCount counts characters, comment text included, not lines.
                        nBlankCount += n;
                    }
                    else
                    {
                        rtb.SelectionStart++;
                        nBlankCount++;
                    }
                }

                // Nothing but separators and comments remained after the caret.
                if (rtb.SelectionLength == 0) throw new UserException(0);
                // An '=' is returned alone as a one-character word.
                if (rtb.SelectedText != "=")
                {
                    while ((TextBoxInfo.GetSelectionEnd(rtb) < rtb.TextLength - 1) && (rtb.SelectedText[rtb.SelectionLength - 1] != ' ') && (rtb.SelectedText[rtb.SelectionLength - 1] != '　') && (rtb.SelectedText[rtb.SelectionLength - 1] != '\x09') && (rtb.SelectedText[rtb.SelectionLength - 1] != '\n'))
                    {
                        rtb.SelectionLength++;

                        int nSelectionEnd = TextBoxInfo.GetSelectionEnd(rtb);
                        // Stop before '=' so that a name and its value come back as separate
                        // words.
                        if (rtb.Text[nSelectionEnd] == '=')
                        {
                            rtb.SelectionLength--;
                            break;
                        }

                        // Stop before // so that a comment written right after a word is not part
                        // of it.
                        if (((nSelectionEnd + 1) < rtb.TextLength) && (rtb.Text[nSelectionEnd] == '/') && (rtb.Text[nSelectionEnd + 1] == '/'))
                        {
                            rtb.SelectionLength--;
                            break;
                        }
                    }
                }
                // Drop a trailing separator, as in SelectWord; after a break on '=' or // the last
                // character is not a separator and nothing is dropped.
                rtb.SelectionLength -= ((rtb.SelectedText[rtb.SelectionLength - 1] == ' ') || (rtb.SelectedText[rtb.SelectionLength - 1] == '　') || (rtb.SelectedText[rtb.SelectionLength - 1] == '\x09') || (rtb.SelectedText[rtb.SelectionLength - 1] == '\n')) ? 1 : 0;
                nSelectedLength = rtb.SelectionLength;
            }
            catch (UserException e)
            {
                rtb.SelectionLength = e.Code;
                nSelectedLength = e.Code;
            }
            return nSelectedLength;
        }

        /// <summary>
        /// 現在の入力位置のある単語を取得します。
        /// <para>文字列が選択されている時、または入力位置に単語がない時は選択文字列を返します。</para>
        /// </summary>
        /// <param name="nStart">単語の先頭位置</param>
        /// <param name="nLength">単語の文字数</param>
        /// <returns>現在の入力位置のある単語を返します。</returns>
        public string GetCurrentWord(out int nStart, out int nLength)
        {
            // Returns the word under the caret through its out positions without changing the
            // selection. When the text is empty, a selection exists, the caret is at or past the
            // end of its line, or it is on a separator, the current selection (possibly empty,
            // length 0) is returned instead, so callers test nLength for 0.
            nStart = -1;
            nLength = 0;
            string strCurrentWord = string.Empty;
            try
            {
                if (TextLength == 0) throw new UserException(-1);
                if (SelectionLength > 0) throw new UserException(-2);

                // Works on the caret's line taken from Lines, so nStart is first a column and is
                // turned back into a text index below.
                string strLine = Lines[CurrentLineNo];
                nStart = CurrentColumn;
                // A caret at the line's end has no character under it.
                if (nStart >= strLine.Length) throw new UserException(-3);

                if (strLine[nStart] == ' ') throw new UserException(-4);
                else if (strLine[nStart] == '　') throw new UserException(-5);
                else if (strLine[nStart] == '\x09') throw new UserException(-6);
                else if (strLine[nStart] == '\n') throw new UserException(-7);

                while ((nStart > 0) && (strLine[nStart] != ' ') && (strLine[nStart] != '　') && (strLine[nStart] != '\x09') && (strLine[nStart] != '\n')) nStart--;
                // Same backward walk and forward growth as SelectWord, done on the line string
                // instead of on the selection.
                nStart += ((strLine[nStart] == ' ') || (strLine[nStart] == '　') || (strLine[nStart] == '\x09') || (strLine[nStart] == '\n')) ? 1 : 0;
                nLength = 1;
                while ((nStart + nLength - 1 < strLine.Length - 1) && (strLine[nStart + nLength - 1] != ' ') && (strLine[nStart + nLength - 1] != '　') && (strLine[nStart + nLength - 1] != '\x09') && (strLine[nStart + nLength - 1] != '\n')) nLength++;
                nLength -= ((strLine[nStart + nLength - 1] == ' ') || (strLine[nStart + nLength - 1] == '　') || (strLine[nStart + nLength - 1] == '\x09') || (strLine[nStart + nLength - 1] == '\n')) ? 1 : 0;
                // Converts the column back to a text index: SelectionStart minus the distance from
                // the word start to the caret. Example: caret at text index 20 and column 6, word
                // starting at column 3, gives nStart = 20 - (6 - 3) = 17.
                nStart = SelectionStart - (CurrentColumn - nStart);
                strCurrentWord = Text.Substring(nStart, nLength);
            }
            catch (UserException)
            {
                // The fallback is the selection itself. A selection of one keyboard-image
                // character yields length 1, which lets PlayChord go on to its keyboard-image
                // check.
                strCurrentWord = SelectedText;
                nStart = SelectionStart;
                nLength = SelectionLength;
            }
            return strCurrentWord;
        }

        /// <summary>
        /// フォーカスを受け取った時に発生するイベントをオーバーライドし、単語単位の自動選択を解除します。
        /// </summary>
        /// <param name="e">イベントデータ</param>
        protected override void OnGotFocus(EventArgs e)
        {
            // Setting true and then false leaves automatic word-wise selection switched off each
            // time the control gets focus.
            AutoWordSelection = true;
            AutoWordSelection = false;
            base.OnGotFocus(e);
        }

        //
        // プロパティ
        //
        /// <summary>
        /// 入力位置の終端を取得します。
        /// </summary>
        /// <returns>入力位置の終端を返します。</returns>
        public int SelectionEnd { get { return SelectionStart + SelectionLength - 1; } }

        /// <summary>
        /// 選択範囲の文字数を取得または設定します（Mono では、改行を１文字と数える SelectedText の文字数を返します。
        /// また Mono の Select は前の選択範囲によって空の選択範囲を残すことがあるため、Mono では 0 を設定してから設定します）。
        /// </summary>
        public override int SelectionLength
        {
            // SelectionLength is virtual, so every read in this class, inside the word-selection
            // loops too, goes through GetSelectionLength and counts the same characters on Mono
            // and on Windows.
            get { return GetSelectionLength(this, base.SelectionLength); }
            // On Mono, 0 is set first so that any previous selection is cleared before the new
            // length applies.
            set { if (m_fMonoRuntime) base.SelectionLength = 0; base.SelectionLength = value; }
        }

        /// <summary>
        /// テンポラリー RichTextBox です。SelectionLength を ChordRichTextBox と同じく数えます。
        /// </summary>
        private class TempRichTextBox : RichTextBox
        {
            /// <summary>
            /// The temp box needs the same counting because the same loops run on it. The override
            /// applies even though m_TempRichTextBox is typed as RichTextBox, since the property is
            /// virtual.
            /// </summary>
            public override int SelectionLength
            {
                get { return GetSelectionLength(this, base.SelectionLength); }
                set { if (m_fMonoRuntime) base.SelectionLength = 0; base.SelectionLength = value; }
            }
        }

        /// <summary>
        /// Evaluated once per process: the type Mono.Runtime resolves only when running on Mono.
        /// </summary>
        private static readonly bool m_fMonoRuntime = Type.GetType("Mono.Runtime") != null;

        /// <summary>
        /// 選択範囲の文字数を返します。Mono の SelectionLength は改行を２文字と数えるため、Mono では SelectedText の文字数を返します。
        /// </summary>
        /// <param name="rtb">RichTextBox オブジェクト</param>
        /// <param name="nSelectionLength">RichTextBox の SelectionLength</param>
        /// <returns>選択範囲の文字数を返します。</returns>
        private static int GetSelectionLength(RichTextBox rtb, int nSelectionLength)
        {
            // On Windows the base value is returned unchanged.
            return m_fMonoRuntime ? rtb.SelectedText.Length : nSelectionLength;
        }

        /// <summary>
        /// テキストボックス内の現在の行数を取得します。
        /// </summary>
        /// <returns>テキストボックス内の現在の行数が返されます。<para /> テキストボックスに１行以上入力されていない時（テキスト：""）も１を返します。</returns>
        public int LineCount { get { return Lines.Length == 0 ? 1 : Lines.Length; } }

        /// <summary>
        /// テキストボックス内の現在の入力行番号を取得します。
        /// <para>ただしテキストボックスに１行以上入力されていない時（テキスト：""）は０を返します。</para>
        /// </summary>
        /// <returns>テキストボックス内の現在の入力行番号を返します。</returns>
        public int CurrentLineNo { get { return GetLineFromCharIndex(SelectionStart); } }

        /// <summary>
        /// テキストボックス内の現在の入力列番号を取得します。
        /// </summary>
        /// <returns>テキストボックス内の現在の入力列番号が返されます。</returns>
        public int CurrentColumn { get { return (SelectionStart - GetFirstCharIndexOfCurrentLine()); } }

        #region デリゲート
        /// <summary>
        /// Used to re-enter ErrMsg on the thread that owns the control.
        /// </summary>
        private delegate void ErrMsgDelegate(string strText);

        //
        // デリゲートメソッド
        //

        /// <summary>
        /// エラーメッセージを表示します。
        /// </summary>
        /// <param name="strText">エラーメッセージ文字列</param>
        public void ErrMsg(string strText)
        {
            try
            {
                // From another thread, such as the playback timer, the call is marshalled with
                // Invoke, and the exception thrown next only skips the direct MessageBox call; the
                // catch swallows it.
                if (base.InvokeRequired)
                {
                    base.Invoke(new ErrMsgDelegate(ErrMsg), new object[] { strText });
                    throw new UserException(-1);
                }
                // Pads each line break and the end of the message with
                // StringInfo.CreateSpaceString(4). The title is the ErrorMessage resource followed
                // by the product name.
                MessageBox.Show(this, strText.Replace(Environment.NewLine, StringInfo.CreateSpaceString(4) + Environment.NewLine) + StringInfo.CreateSpaceString(4), Project.Properties.Resources.ErrorMessage + " - " + Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// 直前のエラーメッセージ文字列を取得します。  
        /// </summary>
        public string LastError { get { return m_strLastError; } }
        #endregion

        /// <summary>
        /// 指定のマウスボタンが押された時に発生するイベントをオーバーライドします。
        /// </summary>
        /// <param name="e">イベントデータ</param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            try
            {
                // Decides on each press whether OLE drag-and-drop is allowed: only for the left
                // button, at or right of m_nLeftMargin, on a character inside the current
                // selection.
                int nMouseIndex = GetCharIndexFromPosition(e.Location);

                if (e.Button != MouseButtons.Left) throw new UserException(-1);
                if (e.X < m_nLeftMargin) throw new UserException(-2);
                if (SelectionLength == 0) throw new UserException(-3);
                if (nMouseIndex < SelectionStart) throw new UserException(-4);
                // SelectionEnd is the last selected index, so a press on any selected character
                // passes.
                if (nMouseIndex > SelectionEnd) throw new UserException(-5);

                // A press on the selection lets the control drag it; any other press turns
                // dragging off, so the press starts a normal selection.
                EnableAutoDragDrop = true;
            }
            catch (Exception)
            {
                // Every rejection and any error end here.
                EnableAutoDragDrop = false;
            }
            finally
            {
                // The base handler always runs, after the flag has been set.
                base.OnMouseDown(e);
            }
        }

        /// <summary>
        /// マウスのボタンが解放された時に発生するイベントをオーバーライドします。
        /// </summary>
        /// <param name="e">イベントデータ</param>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Dragging is switched off again on release and after a drop, so it is only on while a
            // press on a selection is held.
            EnableAutoDragDrop = false;
            base.OnMouseUp(e);
        }

        /// <summary>
        /// コントロールが他のコントロールの境界内にドロップされると発生するイベントをオーバーライドします。
        /// </summary>
        /// <param name="e">イベントデータ</param>
        protected override void OnDragDrop(DragEventArgs e)
        {
            // The base drop handling runs first, then dragging is switched off.
            base.OnDragDrop(e);
            EnableAutoDragDrop = false;
        }

        /// <summary>
        /// マウスポインターが移動した時に発生するイベントをオーバーライドします。
        /// </summary>
        /// <param name="e">イベントデータ</param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            try
            {
                // Shows the arrow over a selection, where a press would start a drag, and the
                // I-beam elsewhere. The arrow is never used while the IME is composing or showing
                // candidates, while the mouse is captured, left of m_nLeftMargin, or with no
                // selection.
                if (m_ImeComposition != ImeComposition.End) throw new UserException(-1);
                if (m_ImeStatus == ImeStatus.OpenCandicate) throw new UserException(-2);
                if (Capture) throw new UserException(-3);
                if (e.X < m_nLeftMargin) throw new UserException(-4);
                if (SelectionLength == 0) throw new UserException(-5);

                // The character under the pointer must lie within the selection for the arrow.
                int nMouseIndex = GetCharIndexFromPosition(e.Location);
                if (nMouseIndex < SelectionStart) throw new UserException(-6);
                if (nMouseIndex > SelectionEnd) throw new UserException(-7);
                Cursor = Cursors.Arrow;
            }
            catch (Exception)
            {
                // Cursor is assigned only when it differs, so moves over plain text do not reset
                // it each time.
                if (Cursor.Equals(Cursors.IBeam) == false) Cursor = Cursors.IBeam; 
            }
            finally
            {
                base.OnMouseMove(e);
            }
        }

        /// <summary>
        /// ハイパーリンクがクリックされた後で発生するイベント OnLinkClicked をオーバーライドします。
        /// </summary>
        /// <param name="e">イベントデータ</param>
        protected override void OnLinkClicked(LinkClickedEventArgs e)
        {
            Uri linkUri;
            // Only absolute links that are neither file paths nor UNC paths are started with
            // Process.Start; others are ignored. LinkClicked is raised either way.
            if (Uri.TryCreate(e.LinkText, UriKind.Absolute, out linkUri) && !linkUri.IsFile && !linkUri.IsUnc)
                Process.Start(linkUri.AbsoluteUri);
            base.OnLinkClicked(e);
        }

        /// <summary>
        ///  コントロールの垂直スクロール位置が変更されると発生するイベントをオーバーライドします。
        /// </summary>
        /// <param name="e">イベントデータ</param>
        protected override void OnVScroll(EventArgs e)
        {
            // The guide lines are drawn over the client area in OnPaint, so scrolling invalidates
            // the control to redraw them at their fixed x positions. With no line shown, nothing
            // extra is repainted.
            if (m_fVisibleLineOfLeftMargin || m_fVisibleLineOfRightMargin || m_fVisibleLineOfPaperWidth || m_fVisibleCenterLine) Invalidate();
            base.OnVScroll(e);
        }

        /// <summary>
        ///  コントロールの水平スクロール位置が変更されると発生するイベントをオーバーライドします。
        /// </summary>
        /// <param name="e">イベントデータ</param>
        protected override void OnHScroll(EventArgs e)
        {
            // Same as OnVScroll, for horizontal scrolling.
            if (m_fVisibleLineOfLeftMargin || m_fVisibleLineOfRightMargin || m_fVisibleLineOfPaperWidth || m_fVisibleCenterLine) Invalidate();
            base.OnHScroll(e);
        }

        /// <summary>
        /// マウスホイールが回転した時のメッセージを処理します。
        /// </summary>
        /// <param name="msg">ウィンドウメッセージ</param>
        private void OnMouseWheel(ref Message msg)
        {
            // The Zoom setter clamps to ZoomMin..ZoomMax, so wheel steps beyond the limits change
            // nothing. Exceptions here are swallowed.
            try
            {
                // Ctrl+wheel changes Zoom by ZoomMin (10) per message and the message is not
                // passed on, so the control's own Ctrl+wheel zoom does not also run. The high word
                // of WParam's low 32 bits is the signed wheel delta, and shifting the int right by
                // 16 keeps its sign.
                if ((ModifierKeys & Keys.Control) == Keys.Control)
                    Zoom += (((int)msg.WParam.ToInt64() >> 0x10) > 0) ? ZoomMin : -ZoomMin;
                else
                    base.WndProc(ref msg);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// コントロールを再描画する時のメッセージを処理します。
        /// </summary>
        /// <param name="msg">ウィンドウメッセージ</param>
        private void OnPaint(ref Message msg)
        {
            Graphics graphics = null;
            Pen penOfLeftMargin = null;
            Pen penOfRightMargin = null;
            Pen penOfPaper = null;
            Pen penOfCenter = null;

            try
            {
                // While m_fPaintSyntaxHighlight is false (during OnTextChanged and
                // RedrawSyntaxHighLightAllLines), WM_PAINT is answered with 0 and nothing is
                // painted, so the intermediate selections and colours of a recolouring are not
                // shown.
                if (m_fPaintSyntaxHighlight == false)
                {
                    msg.Result = IntPtr.Zero;
                    return;
                }

                // The text is painted first; the guide lines are drawn on top of it afterwards.
                base.WndProc(ref msg);

                //各縦線の描画位置を計算する
                int nLeftMargin = (int)Math.Round(m_nLeftMargin * ((double)m_nZoom / 100.0));
                // Margins are stored at zoom 100, then scaled by m_nZoom/100 and rounded. Example:
                // m_nLeftMargin 80 at zoom 150 gives x = 120.
                int nRightMargin = (int)Math.Round(m_nRightMargin * ((double)m_nZoom / 100.0));
                int nPaper = (int)Math.Round(m_nPaperWidth * ((double)m_nZoom / 100.0));
                // The centre lies halfway between the margins, with the half width divided as
                // integers before scaling. Example: margins 80 and 561 give 80 + 240 = 320 at zoom
                // 100.
                int nCenter = (int)Math.Round((m_nLeftMargin + ((m_nRightMargin - m_nLeftMargin) / 2)) * ((double)m_nZoom / 100.0));

                // A Graphics for the window handle draws directly on the control after the base
                // paint; it and the four pens are disposed in finally.
                graphics = Graphics.FromHwnd(Handle);
                penOfLeftMargin = new Pen(m_LineColorOfLeftMargin);
                penOfLeftMargin.DashStyle = m_DashStyleOfLeftMargin;
                penOfRightMargin = new Pen(m_LineColorOfRightMargin);
                penOfRightMargin.DashStyle = m_DashStyleOfRightMargin;
                penOfPaper = new Pen(m_LineColorOfPaperWidth);
                penOfPaper.DashStyle = m_DashStyleOfPaperWidth;
                penOfCenter = new Pen(m_CenterLineColor);
                penOfCenter.DashStyle = m_DashStyleOfCenterLine;

                // Each line runs from the top to the bottom of the client area and is drawn only
                // when its Visible flag is set.
                if (m_fVisibleLineOfLeftMargin) graphics.DrawLine(penOfLeftMargin, nLeftMargin, 0, nLeftMargin, ClientRectangle.Bottom);
                if (m_fVisibleLineOfRightMargin) graphics.DrawLine(penOfRightMargin, nRightMargin, 0, nRightMargin, ClientRectangle.Bottom);
                if (m_fVisibleLineOfPaperWidth) graphics.DrawLine(penOfPaper, nPaper, 0, nPaper, ClientRectangle.Bottom);
                if (m_fVisibleCenterLine) graphics.DrawLine(penOfCenter, nCenter, 0, nCenter, ClientRectangle.Bottom);
            }
            catch (Exception) { }
            finally
            {
                if (penOfLeftMargin != null)
                {
                    penOfLeftMargin.Dispose();
                    penOfLeftMargin = null;
                }
                if (penOfRightMargin != null)
                {
                    penOfRightMargin.Dispose();
                    penOfRightMargin = null;
                }
                if (penOfPaper != null)
                {
                    penOfPaper.Dispose();
                    penOfPaper = null;
                }
                if (penOfCenter != null)
                {
                    penOfCenter.Dispose();
                    penOfCenter = null;
                }
                if (graphics != null)
                {
                    graphics.Dispose();
                    graphics = null;
                }
            }
        }

        /// <summary>
        /// These three handlers record the IME composition phase before passing the message on; End
        /// is set again when composition finishes.
        /// </summary>
        private void WmImeStartComposition(ref Message msg)
        {
            m_ImeComposition = ImeComposition.Start;
            base.WndProc(ref msg);
        }

        private void WmImeComposition(ref Message msg)
        {
            m_ImeComposition = ImeComposition.Composition;
            base.WndProc(ref msg);
        }

        private void WmImeEndComposition(ref Message msg)
        {
            m_ImeComposition = ImeComposition.End;
            base.WndProc(ref msg);
        }

        private void OnWmImeNotify(ref Message msg)
        {
            // WParam holds the notification code; codes other than open and close candidate leave
            // m_ImeStatus as it is.
            int nMsgValue = msg.WParam.ToInt32();

            if (nMsgValue == IMN_CLOSECANDIDATE) m_ImeStatus = ImeStatus.CloseCandicate;
            else if (nMsgValue == IMN_OPENCANDIDATE) m_ImeStatus = ImeStatus.OpenCandicate;

            base.WndProc(ref msg);
        }

        private void OnWmSelectText(ref Message msg)
        {
            // WParam carries the start and LParam the length. Running Select here, inside WndProc,
            // performs the selection on the thread that owns the window.
            Select((int)msg.WParam, (int)msg.LParam);
            base.WndProc(ref msg);
        }

        /// <summary>
        /// 送信元のスレッドから渡されるメッセージを待機するウィンドウ メッセージ処理をオーバーライドします。
        /// </summary>
        /// <param name="msg">現在のインスタンスの Message をカプセル化するウィンドウメッセージ</param>
        protected override void WndProc(ref Message msg)
        {
            // Routes the messages this control handles itself; every other message goes to the
            // base unchanged. OnMouseWheel and OnPaint call the base themselves only when they
            // need to.
            switch (msg.Msg)
            {
                case (int)WindowMessage.WM_MOUSEWHEEL: OnMouseWheel(ref msg); break;
                case (int)WindowMessage.WM_PAINT: OnPaint(ref msg); break;

                case (int)WindowMessage.WM_IME_STARTCOMPOSITION: WmImeStartComposition(ref msg); break;
                case (int)WindowMessage.WM_IME_COMPOSITION: WmImeComposition(ref msg); break;
                case (int)WindowMessage.WM_IME_ENDCOMPOSITION: WmImeEndComposition(ref msg); break;

                case (int)WindowMessage.WM_IME_NOTIFY: OnWmImeNotify(ref msg); break;

                // WmSelectText (0x8001) lies in the WM_APP range of private message numbers and
                // selects the range given in WParam and LParam.
                case WmSelectText: OnWmSelectText(ref msg); break;

                default: base.WndProc(ref msg); break;
            }
        }

        /// <summary>
        /// 使用されているすべてのリソースを解除します。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true。アンマネージ リソースだけを破棄する場合は false。</param>
        protected override void Dispose(bool disposing)
        {
            // Only managed disposal releases the temp box and the TextMidi object; the fields are
            // nulled so that a second Dispose does not repeat it.
            if (disposing)
            {
                if (m_TempRichTextBox != null)
                {
                    m_TempRichTextBox.Dispose();
                    m_TempRichTextBox = null;
                }
                if (m_TextMidi != null)
                {
                    m_TextMidi.Dispose();
                    m_TextMidi = null;
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region SMFデータ作成機能
        /// <summary>
        /// テキストMIDI オブジェクトの初期化
        /// </summary>
        private void InitializeTextMidi()
        {
            // TextMidi receives this control and the completion handler that records the SMF path.
            m_TextMidi = new TextMidi(this, CreateSmfWork_Completed);
        }

        /// <summary>
        /// 現在のテキストにエラーなしのコードトラックが存在するかどうかを判定する
        /// </summary>
        /// <returns></returns>
        public bool ContainsChordTrack()
        {
            // Answered by Tracks.ContainsChordTrack from the current lines.
            return (Tracks.ContainsChordTrack(this.Lines));
        }

        /// <summary>
        /// SMFを作成する
        /// </summary>
        /// <param name="strTitle">楽曲のタイトル</param>
        /// <param name="strSmfName">SMF の絶対パス名</param>
        /// <param name="musicalTime">MIDIステップタイム</param>
        /// <param name="strArrangeStyle">アレンジフォーマット名</param>
        /// <param name="accompChordItemCreator">伴奏生成コードアイテムの種類</param>
        /// <param name="timeBase">タイムベース</param>
        /// <param name="middleC">表示対象とするドの音</param>
        /// <param name="nTranspose">記述されたMMLを移調する時の半音数</param>
        public int CreateSmf(string strTitle, string strSmfName, MusicalTime musicalTime, string strArrangeStyle, AccompChordItem accompChordItemCreator, TimeBase timeBase, MiddleC middleC, int nTranspose)
        {
            // Delegates to TextMidi; on completion, CreateSmfWork_Completed stores the resulting
            // path in m_strSmfName.
            return m_TextMidi.CreateSmf(strTitle, strSmfName, musicalTime, strArrangeStyle, accompChordItemCreator, timeBase, middleC, nTranspose);
        }

        /// <summary>
        /// ＳＭＦ作成処理を中止します。
        /// </summary>
        public void CreateSmfCancel()
        {
            // Cancelling is also delegated to TextMidi.
            m_TextMidi.CreateSmfCancel();
        }

        /// <summary>
        /// 音楽シーケンスデータファイル(*.smf) 作成ワーカー完了後のイベントメソッド
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CreateSmfWork_Completed(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            try
            {
                // RunWorkerCompletedEventArgs.Result throws when the worker failed or was
                // cancelled, and a null or foreign result fails at the cast or member access. In
                // every such case SmfName becomes empty.
                m_strSmfName = ((CreateSmfWorkResult)e.Result).SmfName;
            }
            catch (Exception)
            {
                m_strSmfName = string.Empty;
            }
        }
        #endregion

        #region  編集機能
        /// <summary>
        /// 編集処理の初期化
        /// </summary>
        private void InitializeEdit()
        {
            // Typing starts in insert mode; ChangeInsertKeyMode toggles it.
            m_InsertKeyMode = InsertKeyMode.Insert;
        }

        /// <summary>
        /// Modified プロパティをリセットします。
        /// </summary>
        /// <param name="fModified">Modified プロパティの値</param>
        public void Reset(bool fModified)
        {
            // Sets the Modified flag directly; Reset() clears it.
            Modified = fModified;
        }

        /// <summary>
        /// Modified プロパティをリセットします。
        /// </summary>
        public void Reset()
        {
            Reset(false);
        }

        /// <summary>
        /// リッチテキスト形式のテキストです（Mono の書いた RTF は MendMonoRtf で直します）。
        /// </summary>
        public new string Rtf
        {
            // Hides the base property with new: reads and writes through a ChordRichTextBox
            // reference are mended, but m_TempRichTextBox.Rtf, typed RichTextBox, is the unmended
            // base property.
            get { return MendMonoRtf(base.Rtf); }
            set { base.Rtf = MendMonoRtf(value); }
        }

        /// <summary>
        /// 選択しているリッチテキスト形式のテキストです（Mono の書いた RTF は MendMonoRtf で直します）。
        /// </summary>
        public new string SelectedRtf
        {
            // Also hidden with new. Every write-back from the temp box in this class goes through
            // this setter, which also keeps OnTextChanged from recolouring during the write.
            get { return MendMonoRtf(base.SelectedRtf); }
            set
            {
                // Mono raises TextChanged for SelectedRtf, which Windows' RichEdit does not; the line is not
                // recoloured then (that recursed, and undid the formatting written).
                bool fOnTextChanged = m_fOnTextChanged;
                // The previous flag value is restored afterwards rather than set to true, so a
                // caller that had it off keeps it off.
                m_fOnTextChanged = false;
                string strRtf = MendMonoRtf(value);
                // Mono ends the first paragraph of its RTF at the end of the caret's line: unless the selection ends
                // the text, a line break is put in its place first (the selection is deleted before, as Mono throws
                // when a focused box replaces a selection within a line by a line break), which that paragraph
                // mark then takes.
                if (IsMonoRtf(value) && Regex.IsMatch(strRtf, @"\\par(?![a-z])") && (SelectionStart + SelectionLength < TextLength))
                {
                    // Only Mono-written RTF that contains a \par control word (the lookahead
                    // excludes longer words such as \pard), with a selection that does not reach
                    // the end of the text, takes this path.
                    SelectedText = string.Empty;
                    SelectedText = "\n";
                    // The selection collapses to just before the inserted line feed, and the RTF
                    // is written there.
                    Select(SelectionStart - 1, 0);
                }
                // The base control always receives the mended RTF.
                base.SelectedRtf = strRtf;
                m_fOnTextChanged = fOnTextChanged;
            }
        }

        private const string MonoGenerator = @"{\*\generator Mono RichTextBox;}";

        /// <summary>
        /// Mono の RichTextBox が書いた RTF（\*\generator の印がある RTF）かどうかを返します。
        /// </summary>
        private static bool IsMonoRtf(string strRtf)
        {
            // Mono's RTF is recognised only by its generator group; null counts as not Mono.
            return (strRtf != null) && strRtf.Contains(MonoGenerator);
        }

        /// <summary>
        /// Mono の RichTextBox が書いた RTF（\*\generator の印がある RTF）を、読み戻して同じテキストになる RTF に直します。
        /// U+0100 以上の文字（\' と UTF-16 の 16 進。お は \'304A）を \uN? にし、テキストにない最後の段落記号を除きます。
        /// 16 進は 4 桁まで読むため、U+0080～U+0FFF の文字のすぐ後の 0-9、A-F は取り違えます。印のない RTF はそのまま返します。
        /// </summary>
        private static string MendMonoRtf(string strRtf)
        {
            if (!IsMonoRtf(strRtf)) return strRtf;
            strRtf = Regex.Replace(strRtf.Replace(MonoGenerator, string.Empty), @"\\'([0-9A-F]{3,4})", match => @"\u" + Convert.ToInt32(match.Groups[1].Value, 16) + "?");
            // Then removes a \par standing just before the final closing brace, keeping the brace
            // and surrounding white space. It is kept when it follows a line feed that does not
            // itself come right after \par. Example: "abc\par\n}" ends as "abc\n}".
            return Regex.Replace(strRtf, @"(?<!(?<!\\par)\n)\\par(\s*}\s*)$", "$1");
        }

        /// <summary>
        /// 直前の編集操作を取り消します。
        /// </summary>
        public new void Undo()
        {
            // OnTextChanged recolouring is off during the undo and is turned back on at the end.
            m_fOnTextChanged = false;
            // The action names are the localized strings the control reports: 不明 is unknown, 入力
            // typing and 貼り付け paste.
            if (UndoActionName.Equals("不明"))  // テキスト入力時、貼り付け時に発生する
            {
                // Undo every unknown step in a row, counting them, until a named action is on top.
                int undoCount = 0;
                do
                {
                    base.Undo();
                    undoCount++;
                }
                while (UndoActionName.Equals("不明"));

                // Then undo one more step when exactly one unknown step was undone, when three
                // were undone and typing is next, or when paste is next; in any other case redo
                // one step back.
                if ((undoCount == 1) || (undoCount == 3 && UndoActionName.Equals("入力") || UndoActionName.Equals("貼り付け")))
                    base.Undo();
                else
                    base.Redo();
            }
            else
                base.Undo();

            // If the undo left the whole text selected, the selection collapses to its start.
            if (SelectionLength == TextLength)  // すべてのテキストが選択状態となる場合、未選択状態に戻します
                SelectionLength = 0;
            m_fOnTextChanged = true;
        }

        /// <summary>
        /// 直前の編集操作を再実行します。
        /// </summary>
        public new void Redo()
        {
            try
            {
                // Drawing is off and the caret and scroll position are saved, so the extra redo
                // and undo steps are not seen and the view returns to where it was.
                BeginUpdate();
                m_fOnTextChanged = false;
                int nSelectionStart = SelectionStart;
                Point p = Point.Empty;
                User32Api.SendMessage(this.Handle, User32Api.EM_GETSCROLLPOS, 0, ref p);
                // The name of the step about to be redone decides the follow-up below.
                string actionName = RedoActionName;
                base.Redo();

                // If that step was unknown, redo through all following unknown steps, then redo
                // once more when only one was found, otherwise undo one back.
                if (actionName.Equals("不明"))
                {
                    int redoCount = 0;
                    do
                    {
                        base.Redo();
                        redoCount++;
                    }
                    while (RedoActionName.Equals("不明"));

                    if (redoCount == 1)
                        base.Redo();
                    else
                        base.Undo();
                }
                else if (RedoActionName.Equals("不明"))
                {
                    // If a named step is followed by unknown steps, redo through them; one step
                    // back is undone when more than one was found, except after typing with
                    // exactly three.
                    int redoCount = 0;
                    do
                    {
                        base.Redo();
                        redoCount++;
                    }
                    while (RedoActionName.Equals("不明"));

                    if(!(actionName.Equals("入力") & redoCount == 3))
                        if (redoCount > 1) base.Undo();
                }

                // A redo that left a selection collapses back to the caret saved before.
                if (SelectionLength > 0)
                {
                    SelectionStart = nSelectionStart;
                    SelectionLength = 0;
                }
                // EM_SETSCROLLPOS restores the scroll offset read earlier with EM_GETSCROLLPOS.
                User32Api.SendMessage(this.Handle, User32Api.EM_SETSCROLLPOS, 0, ref p);
            }
            catch (Exception) { }
            finally
            {
                // Recolouring and drawing come back on even when a step threw.
                m_fOnTextChanged = true;
                EndUpdate();
            }
        }

        /// <summary>
        /// 選択範囲に現在クリップボードにあるデータを貼り付けます。
        /// </summary>
        public new void Paste()
        {
            Bitmap bmp = null;
            try
            {
                // Files on the clipboard are inserted as images, Mono-written RTF goes through
                // SelectedRtf, and anything else uses the base Paste. Errors are swallowed.
                IDataObject ido = Clipboard.GetDataObject();
                string strRtf = ido.GetData(DataFormats.Rtf) as string;
                if (ido.GetDataPresent(DataFormats.FileDrop))
                {
                    // Each PasteImage call puts that image on the clipboard, so afterwards the
                    // clipboard holds the last image instead of the file list. A file that is not
                    // an image makes PasteImage return -1, which is ignored here.
                    string[] imageFiles = (string[])ido.GetData(DataFormats.FileDrop);
                    foreach (string name in imageFiles)
                    {
                        PasteImage(name);
                    }
                }
                // Mono's RTF is written through SelectedRtf, which mends it and sets its lines where Windows sets them.
                else if (IsMonoRtf(strRtf))
                    SelectedRtf = strRtf;
                else
                    base.Paste();
            }
            catch (Exception) { }
            finally
            {
                if (bmp != null)
                {
                    bmp.Dispose();
                    bmp = null;
                }
            }
        }

        /// <summary>
        /// 選択範囲に現在指定の画像ファイルのデータを貼り付けます。
        /// </summary>
        /// <param name="strImageFileName">画像ファイルの絶対パス名</param>
        public int PasteImage(string strImageFileName)
        {
            // Loads the file as a Bitmap, puts it on the clipboard and pastes it at the selection.
            // Returns 1, or -1 when the file cannot be loaded or pasted; the image stays on the
            // clipboard.
            int nResult = 1;
            Bitmap bmp = null;
            try
            {
                Clipboard.SetImage(bmp = new Bitmap(strImageFileName));
                base.Paste();
            }
            catch (Exception)
            {
                nResult = -1;   // エラーが発生
            }
            finally
            {
                if (bmp != null)
                {
                    bmp.Dispose();
                    bmp = null;
                }
            }
            return nResult;
        }

        /// <summary>
        /// タグ付きテキストを貼り付けます。
        /// </summary>
        public void PasteText()
        {
            // Pastes the clipboard's plain Unicode text with keyword highlighting: the text is
            // first coloured in the temp box, copied back to the clipboard as RTF, then pasted
            // here.
            m_TempRichTextBox.Clear();
            m_TempRichTextBox.Paste(DataFormats.GetFormat(DataFormats.UnicodeText));
            m_TempRichTextBox.SelectAll();
            // All temp text takes ForeColor before the keyword pass colours the matches.
            m_TempRichTextBox.SelectionColor = ForeColor;
            RedrawSyntaxHighLightKeywords(0, m_TempRichTextBox.Text, true);
            m_TempRichTextBox.SelectAll();
            // Copy replaces the clipboard's content with the highlighted RTF, which the paste
            // below reads.
            m_TempRichTextBox.Copy();

            // Caret and line before the paste, used to recolour the line on which the paste
            // started.
            int nSelectionStart1 = SelectionStart;
            int nCurrentLineNo = GetLineFromCharIndex(nSelectionStart1);
            m_fOnTextChanged = false;
            BeginUpdate();
            // The RTF that Mono's Copy put on the clipboard is written as ChordRichTextBox.Paste writes it.
            string strRtf = (string)Clipboard.GetData(DataFormats.Rtf);
            if (IsMonoRtf(strRtf)) SelectedRtf = strRtf;
            else base.Paste(DataFormats.GetFormat(DataFormats.Rtf));
            // After the paste the caret stands at the end of the inserted text.
            int nSelectionStart2 = SelectionStart;
            int nSelectionLength2 = SelectionLength;
            int nPasteLineNo = GetLineFromCharIndex(nSelectionStart2);

            // Line start: back to just after the previous line feed; line end: forward to the next
            // line feed or the end of the text.
            int nLineStart = nSelectionStart1;
            for (; (nLineStart > 0) && (Text[nLineStart - 1] != '\n'); nLineStart--) ;
            int nLineEnd = nSelectionStart1;
            for (; (nLineEnd < Text.Length) && (Text[nLineEnd] != '\n'); nLineEnd++) ;
            int nLength = nLineEnd - nLineStart;
            string strSyntaxHighLightLine = Text.Substring(nLineStart, nLength);
            RedrawSyntaxHighLightLine(nLineStart, strSyntaxHighLightLine);

            // When the paste spanned lines, the line where it ended is recoloured too; lines
            // wholly inside the paste keep the colouring made in the temp box.
            if (nPasteLineNo != nCurrentLineNo)
            {
                nLineStart = nSelectionStart2;
                for (; (nLineStart > 0) && (Text[nLineStart - 1] != '\n'); nLineStart--) ;
                nLineEnd = nSelectionStart2;
                for (; (nLineEnd < Text.Length) && (Text[nLineEnd] != '\n'); nLineEnd++) ;
                nLength = nLineEnd - nLineStart;
                strSyntaxHighLightLine = Text.Substring(nLineStart, nLength);
                RedrawSyntaxHighLightLine(nLineStart, strSyntaxHighLightLine);
            }
            // Leave the caret after the pasted text.
            SelectionStart = nSelectionStart2;
            SelectionLength = nSelectionLength2;
            EndUpdate();
            m_fOnTextChanged = true;
        }

        /// <summary>
        /// 指定の行の最後の文字位置を返します。
        /// </summary>
        /// <param name="nLineNumber">行番号</param>
        /// <returns>指定の行の最後の文字位置</returns>
        public int GetLastCharIndexFromLine(int nLineNumber)
        {
            int nIndex = GetFirstCharIndexFromLine(nLineNumber);
            for (; nIndex < Text.Length; nIndex++) if (Text[nIndex] == '\n') break;
            return nIndex;   //指定の行の最後の文字位置
        }

        /// <summary>
        /// 入力位置より先頭方向へ存在する検索文字列を検索します。
        /// </summary>
        /// <param name="strTarget">検索文字列</param>
        /// <param name="fFindMatchCase">大文字と小文字を区別して検索する場合はtrue</param>
        /// <param name="fFindWholeWord">検索対象が完全な単語である場合のみ検索する場合はtrue</param>
        /// <returns>検索文字列が存在する入力位置を返します（見つからない時は "-1" が返されます）。</returns>
        public int FindUpward(string strTarget, bool fFindMatchCase, bool fFindWholeWord)
        {
            int nTextStart = -1;
            try
            {
                // Searches backwards from the caret for the nearest earlier match and selects it.
                // Returns its index, or -1 when the target is empty, the caret is at 0, nothing is
                // found or an exception occurs.
                if (strTarget.Length == 0) throw new UserException(-1);
                if (SelectionStart == 0) throw new UserException(-2);
                // Reverse makes Find search from the range end towards 0; NoHighlight keeps Find
                // from selecting, because the hit is selected below.
                RichTextBoxFinds rtbFinds = RichTextBoxFinds.Reverse | RichTextBoxFinds.NoHighlight | (fFindMatchCase ? RichTextBoxFinds.MatchCase : RichTextBoxFinds.None) | (fFindWholeWord ? RichTextBoxFinds.WholeWord : RichTextBoxFinds.None);
                // Each hit is checked again with a string comparison under the current culture,
                // case-sensitive only when fFindMatchCase is set.
                StringComparison stringComparisonValue = fFindMatchCase ? StringComparison.CurrentCulture : StringComparison.CurrentCultureIgnoreCase;
                SelectionLength = 0;

                // The range is 0 up to the caret; after a rejected hit it ends at that hit's start
                // and the search repeats.
                int end = SelectionStart;
                while ((nTextStart = Find(strTarget, 0, end, rtbFinds)) >= 0)
                {
                    if (Text.Substring(nTextStart, strTarget.Length).Equals(strTarget, stringComparisonValue))
                    {
                        Select(nTextStart, strTarget.Length);
                        ScrollToCaret();
                        Select(nTextStart, strTarget.Length);
                        break;
                    }
                    else end = nTextStart;
                }
            }
            catch (Exception)
            {
                nTextStart = -1;
            }
            return nTextStart;   //見つからない時は "-1"
        }

        /// <summary>
        /// 入力位置より終端方向へ存在する検索文字列を検索します。
        /// </summary>
        /// <param name="strTarget">検索文字列</param>
        /// <param name="fFindMatchCase">大文字と小文字を区別して検索する場合はtrue、それ以外の時はfalse</param>
        /// <param name="fFindWholeWord">検索対象が完全な単語である場合のみ検索する場合は true、それ以外の時は false</param>
        /// <returns>検索文字列が存在する入力位置を返します。（見つからない時は "-1" が返されます）</returns>
        public int FindDownward(string strTarget, bool fFindMatchCase, bool fFindWholeWord)
        {
            int nTextStart = -1;
            try
            {
                // Searches forward from just after the selection, so calling it again after a hit
                // moves on to the next one. Returns the hit index or -1, like FindUpward.
                if (strTarget.Length == 0) throw new UserException(-1);
                // Nothing follows when the selection ends on the last character; an empty
                // selection at the end of the text also stops here, because SelectionEnd is then
                // TextLength - 1.
                if (SelectionEnd == TextLength - 1) throw new UserException(-2);
                RichTextBoxFinds rtbFinds = RichTextBoxFinds.NoHighlight | (fFindMatchCase ? RichTextBoxFinds.MatchCase : RichTextBoxFinds.None) | (fFindWholeWord ? RichTextBoxFinds.WholeWord : RichTextBoxFinds.None);
                StringComparison stringComparisonValue = fFindMatchCase ? StringComparison.CurrentCulture : StringComparison.CurrentCultureIgnoreCase;
                // Collapses to just after the selection. Example: a selection at 10 with length 3
                // gives a search start of 13.
                Select(SelectionEnd + 1, 0);

                int start = SelectionEnd + 1;
                while ((nTextStart = Find(strTarget, start, rtbFinds)) >= 0)
                {
                    // A hit rejected by the culture comparison moves the search start past it.
                    if (Text.Substring(nTextStart, strTarget.Length).Equals(strTarget, stringComparisonValue))
                    {
                        Select(nTextStart, strTarget.Length);
                        ScrollToCaret();
                        Select(nTextStart, strTarget.Length);
                        break;
                    }
                    else start = nTextStart + strTarget.Length;
                }
            }
            catch (Exception)
            {
                nTextStart = -1;
            }
            return nTextStart;   //見つからない時は "-1"
        }

        /// <summary>
        /// テキストボックスの再描画を起こすメッセージの送信を終了します。
        /// </summary>
        public void BeginUpdate()
        {
            // WM_SETREDRAW with 0 stops repainting until EndUpdate. Calls are not counted, so one
            // EndUpdate turns drawing back on even inside another Begin/End pair.
            User32Api.SendMessage(Handle, User32Api.WM_SETREDRAW, 0, 0);
        }

        /// <summary>
        /// テキストボックスの再描画を起こすメッセージの送信を開始します。
        /// </summary>
        public void EndUpdate()
        {
            User32Api.SendMessage(Handle, User32Api.WM_SETREDRAW, 1, 0);
            // Invalidate repaints everything that changed while drawing was off.
            Invalidate();
        }

        /// <summary>
        /// 指定された条件で、指定された文字列を別の文字列に置換します。
        /// </summary>
        /// <param name="strBefore">置換対象となる文字列</param>
        /// <param name="strAfter">置換後の文字列</param>
        /// <param name="fFindMatchCase">大文字と小文字を区別して検索する場合は true、それ以外の時は false</param>
        /// <param name="fFindWholeWord">検索対象が完全な単語である場合のみ検索する場合は true、それ以外の時は false</param>
        /// <param name="fFindInSelection">現在選択されているテキストのみ検索する場合は true、それ以外の時は false</param>
        /// <returns>実行結果を返します。
        /// <para> 0以上： 置換処理に成功しました（置換された文字列の先頭位置が返されます） </para>
        /// <para> 負値： 一致する文字列が見つからないか、エラーが発生しました </para>
        /// </returns>
        public int Replace(string strBefore, string strAfter, bool fFindMatchCase, bool fFindWholeWord, bool fFindInSelection)
        {
            int nResult = -1;
            try
            {
                // Finds the next match, selects it and replaces it, re-highlighting the line on
                // which it starts. Returns the match's start index, or -1 when the target is
                // empty, nothing matches or an error occurs.
                if (strBefore.Length == 0) throw new UserException(-1);
                RichTextBoxFinds rtbFinds = RichTextBoxFinds.NoHighlight | (fFindMatchCase ? RichTextBoxFinds.MatchCase : RichTextBoxFinds.None) | (fFindWholeWord ? RichTextBoxFinds.WholeWord : RichTextBoxFinds.None);
                StringComparison stringComparisonValue = fFindMatchCase ? StringComparison.CurrentCulture : StringComparison.CurrentCultureIgnoreCase;

                // With fFindInSelection the search covers only the current selection; otherwise it
                // starts just after the selection and runs to the end of the text.
                if (fFindInSelection)
                {
                    if (SelectionLength == 0) throw new UserException(-2);

                    int start = SelectionStart;
                    int end = SelectionEnd + 1;
                    while ((nResult = Find(strBefore, start, end, rtbFinds)) >= 0)
                    {
                        if (Text.Substring(nResult, strBefore.Length).Equals(strBefore, stringComparisonValue))
                        {
                            Select(nResult, strBefore.Length);
                            ScrollToCaret();
                            break;
                        }
                        else
                            start = nResult + strBefore.Length;
                    }
                    if (nResult < 0) throw new UserException(-3);
                }
                else
                {
                    int start = SelectionEnd + 1;
                    while ((nResult = Find(strBefore, start, rtbFinds)) >= 0)
                    {
                        if (Text.Substring(nResult, strBefore.Length).Equals(strBefore, stringComparisonValue))
                        {
                            Select(nResult, strBefore.Length);
                            ScrollToCaret();
                            break;
                        }
                        else
                            start = nResult + strBefore.Length;
                    }
                    if (nResult < 0) throw new UserException(-4);
                }

                // From here the match is selected; the line holding its start is rebuilt in the
                // temp box and written back as RTF.
                m_fOnTextChanged = false;
                BeginUpdate();
                int nSelectionStart = SelectionStart;
                int nSelectionLength = SelectionLength;
                // Example: in "ab\ncd X ef\ng" with the match at 6, the line runs from 3 to the
                // line feed at 10, so nLength is 7 and the line is "cd X ef".
                int nLineStart = nSelectionStart;
                for (; (nLineStart > 0) && (Text[nLineStart - 1] != '\n'); nLineStart--) ;
                int nLineEnd = nSelectionStart;
                for (; (nLineEnd < Text.Length) && (Text[nLineEnd] != '\n'); nLineEnd++) ;
                int nLength = nLineEnd - nLineStart;
                string strSyntaxHighLightLine = Text.Substring(nLineStart, nLength);
                // The temp box receives the line's plain text in ForeColor; the match, at its
                // column within the line, is then replaced by strAfter.
                m_TempRichTextBox.Text = strSyntaxHighLightLine;
                m_TempRichTextBox.SelectAll();
                m_TempRichTextBox.SelectionColor = ForeColor;
                m_TempRichTextBox.SelectionStart = nSelectionStart - nLineStart;
                m_TempRichTextBox.SelectionLength = nSelectionLength;
                m_TempRichTextBox.SelectedText = strAfter;
                // Keywords are coloured in the temp box only; the write-back follows below.
                RedrawSyntaxHighLightKeywords(nLineStart, m_TempRichTextBox.Text, true);
                // The original line, at its old length, is selected and overwritten with the temp
                // box's RTF.
                Select(nLineStart, nLength);
                m_TempRichTextBox.SelectAll();
                SelectedRtf = m_TempRichTextBox.SelectedRtf;
                // The replacement text is left selected; it starts where the match started.
                Select(nSelectionStart, strAfter.Length);
                EndUpdate();
                m_fOnTextChanged = true;
            }
            catch (Exception)
            {
                nResult = -1;
            }
            return nResult;
        }

        /// <summary>
        /// 指定された条件で、指定された文字列をすべて別の文字列に置換します。
        /// <para>メモ：</para>
        /// <para>置換処理の要領は以下のとおり。</para>
        /// <para>１：テンポラリー RichTextBox(m_TempRichTextBox)に対し、操作対象テキストを設定</para>
        /// <para>２：文字列末尾が改行でない場合は半角スペースを１つ追加</para>
        /// <para>３：検索</para>
        /// <para>４：一致する文字列を発見した場合は置換（カーソル位置が変化する）</para>
        /// <para>５：３～４を繰り返す</para>
        /// <para>６：置換した個数が１以上の場合は、テンポラリー RichTextBox の内容を RichText 形式で選択範囲またはテキスト全体に反映</para>
        /// <para>７：置換した個数が０の場合は「０個置換」を返す</para>
        /// </summary>
        /// <param name="strBefore">置換対象となる文字列</param>
        /// <param name="strAfter">置換後の文字列</param>
        /// <param name="fFindMatchCase">大文字と小文字を区別して検索する場合は true、それ以外の時は false</param>
        /// <param name="fFindWholeWord">検索対象が完全な単語である場合のみ検索する場合は true、それ以外の時は false</param>
        /// <param name="fFindInSelection">現在選択されているテキストのみ検索する場合は true、それ以外の時は false</param>
        /// <returns>実行結果を返します。
        /// <para> 0：    一致する文字列が見つけらませんでした </para>
        /// <para> 正値： 置換処理に成功しました（置換した個数が返されます） </para>
        /// <para> 負値： エラーが発生しました </para>
        /// </returns>
        public int ReplaceAll(string strBefore, string strAfter, bool fFindMatchCase, bool fFindWholeWord, bool fFindInSelection)
        {
            int nReplaceCount = 0;   //置換した個数
            int nFound;
            try
            {
                // Replaces every match, within the selection or in the whole text, first in the
                // temp box, then writes the result back in one SelectedRtf assignment. Returns the
                // count; 0 means no match or an empty selection, and -1 with m_strLastError set
                // means an empty target or an error.
                if (strBefore.Length == 0) throw new UserException(-1, "検索文字列が設定されていません。");
                // Each hit is selected in the temp box (Mono's Find does not select it), and the
                // loop uses that selection both to check the hit and as the point to search on
                // from.
                RichTextBoxFinds rtbFinds = RichTextBoxFinds.None | (fFindMatchCase ? RichTextBoxFinds.MatchCase : RichTextBoxFinds.None) | (fFindWholeWord ? RichTextBoxFinds.WholeWord : RichTextBoxFinds.None);
                StringComparison stringComparisonValue = fFindMatchCase ? StringComparison.CurrentCulture : StringComparison.CurrentCultureIgnoreCase;

                // In-selection path: the selection's RTF is copied to the temp box and coloured
                // ForeColor.
                if (fFindInSelection)
                {
                    if (SelectionLength == 0) throw new UserException(0);
                    m_TempRichTextBox.Rtf = SelectedRtf;
                    m_TempRichTextBox.SelectAll();
                    m_TempRichTextBox.SelectionColor = ForeColor;
                    // fNewLine tells whether the selection ends with a line feed. If not, a space
                    // is appended so that the last real character is not at the end of the temp
                    // text; that space is left out of the search range and of the write-back.
                    bool fNewLine = SelectedText[SelectedText.Length - 1].Equals('\n');
                    if (fNewLine == false) m_TempRichTextBox.AppendText(" ");

                    m_TempRichTextBox.Select(0, 0);
                    // The loop runs while the selection ends before the last searchable character
                    // and Find reports a hit. After each replacement the inserted text stays
                    // selected, so the next search begins right after it and never matches inside
                    // strAfter. Example: replacing C by CC in "C D" makes one replacement, giving
                    // "CC D".
                    while ((m_TempRichTextBox.SelectionStart + m_TempRichTextBox.SelectionLength - 1 < m_TempRichTextBox.TextLength - (fNewLine ? 0 : 1) - 1) && ((nFound = m_TempRichTextBox.Find(strBefore, m_TempRichTextBox.SelectionStart + m_TempRichTextBox.SelectionLength, m_TempRichTextBox.TextLength - (fNewLine ? 0 : 1), rtbFinds)) >= 0))
                    {
                        m_TempRichTextBox.Select(nFound, strBefore.Length);
                        // A hit that fails the culture comparison stays selected, so the next
                        // search starts after it.
                        if (m_TempRichTextBox.SelectedText.Equals(strBefore, stringComparisonValue))
                        {
                            int nReplaceStart = m_TempRichTextBox.SelectionStart;
                            m_TempRichTextBox.SelectedText = strAfter;
                            m_TempRichTextBox.Select(nReplaceStart, strAfter.Length);
                            nReplaceCount++;
                        }
                    }

                    // Nothing is written back when no replacement was made.
                    if (nReplaceCount > 0)
                    {
                        int nSelectionStart1 = SelectionStart;
                        int nSelectionLength1 = SelectionLength;
                        int nLineNo1 = GetLineFromCharIndex(nSelectionStart1);
                        m_fOnTextChanged = false;
                        BeginUpdate();

                        // The keyword pass runs over the whole temp text, which starts at offset
                        // 0.
                        RedrawSyntaxHighLightKeywords(0, m_TempRichTextBox.Text, true);
                        // nLength is the temp text length without the appended space.
                        int nLength = m_TempRichTextBox.TextLength - (fNewLine ? 0 : 1);
                        if (fNewLine == false) m_TempRichTextBox.Select(0, nLength);
                        Select(nSelectionStart1, nSelectionLength1);
                        // With a line-feed ending the whole temp RTF replaces the selection;
                        // otherwise only the part without the space.
                        SelectedRtf = fNewLine ? m_TempRichTextBox.Rtf : m_TempRichTextBox.SelectedRtf;
                        int nSelectionStart2 = SelectionStart;
                        int nLineNo2 = GetLineFromCharIndex(nSelectionStart2);

                        // The first line, and the last line if it differs, touched by the
                        // write-back are recoloured, as in PasteText.
                        int nLineStart = nSelectionStart1;
                        for (; (nLineStart > 0) && (Text[nLineStart - 1] != '\n'); nLineStart--) ;
                        int nLineEnd = nSelectionStart1;
                        for (; (nLineEnd < Text.Length) && (Text[nLineEnd] != '\n'); nLineEnd++) ;
                        nLength = nLineEnd - nLineStart;
                        string strSyntaxHighLightLine = Text.Substring(nLineStart, nLength);
                        RedrawSyntaxHighLightLine(nLineStart, strSyntaxHighLightLine);

                        if (nLineNo2 != nLineNo1)
                        {
                            nLineStart = nSelectionStart2;
                            for (; (nLineStart > 0) && (Text[nLineStart - 1] != '\n'); nLineStart--) ;
                            nLineEnd = nSelectionStart2;
                            for (; (nLineEnd < Text.Length) && (Text[nLineEnd] != '\n'); nLineEnd++) ;
                            nLength = nLineEnd - nLineStart;
                            strSyntaxHighLightLine = Text.Substring(nLineStart, nLength);
                            RedrawSyntaxHighLightLine(nLineStart, strSyntaxHighLightLine);
                        }
                        SelectionStart = nSelectionStart1;
                        // The new text, from the old start to the caret after the write, is left
                        // selected.
                        SelectionLength = nSelectionStart2 - nSelectionStart1;

                        EndUpdate();
                        m_fOnTextChanged = true;
                    }
                }
                else
                {
                    // Whole-text path: the full RTF goes to the temp box, and a space is always
                    // appended.
                    m_TempRichTextBox.Rtf = Rtf;
                    m_TempRichTextBox.SelectAll();
                    m_TempRichTextBox.SelectionColor = ForeColor;
                    m_TempRichTextBox.AppendText(" ");

                    m_TempRichTextBox.Select(0, 0);
                    // Same search loop as above, with the searchable range ending before the
                    // appended space.
                    while ((m_TempRichTextBox.SelectionStart + m_TempRichTextBox.SelectionLength - 1 < m_TempRichTextBox.TextLength - 2) && ((nFound = m_TempRichTextBox.Find(strBefore, m_TempRichTextBox.SelectionStart + m_TempRichTextBox.SelectionLength, m_TempRichTextBox.TextLength - 1, rtbFinds)) >= 0))
                    {
                        m_TempRichTextBox.Select(nFound, strBefore.Length);
                        if (m_TempRichTextBox.SelectedText.Equals(strBefore, stringComparisonValue))
                        {
                            int nReplaceStart = m_TempRichTextBox.SelectionStart;
                            m_TempRichTextBox.SelectedText = strAfter;
                            m_TempRichTextBox.Select(nReplaceStart, strAfter.Length);
                            nReplaceCount++;
                        }
                    }

                    if (nReplaceCount > 0)
                    {
                        m_fOnTextChanged = false;
                        BeginUpdate();

                        int nSelectionStart = SelectionStart;
                        int nSelectionLength = SelectionLength;
                        RedrawSyntaxHighLightKeywords(0, m_TempRichTextBox.Text, true);
                        // Everything but the trailing space replaces the whole text; the earlier
                        // selection is then restored by its old start and length, which may no
                        // longer cover the same text.
                        m_TempRichTextBox.Select(0, m_TempRichTextBox.TextLength - 1);
                        // Mono's SelectAll can leave an empty selection here, so the whole text is selected by range.
                        Select(0, TextLength);
                        SelectedRtf = m_TempRichTextBox.SelectedRtf;
                        Select(nSelectionStart, nSelectionLength);
                        ScrollToCaret();

                        EndUpdate();
                        m_fOnTextChanged = true;
                    }
                }
            }
            catch (UserException e)
            {
                // A code-0 exit for an empty selection leaves LastError as it was.
                if (e.Code < 0) m_strLastError = e.Message;
                nReplaceCount = e.Code;
            }
            catch (Exception e)
            {
                // Any other exception returns -1 with its message kept.
                m_strLastError = e.Message;
                nReplaceCount = -1;
            }
            return nReplaceCount;
        }

        /// <summary>
        /// 指定の行を選択し、カーソルを移動します。
        /// </summary>
        /// <param name="nLineNumber">行番号</param>
        public void SelectLine(int nLineNumber)
        {
            // Jump puts the caret at the line's first character; the selection then covers the
            // line's text without its line feed. A line number outside Lines throws.
            Jump(nLineNumber);
            SelectionLength = Lines[nLineNumber].Length;
        }

        /// <summary>
        /// 指定の行にカーソルを移動します。
        /// </summary>
        /// <param name="nLineNumber">行番号</param>
        public void Jump(int nLineNumber)
        {
            // GetFirstCharIndexFromLine gives the line's start; the caret goes there with no
            // selection and is scrolled into view.
            Select(GetFirstCharIndexFromLine(nLineNumber), 0);
            ScrollToCaret();
        }

        /// <summary>
        /// 入力位置より前の文字が改行、空白、タブで分割されているかどうかを調べます。
        /// </summary>
        public bool IsSplitBeforeSelectionStart
        {
            get {
                bool fResult = false;
                try
                {
                    // At the start of the text Text[-1] throws and the catch reports true, so the
                    // start of the text counts as a split.
                    char c = Text[SelectionStart - 1];
                    fResult = (c == ' ') || (c == '　') || (c == '\n') || (c == '\t');
                }
                catch (Exception) { fResult = true; }
                return fResult;
            }
        }

        /// <summary>
        /// 入力位置より後の文字が改行、空白、タブで分割されているかどうかを調べます。
        /// </summary>
        public bool IsSplitAfterSelectionEnd
        {
            get {
                bool fResult = false;
                try
                {
                    // Past the last character the index throws and the catch reports true. With an
                    // empty selection SelectionEnd + 1 is the caret itself, so the character at
                    // the caret is tested.
                    char c = Text[SelectionEnd + 1];
                    fResult = (c == ' ') || (c == '　') || (c == '\n') || (c == '\t');
                }
                catch (Exception) { fResult = true; }
                return fResult;
            }
        }
        #endregion
        
        #region  挿入モード（挿入、上書き）
        //
        // フィールド変数
        //
        private InsertKeyMode m_InsertKeyMode;  //挿入キーモード

        /// <summary>
        /// [Insert] キーモードの変更処理
        /// </summary>
        public void ChangeInsertKeyMode()
        {
            // Toggles between Insert and Overwrite; InsertKeyMode only reports the value.
            m_InsertKeyMode = m_InsertKeyMode == InsertKeyMode.Insert ? InsertKeyMode.Overwrite : InsertKeyMode.Insert;
        }

        /// <summary>
        /// 入力の挿入/置換モードを取得します。
        /// </summary>
        /// <returns>挿入/置換モードを返します。</returns>
        public InsertKeyMode InsertKeyMode { get { return m_InsertKeyMode; } }
        #endregion

        #region  構文の強調表示
        /// <summary>
        /// 構文の強調表示に必要なデータを初期化します。
        /// </summary>
        private void InitializeSyntaxHighLight()
        {
            // Six keywords are added and coloured DeepPink, then the regex pattern is built.
            // m_SyntaxHighLightSettings already exists here because field initializers run before
            // the constructor body.
            SyntaxHighLightSettings.Keywords.Add("FULL_NAME");
            SyntaxHighLightSettings.Keywords.Add("FAMILY_NAME");
            SyntaxHighLightSettings.Keywords.Add("FIRST_NAME");
            SyntaxHighLightSettings.Keywords.Add("PRODUCT_NAME");
            SyntaxHighLightSettings.Keywords.Add("BUYER_MAIL_ADDRESS");
            SyntaxHighLightSettings.Keywords.Add("SELLER_MAIL_ADDRESS");
            SyntaxHighLightSettings.KeywordColor = Color.DeepPink;
            // Must run again after any change to Keywords; each recolour builds its Regex from
            // m_strSyntaxHighLightKeywords.
            UpdateSyntaxHighLightKeywords();
        }

        //
        // フィールド変数
        //
        private SyntaxHighLightSettings m_SyntaxHighLightSettings = new SyntaxHighLightSettings();  //構文の強調表示設定（キーワード文字列を格納）
        /// <summary>
        /// Each keyword wrapped in \b and joined by |, for example \bFULL_NAME\b|\bFAMILY_NAME\b.
        /// </summary>
        private string m_strSyntaxHighLightKeywords = string.Empty; //構文の強調表示の際のハイライトキーワード（強調表示キーワードを正規表現で連結した文字列を格納）
        /// <summary>
        /// false suppresses WM_PAINT in OnPaint while lines are being recoloured.
        /// </summary>
        private bool m_fPaintSyntaxHighlight = true; //構文の強調表示変更の可否を示す（true：可、false：否）
        /// <summary>
        /// false makes OnTextChanged skip recolouring; the bulk edits turn it off while they write
        /// into the control.
        /// </summary>
        private bool m_fOnTextChanged = true;

        /// <summary>
        /// 構文の強調表示設定を取得します。
        /// </summary>
        public SyntaxHighLightSettings SyntaxHighLightSettings { get { return m_SyntaxHighLightSettings; } }

        /// <summary>
        /// SyntaxHighLightSettings の設定値を元に Regex 検索用のキーワード文字列 m_strSyntaxHighLightKeywords を更新します。
        /// </summary>
        public void UpdateSyntaxHighLightKeywords()
        {
            // Rebuilt from scratch each time. Keywords are inserted unescaped, so regex characters
            // in a keyword act as pattern syntax; with no keywords the pattern is empty and
            // matches a zero-length string at every position.
            m_strSyntaxHighLightKeywords = string.Empty;
            for (int i = 0; i < SyntaxHighLightSettings.Keywords.Count; i++)
            {
                string strKeyword = SyntaxHighLightSettings.Keywords[i];
                // The last keyword gets no trailing |.
                m_strSyntaxHighLightKeywords += ((i == SyntaxHighLightSettings.Keywords.Count - 1) ? "\\b" + strKeyword + "\\b" : "\\b" + strKeyword + "\\b|");  //強調表示キーワードの並びは正規表現に沿う
            }
        }

        /// <summary>
        /// The key of the last KeyDown, which OnTextChanged checks for Enter. It keeps its value
        /// until the next key press, also across changes made without the keyboard.
        /// </summary>
        private Keys m_CurrentKey;
        /// <summary>
        /// キーが押された時に発生するイベントをオーバーライドします。
        /// </summary>
        /// <param name="e">イベントデータ</param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            m_CurrentKey = e.KeyCode;
            base.OnKeyDown(e);
        }

        /// <summary>
        /// Text プロパティの値が変化した時に発生するイベントをオーバーライドします。
        /// </summary>
        /// <param name="e">イベントデータ</param>
        protected override void OnTextChanged(EventArgs e)
        {
            try
            {
                // Recolours the changed line after each edit. Skipped while m_fOnTextChanged is
                // false; any exception is swallowed, and the TextChanged event is still raised.
                if (!m_fOnTextChanged) throw new UserException(0);

                // Painting is held off while the line is reselected and rewritten.
                m_fPaintSyntaxHighlight = false;
                // After Enter the caret is on the new line, so the span starts at the previous
                // line's first character and covers both lines; otherwise it starts just after the
                // last line feed before the caret.
                int nChangedLineNo = CurrentLineNo;
                int nSyntaxHighLightLineStart = 0;
                int nSyntaxHighLightLineEnd = 0;
                int nLength = 0;
                string strSyntaxHighLightLine = string.Empty;

                // [Enter] キー操作であれば、前の行から取得対象とする
                if ((nChangedLineNo > 0) && (m_CurrentKey == Keys.Enter))  //新規入力行なら１行前の入力文字を取得する
                    nSyntaxHighLightLineStart = GetFirstCharIndexFromLine(nChangedLineNo - 1);
                else
                    //SelectionStart を戻して行頭探索
                    for (nSyntaxHighLightLineStart = SelectionStart; (nSyntaxHighLightLineStart > 0) && (Text[nSyntaxHighLightLineStart - 1] != '\n'); nSyntaxHighLightLineStart--) ;

                //SelectionStart を進めて行末探索
                for (nSyntaxHighLightLineEnd = SelectionStart; (nSyntaxHighLightLineEnd < Text.Length) && (Text[nSyntaxHighLightLineEnd] != '\n'); nSyntaxHighLightLineEnd++) ;

                // The span ends at the line feed after the caret. Example: pressing Enter at the
                // end of "ab FULL_NAME" puts the caret at 13, so the span is the 13 characters
                // from 0, the old line and its new line feed.
                nLength = nSyntaxHighLightLineEnd - nSyntaxHighLightLineStart;
                strSyntaxHighLightLine = Text.Substring(nSyntaxHighLightLineStart, nLength);
                // The SelectedRtf write inside turns m_fOnTextChanged off for its own duration, so
                // this handler is not re-entered by the rewrite.
                RedrawSyntaxHighLightLine(nSyntaxHighLightLineStart, strSyntaxHighLightLine);
                m_fPaintSyntaxHighlight = true;
            }
            catch (Exception) { }
            finally
            {
                // The event is raised whether or not the line was recoloured.
                base.OnTextChanged(e);
            }
        }

        /// <summary>
        /// 指定の行を強調表示変更します。
        /// </summary>
        /// <param name="nSyntaxHighLightLineStart">指定の行の先頭位置</param>
        /// <param name="strSyntaxHighLightLine">指定の行の強調表示文字列（”\r\n” は含まない文字列）</param>
        /// <returns>強調表示したキーワードの個数が返ります。</returns>
        private int RedrawSyntaxHighLightLine(int nSyntaxHighLightLineStart, string strSyntaxHighLightLine)
        {
            // Recolours one span in place: the selection is saved, the span's plain text is
            // coloured in the temp box and written back over the span, then the selection is
            // restored.
            int nSelectionStart = SelectionStart;
            int nSelectionLength = SelectionLength;
            SelectionStart = nSyntaxHighLightLineStart;
            SelectionLength = strSyntaxHighLightLine.Length;

            // Only the plain text of the span is carried into the temp box, coloured ForeColor.
            m_TempRichTextBox.Text = this.SelectedText;
            m_TempRichTextBox.SelectAll();
            m_TempRichTextBox.SelectionColor = ForeColor;

            // nSyntaxHighLightLineStart tells the keyword pass where to write the result back.
            int nKeywords = RedrawSyntaxHighLightKeywords(nSyntaxHighLightLineStart, strSyntaxHighLightLine, false);

            SelectionStart = nSelectionStart;
            SelectionLength = nSelectionLength;
            // The restored selection gets ForeColor, so text typed next is not in the keyword
            // colour.
            SelectionColor = ForeColor;

            return nKeywords;
        }

        /// <summary>
        /// 指定の行のキーワードを強調表示変更します。
        /// </summary>
        /// <param name="nSyntaxHighLightLineStart">指定の行の先頭位置</param>
        /// <param name="strSyntaxHighLightLine">指定の行の強調表示文字列（”\r\n” は含まない文字列）</param>
        /// <param name="fTempRichTextOnly">テンポラリー RichText オブジェクトのみ有効とする場合は true（それ以外の時は false）</param>
        /// <returns>強調表示したキーワードの個数が返ります。</returns>
        private int RedrawSyntaxHighLightKeywords(int nSyntaxHighLightLineStart, string strSyntaxHighLightLine, bool fTempRichTextOnly)
        {
            // Colours every keyword match of strSyntaxHighLightLine in the temp box, using each
            // match index as the temp box position, so the temp box text must begin with that
            // string. Returns the number of matches.
            int nKeywords = 0;
            // IgnoreCase makes full_name match as well; the \b boundaries keep FULL_NAMES from
            // matching.
            Regex regex = new Regex(m_strSyntaxHighLightKeywords, RegexOptions.IgnoreCase | RegexOptions.Compiled);
            for (Match m = regex.Match(strSyntaxHighLightLine); m.Success; m = m.NextMatch())
            {
                //キーワードの先頭位置をテンポラリー RichTextBox の選択開始位置とする
                m_TempRichTextBox.SelectionStart = m.Index;
                //キーワードを選択状態とする
                m_TempRichTextBox.SelectionLength = m.Length;
                //選択範囲のフォント色を、設定の強調表示色のフォント色に変更する
                m_TempRichTextBox.SelectionColor = SyntaxHighLightSettings.KeywordColor;
                nKeywords++;
            }
            
            // Unless only the temp box is wanted, its content replaces the span of the same length
            // in this control through SelectedRtf; an empty temp text or one equal to
            // Environment.NewLine is not written back.
            if (!fTempRichTextOnly && m_TempRichTextBox.TextLength > 0 && m_TempRichTextBox.Text != Environment.NewLine)
            {
                //テンポラリー RichTextBox のテキスト全体を選択状態とする
                m_TempRichTextBox.Select(0, m_TempRichTextBox.TextLength);

                //指定の行の先頭位置から行の文字数を選択状態とする
                Select(nSyntaxHighLightLineStart, strSyntaxHighLightLine.Length);

                //テンポラリー RichTextBox のテキストをコントールに反映する
                SelectedRtf = m_TempRichTextBox.SelectedRtf;
            }
            
            return nKeywords;
        }

        /// <summary>
        /// すべての行の強調表示を変更します。
        /// </summary>
        public void RedrawSyntaxHighLightAllLines()
        {
            // Recolours line by line with painting held off; each line's start index is the
            // running sum of the previous lines' lengths plus one per line feed.
            m_fPaintSyntaxHighlight = false;

            int nBaseIndex = 0;
            for (int i = 0; i < Lines.Length; i++)
            {
                RedrawSyntaxHighLightLine(nBaseIndex, Lines[i]);
                // Example: lines "ab" and "cde" start at 0 and 3.
                nBaseIndex += Lines[i].Length + 1;
            }

            m_fPaintSyntaxHighlight = true;
        }

        /// <summary>
        /// すべての行の強調表示変更をテンポラリー RichTextBox をベースに実施します。
        /// </summary>
        public void RedrawSyntaxHighLightAllLinesInTempRichTextBox()
        {
            // Resets the temp box to ForeColor and runs the keyword pass on each of its lines;
            // nothing is written to this control.
            m_TempRichTextBox.SelectAll();
            m_TempRichTextBox.SelectionColor = ForeColor;

            int nBaseIndex = 0;
            for (int i = 0; i < m_TempRichTextBox.Lines.Length; i++)
            {
                RedrawSyntaxHighLightKeywords(nBaseIndex, m_TempRichTextBox.Lines[i], true);
                nBaseIndex += m_TempRichTextBox.Lines[i].Length + 1;
            }
        }
        #endregion

        #region  ファイルの基本操作
        /// <summary>
        /// 最後にロードしたファイルの相対パス名などを初期化します
        /// </summary>
        private void InitializeFile()
        {
            // File state starts empty, with no encoding and rich text as the save format.
            m_strFileName = string.Empty;
            m_strSmfName = string.Empty;
            // A null encoding means no plain-text file is loaded; EncodingName and EncodingWebName
            // then return empty strings.
            m_Encoding = null;
            m_RichTextBoxStreamType = RichTextBoxStreamType.RichText;
        }

        //
        // フィールド変数
        //
        private string m_strFileName;  //テキストファイルの絶対パス名
        /// <summary>
        /// Set by CreateSmfWork_Completed, and empty when the last SMF creation produced no result.
        /// </summary>
        private string m_strSmfName;  //音楽シーケンスデータファイルの絶対パス名
        private Encoding m_Encoding;  //エンコード方式
        /// <summary>
        /// Decides which SaveFile overload SaveFile() writes with.
        /// </summary>
        private RichTextBoxStreamType m_RichTextBoxStreamType;   //ロード/保存形式

        /// <summary>
        /// テキストファイルの絶対パス名を取得します
        /// </summary>
        public string FileName { get { return m_strFileName; } }

        /// <summary>
        /// テキストファイルがセットされているかどうかを取得します
        /// </summary>
        public bool IsFileNameEmpty { get { return m_strFileName.Length == 0; } }

        /// <summary>
        /// 音楽シーケンスデータファイルの絶対パス名を取得します
        /// </summary>
        public string SmfName { get { return m_strSmfName; } }

        /// <summary>
        /// 音楽シーケンスデータファイルがセットされているかどうかを取得します
        /// </summary>
        public bool IsSmfNameEmpty { get { return m_strSmfName.Length == 0; } }

        /// <summary>
        /// エンコード方式名を取得します
        /// </summary>
        public string EncodingName { get { return m_Encoding == null ? string.Empty : m_Encoding.EncodingName; } }

        /// <summary>
        /// エンコード方式の Web 名を取得します
        /// </summary>
        public string EncodingWebName { get { return m_Encoding == null ? string.Empty : m_Encoding.WebName; } }

        /// <summary>
        /// リッチテキスト形式のファイルをコントロールにロードします。
        /// </summary>
        /// <param name="strFileName">ロードするリッチテキスト形式のファイルの絶対パス名</param>
        private int LoadRtfFile(string strFileName)
        {
            // Loads an RTF file. Any failure, a missing or empty file included, ends in the
            // general catch and returns -1 with its message in m_strLastError.
            int nResult = 1;
            try
            {
                if (File.Exists(strFileName) == false) throw new UserException(-1, "ファイル " + strFileName + " が見つかりません。");

                string strRtf = File.ReadAllText(strFileName);
                if (strRtf.Length == 0) throw new UserException(-2, strFileName + " は、リッチテキスト形式ではありません。");

                // The mended Rtf setter loads the text; content that is not valid RTF throws there
                // and also returns -1.
                Rtf = strRtf;
                m_strFileName = strFileName;  //テキストファイルの絶対パス名をセットします

                m_Encoding = null;  //リッチテキストファイルであり、文字エンコードの認識は不要
                m_RichTextBoxStreamType = RichTextBoxStreamType.RichText;  //ロード/保存形式はリッチテキストファイルとする
            }
            catch (Exception e)
            {
                m_strLastError = e.Message;
                nResult = -1;
            }
            return nResult;
        }

        /// <summary>
        /// テキストファイルをロードします
        /// </summary>
        /// <param name="strFileName">ロードするテキストファイルの絶対パス名</param>
        private int LoadTextFile(string strFileName)
        {
            // Loads a plain text file in the encoding CharEncoding.GetEncoding reports for it,
            // highlighting keywords on the way. Any failure returns -1 with its message in
            // m_strLastError.
            int nResult = 1;
            try
            {
                if (File.Exists(strFileName) == false) throw new UserException(-1, "ファイル " + strFileName + " が見つかりません。");

                m_Encoding = CharEncoding.GetEncoding(strFileName);
                if (m_Encoding == null) throw new UserException(-2, "ファイル " + strFileName + " を読み込むことができません。");

                // The text is coloured in the temp box, and the whole document is then replaced by
                // the temp box's RTF.
                m_TempRichTextBox.Text = File.ReadAllText(strFileName, m_Encoding);
                m_TempRichTextBox.SelectAll();
                m_TempRichTextBox.SelectionColor = ForeColor;
                RedrawSyntaxHighLightKeywords(0, m_TempRichTextBox.Text, true);

                Rtf = m_TempRichTextBox.Rtf;
                Modified = false;  //テキストに何も修正がない訳ですから、Modified は false でなければなりません。
                // ClearUndo keeps the load itself out of the undo history.
                ClearUndo();

                m_strFileName = strFileName;  //テキストファイルの絶対パス名をセットします
                m_RichTextBoxStreamType = RichTextBoxStreamType.PlainText; //ロード/保存形式はプレーンテキストファイルとする
            }
            catch (Exception e)
            {
                m_strLastError = e.Message;
                nResult = -1;
            }
            return nResult;
        }

        /// <summary>
        /// ファイルをプレーンテキストファイルとしてロードします
        /// </summary>
        /// <param name="strFileName">ロードするファイルの絶対パス名</param>
        /// <returns>ロードに成功した時 1 が返ります。（エラーの時は負値が返ります）</returns>
        public int LoadFile(string strFileName)
        {
            // Tab stops are set again before the text arrives, with the same setting as in
            // OnCreateControl. Only plain-text loading is reached from here.
            User32Api.SendMessage(Handle, User32Api.EM_SETTABSTOPS, 1, new int[] { 16 });

            //ファイルをロードし、テキストボックスの書式をセットする
            if (LoadTextFile(strFileName) <= 0) return -1;

            return 1;
        }

        /// <summary>
        /// ターゲット ストリームのロード/保存形式を取得します
        /// </summary>
        public RichTextBoxStreamType RichTextBoxStreamType { get { return m_RichTextBoxStreamType; } }

        /// <summary>
        /// 最後にロードしたファイルに対して、上書き保存が可能かどうかを取得します
        /// </summary>
        public bool CanOverwriteSave { get { return m_strFileName.Length > 0; } }

        /// <summary>
        /// 最後にロードしたファイルに対して、上書き保存を実行します
        /// </summary>
        /// <returns>実行結果を返します。</returns>
        public int SaveFile()
        {
            // Overwrites the last loaded or saved file; -1 when there is none or the save fails.
            int nResult = 1;
            try
            {
                if (CanOverwriteSave == false) throw new UserException(-1);
                // Writes only when the text is modified or the file no longer exists; otherwise it
                // returns 1 without touching the disk. It writes in the file's format: rich text,
                // or plain text with m_Encoding.
                if (Modified || !File.Exists(m_strFileName))
                {
                    // A failing inner save leaves its message in m_strLastError.
                    if (((m_RichTextBoxStreamType == RichTextBoxStreamType.RichText) ? SaveFile(m_strFileName) : SaveFile(m_strFileName, m_Encoding)) < 0) throw new UserException(-2);
                }
            }
            catch (Exception) { nResult = -1; }
            return nResult;
        }

        /// <summary>
        /// 現在のテキストボックスを指定のファイル（リッチテキストファイル）に保存します
        /// </summary>
        /// <param name="strFileName">保存するリッチテキストファイルの絶対パス名</param>
        public int SaveFile(string strFileName)
        {
            int nResult = 1;
            try
            {
                // base.SaveFile(string) writes rich text; on success this control takes the path
                // and the RichText format and clears Modified.
                base.SaveFile(strFileName);
                m_strFileName = strFileName;  //テキストファイルの絶対パス名をセットします
                m_RichTextBoxStreamType = RichTextBoxStreamType.RichText;  //ロード/保存形式はリッチテキストファイルとする
                Modified = false;
            }
            catch (Exception e)
            {
                m_strLastError = e.Message;
                nResult = -1;
            }
            return nResult;
        }

        /// <summary>
        /// 現在のテキストボックスを指定のファイル（プレーンテキストファイル）に指定のエンコード方式で保存します
        /// </summary>
        /// <param name="strFileName">保存するプレーンテキストファイルの絶対パス名</param>
        /// <param name="encoding">ファイルに書き込む文字列のエンコード方式</param>
        public int SaveFile(string strFileName, Encoding encoding)
        {
            int nResult = 1;
            StreamWriter sw = null;
            try
            {
                // append false overwrites the file in the given encoding; a null encoding or an
                // I/O failure returns -1.
                sw = new StreamWriter(strFileName, false, encoding);
                // The control's Text separates lines with \n only; each becomes \r\n in the file.
                // Example: "a\nb" is written as "a\r\nb".
                sw.Write(Text.Replace("\n", "\r\n"));
                m_strFileName = strFileName;  //テキストファイルの絶対パス名をセットします
                // The encoding is remembered so that SaveFile() writes the same way next time.
                m_Encoding = encoding;
                m_RichTextBoxStreamType = RichTextBoxStreamType.PlainText;  //ロード/保存形式はプレーンテキストファイルとする
                Modified = false;
            }
            catch (Exception e)
            {
                m_strLastError = e.Message;
                nResult = -1;
            }
            finally
            {
                if (sw != null)
                {
                    sw.Close();
                    sw.Dispose();
                    sw = null;
                }
            }
            return nResult;
        }

        /// <summary>
        /// 現在のテキストボックスを、ファイル、ストリーム、オブジェクトのいずれかに保存します。
        /// </summary>
        /// <param name="stream">保存する System.IO.Stream</param>
        /// <param name="richTextBoxStreamType">ターゲット ストリームで使用するロード/保存形式（ファイル形式）</param>
        public int SaveFile(Stream stream, RichTextBoxStreamType richTextBoxStreamType)
        {
            int nResult = 1;
            try
            {
                // Saving to a stream records the stream format but leaves m_strFileName unchanged.
                base.SaveFile(stream, richTextBoxStreamType);
                m_RichTextBoxStreamType = richTextBoxStreamType;  //ロード/保存形式を保存したストリームの形式とする
                Modified = false;
            }
            catch (Exception e)
            {
                m_strLastError = e.Message;
                nResult = -1;
            }
            return nResult;
        }
        #endregion

        #region  RichTextBox オブジェクトのフォントと色の操作
        //
        // 定数
        //
        public const int FontSizeMin = 1;
        public const int FontSizeMax = 1600;

        /// <summary>
        /// フォント処理の初期化
        /// </summary>
        private void InitializeFont()
        {
            // Both boxes use the same language option so that text moved between them behaves
            // alike.
            LanguageOption = RichTextBoxLanguageOptions.UIFonts;
            m_TempRichTextBox.LanguageOption = RichTextBoxLanguageOptions.UIFonts;
        }

        /// <summary>
        /// 現在のフォントを取得、設定をします。
        /// </summary>
        public new Font Font
        {
            get { return base.Font; }
            // The temp box font follows this control's, so text built there and written back
            // carries the same base font.
            set { base.Font = m_TempRichTextBox.Font = value; }
        }

        /// <summary>
        /// 現在選択している文字列の Bold プロパティの値を FontStyle に対応づけて取得します。
        /// </summary>
        public FontStyle SelectionFontBoldStyle { get { return SelectionFont.Bold ? FontStyle.Bold : FontStyle.Regular; } }

        /// <summary>
        /// 現在選択している文字列の Italic プロパティの値を FontStyle に対応づけて取得します。
        /// </summary>
        public FontStyle SelectionFontItalicStyle { get { return SelectionFont.Italic ? FontStyle.Italic : FontStyle.Regular; } }

        /// <summary>
        /// 現在選択している文字列の UnderLine プロパティの値を FontStyle に対応づけて取得します。
        /// </summary>
        public FontStyle SelectionFontUnderLineStyle { get { return SelectionFont.Underline ? FontStyle.Underline : FontStyle.Regular; } }

        /// <summary>
        /// 現在選択している文字列の FontStyle を取得します。
        /// </summary>
        public FontStyle SelectionFontStyle { get { return SelectionFontBoldStyle | SelectionFontItalicStyle | SelectionFontUnderLineStyle; } }

        /// <summary>
        /// 現在のフォントを設定します。（同じフォント名ですでに設定済みの場合は何もしません）
        /// </summary>
        /// <param name="strFamilyName">設定するフォント名</param>
        /// <returns>実行結果を返します。
        /// <para>1：フォントを設定しました。</para> 
        /// <para>0：フォントの変更はありません。</para>
        /// <para>負値：エラーが発生しました。</para>
        /// </returns>
        public int SetFont(string strFamilyName)
        {
            // The int-returning SetFont overloads and SetFontBold, SetFontItalic and
            // SetFontUnderLine replace the control font and return 1, 0 when nothing changes, or
            // -1 when creating the Font fails.
            int nResult = 1;
            try
            {
                // Name comparison is case-sensitive; the style is passed through
                // FontInfo.GetAvailableFontStyle for the new family.
                if (Font.Name.Equals(strFamilyName) == true) throw new UserException(0);
                Font = new Font(strFamilyName, Font.Size, FontInfo.GetAvailableFontStyle(strFamilyName, Font.Style));
            }
            catch (UserException e)
            {
                nResult = e.Code;
            }
            catch (Exception)
            {
                nResult = -1;
            }
            return nResult;
        }

        /// <summary>
        /// 現在のフォント・サイズを設定します。（同じサイズ（単位:ポイント）ですでに設定済みの場合は何もしません）
        /// </summary>
        /// <param name="fontSize">設定するフォントサイズ（単位：ポイント）</param>
        /// <returns>実行結果を返します。
        /// <para>1：フォントサイズを設定しました。</para> 
        /// <para>0：フォントサイズの変更はありません。</para>
        /// <para>負値：エラーが発生しました。</para>
        /// </returns>
        public int SetFont(float fontSize)
        {
            int nResult = 1;
            try
            {
                // Sizes compare as exact float values.
                if (Font.Size == fontSize) throw new UserException(0);
                Font = new Font(Font.Name, fontSize, FontInfo.GetAvailableFontStyle(Font.Name, Font.Style));
            }
            catch (UserException e)
            {
                nResult = e.Code;
            }
            catch (Exception)
            {
                nResult = -1;
            }
            return nResult;
        }

        /// <summary>
        /// 指定のフォントスタイル（Font.Bold など）を設定します。（同じスタイル値ですでに設定済みの場合は何もしません）
        /// </summary>
        /// <param name="fontStyle">フォントスタイル</param>
        /// <returns>実行結果を返します。
        /// <para>1：フォントのスタイルを設定しました。</para> 
        /// <para>0：フォントのスタイルの変更はありません。</para>
        /// <para>負値：エラーが発生しました。</para>
        /// </returns>
        public int SetFont(FontStyle fontStyle)
        {
            int nResult = 1;
            try
            {
                if (Font.Style == fontStyle) throw new UserException(0);
                Font = new Font(Font.Name, Font.Size, FontInfo.GetAvailableFontStyle(Font.Name, fontStyle));
            }
            catch (UserException e)
            {
                nResult = e.Code;
            }
            catch (Exception)
            {
                nResult = -1;
            }
            return nResult;
        }


        /// <summary>
        /// 現在のフォント、フォントサイズ、フォントスタイルを設定します。（同じフォント名、同じフォントサイズ、同じフォントスタイルで設定済みの場合は何もしません）
        /// </summary>
        /// <param name="strFamilyName">フォント名</param>
        /// <param name="fontSize">フォントサイズ（単位：ポイント）</param>
        /// <param name="fBold">ボールド体のスタイルを適用する場合は true をセット</param>
        /// <param name="fItalic">イタリック体のスタイルを適用する場合は true をセット</param>
        /// <param name="fUnderLine">下線のスタイルを適用する場合は true をセット</param>
        /// <returns>実行結果を返します。
        /// <para>1：フォント、フォントサイズ、フォントスタイルを設定しました。</para> 
        /// <para>0：フォント、フォントサイズ、フォントスタイルの変更はありません。</para>
        /// <para>負値：エラーが発生しました。</para>
        /// </returns>
        public int SetFont(string strFamilyName, float fontSize, bool fBold, bool fItalic, bool fUnderLine)
        {
            int nResult = 1;
            try
            {
                // Unchanged only when name, size and all three flags match. Strikeout is not
                // compared and is dropped from the new style.
                if ((Font != null) && Font.Name.Equals(strFamilyName) && (Font.Size == fontSize) && (Font.Bold == fBold) && (Font.Italic == fItalic) && (Font.Underline == fUnderLine)) throw new UserException(0);
                Font = new Font(strFamilyName, fontSize, FontInfo.GetAvailableFontStyle(strFamilyName, (fBold ? FontStyle.Bold : FontStyle.Regular) | (fItalic ? FontStyle.Italic : FontStyle.Regular) | (fUnderLine ? FontStyle.Underline : FontStyle.Regular)));
            }
            catch (UserException e)
            {
                nResult = e.Code;
            }
            catch (Exception)
            {
                nResult = -1;
            }
            return nResult;
        }

        /// <summary>
        /// 現在のフォントまたはフォント色とキーワード色が、指定の各値と異なるかどうかを返す
        /// </summary>
        /// <param name="font">フォント</param>
        /// <param name="fontColor">フォント色</param>
        /// <param name="keywordColor">強調表示キーワードの強調表示色</param>
        /// <returns>変更あり（異なる）の時は true が返ります。変更なし（同じ）の時は false が返ります。</returns>
        public bool IsFontDifferent(Font font, Color fontColor, Color keywordColor)
        {
            bool fResult = false;
            try
            {
                // Font is compared with !=, which for Font tests reference identity, so an equal
                // but separate Font object counts as different.
                if (Font != font) throw new UserException(-1);
                if (ForeColor != fontColor) throw new UserException(-2);
                // Any difference makes the result true by way of the exception.
                if (SyntaxHighLightSettings.KeywordColor != keywordColor) throw new UserException(-3);
            }
            catch (UserException) { fResult = true; }
            return fResult;
        }

        /// <summary>
        /// フォント・フォント色・強調表示キーワードの強調表示色を一括で設定します。
        /// </summary>
        public void SetFont(Font font, Color fontColor, Color keywordColor)
        {
            if (IsFontDifferent(font, fontColor, keywordColor))
            {
                // Modified is kept as it was across the rebuild, and the undo history is cleared
                // afterwards.
                bool fModified = Modified;

                //変化させたいフォント、フォント色、強調表示キーワードの強調表示色をコントロールに反映させる
                Font = m_TempRichTextBox.Font = font;
                ForeColor = m_TempRichTextBox.ForeColor = fontColor;
                SyntaxHighLightSettings.KeywordColor = keywordColor;

                //テンポラリー RichTextBox にコントールの入力文字を文字列として設定し
                m_TempRichTextBox.Text = Text;
                // Only the plain Text is carried over, so the whole document is rebuilt in the new
                // font, base colour and keyword colour.
                m_TempRichTextBox.SelectAll();

                //フォント色の変更ですべての入力文字の表示状態をセットし
                m_TempRichTextBox.SelectionColor = ForeColor;

                //強調表示キーワードの強調表示色の変更をテンポラリー RichTextBox に反映させる
                RedrawSyntaxHighLightKeywords(0, m_TempRichTextBox.Text, true);

                //テンポラリー RichTextBox のリッチテキストをコントロールに設定する
                Rtf = m_TempRichTextBox.Rtf;

                Modified = fModified;
                ClearUndo();
            }
        }

        /// <summary>
        /// 現在のフォント・スタイルの Bold プロパティ値を設定します。
        /// <para>Bold プロパティ値がすでに指定値で設定済みの場合は何もしません。</para>
        /// </summary>
        /// <param name="fBold">Bold プロパティ値</param>
        /// <returns>実行結果を返します。
        /// <para>1：フォントスタイルの Bold プロパティ値を設定しました。</para> 
        /// <para>0：フォントスタイルの Bold プロパティ値の変更はありません。</para>
        /// <para>負値：エラーが発生しました。</para>
        /// </returns>
        public int SetFontBold(bool fBold)
        {
            int nResult = 1;
            try
            {
                if (Font.Bold == fBold) throw new UserException(0);
                // Only the Bold flag changes; the other style flags stay as they were.
                FontStyle fontStyle = Font.Style;
                if (fBold) fontStyle |= FontStyle.Bold;
                else fontStyle &= ~FontStyle.Bold;
                Font = new Font(Font.Name, Font.Size, FontInfo.GetAvailableFontStyle(Font.Name, fontStyle));
            }
            catch (UserException e)
            {
                nResult = e.Code;
            }
            catch (Exception)
            {
                nResult = -1;
            }
            return nResult;
        }

        /// <summary>
        /// 現在のフォント・スタイルの Italic プロパティ値を設定します。
        /// <para>Italic プロパティ値がすでに指定値で設定済みの場合は何もしません。</para>
        /// </summary>
        /// <param name="fItalic">Italic プロパティ値</param>
        /// <returns>実行結果を返します。
        /// <para>1：フォントスタイルの Italic プロパティ値を設定しました。</para> 
        /// <para>0：フォントスタイルの Italic プロパティ値の変更はありません。</para>
        /// <para>負値：エラーが発生しました。</para>
        /// </returns>
        public int SetFontItalic(bool fItalic)
        {
            int nResult = 1;
            try
            {
                if (Font.Italic == fItalic) throw new UserException(0);
                FontStyle fontStyle = Font.Style;
                if (fItalic) fontStyle |= FontStyle.Italic;
                else fontStyle &= ~FontStyle.Italic;
                Font = new Font(Font.Name, Font.Size, FontInfo.GetAvailableFontStyle(Font.Name, fontStyle));
            }
            catch (UserException e)
            {
                nResult = e.Code;
            }
            catch (Exception)
            {
                nResult = -1;
            }
            return nResult;
        }

        /// <summary>
        /// 現在のフォント・スタイルの Underline プロパティ値を設定します。
        /// <para>Underline プロパティ値がすでに指定値で設定済みの場合は何もしません。</para>
        /// </summary>
        /// <param name="fUnderLine">Underline プロパティ値</param>
        /// <returns>実行結果を返します。
        /// <para>1：フォントスタイルの Underline プロパティ値を設定しました。</para> 
        /// <para>0：フォントスタイルの Underline プロパティ値の変更はありません。</para>
        /// <para>負値：エラーが発生しました。</para>
        /// </returns>
        public int SetFontUnderLine(bool fUnderLine)
        {
            int nResult = 1;
            try
            {
                if (Font.Underline == fUnderLine) throw new UserException(0);
                FontStyle fontStyle = Font.Style;
                if (fUnderLine) fontStyle |= FontStyle.Underline;
                else fontStyle &= ~FontStyle.Underline;
                Font = new Font(Font.Name, Font.Size, FontInfo.GetAvailableFontStyle(Font.Name, fontStyle));
            }
            catch (UserException e)
            {
                nResult = e.Code;
            }
            catch (Exception)
            {
                nResult = -1;
            }
            return nResult;
        }

        /// <summary>
        /// テンポラリー RichTextBox オブジェクトを使用して、同じフォントの文字列の個数を調べそこに選択状態を作ります。
        /// </summary>
        /// <param name="nStart">開始文字位置</param>
        /// <returns>調べた文字列の個数を返します。</returns>
        private int SelectSameFontTextAtTempRichTextBox(int nStart)
        {
            int nResult = 0;
            try
            {
                // Selects in the temp box the run of characters from nStart that share one
                // SelectionFont and returns its length; 0 when nStart is at or past the end of the
                // temp text.
                if (nStart >= m_TempRichTextBox.TextLength) throw new UserException(-1);

                int i;
                // Adjacent characters are compared pairwise with Font.Equals until two differ.
                for (i = nStart; i + 1 < m_TempRichTextBox.TextLength; i++)
                {
                    m_TempRichTextBox.Select(i, 1);
                    Font f1 = m_TempRichTextBox.SelectionFont;
                    m_TempRichTextBox.Select(i + 1, 1);
                    Font f2 = m_TempRichTextBox.SelectionFont;
                    if (!f1.Equals(f2)) break;
                }
                // i is the last index of the run. Example: in "abCD" with ab regular and CD bold,
                // starting at 0 the loop breaks at i = 1 and selects 2 characters; starting at 2
                // it runs to the end and also selects 2.
                m_TempRichTextBox.Select(nStart, i - nStart + 1);
                nResult = m_TempRichTextBox.SelectionLength;
            }
            catch (UserException) { nResult = 0; }
            return nResult;
        }

        /// <summary>
        /// 現在選択している文字列に対して、指定のフォントを設定します。
        /// (同じフォントで設定済みの場合は何もしません。ユーザーコントロール構築中は使用禁止です。)
        /// <para>選択文字列のフォント名のみを変更する時は、SetSelectionFont(string strFamilyName) を使用してください。</para>
        /// </summary>
        /// <param name="font">設定するフォント名</param>
        /// <returns>実行結果を返します。
        /// <para>1：選択文字列にフォントを設定しました。</para> 
        /// <para>0：選択文字列にフォントを変更はありません。</para>
        /// <para>負値：エラーが発生しました。</para>
        /// </returns>
        public int SetSelectionFont(Font font)
        {
            int nResult = 1;
            try
            {
                // SelectionFont is null over mixed fonts, in which case the new font is always
                // applied.
                if ((SelectionFont != null) && SelectionFont.Equals(font)) throw new UserException(0);
                SelectionFont = font;
            }
            catch (UserException e)
            {
                nResult = e.Code;
            }
            catch (Exception)
            {
                nResult = -1;
            }
            return nResult;
        }

        /// <summary>
        /// 現在選択している文字列に対して、指定のフォント名を設定します（フォントのスタイルとサイズを保持）。
        /// (同じフォント名で設定済みの場合は何もしません。ユーザーコントロール構築中は使用禁止です。)
        /// </summary>
        /// <param name="strFamilyName">設定するフォント名</param>
        /// <returns>実行結果を返します。
        /// <para>1：選択文字列にフォントを設定しました。</para> 
        /// <para>0：選択文字列のフォントの変更はありません。</para>
        /// <para>負値：エラーが発生しました。</para>
        /// </returns>
        public int SetSelectionFont(string strFamilyName)
        {
            int nResult = 1;
            try
            {
                // Skipped when the whole selection already has that face; over mixed fonts
                // SelectionFont is null and the face is applied.
                if ((SelectionFont != null) && SelectionFont.Name.Equals(strFamilyName)) throw new UserException(0);

                // EM_SETCHARFORMAT with only CFM_FACE in dwMask changes the face name of the
                // selected characters and leaves each one's size and style as they are.
                RichEdit32Api.CHARFORMAT cf = new RichEdit32Api.CHARFORMAT();
                cf.cbSize = Marshal.SizeOf(cf);
                cf.dwMask = RichEdit32Api.CFM_FACE;
                cf.szFaceName = strFamilyName;
                // SendMessage returns 0 when the control rejects the format, reported as -2.
                if (RichEdit32Api.SendMessage(new HandleRef(this, this.Handle), User32Api.EM_SETCHARFORMAT, RichEdit32Api.SCF_SELECTION, ref cf) == 0) throw new UserException(-2);  //フォントの設定で失敗
            }
            catch (UserException e)
            {
                nResult = e.Code;
            }
            catch (Exception)
            {
                nResult = -1;
            }
            return nResult;
        }

        /// <summary>
        /// Changes the face of the selection run by run in the temp box, keeping each run's size
        /// and style, and reports progress to the parent FormEx. FindForm must return a FormEx,
        /// since the progress call in finally runs outside the catch blocks.
        /// </summary>
        public int SetSelectionFont_Old(string strFamilyName)
        {
            int nResult = 1;
            try
            {
                int nSelectionStart = SelectionStart;
                int nSelectionLength = SelectionLength;
                m_TempRichTextBox.Rtf = SelectedRtf;
                // If the RTF copy holds fewer characters than the selected text, the missing tail
                // is appended as plain text so positions match the selection.
                if (m_TempRichTextBox.TextLength < SelectedText.Length) m_TempRichTextBox.AppendText(SelectedText.Substring(m_TempRichTextBox.TextLength));
                int nSetFontCount = 0;  //設定したフォントの個数
                int start = 0;

                ((FormEx)FindForm()).OnMdiChildProgressChanged(new ProgressChangedEventArgs(start, m_TempRichTextBox.TextLength, "フォントの属性を変更中... " + string.Format("( {0:0.0}% )", (float)((start + 1) * 100) / m_TempRichTextBox.TextLength)));
                int nextIndex;
                // Each pass selects the next run of equal fonts; the loop ends when
                // SelectSameFontTextAtTempRichTextBox returns 0 at the end of the temp text.
                while ((nextIndex = SelectSameFontTextAtTempRichTextBox(start)) > 0)
                {
                    if (!m_TempRichTextBox.SelectionFont.Name.Equals(strFamilyName))
                    {
                        m_TempRichTextBox.SelectionFont = new Font(strFamilyName, m_TempRichTextBox.SelectionFont.Size, FontInfo.GetAvailableFontStyle(strFamilyName, m_TempRichTextBox.SelectionFont.Style));
                        nSetFontCount++;
                    }
                    // Advances by the run length. Progress is (start + 1) * 100 / length percent:
                    // start 0 of 200 characters shows 0.5%.
                    start += nextIndex;

                    ((FormEx)FindForm()).OnMdiChildProgressChanged(new ProgressChangedEventArgs(start, m_TempRichTextBox.TextLength, "フォントの属性を変更中... " + string.Format("( {0:0.0}% )", (float)((start + 1) * 100) / m_TempRichTextBox.TextLength)));
                }

                // If no run needed a change, nothing is written and 0 is returned.
                if (nSetFontCount == 0) throw new UserException(0);
                m_TempRichTextBox.SelectAll();
                // The whole temp text replaces the selection, which is then reselected by its old
                // start and length.
                SelectedRtf = m_TempRichTextBox.SelectedRtf;
                Select(nSelectionStart, nSelectionLength);
            }
            catch (UserException e)
            {
                nResult = e.Code;
            }
            catch (Exception)
            {
                nResult = -1;
            }
            finally
            {
                ((FormEx)FindForm()).OnMdiChildProgressChanged(new ProgressChangedEventArgs(0, 0, string.Empty));
            }
            return nResult;
        }

        /// <summary>
        /// 現在選択している文字列に対して、指定のフォントと指定のフォント色を設定します。
        /// (同じフォントとフォント色で設定済みの場合は何もしません。ユーザーコントロール構築中は使用禁止です。)
        /// </summary>
        /// <param name="font">設定するフォント</param>
        /// <param name="fontColor">設定するフォント色</param>
        /// <returns>実行結果を返します。
        /// <para>1：選択文字列にフォントを設定しました。</para> 
        /// <para>0：選択文字列のフォントの変更はありません。</para>
        /// <para>負値：エラーが発生しました。</para>
        /// </returns>
        public int SetSelectionFont(Font font, Color fontColor)
        {
            int nResult = 1;
            try
            {
                int nSelectionStart = SelectionStart;
                int nSelectionLength = SelectionLength;
                // The selection is copied into the temp box, changed there as a whole and written
                // back.
                m_TempRichTextBox.Rtf = SelectedRtf;
                if (m_TempRichTextBox.TextLength < SelectedText.Length) m_TempRichTextBox.AppendText(SelectedText.Substring(m_TempRichTextBox.TextLength));

                // Mono's SelectAll leaves an empty selection right after Rtf is set, so the whole text is selected by range.
                m_TempRichTextBox.Select(0, m_TempRichTextBox.TextLength);
                bool fUpdated = false;
                // With mixed fonts SelectionFont is null and the font is not applied; only the
                // colour may change then.
                if ((m_TempRichTextBox.SelectionFont != null) && (!m_TempRichTextBox.SelectionFont.Equals(font)))
                {
                    m_TempRichTextBox.SelectionFont = font;
                    fUpdated = true;
                }
                if(!m_TempRichTextBox.SelectionColor.Equals(fontColor))
                {
                    m_TempRichTextBox.SelectionColor = fontColor;
                    fUpdated = true;
                }
                // Neither font nor colour differed, so 0 is returned and nothing is written.
                if (!fUpdated) throw new UserException(0);

                SelectedRtf = m_TempRichTextBox.SelectedRtf;
                Select(nSelectionStart, nSelectionLength);
            }
            catch (UserException e)
            {
                nResult = e.Code;
            }
            catch (Exception)
            {
                nResult = -1;
            }
            return nResult;
        }

        /// <summary>
        /// 現在選択している文字列に対して、フォントのサイズを調整します（フォントのスタイル [斜体、太字、取り消し線付きなど] を保持）。
        /// (同じフォントサイズで設定済みの場合は何もしません。ユーザーコントロール構築中は使用禁止です。)
        /// </summary>
        /// <param name="fontSize">設定するフォントサイズ（単位：ポイント）</param>
        /// <returns>実行結果を返します。
        /// <para>1：選択文字列にフォントのサイズを設定しました。</para> 
        /// <para>0：選択文字列のフォントのサイズの変更はありません。</para>
        /// <para>負値：エラーが発生しました。</para>
        /// </returns>
        public int SetSelectionFont(float fontSize)
        {
            int nResult = 1;
            try
            {
                // Skipped only when the selection has one font of exactly that size.
                if ((SelectionFont != null) && (SelectionFont.Size == fontSize)) throw new UserException(0);

                RichEdit32Api.CHARFORMAT cf = new RichEdit32Api.CHARFORMAT();
                cf.cbSize = Marshal.SizeOf(cf);
                cf.dwMask = RichEdit32Api.CFM_SIZE;
                // yHeight is in twips, 20 per point. Example: 10.5 points gives 210.
                cf.yHeight = (int)(fontSize * 20.0);
                if (RichEdit32Api.SendMessage(new HandleRef(this, this.Handle), User32Api.EM_SETCHARFORMAT, RichEdit32Api.SCF_SELECTION, ref cf) == 0) throw new UserException(-2);  //フォントの設定で失敗
            }
            catch (UserException e)
            {
                nResult = e.Code;
            }
            catch (Exception)
            {
                nResult = -1;
            }
            return nResult;
        }

        /// <summary>
        /// Run-by-run variant for the size, like the face variant above, keeping each run's family
        /// and style.
        /// </summary>
        public int SetSelectionFont_Old(float fontSize)
        {
            int nResult = 1;
            try
            {
                int nSelectionStart = SelectionStart;
                int nSelectionLength = SelectionLength;
                m_TempRichTextBox.Rtf = SelectedRtf;
                if (m_TempRichTextBox.TextLength < SelectedText.Length) m_TempRichTextBox.AppendText(SelectedText.Substring(m_TempRichTextBox.TextLength));
                int nSetFontCount = 0;  //設定したフォントの個数
                int start = 0;

                ((FormEx)FindForm()).OnMdiChildProgressChanged(new ProgressChangedEventArgs(start, m_TempRichTextBox.TextLength, "フォントの属性を変更中... " + string.Format("( {0:0.0}% )", (float)((start + 1) * 100) / m_TempRichTextBox.TextLength)));
                int nextIndex;
                while ((nextIndex = SelectSameFontTextAtTempRichTextBox(start)) > 0)
                {
                    if (m_TempRichTextBox.SelectionFont.Size != fontSize)
                    {
                        m_TempRichTextBox.SelectionFont = new Font(m_TempRichTextBox.SelectionFont.FontFamily, fontSize, FontInfo.GetAvailableFontStyle(m_TempRichTextBox.SelectionFont.FontFamily, m_TempRichTextBox.SelectionFont.Style));
                        nSetFontCount++;
                    }
                    start += nextIndex;

                    ((FormEx)FindForm()).OnMdiChildProgressChanged(new ProgressChangedEventArgs(start, m_TempRichTextBox.TextLength, "フォントの属性を変更中... " + string.Format("( {0:0.0}% )", (float)((start + 1) * 100) / m_TempRichTextBox.TextLength)));
                }

                if (nSetFontCount == 0) throw new UserException(0);
                m_TempRichTextBox.SelectAll();
                SelectedRtf = m_TempRichTextBox.SelectedRtf;
                Select(nSelectionStart, nSelectionLength);
            }
            catch (UserException e)
            {
                nResult = e.Code;
            }
            catch (Exception)
            {
                nResult = -1;
            }
            finally
            {
                ((FormEx)FindForm()).OnMdiChildProgressChanged(new ProgressChangedEventArgs(0, 0, string.Empty));
            }
            return nResult;
        }

        /// <summary>
        /// 現在選択している文字列に対して、Bold プロパティ値を設定します。
        /// <para>Bold プロパティ値がすでに指定値で設定済みの場合は何もしません。</para>
        /// </summary>
        /// <param name="fBold">Bold プロパティ値</param>
        /// <returns>実行結果を返します。
        /// <para>1：Bold プロパティ値を設定しました。</para> 
        /// <para>0：Bold プロパティ値の変更はありません。</para>
        /// <para>負値：エラーが発生しました。</para>
        /// </returns>
        public int SetSelectionFontBold(bool fBold)
        {
            int nResult = 1;
            try
            {
                if ((SelectionFont != null) && (SelectionFont.Bold == fBold)) throw new UserException(0);

                RichEdit32Api.CHARFORMAT cf = new RichEdit32Api.CHARFORMAT();
                cf.cbSize = Marshal.SizeOf(cf);
                cf.dwMask = RichEdit32Api.CFM_BOLD;
                // CFM_BOLD has the same value as the bold effect bit, so it serves as dwEffects
                // here; only bits named in dwMask are applied, so other effects stay.
                cf.dwEffects = fBold ? RichEdit32Api.CFM_BOLD : 0;
                if (RichEdit32Api.SendMessage(new HandleRef(this, this.Handle), User32Api.EM_SETCHARFORMAT, RichEdit32Api.SCF_SELECTION, ref cf) == 0) throw new UserException(-1);  //太字状態の設定で失敗
            }
            catch (UserException e)
            {
                nResult = e.Code;
            }
            catch (Exception)
            {
                nResult = -1;
            }
            return nResult;
        }

        /// <summary>
        /// Run-by-run variant that sets or clears Bold in each run's style.
        /// </summary>
        public int SetSelectionFontBold_Old(bool fBold)
        {
            int nResult = 1;
            try
            {
                int nSelectionStart = SelectionStart;
                int nSelectionLength = SelectionLength;
                m_TempRichTextBox.Rtf = SelectedRtf;
                if (m_TempRichTextBox.TextLength < SelectedText.Length) m_TempRichTextBox.AppendText(SelectedText.Substring(m_TempRichTextBox.TextLength));
                int nSetFontCount = 0;  //設定したフォントの個数
                int start = 0;

                ((FormEx)FindForm()).OnMdiChildProgressChanged(new ProgressChangedEventArgs(start, m_TempRichTextBox.TextLength, "フォントの属性を変更中... " + string.Format("( {0:0.0}% )", (float)((start + 1) * 100) / m_TempRichTextBox.TextLength)));
                int nextIndex;
                while ((nextIndex = SelectSameFontTextAtTempRichTextBox(start)) > 0)
                {
                    if (m_TempRichTextBox.SelectionFont.Bold != fBold)
                    {
                        FontStyle fontStyle = m_TempRichTextBox.SelectionFont.Style;
                        if (fBold) fontStyle |= FontStyle.Bold;
                        else fontStyle &= ~FontStyle.Bold;
                        m_TempRichTextBox.SelectionFont = new Font(m_TempRichTextBox.SelectionFont, FontInfo.GetAvailableFontStyle(m_TempRichTextBox.SelectionFont.FontFamily, fontStyle));
                        nSetFontCount++;
                    }
                    start += nextIndex;

                    ((FormEx)FindForm()).OnMdiChildProgressChanged(new ProgressChangedEventArgs(start, m_TempRichTextBox.TextLength, "フォントの属性を変更中... " + string.Format("( {0:0.0}% )", (float)((start + 1) * 100) / m_TempRichTextBox.TextLength)));
                }

                if (nSetFontCount == 0) throw new UserException(0);
                m_TempRichTextBox.SelectAll();
                SelectedRtf = m_TempRichTextBox.SelectedRtf;
                Select(nSelectionStart, nSelectionLength);
            }
            catch (UserException e)
            {
                nResult = e.Code;
            }
            catch (Exception)
            {
                nResult = -1;
            }
            finally
            {
                ((FormEx)FindForm()).OnMdiChildProgressChanged(new ProgressChangedEventArgs(0, 0, string.Empty));
            }
            return nResult;
        }

        /// <summary>
        /// 現在選択している文字列に対して、Italic プロパティ値を設定します。
        /// <para>Italic プロパティ値がすでに指定値で設定済みの場合は何もしません。</para>
        /// </summary>
        /// <param name="fItalic">Italic プロパティ値</param>
        /// <returns>実行結果を返します。
        /// <para>1：Italic プロパティ値を設定しました。</para> 
        /// <para>0：Italic プロパティ値の変更はありません。</para>
        /// <para>負値：エラーが発生しました。</para>
        /// </returns>
        public int SetSelectionFontItalic(bool fItalic)
        {
            int nResult = 1;
            try
            {
                if ((SelectionFont != null) && (SelectionFont.Italic == fItalic)) throw new UserException(0);

                RichEdit32Api.CHARFORMAT cf = new RichEdit32Api.CHARFORMAT();
                cf.cbSize = Marshal.SizeOf(cf);
                cf.dwMask = RichEdit32Api.CFM_ITALIC;
                // As in SetSelectionFontBold, with the italic bit as both mask and effect.
                cf.dwEffects = fItalic ? RichEdit32Api.CFM_ITALIC : 0;
                if (RichEdit32Api.SendMessage(new HandleRef(this, this.Handle), User32Api.EM_SETCHARFORMAT, RichEdit32Api.SCF_SELECTION, ref cf) == 0) throw new UserException(-1);  //イタリック状態の設定で失敗
            }
            catch (UserException e)
            {
                nResult = e.Code;
            }
            catch (Exception)
            {
                nResult = -1;
            }
            return nResult;
        }

        /// <summary>
        /// Run-by-run variant that sets or clears Italic in each run's style.
        /// </summary>
        public int SetSelectionFontItalic_Old(bool fItalic)
        {
            int nResult = 1;
            try
            {
                int nSelectionStart = SelectionStart;
                int nSelectionLength = SelectionLength;
                m_TempRichTextBox.Rtf = SelectedRtf;
                if (m_TempRichTextBox.TextLength < SelectedText.Length) m_TempRichTextBox.AppendText(SelectedText.Substring(m_TempRichTextBox.TextLength));
                int nSetFontCount = 0;  //設定したフォントの個数
                int start = 0;

                ((FormEx)FindForm()).OnMdiChildProgressChanged(new ProgressChangedEventArgs(start, m_TempRichTextBox.TextLength, "フォントの属性を変更中... " + string.Format("( {0:0.0}% )", (float)((start + 1) * 100) / m_TempRichTextBox.TextLength)));
                int nextIndex;
                while ((nextIndex = SelectSameFontTextAtTempRichTextBox(start)) > 0)
                {
                    if (m_TempRichTextBox.SelectionFont.Italic != fItalic)
                    {
                        FontStyle fontStyle = m_TempRichTextBox.SelectionFont.Style;
                        if (fItalic) fontStyle |= FontStyle.Italic;
                        else fontStyle &= ~FontStyle.Italic;
                        m_TempRichTextBox.SelectionFont = new Font(m_TempRichTextBox.SelectionFont, FontInfo.GetAvailableFontStyle(m_TempRichTextBox.SelectionFont.FontFamily, fontStyle));
                        nSetFontCount++;
                    }
                    start += nextIndex;

                    ((FormEx)FindForm()).OnMdiChildProgressChanged(new ProgressChangedEventArgs(start, m_TempRichTextBox.TextLength, "フォントの属性を変更中... " + string.Format("( {0:0.0}% )", (float)((start + 1) * 100) / m_TempRichTextBox.TextLength)));
                }

                if (nSetFontCount == 0) throw new UserException(0);
                m_TempRichTextBox.SelectAll();
                SelectedRtf = m_TempRichTextBox.SelectedRtf;
                Select(nSelectionStart, nSelectionLength);
            }
            catch (UserException e)
            {
                nResult = e.Code;
            }
            catch (Exception)
            {
                nResult = -1;
            }
            finally
            {
                ((FormEx)FindForm()).OnMdiChildProgressChanged(new ProgressChangedEventArgs(0, 0, string.Empty));
            }
            return nResult;
        }

        /// <summary>
        /// 現在選択している文字列に対して、UnderLine プロパティ値を設定します。
        /// <para>UnderLine プロパティ値がすでに指定値で設定済みの場合は何もしません。</para>
        /// </summary>
        /// <param name="fUnderLine">UnderLine プロパティ値</param>
        /// <returns>実行結果を返します。
        /// <para>1：UnderLine プロパティ値を設定しました。</para> 
        /// <para>0：UnderLine プロパティ値の変更はありません。</para>
        /// <para>負値：エラーが発生しました。</para>
        /// </returns>
        public int SetSelectionFontUnderLine(bool fUnderLine)
        {
            int nResult = 1;
            try
            {
                if ((SelectionFont != null) && (SelectionFont.Underline == fUnderLine)) throw new UserException(0);

                RichEdit32Api.CHARFORMAT cf = new RichEdit32Api.CHARFORMAT();
                cf.cbSize = Marshal.SizeOf(cf);
                cf.dwMask = RichEdit32Api.CFM_UNDERLINE;
                // As in SetSelectionFontBold, with the underline bit as both mask and effect.
                cf.dwEffects = fUnderLine ? RichEdit32Api.CFM_UNDERLINE : 0;
                if (RichEdit32Api.SendMessage(new HandleRef(this, this.Handle), User32Api.EM_SETCHARFORMAT, RichEdit32Api.SCF_SELECTION, ref cf) == 0) throw new UserException(-1);  //下線付き状態の設定で失敗
            }
            catch (UserException e)
            {
                nResult = e.Code;
            }
            catch (Exception)
            {
                nResult = -1;
            }
            return nResult;
        }

        /// <summary>
        /// Run-by-run variant that sets or clears Underline in each run's style.
        /// </summary>
        public int SetSelectionFontUnderLine_Old(bool fUnderLine)
        {
            int nResult = 1;
            try
            {
                int nSelectionStart = SelectionStart;
                int nSelectionLength = SelectionLength;
                m_TempRichTextBox.Rtf = SelectedRtf;
                if (m_TempRichTextBox.TextLength < SelectedText.Length) m_TempRichTextBox.AppendText(SelectedText.Substring(m_TempRichTextBox.TextLength));
                int nSetFontCount = 0;  //設定したフォントの個数
                int start = 0;

                ((FormEx)FindForm()).OnMdiChildProgressChanged(new ProgressChangedEventArgs(start, m_TempRichTextBox.TextLength, "フォントの属性を変更中... " + string.Format("( {0:0.0}% )", (float)((start + 1) * 100) / m_TempRichTextBox.TextLength)));
                int nextIndex;
                while ((nextIndex = SelectSameFontTextAtTempRichTextBox(start)) > 0)
                {
                    if (m_TempRichTextBox.SelectionFont.Underline != fUnderLine)
                    {
                        FontStyle fontStyle = m_TempRichTextBox.SelectionFont.Style;
                        if (fUnderLine) fontStyle |= FontStyle.Underline;
                        else fontStyle &= ~FontStyle.Underline;
                        m_TempRichTextBox.SelectionFont = new Font(m_TempRichTextBox.SelectionFont, FontInfo.GetAvailableFontStyle(m_TempRichTextBox.SelectionFont.FontFamily, fontStyle));
                        nSetFontCount++;
                    }
                    start += nextIndex;

                    ((FormEx)FindForm()).OnMdiChildProgressChanged(new ProgressChangedEventArgs(start, m_TempRichTextBox.TextLength, "フォントの属性を変更中... " + string.Format("( {0:0.0}% )", (float)((start + 1) * 100) / m_TempRichTextBox.TextLength)));
                }

                if (nSetFontCount == 0) throw new UserException(0);
                m_TempRichTextBox.SelectAll();
                SelectedRtf = m_TempRichTextBox.SelectedRtf;
                Select(nSelectionStart, nSelectionLength);
            }
            catch (UserException e)
            {
                nResult = e.Code;
            }
            catch (Exception)
            {
                nResult = -1;
            }
            finally
            {
                ((FormEx)FindForm()).OnMdiChildProgressChanged(new ProgressChangedEventArgs(0, 0, string.Empty));
            }
            return nResult;
        }

        /// <summary>
        /// 現在選択している文字列の色を設定します。（同じフォント色ですでに設定済みの場合は何もしません）
        /// </summary>
        /// <param name="color">設定するフォント色</param>
        /// <returns>実行結果を返します。
        /// <para>1：文字列の色を設定しました。</para> 
        /// <para>0：文字列の色の変更はありません。</para>
        /// <para>負値：エラーが発生しました。</para>
        /// </returns>
        public int SetSelectionColor(Color color)
        {
            int nResult = 1;
            try
            {
                // Color equality compares the name as well as the value, so a named colour and the
                // same ARGB made with FromArgb count as different.
                if (SelectionColor.Equals(color)) throw new UserException(0);
                SelectionColor = color;
            }
            catch (UserException e)
            {
                nResult = e.Code;
            }
            catch (Exception)
            {
                nResult = -1;
            }
            return nResult;
        }

        /// <summary>
        /// 選択範囲のコード、またはすべてのコードに対してフォントと色とを適用します。
        /// </summary>
        /// <param name="font">フォント</param>
        /// <param name="fontColor">フォント色</param>
        /// <returns>適用されたコードの総数を返します。<para />
        /// テキストボックスのテキストが空の時と、選択範囲のコードが未存在の時と、すべてのコードが未存在の時は 0 が返ります。<para />
        /// エラーの時は負値が返ります。
        /// </returns>
        public int SetChordFont(Font font, Color fontColor)
        {
            int nResult = 0;
            // With a selection only its chords change; without one, every chord in the text.
            if (SelectionLength > 0) 
                nResult = SetChordFontInSelectedText(font, fontColor);
            else
                nResult = SetAllChordsFont(font, fontColor);
            return nResult;
        }

        /// <summary>
        /// Gives every chord word in the selection, one that Chord.Validate accepts or the literal
        /// NC, the font and colour, working on a copy in the temp box. Returns the count, 0 when
        /// the text is empty or no chord was found, or -1 on another error.
        /// </summary>
        public int SetChordFontInSelectedText(Font font, Color fontColor)
        {
            int nResult = 0;
            try
            {
                if (TextLength == 0) throw new UserException(0);

                ((FormEx)FindForm()).OnMdiChildProgressChanged(new ProgressChangedEventArgs(m_TempRichTextBox.SelectionStart, m_TempRichTextBox.TextLength, "選択範囲のコードのフォントを設定しています..."));
                // The selection's RTF is loaded into the temp box with the same trailing-space
                // rule as ReplaceAll.
                m_TempRichTextBox.Rtf = SelectedRtf;
                // With an empty selection the index -1 throws and the method returns -1;
                // SetChordFont only calls it with a selection.
                bool fNewLine = SelectedText[SelectedText.Length - 1].Equals('\n');
                if (fNewLine == false) m_TempRichTextBox.AppendText(" ");

                m_TempRichTextBox.Select(0, 0);
                // Goes word by word through the temp text: SelectRightWord works on the temp box,
                // and its result advances the caret by the word length, or by one character on a
                // separator.
                while (m_TempRichTextBox.SelectionStart < m_TempRichTextBox.TextLength)
                {
                    int nWordLength = SelectRightWord();
                    // NC is accepted besides every word Chord.Validate accepts.
                    if (Chord.Validate(m_TempRichTextBox.SelectedText) || (m_TempRichTextBox.SelectedText == "NC"))
                    {
                        m_TempRichTextBox.SelectionFont = font;
                        m_TempRichTextBox.SelectionColor = fontColor;
                        nResult++;
                    }
                    m_TempRichTextBox.SelectionStart += (nWordLength > 0) ? nWordLength : 1;
                    m_TempRichTextBox.SelectionLength = 0;
                }

                // With no chord found, nothing is written and 0 is returned.
                if (nResult == 0) throw new UserException(0);

                int nLength = m_TempRichTextBox.TextLength - (fNewLine ? 0 : 1);
                if (fNewLine == false) m_TempRichTextBox.Select(0, nLength);
                int nSelectionStart = SelectionStart;
                // Writes back as in ReplaceAll, then selects the new text from the old start with
                // the written length.
                SelectedRtf = fNewLine ? m_TempRichTextBox.Rtf : m_TempRichTextBox.SelectedRtf;
                Select(nSelectionStart, nLength);
            }
            catch (UserException) { }
            catch (Exception)
            {
                nResult = -1;
            }
            finally
            {
                ((FormEx)FindForm()).OnMdiChildProgressChanged(new ProgressChangedEventArgs(0, 0, string.Empty));
            }
            return nResult;
        }

        /// <summary>
        /// Same as SetChordFontInSelectedText over the whole text, with the space always appended
        /// and the old selection restored afterwards.
        /// </summary>
        public int SetAllChordsFont(Font font, Color fontColor)
        {
            int nResult = 0;
            try
            {
                if (TextLength == 0) throw new UserException(0);

                ((FormEx)FindForm()).OnMdiChildProgressChanged(new ProgressChangedEventArgs(m_TempRichTextBox.SelectionStart, m_TempRichTextBox.TextLength, "すべてのコードのフォントを設定しています..."));
                m_TempRichTextBox.Rtf = Rtf;
                m_TempRichTextBox.AppendText(" ");

                m_TempRichTextBox.Select(0, 0);
                while (m_TempRichTextBox.SelectionStart < m_TempRichTextBox.TextLength)
                {
                    int nWordLength = SelectRightWord();
                    if (Chord.Validate(m_TempRichTextBox.SelectedText) || (m_TempRichTextBox.SelectedText == "NC") )
                    {
                        m_TempRichTextBox.SelectionFont = font;
                        m_TempRichTextBox.SelectionColor = fontColor;
                        nResult++;
                    }
                    m_TempRichTextBox.SelectionStart += (nWordLength > 0) ? nWordLength : 1;
                    m_TempRichTextBox.SelectionLength = 0;
                }

                if (nResult == 0) throw new UserException(0);

                // All temp text but the appended space replaces the whole document.
                m_TempRichTextBox.Select(0, m_TempRichTextBox.TextLength - 1);
                int nSelectionStart = SelectionStart;
                int nSelectionLength = SelectionLength;
                SelectAll();
                SelectedRtf = m_TempRichTextBox.SelectedRtf;
                Select(nSelectionStart, nSelectionLength);
                ScrollToCaret();
            }
            catch (UserException) { }
            catch (Exception)
            {
                nResult = -1;
            }
            finally
            {
                ((FormEx)FindForm()).OnMdiChildProgressChanged(new ProgressChangedEventArgs(0, 0, string.Empty));
            }
            return nResult;
        }
        #endregion

        #region  鍵盤イメージ
        /// <summary>
        /// 現在の入力位置のコードに鍵盤イメージを挿入します。
        /// </summary>
        /// <param name="keyBoardImage">鍵盤イメージ</param>
        /// <returns>実行結果を返します。<para />
        /// 1：鍵盤イメージの挿入に成功した場合<para />
        /// 負値：例外が発生した場合
        /// </returns>
        public int InsertKeyBoardImageOnCaret(KeyBoardImage keyBoardImage)
        {
            int nResult = 1;
            Bitmap keyBoardImageBmp = null;
            try
            {
                int nCurrentWordStart;
                int nCurrentWordLength;
                // Inserts a keyboard image for the chord under the caret, right after the chord
                // name. Returns 1, or -1 with the message in m_strLastError when no word is under
                // the caret, the word is not a chord, or no image could be made.
                string strCurrentWord = GetCurrentWord(out nCurrentWordStart, out nCurrentWordLength);

                if (nCurrentWordLength == 0) throw new UserException(-1, "鍵盤イメージを挿入するコードの上に、入力カーソルを配置してください。");

                // The caret moves to just after the word so that the image is inserted there.
                SelectionStart = nCurrentWordStart + nCurrentWordLength;
                SelectionLength = 0;
                Chord chord = new Chord(strCurrentWord);
                if (chord.IsChord == false) throw new UserException(-2, "指定の文字列は、コードとして認識できません。" + Environment.NewLine + Environment.NewLine + strCurrentWord);

                if ((keyBoardImageBmp = keyBoardImage.Create(chord)) == null) throw new UserException(-3, "鍵盤イメージを作成できません。");

                // The image goes through the clipboard, replacing what was on it, and is pasted as
                // a bitmap; the Bitmap is disposed in finally.
                Clipboard.SetDataObject(keyBoardImageBmp);
                base.Paste(DataFormats.GetFormat(DataFormats.Bitmap));
            }
            catch (Exception e)
            {
                m_strLastError = e.Message;
                nResult = -1;
            }
            finally
            {
                if (keyBoardImageBmp != null)
                {
                    keyBoardImageBmp.Dispose();
                    keyBoardImageBmp = null;
                }
            }
            return nResult;
        }

        /// <summary>
        /// 選択範囲のコードに鍵盤イメージを挿入します。
        /// </summary>
        /// <param name="keyBoardImage">鍵盤イメージ</param>
        /// <param name="strErrors">エラー出力ログ。<para />
        /// エラーがない時は null が返ります。
        /// </param>
        /// <returns>鍵盤イメージ挿入数を返します。<para />
        /// テキストボックスのテキストが空の時と、選択範囲のコードが未存在の時は 0 が返ります。
        /// </returns>
        public int InsertKeyBoardImagesInSelectedText(KeyBoardImage keyBoardImage, out string[] strErrors)
        {
            int nResult = 0;
            Bitmap keyBoardImageBmp = null;
            List<string> errorList = new List<string>();
            strErrors = null;
            try
            {
                // Inserts an image after each chord in the selection, working on a temp copy that
                // is written back at the end. Returns the number inserted; failures for single
                // chords are listed in strErrors with 1-based line and column, and strErrors stays
                // null when there are none.
                if (TextLength == 0) throw new UserException(0);

                ((FormEx)FindForm()).OnMdiChildProgressChanged(new ProgressChangedEventArgs(m_TempRichTextBox.SelectionStart, m_TempRichTextBox.TextLength, "選択範囲のコードの鍵盤イメージを挿入しています..."));
                m_TempRichTextBox.Rtf = SelectedRtf;
                bool fNewLine = SelectedText[SelectedText.Length - 1].Equals('\n');
                if (fNewLine == false) m_TempRichTextBox.AppendText(" ");

                m_TempRichTextBox.Select(0, 0);
                while (m_TempRichTextBox.SelectionStart < m_TempRichTextBox.TextLength)
                {
                    int nWordLength = SelectRightWord();
                    Chord chord = new Chord(m_TempRichTextBox.SelectedText);
                    // The chord's start is kept for the error position; the caret moves past the
                    // word before pasting, so the image lands right after it.
                    int nSelectionStart = m_TempRichTextBox.SelectionStart;
                    m_TempRichTextBox.SelectionStart += (nWordLength > 0) ? nWordLength : 1;
                    m_TempRichTextBox.SelectionLength = 0;
                    if (chord.IsChord)
                    {
                        if ((keyBoardImageBmp = keyBoardImage.Create(chord)) != null)
                        {
                            // Each image passes through the clipboard and is pasted into the temp
                            // box.
                            Clipboard.SetDataObject(keyBoardImageBmp);
                            m_TempRichTextBox.Paste(DataFormats.GetFormat(DataFormats.Bitmap));
                            keyBoardImageBmp.Dispose();
                            keyBoardImageBmp = null;
                            nResult++;
                        }
                        else
                        {
                            int nLine, nColumm;
                            // Positions are those within the temp text, which begins at the
                            // selection's start, so lines and columns count from there.
                            TextBoxInfo.GetCurrentPosition(m_TempRichTextBox, nSelectionStart, out nLine, out nColumm);
                            errorList.Add(string.Format("( {0} 行、{1} 列 ) ： {2} の鍵盤イメージの挿入に失敗しました。", nLine + 1, nColumm + 1, chord.ChordString));
                        }
                    }
                }

                // With nothing inserted there is no write-back and the result is 0.
                if (nResult == 0) throw new UserException(0);

                int nLength = m_TempRichTextBox.TextLength - (fNewLine ? 0 : 1);
                if (fNewLine == false) m_TempRichTextBox.Select(0, nLength);
                int nSelectionStart2 = SelectionStart;
                SelectedRtf = fNewLine ? m_TempRichTextBox.Rtf : m_TempRichTextBox.SelectedRtf;
                Select(nSelectionStart2, nLength);
            }
            catch (UserException) { }
            catch (Exception e)
            {
                errorList.Add("選択範囲のコードの鍵盤イメージを挿入中にエラーが発生しました。" + e.Message);
            }
            finally
            {
                if (keyBoardImageBmp != null)
                {
                    keyBoardImageBmp.Dispose();
                    keyBoardImageBmp = null;
                }
                // strErrors is assigned only when something went wrong.
                if (errorList.Count > 0) strErrors = errorList.ToArray();
                ((FormEx)FindForm()).OnMdiChildProgressChanged(new ProgressChangedEventArgs(0, 0, string.Empty));
            }
            return nResult;
        }

        /// <summary>
        /// すべてのコードに鍵盤イメージを挿入します。
        /// </summary>
        /// <param name="keyBoardImage">鍵盤イメージ</param>
        /// <param name="strErrors">エラー出力ログ。<para />
        /// エラーがない時は null が返ります。
        /// </param>
        /// <returns>鍵盤イメージ挿入数を返します。<para />
        /// テキストボックスのテキストが空の時と、すべてのコードが未存在の時は 0 が返ります。
        /// </returns>
        public int InsertKeyBoardImagesOfAllChords(KeyBoardImage keyBoardImage, out string[] strErrors)
        {
            int nResult = 0;
            Bitmap keyBoardImageBmp = null;
            List<string> errorList = new List<string>();
            strErrors = null;
            try
            {
                if (TextLength == 0) throw new UserException(0);

                ((FormEx)FindForm()).OnMdiChildProgressChanged(new ProgressChangedEventArgs(m_TempRichTextBox.SelectionStart, m_TempRichTextBox.TextLength, "すべてのコードの鍵盤イメージを挿入しています..."));
                // Whole-text variant: the document's RTF plus a trailing space, so error positions
                // are those of the whole text.
                m_TempRichTextBox.Rtf = Rtf;
                m_TempRichTextBox.AppendText(" ");

                m_TempRichTextBox.Select(0, 0);
                while (m_TempRichTextBox.SelectionStart < m_TempRichTextBox.TextLength)
                {
                    int nWordLength = SelectRightWord();
                    Chord chord = new Chord(m_TempRichTextBox.SelectedText);
                    int nSelectionStart = m_TempRichTextBox.SelectionStart;
                    m_TempRichTextBox.SelectionStart += (nWordLength > 0) ? nWordLength : 1;
                    m_TempRichTextBox.SelectionLength = 0;
                    if (chord.IsChord)
                    {
                        if ((keyBoardImageBmp = keyBoardImage.Create(chord)) != null)
                        {
                            Clipboard.SetDataObject(keyBoardImageBmp);
                            m_TempRichTextBox.Paste(DataFormats.GetFormat(DataFormats.Bitmap));
                            keyBoardImageBmp.Dispose();
                            keyBoardImageBmp = null;
                            nResult++;
                        }
                        else
                        {
                            int nLine, nColumm;
                            TextBoxInfo.GetCurrentPosition(m_TempRichTextBox, nSelectionStart, out nLine, out nColumm);
                            errorList.Add(string.Format("( {0} 行、{1} 列 ) ： {2} の鍵盤イメージの挿入に失敗しました。", nLine + 1, nColumm + 1, chord.ChordString));
                        }
                    }
                }

                if (nResult == 0) throw new UserException(0);

                // All but the space replaces the document; the old selection is then restored by
                // start and length.
                m_TempRichTextBox.Select(0, m_TempRichTextBox.TextLength - 1);
                int nSelectionStart2 = SelectionStart;
                int nSelectionLength = SelectionLength;
                SelectAll();
                SelectedRtf = m_TempRichTextBox.SelectedRtf;
                Select(nSelectionStart2, nSelectionLength);
                ScrollToCaret();
            }
            catch (UserException) { }
            catch (Exception e)
            {
                errorList.Add("すべてのコードの鍵盤イメージを挿入中にエラーが発生しました。" + e.Message);
            }
            finally 
            {
                if (keyBoardImageBmp != null)
                {
                    keyBoardImageBmp.Dispose();
                    keyBoardImageBmp = null;
                }
                if (errorList.Count > 0) strErrors = errorList.ToArray();
                ((FormEx)FindForm()).OnMdiChildProgressChanged(new ProgressChangedEventArgs(0, 0, string.Empty));
            }
            return nResult;
        }

        private bool IsKeyBoardImage(string strSelectedRtf)
        {
            // Line breaks are removed so that a marker split across lines of the RTF is still
            // found.
            strSelectedRtf = strSelectedRtf.Replace("\r\n", string.Empty);
            string strImage = "CHORD";
            // The marker is each character of CHORD written as two lower-case hex digits,
            // 43484f5244; an object whose RTF contains it is taken as a keyboard image.
            string strImageCode = string.Format("{0:x}{1:x}{2:x}{3:x}{4:x}", (byte)strImage[0], (byte)strImage[1], (byte)strImage[2], (byte)strImage[3], (byte)strImage[4]);  //鍵盤イメージかどうかを判定するための識別コードの作成
            return (strSelectedRtf.IndexOf(strImageCode) >= 0);  //鍵盤イメージかどうかを判定
        }

        /// <summary>
        /// 選択範囲の鍵盤イメージをすべて削除します。
        /// </summary>
        /// <returns>実行結果を返します。<para />
        /// 1：例外が発生していない時<para />
        /// 負値：例外が発生した場合
        /// </returns>
        public int DeleteKeyBoardImagesInSelectedText()
        {
            // Deletes keyboard images in the selection by way of the temp box. Returns 1 when it
            // ran without an exception, whether or not any image was deleted, and -1 with
            // m_strLastError set on error.
            int nResult = 1;
            int nDeleteCount = 0;
            try
            {
                if (TextLength == 0) throw new UserException(0);
                // An empty selection has nothing to scan.
                if (SelectedText.Length == 0) throw new UserException(0);

                ((FormEx)FindForm()).OnMdiChildProgressChanged(new ProgressChangedEventArgs(m_TempRichTextBox.SelectionStart, m_TempRichTextBox.TextLength, "選択範囲の鍵盤イメージを削除しています..."));
                m_TempRichTextBox.Rtf = SelectedRtf;
                bool fNewLine = SelectedText[SelectedText.Length - 1].Equals('\n');
                if (fNewLine == false) m_TempRichTextBox.AppendText(" ");

                // Each position is selected singly; an embedded object whose RTF carries the
                // marker is deleted.
                for (int i = 0; i < m_TempRichTextBox.TextLength; i++)
                {
                    m_TempRichTextBox.Select(i, 1);  //オブジェクトを１つ選択
                    if ((m_TempRichTextBox.SelectionType == RichTextBoxSelectionTypes.Object) && IsKeyBoardImage(m_TempRichTextBox.SelectedRtf))
                    {
                        m_TempRichTextBox.SelectedRtf = string.Empty;
                        nDeleteCount++;
                        // After a deletion the same index holds the next character, so it is
                        // examined again.
                        i--;  //削除した場合は順番をひとつ戻して、動的に変わる m_TempRichTextBox.TextLength に対応する
                    }
                }

                if (nDeleteCount == 0) throw new UserException(0);

                int nLength = m_TempRichTextBox.TextLength - (fNewLine ? 0 : 1);
                // Writes back as in the other selection-based methods, only when something was
                // deleted.
                if (fNewLine == false) m_TempRichTextBox.Select(0, nLength);
                int nSelectionStart = SelectionStart;
                SelectedRtf = fNewLine ? m_TempRichTextBox.Rtf : m_TempRichTextBox.SelectedRtf;
                Select(nSelectionStart, nLength);
            }
            catch (UserException) { }
            catch (Exception e)
            {
                m_strLastError = e.Message;
                nResult = -1;
            }
            finally
            {
                ((FormEx)FindForm()).OnMdiChildProgressChanged(new ProgressChangedEventArgs(0, 0, string.Empty));
            }
            return nResult;
        }

        /// <summary>
        /// すべての鍵盤イメージを削除します。
        /// </summary>
        /// <returns>実行結果を返します。<para />
        /// 1：例外が発生していない時<para />
        /// 負値：例外が発生した場合
        /// </returns>
        public int DeleteAllKeyBoardImages()
        {
            int nResult = 1;
            int nDeleteCount = 0;
            try
            {
                if (TextLength == 0) throw new UserException(0);

                ((FormEx)FindForm()).OnMdiChildProgressChanged(new ProgressChangedEventArgs(m_TempRichTextBox.SelectionStart, m_TempRichTextBox.TextLength, "すべての鍵盤イメージを削除しています..."));
                // Whole-text variant with a trailing space; the old selection is restored
                // afterwards.
                m_TempRichTextBox.Rtf = Rtf;
                m_TempRichTextBox.AppendText(" ");

                for(int i = 0; i < m_TempRichTextBox.TextLength; i++)
                {
                    m_TempRichTextBox.Select(i, 1);  //オブジェクトを１つ選択
                    if ((m_TempRichTextBox.SelectionType == RichTextBoxSelectionTypes.Object) && IsKeyBoardImage(m_TempRichTextBox.SelectedRtf))
                    {
                        m_TempRichTextBox.SelectedRtf = string.Empty;
                        nDeleteCount++;
                        i--;  //削除した場合は順番をひとつ戻して、動的に変わる m_TempRichTextBox.TextLength に対応する
                    }
                }

                if (nDeleteCount == 0) throw new UserException(0);

                m_TempRichTextBox.Select(0, m_TempRichTextBox.TextLength - 1);
                int nSelectionStart = SelectionStart;
                int nSelectionLength = SelectionLength;
                SelectAll();
                SelectedRtf = m_TempRichTextBox.SelectedRtf;
                Select(nSelectionStart, nSelectionLength);
                ScrollToCaret();
            }
            catch (UserException) { }
            catch (Exception e)
            {
                m_strLastError = e.Message;
                nResult = -1;
            }
            finally
            {
                ((FormEx)FindForm()).OnMdiChildProgressChanged(new ProgressChangedEventArgs(0, 0, string.Empty));
            }
            return nResult;
        }
        #endregion

        #region  再生
        /// <summary>
        /// 再生用タイマークラスの初期化
        /// </summary>
        private void InitializeMultiMediaTimer()
        {
            // The timer that calls TimerProc during playback.
            m_MultiMediaTimer = new MultiMediaTimer();
        }

        /// <summary>
        /// 再生用のPlayText リストクラスの初期化
        /// </summary>
        private void InitializePlayTextList()
        {
            m_PlayTextList = new List<PlayText>();
        }

        //
        // フィールド変数
        //
        private MultiMediaTimer m_MultiMediaTimer;  //MultiMediaTimer クラス
        /// <summary>
        /// Tempo used by SetTimerPeriodCount; set by TextMidi.SetTempo in PlayText and by each
        /// TempoPlayText that plays.
        /// </summary>
        private uint m_dwTempo;  //再生用テンポ
        /// <summary>
        /// Timer ticks left before the next list item plays; TimerProc decrements it on each tick.
        /// </summary>
        private int m_nTimerPeriodCount;  //MultiMediaTimer の Period 値をカウントする
        private MidiPlayEx m_MidiPlayEx;  //MidiPlayEx クラス
        /// <summary>
        /// Items built by CreatePlayTextList and played in order by TimerProc.
        /// </summary>
        private List<PlayText> m_PlayTextList;  //再生用のPlayText リストクラス
        /// <summary>
        /// Index of the next item to play.
        /// </summary>
        private int m_nPlayTextIndex;  //PlayText 再生用のインデックス

        /// <summary>
        /// MidiPlayEx オブジェクトを取得または設定します。
        /// </summary>
        public MidiPlayEx MidiPlayEx
        {
            // Must be set before PlayText, which opens it; TimerProc plays through it.
            get { return m_MidiPlayEx; }
            set { m_MidiPlayEx = value; }
        }

        /// <summary>
        /// 再生中かどうかを取得します
        /// </summary>
        public bool IsPlaying { get { return m_MultiMediaTimer.IsRunning; } }

        /// <summary>
        /// 現在の入力位置からテキストの再生を開始します。
        /// 再生中は再生を開始しません。
        /// </summary>
        /// <param name="timeBase">タイムベース</param>
        /// <param name="middleC">ドの表記法</param>
        /// <param name="nTranspose">移調する半音数</param>
        /// <param name="nRange">再生範囲</param>
        /// <returns>
        /// 実行結果を返します。
        /// <para />１：再生を開始しました。
        /// <para />０：再生を開始しませんでした。
        /// <para />負値：エラーが発生しました。
        /// </returns>
        public int PlayText(TimeBase timeBase, MiddleC middleC, int nTranspose, int nRange)
        {
            int nResult = 1;  //正常終了
            try
            {
                // Starts playback from the caret. Returns 1 when started; 0 when the text is
                // empty, playback is already running, or the caret is in a comment that runs to
                // the end; and a negative code with m_strLastError set on failure.
                if (TextLength == 0) throw new UserException(0);  //再生するテキストがありません
                if (m_MultiMediaTimer.IsRunning) throw new UserException(0);  //再生中であり、再生を開始できません

                // SkipCommentLine(false) works on this control and may move its caret past a
                // comment before the caret is copied.
                if (SkipCommentLine(false) == 0) throw new UserException(0);

                // The parse runs on a copy: the whole RTF and the caret go into the temp box, so
                // positions there match this control.
                m_TempRichTextBox.Rtf = Rtf;
                m_TempRichTextBox.SelectionStart = SelectionStart;
                m_TempRichTextBox.SelectionLength = 0;
                // The TextMidi settings are made in this order; each failure returns its own code
                // from -1 to -7 with TextMidi's message.
                m_TextMidi.InitializeParams();
                string strErrorMsg;
                if (m_TextMidi.SetTimeBase((ushort)timeBase, out strErrorMsg) < 0) throw new UserException(-1, strErrorMsg);  //タイムベースの設定に失敗
                if (m_TextMidi.SetMiddleC(middleC, out strErrorMsg) < 0) throw new UserException(-2, strErrorMsg);  //ドの表記法の設定に失敗
                if (m_TextMidi.SetKey(out strErrorMsg) < 0) throw new UserException(-3, strErrorMsg);  //調性の設定に失敗
                int nCurrentTrackNo;
                if (m_TextMidi.GetCurrentTrackNo(out nCurrentTrackNo, out strErrorMsg) < 0) throw new UserException(-4, strErrorMsg);  //テキストがさす現在のトラック番号の取得に失敗
                if (m_TextMidi.SetTempo(nCurrentTrackNo, out m_dwTempo, out strErrorMsg) < 0) throw new UserException(-5, strErrorMsg);  //テンポの設定に失敗
                if (m_TextMidi.SetOctaveAndVelocity(nCurrentTrackNo, out strErrorMsg) < 0) throw new UserException(-6, strErrorMsg);  //オクターブ、ベロシティの設定に失敗
                // Velocity is set separately only when GetCurrentTrackNo gave -1.
                if ((nCurrentTrackNo == -1) && m_TextMidi.SetVelocity(nCurrentTrackNo, out strErrorMsg) < 0) throw new UserException(-7, strErrorMsg);  //ベロシティの設定に失敗

                //MIDIデバイスのオープンに失敗
                if (m_MidiPlayEx.OpenMidiPlay() < 0) throw new UserException(-8, "MIDI 出力デバイスをオープンすることができません。");

                // The tone setting needs m_MidiPlayEx.MidiPlay, so it comes after the output
                // device is opened.
                if (m_TextMidi.SetToneNoEx(nCurrentTrackNo, m_MidiPlayEx.MidiPlay, out strErrorMsg) < 0) throw new UserException(-9, strErrorMsg);  //音色の設定に失敗
                if (CreatePlayTextList(nCurrentTrackNo, nTranspose, nRange, out strErrorMsg) < 0) throw new UserException(-10, strErrorMsg);  //PlayTextリストの作成に失敗
                uint dwPeriod;
                // The timer's minimum period is used as the tick length.
                if (m_MultiMediaTimer.GetMinimumPeriod(out dwPeriod) < 0) throw new UserException(-11, "再生を開始することができません。");

                // Editing is blocked during playback; TimerProc or Stop turn it back on.
                ReadOnly = true;  //再生中はテキストボックスを読み取り専用とします
                // With the counter at 0, the first tick plays the first item at once.
                m_nTimerPeriodCount = 0;
                if (m_MultiMediaTimer.Start(dwPeriod, TimerProc) < 0) throw new UserException(-12, "再生を開始することができません。");
            }
            catch (UserException e)
            {
                // Code 0 is not an error: ReadOnly and LastError are left alone.
                if ((nResult = e.Code) < 0)
                {
                    m_strLastError = e.Message;
                    ReadOnly = false;
                }
            }
            catch (Exception e)
            {
                nResult = -1;
                m_strLastError = "再生エラーが発生しました。" + e.Message;
                ReadOnly = false;
            }
            return nResult;
        }

        /// <summary>
        /// 再生用のデータリストを準備する
        /// <para />テンポラリー RichTextBox のテキストを現在の入力位置から単語単位で解析し、
        /// 解析した PlayText を再生データリストに追加します。
        /// ノートオフのタイミングは同時発音中のノートのゲートタイムから算出し、PlayNoteOffText として追加します。
        /// </summary>
        /// <param name="nCurrentTrackNo">現テキストがさす現在のトラック番号</param>
        /// <param name="nTranspose">ノート再生時に音高を移調する半音数</param>
        /// <param name="nRange">再生範囲</param>
        /// <param name="strErrorMsg">エラーメッセージ</param>
        /// <returns>正常終了時は 1、エラーの時は負値が返ります。</returns>
        private int CreatePlayTextList(int nCurrentTrackNo, int nTranspose, int nRange, out string strErrorMsg)
        {
            // Parses the temp box from the caret's word onward into m_PlayTextList, adding
            // note-off items from the gate times of sounding notes. Returns 1, or a negative code
            // with strErrorMsg holding the message and position; on error the failing text is
            // selected in this control.
            int nResult = 1;  //正常終了

            strErrorMsg = string.Empty;
            try
            {
                //
                // 前処理
                //
                PlayText currentPlayText = new EmptyPlayText();  //文字列を判定する PlayText クラスのインスタンス
                // The list and play index start over on every call.
                m_PlayTextList.Clear();  //PlayText リストクラスの初期化
                m_nPlayTextIndex = 0;  //再生中のインデックス値の初期化

                //
                // 同時発音中のノートリストの初期化
                //
                PlayingNoteTextList playingNoteTextList = new PlayingNoteTextList();

                //
                // 単語解析と PlayText リストクラスへの登録
                //
                int nBlankCount;  //割愛された空行数を格納する変数
                int nCntAnalysisWord = 0;  //単語解析した個数を格納する変数
                // Starts at the beginning of the word under the temp caret, so a caret inside a
                // word plays that word whole.
                SelectCurrentWordStart(true);  //入力位置を単語の先頭へ移動する
                // Reads word by word for as long as words remain.
                while ((SelectRightWordEx(true, out nBlankCount) > 0) && (m_TempRichTextBox.SelectionStart < m_TempRichTextBox.TextLength))
                {
                    nCntAnalysisWord++;  //単語解析した個数を加算
                    int nTrackNo;  //トラックコマンドのトラック番号
                    // A negative result is an error; a positive one marks a track command with its
                    // number in nTrackNo.
                    int nTrackCommand = Tracks.IsTrackCommand(m_TempRichTextBox.SelectedText, out nTrackNo, out strErrorMsg);
                    if (nTrackCommand < 0) throw new UserException(-1, strErrorMsg);  //エラー
                    if ((nTrackCommand > 0) && (nTrackNo != nCurrentTrackNo))  //テキストがさす現在のトラック番号との比較
                    {
                        // A command for another track switches tracks only when it is the very
                        // first word and nothing was skipped before it; anywhere else it ends the
                        // collection, so playback covers one track's section.
                        if ((nCntAnalysisWord != 1) || (nBlankCount != 0)) break;
                        nCurrentTrackNo = nTrackNo;
                    }
                    PlayText playText;
                    // AnalizePlayText turns the selected word into playText; currentPlayText
                    // carries a pending item from one call to the next.
                    if (m_TextMidi.AnalizePlayText(m_TempRichTextBox, Handle, nCurrentTrackNo, nTranspose, nRange, ref currentPlayText, out playText, out strErrorMsg) < 0) throw new UserException(-1, strErrorMsg);  //単語をPlayText に準じ解析する
                    // An EmptyPlayText means the word produced nothing to play yet.
                    if (!(playText is EmptyPlayText))
                    {
                        // An incomplete item selects its own text in the temp box, so the error
                        // reports its position.
                        if (!playText.Completed)  //記述が完結していない場合はエラーとする
                        {
                            m_TempRichTextBox.SelectionStart = playText.SelectionStart;
                            m_TempRichTextBox.SelectionLength = playText.SelectionLength;
                            throw new UserException(-1, "コマンドの記述が不正です。" + playText.CreateErrorMessage());
                        }

                        if (m_PlayTextList.Count > 0)
                        {
                            // Before the new item is added, the notes ReduceGateTime returns for
                            // the previous item's step time get note-off items after it, and the
                            // first returned note's GateTime is added to that step time.
                            int nStepTime = m_PlayTextList[m_PlayTextList.Count - 1].StepTime;
                            PlayNoteOnText[] playNoteOnTextsForDecrease = playingNoteTextList.ReduceGateTime(nStepTime);
                            if (playNoteOnTextsForDecrease.Length != 0) m_PlayTextList[m_PlayTextList.Count - 1].StepTime += playNoteOnTextsForDecrease[0].GateTime;  //PlayText リストクラスの最後に短い方のゲートタイム値を加算する
                            for (int i = 0; i < playNoteOnTextsForDecrease.Length; i++) m_PlayTextList.Add(new PlayNoteOffText(playNoteOnTextsForDecrease[i]));  //発音を終えるノートの PlayNoteOffText を追加
                        }

                        m_PlayTextList.Add(playText);  //PlayText リストクラスに現在参照中の PlayText を追加
                        // Add fails beyond playingNoteTextList.MaxLength simultaneous notes.
                        if (playingNoteTextList.Add(playText) < 0) throw new UserException(-1, string.Format("同時発音数が多過ぎます。同時に発音可能なノート数は {0} 音です。", playingNoteTextList.MaxLength));  //配列オーバー
                    }
                    // Collection stops once the list holds 1024 items.
                    if(m_PlayTextList.Count >= 1024)
                        break;
                    // Move past the word just parsed.
                    m_TempRichTextBox.SelectionStart += m_TempRichTextBox.SelectionLength;  //解析位置を次へ進める
                }

                //
                // 未処理の PlayText の登録
                //
                if (currentPlayText is NoteText) currentPlayText = ((NoteText)currentPlayText).PlayText;  //未処理の NoteText クラスは PlayText に戻して処理
                // A pending item left after the loop is added the same way, if the list still has
                // room.
                if (!(currentPlayText is EmptyPlayText))
                {
                    if (!currentPlayText.Completed)  //記述が完結していない場合はエラーとする
                    {
                        m_TempRichTextBox.SelectionStart = currentPlayText.SelectionStart;
                        m_TempRichTextBox.SelectionLength = currentPlayText.SelectionLength;
                        throw new UserException(-1, "コマンドの記述が不正です。" + currentPlayText.CreateErrorMessage());
                    }
                    if (m_PlayTextList.Count < 1024)
                    {
                        int nStepTime;
                        PlayNoteOnText[] playNoteOnTextsForDecrease;
                        if (m_PlayTextList.Count > 0)
                        {
                            nStepTime = m_PlayTextList[m_PlayTextList.Count - 1].StepTime;
                            playNoteOnTextsForDecrease = playingNoteTextList.ReduceGateTime(nStepTime);
                            if (playNoteOnTextsForDecrease.Length != 0) m_PlayTextList[m_PlayTextList.Count - 1].StepTime += playNoteOnTextsForDecrease[0].GateTime;  //PlayText リストクラスの最後に短い方のゲートタイム値を加算する
                            for (int i = 0; i < playNoteOnTextsForDecrease.Length; i++) m_PlayTextList.Add(new PlayNoteOffText(playNoteOnTextsForDecrease[i]));  //発音を終えるノートの PlayNoteOffText を追加
                        }

                        m_PlayTextList.Add(currentPlayText);  //PlayText リストクラスに未処理の PlayText を追加
                        if (playingNoteTextList.Add(currentPlayText) < 0) throw new UserException(-1, string.Format("同時発音数が多過ぎます。同時に発音可能なノート数は {0} 音です。", playingNoteTextList.MaxLength));  //配列オーバー

                        //発音中のすべてのノートの PlayNoteOffText を追加する
                        playNoteOnTextsForDecrease = playingNoteTextList.ReduceGateTime(out nStepTime);
                        // Finally every still-sounding note gets a note-off, and the last item's
                        // step time is set to the value ReduceGateTime reports.
                        if (playNoteOnTextsForDecrease.Length != 0) m_PlayTextList[m_PlayTextList.Count - 1].StepTime = nStepTime;
                        for (int i = 0; i < playNoteOnTextsForDecrease.Length; i++)
                            m_PlayTextList.Add(new PlayNoteOffText(playNoteOnTextsForDecrease[i]));
                    }
                }
            }
            catch (UserException e)
            {
                // The temp selection, the failing word or item, is mirrored into this control, and
                // its 1-based line and column plus the line text are appended to the message.
                nResult = e.Code;

                SelectionStart = m_TempRichTextBox.SelectionStart;
                SelectionLength = m_TempRichTextBox.SelectionLength;
                int nErrorLineNo = m_TempRichTextBox.GetLineFromCharIndex(m_TempRichTextBox.SelectionStart);
                int nErrorColumm = m_TempRichTextBox.SelectionStart - m_TempRichTextBox.GetFirstCharIndexOfCurrentLine();
                string strParsedLine = m_TempRichTextBox.Lines[nErrorLineNo];
                // A // comment is cut off, then spaces, ideographic spaces and tabs are trimmed.
                // Example: "  C D // intro" is shown as "C D".
                int nComment = strParsedLine.IndexOf("//");
                string strErrorWord = (nComment >= 0 ? strParsedLine.Remove(nComment) : strParsedLine).Trim(new char[] { ' ', '　', '\x09' });
                string strErroPosition = string.Format("{0} 行、{1} 列： \"{2}\"", nErrorLineNo + 1, nErrorColumm + 1, strErrorWord);
                strErrorMsg = e.Message + Environment.NewLine + strErroPosition;
            }
            catch (Exception e)
            {
                nResult = -1;

                SelectionStart = m_TempRichTextBox.SelectionStart;
                SelectionLength = m_TempRichTextBox.SelectionLength;
                int nErrorLineNo = m_TempRichTextBox.GetLineFromCharIndex(m_TempRichTextBox.SelectionStart);
                int nErrorColumm = m_TempRichTextBox.SelectionStart - m_TempRichTextBox.GetFirstCharIndexOfCurrentLine();
                string strParsedLine = m_TempRichTextBox.Lines[nErrorLineNo];
                int nComment = strParsedLine.IndexOf("//");
                string strErrorWord = (nComment >= 0 ? strParsedLine.Remove(nComment) : strParsedLine).Trim(new char[] { ' ', '　', '\x09' });
                string strErroPosition = string.Format("{0} 行、{1} 列： \"{2}\"", nErrorLineNo + 1, nErrorColumm + 1, strErrorWord);
                strErrorMsg = "音楽データを解析中にエラーが発生しました。" + e.Message + Environment.NewLine + strErroPosition;
            }

            return nResult;
        }

        //
        // メソッド
        //
        private int SetTimerPeriodCount(uint dwPeriod, int nStepTime)
        {
            // Ticks until the next item: m_dwTempo / 1000 (integer division first) times
            // nStepTime, divided by TextMidi's TimeBase and then by the period. Example: tempo
            // 500000, step 480, time base 480 and period 1 give 500 ticks. The long cast keeps the
            // product from overflowing int.
            return m_nTimerPeriodCount = (int)((long)(m_dwTempo / 1000) * nStepTime / m_TextMidi.TimeBase / dwPeriod);
        }

        private int SetTimerPeriodCount(int nStepTime)
        {
            // Uses the period the running timer reports.
            return SetTimerPeriodCount(m_MultiMediaTimer.Period, nStepTime);
        }

        /// <summary>
        /// SetReadOnly and ClearSelection may be called from TimerProc; when InvokeRequired they
        /// re-run themselves on the UI thread through Invoke, and the following exception only
        /// skips the direct call. All exceptions are swallowed.
        /// </summary>
        private delegate void SetReadOnlyDelegate(bool fReadOnly);
        public void SetReadOnly(bool fReadOnly)
        {
            try
            {
                if (InvokeRequired)
                {
                    Invoke(new SetReadOnlyDelegate(SetReadOnly), new object[] { fReadOnly });
                    throw new UserException(-1);
                }
                ReadOnly = fReadOnly;
            }
            catch (Exception) { }
        }

        private delegate void ClearSelectionDelegate();
        public void ClearSelection()
        {
            try
            {
                if (InvokeRequired)
                {
                    Invoke(new ClearSelectionDelegate(ClearSelection));
                    throw new UserException(-1);
                }
                SelectionLength = 0;
            }
            catch (Exception) { }
        }

        /// <summary>
        /// 演奏データの再生に伴い繰り返し実行される MultiMediaTimer のタイマー割り込み処理。
        /// <para />カウンタが０になるたびに再生データリストの次の PlayText を再生し、
        /// そのステップタイムとテンポから次の再生までの割り込み回数を算出します。
        /// </summary>
        /// <param name="uId">タイマー ID</param>
        /// <param name="uMsg">使用しないパラメータ</param>
        /// <param name="dwUser">使用しないパラメータ</param>
        /// <param name="dwParam1">使用しないパラメータ</param>
        /// <param name="dwParam2">使用しないパラメータ</param>
        private void TimerProc(uint uId, uint uMsg, uint dwUser, uint dwParam1, uint dwParam2)
        {
            try
            {
                // Called on every timer tick. The counter drops by one each tick, and only at 0 or
                // below is the next item played, so a step time of 0 still waits for the next
                // tick.
                if (--m_nTimerPeriodCount <= 0)
                {
                    // End of list: stop the timer, reset the MIDI output, clear the selection and
                    // allow editing again.
                    if (m_nPlayTextIndex >= m_PlayTextList.Count)
                    {
                        m_MultiMediaTimer.Stop();
                        m_MidiPlayEx.MidiPlay.Reset();
                        ClearSelection();
                        SetReadOnly(false);
                    }
                    else
                    {
                        //
                        // 文字列選択（スレッドセーフ処理として選択メッセージを送る）
                        //
                        m_PlayTextList[m_nPlayTextIndex].PostSelectTextMessage();

                        //
                        // 再生
                        //
                        int nResult = m_PlayTextList[m_nPlayTextIndex].Play(m_MidiPlayEx);
                        // Play returns the step time to the next item, or a negative value on
                        // failure.
                        if (nResult >= 0)  //次の再生までのステップタイム
                        {
                            // A tempo item updates m_dwTempo before the wait is computed, so the
                            // new tempo already applies to its own step.
                            if (m_PlayTextList[m_nPlayTextIndex] is TempoPlayText) m_dwTempo = ((TempoPlayText)m_PlayTextList[m_nPlayTextIndex]).Tempo;
                            SetTimerPeriodCount(nResult);
                            m_nPlayTextIndex++;
                        }
                        else throw new UserException(-1, "テキストを再生中にエラーが発生しました。");
                    }
                }
            }
            catch (UserException e)
            {
                // On any failure playback stops, the MIDI output is reset, the message is shown on
                // the UI thread and editing is allowed again.
                m_MultiMediaTimer.Stop();
                m_MidiPlayEx.MidiPlay.Reset();
                ErrMsg(e.Message);
                SetReadOnly(false);
            }
            catch (Exception e)
            {
                m_MultiMediaTimer.Stop();
                m_MidiPlayEx.MidiPlay.Reset();
                ErrMsg("テキストを再生中にエラーが発生しました。" + Environment.NewLine + e.Message);
                SetReadOnly(false);
            }
        }

        /// <summary>
        /// 現在の入力位置のコードまたは鍵盤イメージのコードを再生します。
        /// </summary>
        /// <param name="chordPlay">コード専用プレイヤー クラスのインスタンス</param>
        /// <param name="fArpeggio">アルペジオ再生</param>
        /// <returns>実行結果を返します。
        /// <para> 1：コードを再生しました </para>
        /// <para>負値：エラーが発生しました </para>
        /// </returns>
        public int PlayChord(ChordPlay2 chordPlay, bool fArpeggio)
        {
            int nResult = 1;
            try
            {
                //
                // 現在の入力位置のあるコード
                //
                int nCurrentWordStart;
                int nCurrentWordLength;
                // Plays the chord under the caret, or the chord stored in a selected keyboard
                // image. GetCurrentWord returns a one-character selection itself, which lets a
                // selected image pass the empty-word check.
                string strCurrentWord = GetCurrentWord(out nCurrentWordStart, out nCurrentWordLength);
                if (nCurrentWordLength == 0)
                    throw new UserException(-1, "再生するコードの上に、入力カーソルを配置してください。");

                //
                // 現在の入力位置のある鍵盤イメージ
                //
                string strSelectedRtf = SelectedRtf.Replace("\r\n", string.Empty);
                // The same CHORD marker as in IsKeyBoardImage is searched for in the selection's
                // RTF.
                string strImage = "CHORD";
                string strImageCode = string.Format("{0:x}{1:x}{2:x}{3:x}{4:x}", (byte)strImage[0], (byte)strImage[1], (byte)strImage[2], (byte)strImage[3], (byte)strImage[4]);
                int nRtfPosition = strSelectedRtf.IndexOf(strImageCode);

                // 選択範囲が鍵盤イメージの場合は、鍵盤イメージに埋め込まれたコード構成音で再生する
                if ((SelectionLength == 1) && (nRtfPosition >= 0))
                {
                    // After the marker, two hex digits each: the image kind, the base byte, the
                    // root, then the 2nd, 3rd, 4th, 5th, 6th, 7th, 9th, 11th and 13th.
                    nRtfPosition += strImageCode.Length;
                    nRtfPosition += 2;    //鍵盤イメージの種類を読み飛ばす
                    byte byBase = Convert.ToByte(Convert.ToInt32(strSelectedRtf.Substring(nRtfPosition, 2), 16));
                    // Bit 0x10 of the base byte marks a base note, whose value is the low four
                    // bits. Example: 0x12 gives a base of 2; 0x05 gives no base and -1.
                    bool fIsBase = ((byBase & 0x10) == 0x10);
                    int nBase = fIsBase ? byBase & 0x0f : -1;
                    nRtfPosition += 2;
                    int nRoot = Convert.ToByte(Convert.ToInt32(strSelectedRtf.Substring(nRtfPosition, 2), 16));
                    nRtfPosition += 2;
                    int nSecond = Convert.ToByte(Convert.ToInt32(strSelectedRtf.Substring(nRtfPosition, 2), 16));
                    nRtfPosition += 2;
                    int nThird = Convert.ToByte(Convert.ToInt32(strSelectedRtf.Substring(nRtfPosition, 2), 16));
                    nRtfPosition += 2;
                    int nFourth = Convert.ToByte(Convert.ToInt32(strSelectedRtf.Substring(nRtfPosition, 2), 16));
                    nRtfPosition += 2;
                    int nFifth = Convert.ToByte(Convert.ToInt32(strSelectedRtf.Substring(nRtfPosition, 2), 16));
                    nRtfPosition += 2;
                    int nSixth = Convert.ToByte(Convert.ToInt32(strSelectedRtf.Substring(nRtfPosition, 2), 16));
                    nRtfPosition += 2;
                    int nSeventh = Convert.ToByte(Convert.ToInt32(strSelectedRtf.Substring(nRtfPosition, 2), 16));
                    nRtfPosition += 2;
                    int nNinth = Convert.ToByte(Convert.ToInt32(strSelectedRtf.Substring(nRtfPosition, 2), 16));
                    nRtfPosition += 2;
                    int nEleventh = Convert.ToByte(Convert.ToInt32(strSelectedRtf.Substring(nRtfPosition, 2), 16));
                    nRtfPosition += 2;
                    int nThirteenth = Convert.ToByte(Convert.ToInt32(strSelectedRtf.Substring(nRtfPosition, 2), 16));
                    
                    if (chordPlay.Play(nBase, fIsBase, nRoot, nSecond, nThird, nFourth, nFifth, nSixth, nSeventh, nNinth, nEleventh, nThirteenth, fArpeggio) < 0) 
                        throw new UserException(-2, "コードを再生することができません。");
                }
                else
                {
                    // Without a selected image, the word is parsed as a chord name.
                    Chord chord = new Chord(strCurrentWord);
                    if (chord.IsChord == false) 
                        throw new UserException(-3, "指定の文字列は、コードとして認識できません。" + Environment.NewLine + Environment.NewLine + strCurrentWord);

                    if (chordPlay.Play(chord.Base, chord.IsBase, chord.Root, chord.Second, chord.Third, chord.Fourth, chord.Fifth, chord.Sixth, chord.Seventh, chord.Ninth, chord.Eleventh, chord.Thirteenth, fArpeggio) < 0)
                        throw new UserException(-3, "コードを再生することができません。");
                }
            }
            catch (Exception e)
            {
                m_strLastError = e.Message;
                nResult = -1;
            }
            return nResult;
        }

        /// <summary>
        /// 音楽データの再生を停止します。
        /// </summary>
        public void Stop()
        {
            try
            {
                // Stops the timer in any case; the MIDI output is reset only when playback was
                // running and m_MidiPlayEx is set. The control is made editable again either way.
                bool fRunning = m_MultiMediaTimer.IsRunning;
                m_MultiMediaTimer.Stop();
                if (m_MidiPlayEx == null) throw new UserException(0);
                if (!fRunning) throw new UserException(0);
                m_MidiPlayEx.MidiPlay.Reset();
            }
            catch (Exception) { }
            finally
            {
                ReadOnly = false;
            }
        }
        #endregion

        #region  印刷
        //
        // 構造体
        //
        private struct FORMATRANGE
        {
            /// <summary>
            /// Fields follow the Win32 FORMATRANGE order (hdc, hdcTarget, rc, rcPage, chrg) because
            /// the struct is copied to unmanaged memory as it stands; their order must not change.
            /// </summary>
            public IntPtr hdc; // Device context
            public IntPtr hdcTarget; // Target device context
            public RECT rc; // Region of the device to use
            public RECT rcPage; // Entire size of the device
            public CHARRANGE chrg; // Character range to print
        }

        private struct CHARRANGE
        {
            /// <summary>
            /// Characters from cpMin up to cpMax are formatted.
            /// </summary>
            public int cpMin;
            public int cpMax;
        }

        private struct RECT
        {
            /// <summary>
            /// Four 32-bit edges in the order of the Win32 RECT.
            /// </summary>
            public Int32 Left;
            public Int32 Top;
            public Int32 Right;
            public Int32 Bottom;
        }

        /// <summary>
        /// 印刷を実行します。
        /// </summary>
        /// <param name="charFrom">印刷する開始位置</param>
        /// <param name="charTo">印刷する終了位置</param>
        /// <param name="e">PrintPageEventArgs コントロールから渡されたイベント引数</param>
        /// <param name="fRender">true は出力デバイスに描画して印刷。false は描画せずに印刷範囲だけを計測する。</param>
        /// <returns>印刷した最後の文字の次の文字位置を返します。</returns>
        public int PrintPage(int charFrom, int charTo, PrintPageEventArgs e, bool fRender)
        {
            //API座標系は左上が原点で
            //座標単位は1/1440インチ

            //RECT構造体を作成
            RECT rc;
            // PrintPageEventArgs bounds are in hundredths of an inch, and EM_FORMATRANGE takes
            // twips, hence the factor 14.4. Example: a margin at 100 becomes 1440.
            rc.Top = (int)(e.MarginBounds.Top * anInch);
            rc.Bottom = (int)(e.MarginBounds.Bottom * anInch);
            rc.Left = (int)(e.MarginBounds.Left * anInch);
            rc.Right = (int)(e.MarginBounds.Right * anInch);

            //RECT構造体を作成
            RECT rcPage;
            rcPage.Top = (int)(e.PageBounds.Top * anInch);
            rcPage.Bottom = (int)(e.PageBounds.Bottom * anInch);
            rcPage.Left = (int)(e.PageBounds.Left * anInch);
            rcPage.Right = (int)(e.PageBounds.Right * anInch);

            // The printer HDC is held only for the message and released right after it.
            IntPtr hdc = e.Graphics.GetHdc();

            // hdc and hdcTarget are both the printer DC, so text is laid out and drawn for the
            // same device.
            FORMATRANGE fr = new FORMATRANGE();
            fr.chrg.cpMax = charTo; //テキストの印刷終了位置
            fr.chrg.cpMin = charFrom; //印刷開始位置
            fr.hdc = hdc; //アプリケーションのデバイスコンテキストのハンドル
            fr.hdcTarget = hdc; //ターゲットデバイスのデバイスコンテキストのハンドル
            fr.rc = rc; //印刷する領域（余白内）
            fr.rcPage = rcPage; //領域全体

            IntPtr fRenderDWord = IntPtr.Zero; //０（描画しない）かゼロでない値（描画する）
            // wParam 0 only measures the page; a nonzero value also draws it.
            fRenderDWord = new IntPtr(fRender ? 1 : 0);

            IntPtr hFR = IntPtr.Zero; //API用アンマネージ領域確保ポインター
            // The struct is copied into task memory for the message and freed right after.
            hFR = Marshal.AllocCoTaskMem(Marshal.SizeOf(fr)); //アンマネージ領域確保
            Marshal.StructureToPtr(fr, hFR, false); //構造体をアンマネージ領域へコピー
            
            IntPtr res = User32Api.SendMessage(this.Handle, User32Api.EM_FORMATRANGE, fRenderDWord, hFR);
            Marshal.FreeCoTaskMem(hFR); //アンマネージ領域解放
            e.Graphics.ReleaseHdc(hdc);

            // The result is the index of the first character that did not fit; a caller prints the
            // next page from there until it reaches charTo. Example: a page from 0 returning 1234
            // is followed by one from 1234.
            return res.ToInt32();
        }
        #endregion

        #region 移調
        /// <summary>
        /// テンポラリー RichTextBox 内のコードを指定の半音数だけ移調します。
        /// </summary>
        /// <param name="nTranspose">移調する半音数</param>
        /// <param name="accidentalMark">移調先で用いる変化記号</param>
        /// <param name="notationOfFlat">フラット表記法</param>
        /// <param name="errorList">エラーリスト</param>
        /// <returns>移調したコード数</returns>
        private int TransposeChords(int nTranspose, AccidentalMark accidentalMark, NotationOfFlat notationOfFlat, ref List<string> errorList)
        {
            int nResult = 0;
            try
            {
                // Works on the temp box that Transpose has loaded; the empty check is on this
                // control's text. Returns the number of chords changed, with failures added to
                // errorList.
                if (TextLength == 0) throw new UserException(0);

                ((FormEx)FindForm()).OnMdiChildProgressChanged(new ProgressChangedEventArgs(m_TempRichTextBox.SelectionStart, m_TempRichTextBox.TextLength, "コードを移調しています..."));

                m_TempRichTextBox.Select(0, 0);
                while (m_TempRichTextBox.SelectionStart < m_TempRichTextBox.TextLength)
                {
                    // SelectRightWord returns 0 on a separator, and the caret then moves one
                    // character.
                    int nWordLength = SelectRightWord();
                    if (nWordLength == 0)
                    {
                        m_TempRichTextBox.SelectionStart++;
                        continue;
                    }

                    // 選択した文字列をコードオブジェクトに変換する
                    Chord chord = new Chord(m_TempRichTextBox.SelectedText);
                    // Words that are not chords are stepped over.
                    if (chord.IsChord == false)
                    {
                        m_TempRichTextBox.SelectionStart += nWordLength;
                    }
                    // 指定のキーに移調する
                    else if (chord.Transpose(nTranspose, accidentalMark, notationOfFlat) > 0)
                    {
                        // コード名を置き換えする
                        int nSelectionStart = m_TempRichTextBox.SelectionStart;
                        // The new name replaces the old one, and the caret moves past it by the
                        // new name's length, which may differ from the old one.
                        m_TempRichTextBox.SelectedText = chord.ChordString;
                        m_TempRichTextBox.SelectionStart = nSelectionStart + chord.ChordStringLength;
                        nResult++;
                    }
                    else
                    {
                        int nLine, nColumm;
                        // The reported position is where the temp caret stands on the failing
                        // word.
                        TextBoxInfo.GetCurrentPosition(m_TempRichTextBox, out nLine, out nColumm);
                        errorList.Add(string.Format("( {0} 行、{1} 列 ) ： {2} のコードの移調に失敗しました。", nLine + 1, nColumm + 1, chord.ChordString));
                        m_TempRichTextBox.SelectionStart += nWordLength;
                    }
                    m_TempRichTextBox.SelectionLength = 0;
                }
            }
            catch (UserException) { }
            catch (Exception e)
            {
                errorList.Add("コードの移調処理を実行中にエラーが発生しました。" + e.Message);
            }
            finally
            {
                ((FormEx)FindForm()).OnMdiChildProgressChanged(new ProgressChangedEventArgs(0, 0, string.Empty));
            }
            return nResult;
        }

        /// <summary>
        /// 鍵盤イメージのリッチテキストデータに埋め込まれたコード構成音を移調し、移調後の鍵盤イメージを作成します。
        /// </summary>
        /// <param name="strSelectedRtf">鍵盤イメージのリッチテキストデータ</param>
        /// <param name="nTranspose">移調する半音数</param>
        /// <param name="keyBoardImageForMarkColorInfo">移調した鍵盤イメージの構成音描画のための色情報</param>
        /// <param name="transposedKeyBoardImageBmp">移調した鍵盤イメージのビットマップデータ</param>
        /// <returns>実行結果を返します。
        /// <para> 0：処理はスキップされました（鍵盤イメージではありません）。 </para>
        /// <para>正値：正常終了しました。 </para>
        /// <para>負値：エラーが発生しました。 </para>
        /// </returns>
        private int TransposeKeyBoardImage(string strSelectedRtf, int nTranspose, KeyBoardImage keyBoardImageForMarkColorInfo, ref Bitmap transposedKeyBoardImageBmp)
        {
            int nResult = 1;
            KeyBoardImage keyBoardImageForTranspose = null;
            try
            {
                // Returns 1 with a new bitmap in transposedKeyBoardImageBmp, 0 when the RTF has no
                // keyboard-image marker, or -1 on failure. Any bitmap passed in is disposed first,
                // and on failure none is handed back.
                if (transposedKeyBoardImageBmp != null)
                {
                    transposedKeyBoardImageBmp.Dispose();
                    transposedKeyBoardImageBmp = null;
                }

                //
                // 鍵盤イメージの識別コードを探す
                //
                strSelectedRtf = strSelectedRtf.Replace("\r\n", string.Empty);
                string strImage = "CHORD";
                string strImageCode = string.Format("{0:x}{1:x}{2:x}{3:x}{4:x}", (byte)strImage[0], (byte)strImage[1], (byte)strImage[2], (byte)strImage[3], (byte)strImage[4]);
                int nRtfPosition = strSelectedRtf.IndexOf(strImageCode);
                // 0 tells TransposeKeyBoardImages that this object is not a keyboard image.
                if (nRtfPosition < 0) throw new UserException(0);  //鍵盤イメージがない
                // The two hex digits after the marker give the image kind, from which
                // KeyBoardImage.CreateKeyBoardImage makes a matching instance; null means an
                // unknown kind and gives -1.
                nRtfPosition += strImageCode.Length;

                // 鍵盤イメージの種類に応じたインスタンスを作成する
                if ((keyBoardImageForTranspose = KeyBoardImage.CreateKeyBoardImage(Convert.ToInt32(strSelectedRtf.Substring(nRtfPosition, 2), 16))) == null) throw new UserException(-1);

                // 構成音の描画色情報を反映する
                keyBoardImageForTranspose.MarkColorOfRootNote = keyBoardImageForMarkColorInfo.MarkColorOfRootNote;
                keyBoardImageForTranspose.MarkColorOfSus4Note = keyBoardImageForMarkColorInfo.MarkColorOfSus4Note;
                keyBoardImageForTranspose.MarkColorOfSixthNote = keyBoardImageForMarkColorInfo.MarkColorOfSixthNote;
                keyBoardImageForTranspose.MarkColorOfSeventhNote = keyBoardImageForMarkColorInfo.MarkColorOfSeventhNote;
                keyBoardImageForTranspose.MarkColorOfTensionNote = keyBoardImageForMarkColorInfo.MarkColorOfTensionNote;
                keyBoardImageForTranspose.MarkColorOfOtherChordNotes = keyBoardImageForMarkColorInfo.MarkColorOfOtherChordNotes;

                // ベース音とルート音を移調する
                nRtfPosition += 2;
                byte byBase = Convert.ToByte(Convert.ToInt32(strSelectedRtf.Substring(nRtfPosition, 2), 16));
                bool fIsBase = ((byBase & 0x10) == 0x10);
                // Only the base and the root get nTranspose added, and the values are not wrapped
                // into 0 to 11 here; a chord without a base keeps -1.
                int nBase = fIsBase ? (byBase & 0x0f) + nTranspose : -1;
                nRtfPosition += 2;
                int nRoot = Convert.ToByte(Convert.ToInt32(strSelectedRtf.Substring(nRtfPosition, 2), 16)) + nTranspose;

                // その他の構成音を取得する
                nRtfPosition += 2;
                // The other eight values are passed on unchanged.
                int nSecond = Convert.ToByte(Convert.ToInt32(strSelectedRtf.Substring(nRtfPosition, 2), 16));
                nRtfPosition += 2;
                int nThird = Convert.ToByte(Convert.ToInt32(strSelectedRtf.Substring(nRtfPosition, 2), 16));
                nRtfPosition += 2;
                int nFourth = Convert.ToByte(Convert.ToInt32(strSelectedRtf.Substring(nRtfPosition, 2), 16));
                nRtfPosition += 2;
                int nFifth = Convert.ToByte(Convert.ToInt32(strSelectedRtf.Substring(nRtfPosition, 2), 16));
                nRtfPosition += 2;
                int nSixth = Convert.ToByte(Convert.ToInt32(strSelectedRtf.Substring(nRtfPosition, 2), 16));
                nRtfPosition += 2;
                int nSeventh = Convert.ToByte(Convert.ToInt32(strSelectedRtf.Substring(nRtfPosition, 2), 16));
                nRtfPosition += 2;
                int nNinth = Convert.ToByte(Convert.ToInt32(strSelectedRtf.Substring(nRtfPosition, 2), 16));
                nRtfPosition += 2;
                int nEleventh = Convert.ToByte(Convert.ToInt32(strSelectedRtf.Substring(nRtfPosition, 2), 16));
                nRtfPosition += 2;
                int nThirteenth = Convert.ToByte(Convert.ToInt32(strSelectedRtf.Substring(nRtfPosition, 2), 16));

                // 移調した鍵盤イメージを作成する
                transposedKeyBoardImageBmp = keyBoardImageForTranspose.Create(nBase, fIsBase, nRoot, nSecond, nThird, nFourth, nFifth, nSixth, nSeventh, nNinth, nEleventh, nThirteenth);
            }
            catch (UserException e)
            {
                nResult = e.Code;
                if (transposedKeyBoardImageBmp != null)
                {
                    transposedKeyBoardImageBmp.Dispose();
                    transposedKeyBoardImageBmp = null;
                }
            }
            catch (Exception)
            {
                nResult = -1;
                if (transposedKeyBoardImageBmp != null)
                {
                    transposedKeyBoardImageBmp.Dispose();
                    transposedKeyBoardImageBmp = null;
                }
            }
            finally
            {
                // The helper instance is disposed in every case; the bitmap belongs to the caller.
                if (keyBoardImageForTranspose != null)
                {
                    keyBoardImageForTranspose.Dispose();
                    keyBoardImageForTranspose = null;
                }
            }
            return nResult;
        }

        /// <summary>
        /// テンポラリー RichTextBox 内のすべての鍵盤イメージを移調します。
        /// </summary>
        /// <param name="nTranspose">移調する半音数</param>
        /// <param name="keyBoardImageForMarkColorInfo">移調した鍵盤イメージの構成音描画のための色情報</param>
        /// <param name="errorList">エラーリスト</param>
        /// <returns>移調した鍵盤イメージ数</returns>
        private int TransposeKeyBoardImages(int nTranspose, KeyBoardImage keyBoardImageForMarkColorInfo, ref List<string> errorList)
        {
            int nResult = 0;
            Bitmap transposedKeyBoardImageBmp = null;
            try
            {
                if (TextLength == 0) throw new UserException(0);

                ((FormEx)FindForm()).OnMdiChildProgressChanged(new ProgressChangedEventArgs(m_TempRichTextBox.SelectionStart, m_TempRichTextBox.TextLength, "鍵盤イメージを移調しています..."));

                // Scans every temp position for embedded objects; each keyboard image is replaced
                // by its transposed version.
                for (int i = 0; i < m_TempRichTextBox.TextLength; i++)
                {
                    m_TempRichTextBox.Select(i, 1);  //オブジェクトを１つ選択
                    if (m_TempRichTextBox.SelectionType == RichTextBoxSelectionTypes.Object)
                    {
                        // 選択したオブジェクトが鍵盤イメージであれば、移調した鍵盤イメージに置き換える
                        int nItem = TransposeKeyBoardImage(m_TempRichTextBox.SelectedRtf, nTranspose, keyBoardImageForMarkColorInfo, ref transposedKeyBoardImageBmp);
                        // Paste replaces the selected one-character object, so the index still
                        // points at the new image and the loop goes on from there.
                        if (nItem > 0)
                        {
                            Clipboard.SetDataObject(transposedKeyBoardImageBmp);
                            m_TempRichTextBox.Paste(DataFormats.GetFormat(DataFormats.Bitmap)); //挿入
                            transposedKeyBoardImageBmp.Dispose();
                            transposedKeyBoardImageBmp = null;
                            nResult++;
                        }
                        else if (nItem < 0)
                        {
                            int nLine, nColumm;
                            // Failures are listed with 1-based positions; objects that are not
                            // keyboard images (result 0) are left alone.
                            TextBoxInfo.GetCurrentPosition(m_TempRichTextBox, out nLine, out nColumm);
                            errorList.Add(string.Format("( {0} 行、{1} 列 ) ： 鍵盤イメージの移調に失敗しました。", nLine + 1, nColumm + 1));
                        }
                    }
                }
            }
            catch (UserException) { }
            catch (Exception e)
            {
                errorList.Add("鍵盤イメージの移調処理を実行中にエラーが発生しました。" + e.Message);
            }
            finally
            {
                if (transposedKeyBoardImageBmp != null)
                {
                    transposedKeyBoardImageBmp.Dispose();
                    transposedKeyBoardImageBmp = null;
                }
                ((FormEx)FindForm()).OnMdiChildProgressChanged(new ProgressChangedEventArgs(0, 0, string.Empty));
            }
            return nResult;
        }

        /// <summary>
        /// テキスト全体のコードと鍵盤イメージを移調します。
        /// </summary>
        /// <param name="nTranspose">移調する半音数</param>
        /// <param name="accidentalMark">移調先で用いる変化記号</param>
        /// <param name="notationOfFlat">フラット表記法</param>
        /// <param name="keyBoardImageForMarkColorInfo">移調した鍵盤イメージの構成音描画のための色情報</param>
        /// <param name="strErrors">エラー出力ログ</param>
        public void Transpose(int nTranspose, AccidentalMark accidentalMark, NotationOfFlat notationOfFlat, KeyBoardImage keyBoardImageForMarkColorInfo, out string[] strErrors)
        {
            strErrors = null;
            List<string> errorList = new List<string>();
            // Both passes work on one temp copy of the document with a trailing space; chords are
            // changed before images are scanned.
            m_TempRichTextBox.Rtf = Rtf;
            m_TempRichTextBox.AppendText(" ");

            // The sum of changed chords and images decides whether anything is written back.
            int nTransposedChordsAndKeyBoardImages = 0 
                + TransposeChords(nTranspose, accidentalMark, notationOfFlat, ref errorList)
                + TransposeKeyBoardImages(nTranspose, keyBoardImageForMarkColorInfo, ref errorList);

            // Written back only when something changed, with the old selection restored by start
            // and length.
            if (nTransposedChordsAndKeyBoardImages > 0)
            {
                // テンポラリー RichTextBox の終端文字（半角の空白）を除いてテキスト全体に反映する
                m_TempRichTextBox.Select(0, m_TempRichTextBox.TextLength - 1);
                int nSelectionStart1 = SelectionStart;
                int nSelectionLength1 = SelectionLength;
                SelectAll();
                SelectedRtf = m_TempRichTextBox.SelectedRtf;
                Select(nSelectionStart1, nSelectionLength1);
                ScrollToCaret();
            }

            // strErrors stays null when both passes ran without errors.
            if (errorList.Count > 0) strErrors = errorList.ToArray();
        }
        #endregion

        #region ズーム
        //
        // 定数
        //
        public const int ZoomMin = 10;
        public const int ZoomMax = 1000;

        //
        // フィールド変数
        //
        private int m_nZoom;  //ズーム割合

        /// <summary>
        /// ズーム値の初期化
        /// </summary>
        private void InitializeZoom()
        {
            // Zoom starts at 100 (percent).
            m_nZoom = ZoomMax / 10;
        }

        /// <summary>
        /// ズーム値を取得、設定します
        /// </summary>
        public int Zoom
        {
            get { return m_nZoom; }
            set
            {
                try
                {
                    // Clamped to 10..1000; ZoomFactor is the percentage over 100. Example: 5
                    // becomes 10 (factor 0.1) and 1500 becomes 1000 (factor 10).
                    if ((m_nZoom = value) <= ZoomMin) m_nZoom = ZoomMin;
                    if (m_nZoom >= ZoomMax) m_nZoom = ZoomMax;
                    // The parent FormEx is told of the new zoom; when the parent is not a FormEx
                    // the exception is swallowed after ZoomFactor has already changed.
                    ZoomFactor = (float)(m_nZoom / 100.0);
                    ((FormEx)FindForm()).OnMdiChildZoomChanged(new ZoomChangedEventArgs(m_nZoom));
                }
                catch (Exception) { }
            }
        }
        #endregion

        #region 版面±拡大印刷
        //
        // 定数
        //
        private const double anInch = 14.4;    //1/100 インチを 1/1440 インチに換算する係数
        
        //
        // フィールド変数
        //
        private int m_nLeftMargin;  //左側マージン
        /// <summary>
        /// Guide-line positions at zoom 100, -1 until set. Only LeftMargin also changes the
        /// control's text margin.
        /// </summary>
        private int m_nRightMargin;  //右側マージン
        private int m_nPaperWidth;  //ページ幅
        /// <summary>
        /// Which guide lines OnPaint draws; m_fVisibleCenterLine starts false as a field default.
        /// </summary>
        private bool m_fVisibleLineOfLeftMargin, m_fVisibleLineOfRightMargin, m_fVisibleLineOfPaperWidth;  //縦線表示フラグ
        private bool m_fVisibleCenterLine;  //中央線表示フラグ
        private Color m_LineColorOfLeftMargin, m_LineColorOfRightMargin, m_CenterLineColor, m_LineColorOfPaperWidth;  //縦線表示色
        /// <summary>
        /// Pen colours and dash styles for the four guide lines.
        /// </summary>
        private DashStyle m_DashStyleOfLeftMargin, m_DashStyleOfRightMargin, m_DashStyleOfCenterLine, m_DashStyleOfPaperWidth;  //縦線スタイル

        /// <summary>
        /// 版面±拡大印刷に関するフィールドを初期化する
        /// </summary>
        private void InitializeLayout()
        {
            // 指標の初期化：-1は初期状態を意味する
            m_nLeftMargin = -1;
            // -1 means not set; a line made visible before its position is set is drawn at x -1,
            // outside the client area.
            m_nRightMargin = -1;
            m_nPaperWidth = -1;

            // デフォルト=表示無しとする
            m_fVisibleLineOfLeftMargin = false;
            m_fVisibleLineOfRightMargin = false;
            m_fVisibleLineOfPaperWidth = false;

            // デフォルト色
            m_LineColorOfLeftMargin = Color.FromArgb(0, 128, 255);  //水色
            m_LineColorOfRightMargin = Color.FromArgb(0, 128, 255);  //水色
            m_LineColorOfPaperWidth = Color.DarkRed;  //赤 
            m_CenterLineColor = Color.LightGray;  //灰色

            // デフォルトスタイル
            m_DashStyleOfLeftMargin = DashStyle.Dot;
            m_DashStyleOfRightMargin = DashStyle.Dot;
            m_DashStyleOfPaperWidth = DashStyle.Solid;
            m_DashStyleOfCenterLine = DashStyle.Dot;
        }

        /// <summary>
        /// 左マージン（マージン内側座標）に設定します。
        /// </summary>
        public int LeftMargin
        {
            // The setter sends EM_SETMARGINS with wParam 1, the left-margin flag, so text starts
            // at this many pixels; the same value bounds mouse handling in OnMouseDown and
            // OnMouseMove. The view refreshes only if the left guide line is shown.
            get { return m_nLeftMargin; }
            set
            {
                //指標値を設定
                m_nLeftMargin = value;

                //EM_SETMARGINS で左マージンを設定
                User32Api.SendMessage(Handle, User32Api.EM_SETMARGINS, 1, (uint)m_nLeftMargin);

                if (m_fVisibleLineOfLeftMargin) Refresh();  //ビューに表示中なら表示を更新する
            }
        }

        /// <summary>
        /// 右マージン（マージン内側座標）に設定します。
        /// </summary>
        public int RightMargin
        {
            get { return m_nRightMargin; }
            set
            {
                //指標値を設定
                m_nRightMargin = value;

                // The right margin and paper width only place guide lines and do not change text
                // layout; the view refreshes only if that line is shown.
                if (m_fVisibleLineOfRightMargin) Refresh();  //ビューに表示中なら表示を更新する
            }
        }

        /// <summary>
        /// ページサイズの右側幅に設定します。
        /// </summary>
        public int PaperWidth
        {
            get { return m_nPaperWidth; }
            set
            {
                //指標値を設定
                m_nPaperWidth = value;

                if (m_fVisibleLineOfPaperWidth) Refresh();
            }
        }

        /// <summary>
        /// 左マージンの鉛線の表示ステートを設定します。
        /// </summary>
        public bool VisibleLineOfLeftMargin { get { return m_fVisibleLineOfLeftMargin; } set { m_fVisibleLineOfLeftMargin = value; Refresh(); } }

        /// <summary>
        /// 右マージンの鉛線の表示ステートを設定します。
        /// </summary>
        public bool VisibleLineOfRightMargin { get { return m_fVisibleLineOfRightMargin; } set { m_fVisibleLineOfRightMargin = value; Refresh(); } }

        /// <summary>
        /// ページサイズの右側幅の鉛線の表示ステートを設定します。
        /// </summary>
        public bool VisibleLineOfPaperWidth { get { return m_fVisibleLineOfPaperWidth; } set { m_fVisibleLineOfPaperWidth = value; Refresh(); } }

        /// <summary>
        /// 中央の鉛線の表示ステートを設定します。
        /// </summary>
        public bool VisibleCenterLine { get { return m_fVisibleCenterLine; } set { m_fVisibleCenterLine = value; Refresh(); } }

        /// <summary>
        /// 左マージンの鉛線の描画色を設定します。
        /// </summary>
        public Color LineColorOfLeftMargin { get { return m_LineColorOfLeftMargin; } set { m_LineColorOfLeftMargin = value; Refresh(); } }

        /// <summary>
        /// 右マージンの鉛線の描画色を設定します。
        /// </summary>
        public Color LineColorOfRightMargin { get { return m_LineColorOfRightMargin; } set { m_LineColorOfRightMargin = value; Refresh(); } }

        /// <summary>
        /// センターの鉛線の描画色を設定します。
        /// </summary>
        public Color CenterLineColor { get { return m_CenterLineColor; } set { m_CenterLineColor = value; Refresh(); } }

        /// <summary>
        /// ページサイズの右側幅の鉛線の描画色を設定します。
        /// </summary>
        public Color LineColorOfPaperWidth { get { return m_LineColorOfPaperWidth; } set { m_LineColorOfPaperWidth = value; Refresh(); } }

        /// <summary>
        /// 左マージンの鉛線のスタイルを設定します。
        /// </summary>
        public DashStyle DashStyleOfLeftMargin { get { return m_DashStyleOfLeftMargin; } set { m_DashStyleOfLeftMargin = value; Refresh(); } }

        /// <summary>
        /// 右マージンの鉛線のスタイルを設定します。
        /// </summary>
        public DashStyle DashStyleOfRightMargin { get { return m_DashStyleOfRightMargin; } set { m_DashStyleOfRightMargin = value; Refresh(); } }

        /// <summary>
        /// 中央の鉛線のスタイルを設定します。
        /// </summary>
        public DashStyle DashStyleOfCenterLine { get { return m_DashStyleOfCenterLine; } set { m_DashStyleOfCenterLine = value; Refresh(); } }

        /// <summary>
        /// ページサイズの右側幅の鉛線のスタイルを設定します。
        /// </summary>
        public DashStyle DashStyleOfPaperWidth { get { return m_DashStyleOfPaperWidth; } set { m_DashStyleOfPaperWidth = value; Refresh(); } }
        #endregion
    }
}
