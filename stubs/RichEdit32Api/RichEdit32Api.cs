// Stand-in for the RichEdit control's messages (riched20/msftedit), which Mono's RichTextBox ignores.
// EM_SETCHARFORMAT sets the face, size, bold, italic or underline of the selection run by run (runs of one font)
// with managed SelectionFont; EM_FORMATRANGE (sent through the user32 stand-in) lays the character range out line
// by line into the page's Graphics, draws it when asked, and returns the first character that did not fit.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using User32ApiClassLibrary;

namespace RichEdit32ApiClassLibrary
{
    /// <summary>
    /// RichEdit のメッセージ（EM_SETCHARFORMAT、EM_FORMATRANGE）の代替です。
    /// </summary>
    public class RichEdit32Api
    {
        #region 定数
        public const int SCF_SELECTION = 0x0001;
        public const uint CFM_BOLD = 0x00000001;
        public const uint CFM_ITALIC = 0x00000002;
        public const uint CFM_UNDERLINE = 0x00000004;
        public const uint CFM_SIZE = 0x80000000;
        public const uint CFM_FACE = 0x20000000;

        private const float TwipsPerPoint = 20.0f;
        private const float TwipsPerPageUnit = 14.4f;  //ページの単位（1/100 インチ）あたりの twip
        private const float PointsPerPageUnit = 0.72f;  //ページの単位（1/100 インチ）あたりのポイント
        #endregion

        #region 構造体
        /// <summary>
        /// Only cbSize, dwMask, dwEffects, yHeight and szFaceName are declared here. The Win32
        /// CHARFORMAT also has yOffset, crTextColor, bCharSet and bPitchAndFamily before
        /// szFaceName. So only face, size, bold, italic and underline can be set.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct CHARFORMAT
        {
            public int cbSize;
            public uint dwMask;
            public uint dwEffects;
            public int yHeight;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string szFaceName;
        }

        private struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }

        private struct CHARRANGE
        {
            public int cpMin;
            public int cpMax;
        }

        /// <summary>
        /// hdcTarget and rcPage are never read, and both measuring and drawing use hdc, whereas
        /// RichEdit lays the text out for the hdcTarget device.
        /// </summary>
        private struct FORMATRANGE
        {
            public IntPtr hdc;
            public IntPtr hdcTarget;
            public RECT rc;
            public RECT rcPage;
            public CHARRANGE chrg;
        }

        /// <summary>
        /// フォントと色が同じ文字の並び（行をまたぎません。改行文字は１文字で１つです）。
        /// </summary>
        private class TextRun
        {
            public int m_nStart;
            public int m_nLength;
            public Font m_Font;
            public Color m_Color;
        }

        /// <summary>
        /// １行に並べる文字列（位置は行の左端からのページの単位）。
        /// </summary>
        private class LinePiece
        {
            public string m_strText;
            public float m_fX;
            public TextRun m_TextRun;
        }
        #endregion

        #region EM_SETCHARFORMAT
        /// <summary>
        /// EM_SETCHARFORMAT：選択範囲のフォントの dwMask の属性（フェイス名、サイズ、太字、斜体、下線）を設定します。
        /// 他の属性はフォントの同じ並びごとに保持します。
        /// </summary>
        /// <returns>設定した時は 1、それ以外は 0 が返ります。</returns>
        public static int SendMessage(HandleRef hWnd, int msg, int wParam, ref CHARFORMAT lParam)
        {
            RichTextBox richTextBox = Control.FromHandle(hWnd.Handle) as RichTextBox;
            // wParam is never read, so the selection is always formatted. RichEdit reads it, and
            // given 0 (SCF_DEFAULT) it sets the control's default format instead.
            if ((richTextBox == null) || (msg != User32Api.EM_SETCHARFORMAT)) return 0;

            int nSelectionStart = richTextBox.SelectionStart;
            int nSelectionLength = richTextBox.SelectedText.Length;  //Mono の SelectionLength は改行を２文字と数える
            if (nSelectionLength == 0)
            {
                richTextBox.SelectionFont = CreateFont(richTextBox.SelectionFont, lParam);  //入力位置の書式
                return 1;
            }
            foreach (TextRun textRun in GetTextRuns(richTextBox, richTextBox.Text, nSelectionStart, nSelectionStart + nSelectionLength).ToList())
            {
                richTextBox.Select(textRun.m_nStart, textRun.m_nLength);
                richTextBox.SelectionFont = CreateFont(textRun.m_Font, lParam);
            }
            richTextBox.Select(nSelectionStart, nSelectionLength);
            return 1;
        }

