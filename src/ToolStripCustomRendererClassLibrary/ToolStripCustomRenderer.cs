/*
 * A renderer holding one split button given at construction. The base class draws every item image
 * first. Only for that button, and only when its Tag holds a Color, is a rectangle filled over the
 * bottom of the image.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ToolStripCustomRendererClassLibrary
{
    /// <summary>
    /// ツールストリップのレンダラです。文字色のスプリットボタンのイメージの下に、
    /// そのボタンが適用する色（ボタンの Tag の Color）の帯を描きます。
    /// </summary>
    public class ToolStripCustomRenderer : ToolStripProfessionalRenderer
    {
        private ToolStripSplitButton m_FontColorSplitButton;    //!< 文字色のスプリットボタン

        /// <summary>
        /// ToolStripCustomRenderer
        /// </summary>
        /// <param name="fontColorSplitButton">文字色のスプリットボタン</param>
        public ToolStripCustomRenderer(ToolStripSplitButton fontColorSplitButton)
        {
            m_FontColorSplitButton = fontColorSplitButton;
        }

        /// <summary>
        /// 項目のイメージを描きます。文字色のボタンには、色の帯を重ねます。
        /// </summary>
        protected override void OnRenderItemImage(ToolStripItemImageRenderEventArgs e)
        {
            // The base draws the image first, so the bar is painted over it rather than hidden
            // under it.
            base.OnRenderItemImage(e);

            // A Tag that is null or of another type skips the bar, so the unboxing cast below
            // cannot throw.
            if (e.Item == m_FontColorSplitButton && m_FontColorSplitButton.Tag is Color)
            {
                // イメージの下端、高さ 4 ピクセルの帯。使用できないときは灰色。
                Rectangle rectangle = new Rectangle(e.ImageRectangle.Left, e.ImageRectangle.Bottom - 4, e.ImageRectangle.Width, 4);
                // For a 16-pixel-high image at y 3, Bottom is 19, so the bar covers rows 15 to 18.
                // A disabled button gets the system grey text colour instead of its Tag colour.
                using (Brush brush = new SolidBrush(e.Item.Enabled ? (Color)m_FontColorSplitButton.Tag : SystemColors.GrayText))
                {
                    e.Graphics.FillRectangle(brush, rectangle);
                }
            }
        }
    }
}
