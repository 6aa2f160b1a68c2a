using System.Windows.Forms;

namespace StandardClassLibrary
{
    /// <summary>
    /// テキストボックスの選択位置に関する補助機能です。
    /// </summary>
    public static class TextBoxInfo
    {
        /// <summary>
        /// 選択範囲の最後の文字のインデックスを取得します。
        /// </summary>
        /// <param name="textBox">テキストボックス</param>
        /// <returns>SelectionStart + SelectionLength - 1（選択範囲が空なら SelectionStart - 1）</returns>
        public static int GetSelectionEnd(TextBoxBase textBox)
        {
            return textBox.SelectionStart + textBox.SelectionLength - 1;
        }

        /// <summary>
        /// 文字のインデックスから、その行と桁（どちらも 0 から）を取得します。
        /// </summary>
        /// <param name="textBox">テキストボックス</param>
        /// <param name="nCharIndex">文字のインデックス</param>
        /// <param name="nLine">行</param>
        /// <param name="nColumn">桁</param>
        public static void GetCurrentPosition(TextBoxBase textBox, int nCharIndex, out int nLine, out int nColumn)
        {
            nLine = textBox.GetLineFromCharIndex(nCharIndex);
            nColumn = nCharIndex - textBox.GetFirstCharIndexFromLine(nLine);
        }

        /// <summary>
        /// 選択開始位置の行と桁（どちらも 0 から）を取得します。
        /// </summary>
        /// <param name="textBox">テキストボックス</param>
        /// <param name="nLine">行</param>
        /// <param name="nColumn">桁</param>
        public static void GetCurrentPosition(TextBoxBase textBox, out int nLine, out int nColumn)
        {
            GetCurrentPosition(textBox, textBox.SelectionStart, out nLine, out nColumn);
        }
    }
}