        /// <summary>
        /// フォントの CHARFORMAT の dwMask が示す属性だけを変えたフォントを作成します。
        /// </summary>
        private static Font CreateFont(Font font, CHARFORMAT charFormat)
        {
            string strFamilyName = ((charFormat.dwMask & CFM_FACE) != 0) ? charFormat.szFaceName : font.FontFamily.Name;
            float fSize = ((charFormat.dwMask & CFM_SIZE) != 0) ? charFormat.yHeight / TwipsPerPoint : font.SizeInPoints;
            FontStyle fontStyle = font.Style;
            fontStyle = SetFontStyle(fontStyle, FontStyle.Bold, CFM_BOLD, charFormat);
            fontStyle = SetFontStyle(fontStyle, FontStyle.Italic, CFM_ITALIC, charFormat);
            fontStyle = SetFontStyle(fontStyle, FontStyle.Underline, CFM_UNDERLINE, charFormat);
            return new Font(strFamilyName, fSize, fontStyle);
        }

        private static FontStyle SetFontStyle(FontStyle fontStyle, FontStyle flag, uint dwMask, CHARFORMAT charFormat)
        {
            if ((charFormat.dwMask & dwMask) == 0) return fontStyle;
            return ((charFormat.dwEffects & dwMask) != 0) ? (fontStyle | flag) : (fontStyle & ~flag);
        }
        #endregion

