// Stand-in for user32.dll SendMessage and the Windows message numbers. Under Mono a P/Invoke of SendMessage
// does nothing and returns 0, so these overloads do each message's work in managed code on the RichTextBox
// behind the handle (Control.FromHandle): EM_FORMATRANGE (drawn by the RichEdit stand-in), EM_GETSCROLLPOS and
// EM_SETSCROLLPOS. WM_SETREDRAW, EM_SETTABSTOPS and EM_SETMARGINS have nothing to do on Mono and return 0.
using System;
using System.Drawing;
using System.Windows.Forms;
using RichEdit32ApiClassLibrary;

namespace User32ApiClassLibrary
{
    /// <summary>
    /// user32.dll の SendMessage の代替です。
    /// </summary>
    public static class User32Api
    {
        #region 定数
        public const int WM_SETREDRAW = 0x000B;
        public const int EM_SETTABSTOPS = 0x00CB;
        public const int EM_SETMARGINS = 0x00D3;
        public const int EM_FORMATRANGE = 0x0439;
        public const int EM_SETCHARFORMAT = 0x0444;
        public const int EM_GETSCROLLPOS = 0x04DD;
        public const int EM_SETSCROLLPOS = 0x04DE;
        #endregion

        #region SendMessage
        /// <summary>
        /// WM_SETREDRAW、EM_SETMARGINS：Mono では何もしません（Mono はメッセージ ループからのみ再描画し、余白の設定はありません）。
        /// </summary>
        public static IntPtr SendMessage(IntPtr hWnd, int msg, int wParam, uint lParam)
        {
            return IntPtr.Zero;
        }

        /// <summary>
        /// EM_SETTABSTOPS：Mono では何もしません（タブ位置を設定する手段がありません）。
        /// </summary>
        public static IntPtr SendMessage(IntPtr hWnd, int msg, int wParam, int[] lParam)
        {
            return IntPtr.Zero;
        }

        /// <summary>
        /// EM_GETSCROLLPOS：表示の先頭の文字位置を lParam.Y に取得します。
        /// EM_SETSCROLLPOS：EM_GETSCROLLPOS で取得した文字位置を表示の先頭に戻します（選択範囲は保持します）。
        /// </summary>
        public static IntPtr SendMessage(IntPtr hWnd, int msg, int wParam, ref Point lParam)
        {
            RichTextBox richTextBox = Control.FromHandle(hWnd) as RichTextBox;
            if (richTextBox == null) return IntPtr.Zero;
            switch (msg)
            {
                case EM_GETSCROLLPOS:
                    lParam = new Point(0, richTextBox.GetCharIndexFromPosition(new Point(1, 1)));
                    return new IntPtr(1);
                case EM_SETSCROLLPOS:
                    int nSelectionStart = richTextBox.SelectionStart;
                    int nSelectionLength = richTextBox.SelectedText.Length;  //Mono の SelectionLength は改行を２文字と数える
                    // 末尾から上へスクロールして、その文字の行を表示の先頭にする
                    richTextBox.Select(richTextBox.TextLength, 0);
                    richTextBox.ScrollToCaret();
                    richTextBox.Select(lParam.Y, 0);
                    richTextBox.ScrollToCaret();
                    richTextBox.Select(nSelectionStart, nSelectionLength);
                    return new IntPtr(1);
            }
            return IntPtr.Zero;
        }

        /// <summary>
        /// EM_FORMATRANGE：lParam の FORMATRANGE の文字範囲をページに描画し（wParam が 0 の時は計測のみ）、
        /// 収まらなかった最初の文字の位置を返します。
        /// </summary>
        public static IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam)
        {
            RichTextBox richTextBox = Control.FromHandle(hWnd) as RichTextBox;
            if ((richTextBox == null) || (msg != EM_FORMATRANGE)) return IntPtr.Zero;
            return new IntPtr(RichEdit32Api.FormatRange(richTextBox, wParam != IntPtr.Zero, lParam));
        }
        #endregion
    }

    /// <summary>
    /// Windows のメッセージ番号（Mono の WndProc も同じ番号を使います）。
    /// </summary>
    public enum WindowMessage
    {
        WM_PAINT = 0x000F,
        WM_IME_STARTCOMPOSITION = 0x010D,
        WM_IME_ENDCOMPOSITION = 0x010E,
        WM_IME_COMPOSITION = 0x010F,
        WM_MOUSEWHEEL = 0x020A,
        WM_IME_NOTIFY = 0x0282,
    }
}
