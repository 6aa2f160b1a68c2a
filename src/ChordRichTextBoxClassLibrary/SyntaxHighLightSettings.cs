/*
 * Holds the keywords to highlight and the colour to draw them in. The list is exposed directly, so
 * callers add keywords to it in place, and the colour is DeepPink until KeywordColor is set.
 */
namespace ChordRichTextBoxClassLibrary
{
    using System.Collections.Generic;
    using System.Drawing;

    /// <summary>
    /// 構文の強調表示の設定（強調表示するキーワードとその色）です。
    /// <para>キーワード（FULL_NAME、FAMILY_NAME、FIRST_NAME、PRODUCT_NAME、BUYER_MAIL_ADDRESS、SELLER_MAIL_ADDRESS）は
    /// ChordRichTextBox が登録します。</para>
    /// </summary>
    public class SyntaxHighLightSettings
    {
        //
        // フィールド変数
        //
        private List<string> m_Keywords = new List<string>();  //強調表示するキーワード
        private Color m_KeywordColor = Color.DeepPink;  //キーワードの文字色

        /// <summary>
        /// 強調表示するキーワードのリストを取得します。
        /// </summary>
        public List<string> Keywords { get { return m_Keywords; } }

        /// <summary>
        /// キーワードの文字色を取得または設定します。
        /// </summary>
        public Color KeywordColor
        {
            get { return m_KeywordColor; }
            set { m_KeywordColor = value; }
        }
    }
}