        #region EM_FORMATRANGE
        /// <summary>
        /// EM_FORMATRANGE：FORMATRANGE の文字範囲を、単語の区切りで折り返しながら行ごとに rc（twip）の中へ並べ、
        /// fRender が true の時は hdc のページに描画します。ページの最初の行は必ず並べます。
        /// </summary>
        /// <returns>ページに収まらなかった最初の文字の位置（すべて収まった時は範囲の終わり）が返ります。</returns>
        internal static int FormatRange(RichTextBox richTextBox, bool fRender, IntPtr lParam)
        {
            // RichEdit takes a null lParam as a request to free its cached formatting data. This
            // stub has no such case and reads the structure regardless.
            FORMATRANGE formatRange = (FORMATRANGE)Marshal.PtrToStructure(lParam, typeof(FORMATRANGE));
            string strText = richTextBox.Text;
            int nEnd = ((formatRange.chrg.cpMax < 0) || (formatRange.chrg.cpMax > strText.Length)) ? strText.Length : formatRange.chrg.cpMax;
            int nSelectionStart = richTextBox.SelectionStart;
            int nSelectionLength = richTextBox.SelectedText.Length;  //Mono の SelectionLength は改行を２文字と数える

            // 座標はページの単位（1/100 インチ）で、libgdiplus は PageUnit を文字列の描画に使わない。
            // Mono では、プリンタの Graphics の hdc から、hdc を取られたままのその Graphics が返る（GetHdc は ObjectBusy。破棄しない）。
            // その時は並べる間だけ hdc を返し、印刷プレビューと同じ寸法で測り（PageUnit の Pixel は 1/96 インチ）、
            // ポイントで描かれる文字列をページの単位に縮める。
            Graphics graphics = Graphics.FromHdc(formatRange.hdc);
            GraphicsState pageGraphicsState = null;
            try { graphics.ReleaseHdc(graphics.GetHdc()); }
            catch (MemberAccessException)
            {
                GdipReleaseDC(formatRange.hdc, formatRange.hdc);
                pageGraphicsState = graphics.Save();
                graphics.PageUnit = GraphicsUnit.Pixel;
                graphics.ScaleTransform(PointsPerPageUnit, PointsPerPageUnit);
            }
            StringFormat stringFormat = (StringFormat)StringFormat.GenericTypographic.Clone();
            stringFormat.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces | StringFormatFlags.NoWrap;
            try
            {
                // Every line starts at rc.Left and no paragraph formatting is read, so alignment
                // and indents are not applied as RichEdit applies them.
                float fLeft = formatRange.rc.Left / TwipsPerPageUnit;
                float fWidth = (formatRange.rc.Right - formatRange.rc.Left) / TwipsPerPageUnit;
                float fBottom = formatRange.rc.Bottom / TwipsPerPageUnit;
                float fY = formatRange.rc.Top / TwipsPerPageUnit;
                bool fFirstLine = true;
                int nLineStart = formatRange.chrg.cpMin;
                List<LinePiece> linePieces = new List<LinePiece>();
                float fX = 0;

                // 並べた行がページに収まれば描画して次の行へ進む。収まらない時は false を返す。
                Func<int, TextRun, bool> endLine = (nNextLineStart, newLineTextRun) =>
                {
                    IEnumerable<Font> fonts = linePieces.Select(linePiece => linePiece.m_TextRun.m_Font);
                    if (newLineTextRun != null) fonts = fonts.Concat(new Font[] { newLineTextRun.m_Font });
                    float fAscent = fonts.Max(font => GetAscent(graphics, font));
                    float fHeight = fAscent + fonts.Max(font => font.GetHeight(graphics) - GetAscent(graphics, font));
                    if (!fFirstLine && (fY + fHeight > fBottom)) return false;
                    if (fRender)
                    {
                        foreach (LinePiece linePiece in linePieces)
                        {
                            Color color = linePiece.m_TextRun.m_Color.IsEmpty ? richTextBox.ForeColor : linePiece.m_TextRun.m_Color;
                            using (SolidBrush brush = new SolidBrush(color))
                            {
                                graphics.DrawString(linePiece.m_strText, linePiece.m_TextRun.m_Font, brush, fLeft + linePiece.m_fX, fY + fAscent - GetAscent(graphics, linePiece.m_TextRun.m_Font), stringFormat);
                            }
                        }
                    }
                    fY += fHeight;
                    fFirstLine = false;
                    linePieces.Clear();
                    fX = 0;
                    nLineStart = nNextLineStart;
                    return true;
                };

                foreach (TextRun textRun in GetTextRuns(richTextBox, strText, formatRange.chrg.cpMin, nEnd))
                {
                    if (strText[textRun.m_nStart] == '\n')
                    {
                        if (!endLine(textRun.m_nStart + 1, textRun)) return nLineStart;
                        continue;
                    }
                    // 単語（空白以外の文字とそれに続く空白）ごとに並べる
                    int nWordStart = textRun.m_nStart;
                    int nRunEnd = textRun.m_nStart + textRun.m_nLength;
                    while (nWordStart < nRunEnd)
                    {
                        int nWordEnd = nWordStart;
                        while ((nWordEnd < nRunEnd) && !IsBlank(strText[nWordEnd])) nWordEnd++;
                        while ((nWordEnd < nRunEnd) && IsBlank(strText[nWordEnd])) nWordEnd++;
                        string strWord = strText.Substring(nWordStart, nWordEnd - nWordStart);
                        if (fX + MeasureWidth(graphics, strWord.TrimEnd(), textRun.m_Font, stringFormat) <= fWidth)
                        {
                            // Tabs are measured and drawn as four spaces, whereas RichEdit
                            // advances to the paragraph's tab stops.
                            linePieces.Add(new LinePiece { m_strText = strWord.Replace("\t", "    "), m_fX = fX, m_TextRun = textRun });
                            fX += MeasureWidth(graphics, strWord, textRun.m_Font, stringFormat);
                            nWordStart = nWordEnd;
                        }
                        else if (linePieces.Count > 0)
                        {
                            if (!endLine(nWordStart, null)) return nLineStart;  //単語を次の行へ送る
                        }
                        else
                        {
                            // 行に収まらない長い単語は、収まるだけの文字（少なくとも１文字）で折り返す
                            int nLength = 1;
                            while ((nLength < strWord.Length) && (MeasureWidth(graphics, strWord.Substring(0, nLength + 1), textRun.m_Font, stringFormat) <= fWidth)) nLength++;
                            linePieces.Add(new LinePiece { m_strText = strWord.Substring(0, nLength).Replace("\t", "    "), m_fX = 0, m_TextRun = textRun });
                            nWordStart += nLength;
                            if (!endLine(nWordStart, null)) return nLineStart;
                        }
                    }
                }
                if ((linePieces.Count > 0) && !endLine(nEnd, null)) return nLineStart;
                return nEnd;
            }
            finally
            {
                if (pageGraphicsState == null) graphics.Dispose();
                else
                {
                    graphics.Restore(pageGraphicsState);
                    GdipGetDC(formatRange.hdc, out formatRange.hdc);
                    GC.SuppressFinalize(graphics);
                }
                stringFormat.Dispose();
                richTextBox.Select(nSelectionStart, nSelectionLength);
            }
        }

