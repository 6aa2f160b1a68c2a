/*
 * Finds a style that a font family can render. The string overload builds a temporary FontFamily,
 * passes it to the FontFamily overload and disposes it. The FontFamily overload tries the
 * requested style first, then fixed fallbacks that keep the underline and strikeout bits.
 */
using System.Drawing;

namespace StandardClassLibrary
{
    /// <summary>
    /// フォントに関する補助機能です。
    /// </summary>
    public static class FontInfo
    {
        /// <summary>
        /// フォントファミリー名が指す書体で使えるスタイルを取得します。
        /// </summary>
        /// <param name="strFamilyName">フォントファミリー名</param>
        /// <param name="fontStyle">使いたいスタイル</param>
        /// <returns>使えるスタイル</returns>
        public static FontStyle GetAvailableFontStyle(string strFamilyName, FontStyle fontStyle)
        {
            using (FontFamily fontFamily = new FontFamily(strFamilyName))
            {
                return GetAvailableFontStyle(fontFamily, fontStyle);
            }
        }

        /// <summary>
        /// フォントファミリーで使えるスタイルを取得します。
        /// </summary>
        /// <param name="fontFamily">フォントファミリー</param>
        /// <param name="fontStyle">使いたいスタイル</param>
        /// <returns>
        /// fontStyle が使えればそのまま、使えなければ、下線と取り消し線を残したまま、
        /// 標準、太字、斜体、太字斜体の順に、最初に使えるスタイルを返します。
        /// </returns>
        public static FontStyle GetAvailableFontStyle(FontFamily fontFamily, FontStyle fontStyle)
        {
            if (fontFamily.IsStyleAvailable(fontStyle))
            {
                return fontStyle;
            }

            // 下線と取り消し線は、書体によらず描画できる
            FontStyle lineStyle = fontStyle & (FontStyle.Underline | FontStyle.Strikeout);
            // Regular comes first, so a Bold|Italic|Underline request on a family that offers
            // Regular and Bold returns Regular|Underline, not Bold|Underline.
            FontStyle[] aFontStyle = new FontStyle[] { FontStyle.Regular, FontStyle.Bold, FontStyle.Italic, FontStyle.Bold | FontStyle.Italic };
            foreach (FontStyle style in aFontStyle)
            {
                if (fontFamily.IsStyleAvailable(style | lineStyle))
                {
                    return style | lineStyle;
                }
            }

            // If no candidate is available, the requested style comes back unchanged, so the
            // caller may still get a style the family lacks.
            return fontStyle;
        }
    }
}
