/*
 * Carries the selection start position and the selection's font and color from the event raiser to
 * its handlers. The constructor stores the four values once, and the read-only properties return
 * them unchanged.
 */
using System;
using System.Drawing;

namespace FormExClassLibrary
{
    /// <summary>
    /// MdiChildTextSelectionChanged イベントのデータです。選択開始位置の行と桁、選択範囲のフォントと色を持ちます。
    /// </summary>
    public class TextSelectionChangedEventArgs : EventArgs
    {
        private int m_nLineNo;
        private int m_nColumn;
        private Font m_Font;
        private Color m_Color;

        /// <summary>
        /// No argument is checked: the font may be null, and the line and column are stored exactly
        /// as given, so handlers must accept whatever the raiser passes.
        /// </summary>
        public TextSelectionChangedEventArgs(int nLineNo, int nColumn, Font font, Color color)
        {
            m_nLineNo = nLineNo;
            m_nColumn = nColumn;
            m_Font = font;
            m_Color = color;
        }

        /// <summary>
        /// 行を取得します。
        /// </summary>
        public int LineNo
        {
            get { return m_nLineNo; }
        }

        /// <summary>
        /// 桁を取得します。
        /// </summary>
        public int Column
        {
            get { return m_nColumn; }
        }

        /// <summary>
        /// 選択範囲のフォントを取得します。
        /// </summary>
        public Font Font
        {
            get { return m_Font; }
        }

        /// <summary>
        /// 選択範囲の色を取得します。
        /// </summary>
        public Color Color
        {
            get { return m_Color; }
        }
    }
}