        // libgdiplus の hdc は、それを取った Graphics そのものです。
        [DllImport("gdiplus.dll")]
        private static extern int GdipReleaseDC(IntPtr graphics, IntPtr hdc);

        [DllImport("gdiplus.dll")]
        private static extern int GdipGetDC(IntPtr graphics, out IntPtr hdc);

        private static bool IsBlank(char c)
        {
            return (c == ' ') || (c == '\t') || (c == '　');
        }

        private static float MeasureWidth(Graphics graphics, string strText, Font font, StringFormat stringFormat)
        {
            if (strText.Length == 0) return 0;
            return graphics.MeasureString(strText.Replace("\t", "    "), font, PointF.Empty, stringFormat).Width;
        }

        /// <summary>
        /// フォントのアセント（ページの単位）を返します。
        /// </summary>
        private static float GetAscent(Graphics graphics, Font font)
        {
            return font.GetHeight(graphics) * font.FontFamily.GetCellAscent(font.Style) / font.FontFamily.GetLineSpacing(font.Style);
        }
        #endregion

        #region 書式の並び
        /// <summary>
        /// [nStart, nEnd) の文字を、フォントと色が同じ並びに分けて返します。
        /// Mono の SelectionFont は複数の文字の選択では書式の違いを見落とすため、１文字ずつ選択して調べます。
        /// </summary>
        private static IEnumerable<TextRun> GetTextRuns(RichTextBox richTextBox, string strText, int nStart, int nEnd)
        {
            int nRunStart = nStart;
            while (nRunStart < nEnd)
            {
                TextRun textRun = new TextRun();
                textRun.m_nStart = nRunStart;
                richTextBox.Select(nRunStart, 1);
                textRun.m_Font = richTextBox.SelectionFont;
                textRun.m_Color = richTextBox.SelectionColor;
                int nRunEnd = nRunStart + 1;
                if (strText[nRunStart] != '\n')
                {
                    for (; (nRunEnd < nEnd) && (strText[nRunEnd] != '\n'); nRunEnd++)
                    {
                        richTextBox.Select(nRunEnd, 1);
                        if (!textRun.m_Font.Equals(richTextBox.SelectionFont) || (textRun.m_Color != richTextBox.SelectionColor)) break;
                    }
                }
                textRun.m_nLength = nRunEnd - nRunStart;
                yield return textRun;
                nRunStart = nRunEnd;
            }
        }
        #endregion
    }
}
