/*
 * Keeps a newest-first history of entered strings in the combo box item list, with no duplicates
 * and at most MaxItems entries. AddString puts a string at index 0, either moving it up or
 * inserting it, and then TrimItems removes entries from the end, so the oldest go first. Both
 * steps set the Changed flag, which the code that stores the history reads and then clears.
 */
using System;
using System.Windows.Forms;

namespace ComboBoxExClassLibrary
{
    /// <summary>
    /// <para>入力した文字列の履歴を持つコンボボックスです。</para>
    /// <para>履歴は新しい順に並び、同じ文字列は一つだけ、最大 MaxItems 個まで保持します。</para>
    /// </summary>
    public class ComboBoxEx : ComboBox
    {
        #region private フィールド
        private int m_nMaxItems;        //!< 履歴の最大数
        private bool m_fChanged;        //!< 履歴が変更されたかどうかのフラグ
        #endregion

        /// <summary>
        /// <para>ComboBoxEx クラスのインスタンスを、初期化します。</para>
        /// </summary>
        public ComboBoxEx()
        {
            // The list holds sixteen entries by default, until MaxItems is set.
            m_nMaxItems = 16;
            m_fChanged = false;
        }

        #region public プロパティ
        /// <summary>
        /// <para>履歴の最大数です。小さくすると、古い履歴から削除します。</para>
        /// </summary>
        public int MaxItems
        {
            get
            {
                return m_nMaxItems;
            }
            set
            {
                m_nMaxItems = value;
                // A smaller limit trims the list at once, and raising the limit later does not
                // bring removed entries back.
                TrimItems();
            }
        }

        /// <summary>
        /// <para>履歴が変更されたかどうかを表します。保存した側が false に戻します。</para>
        /// </summary>
        public bool Changed
        {
            get
            {
                return m_fChanged;
            }
            set
            {
                m_fChanged = value;
            }
        }
        #endregion

        #region public メソッド
        /// <summary>
        /// <para>コンボボックスに入力されているテキストを、履歴の先頭に追加します。</para>
        /// </summary>
        public void AddString()
        {
            // 履歴を入れ替えると、選択項目が変わってテキストが消えることがあるので、元に戻す。
            string strText = Text;
            // Inserting and removing items can move the selection and so replace Text, which is
            // why the typed text is saved first and restored below.
            AddString(strText);
            if (!Text.Equals(strText))
            {
                Text = strText;
            }
        }

        /// <summary>
        /// <para>文字列を、履歴の先頭に追加します。</para>
        /// <para>既に履歴にある文字列は、先頭に移動します。空の文字列は追加しません。</para>
        /// </summary>
        /// <param name="str">追加する文字列。</param>
        public void AddString(string str)
        {
            // 空の文字列と、既に先頭にある文字列は、履歴を変更しない。
            if (str.Length == 0 || (Items.Count > 0 && str.Equals(Items[0].ToString())))
            {
                // Empty input, or the string already at the top, leaves both the list and Changed
                // untouched. A null string fails at the Length check.
                return;
            }

            // 同じ文字列を削除してから、先頭に挿入する。
            for (int i = Items.Count - 1; i >= 0; i--)
            {
                // Walking from the end keeps RemoveAt from shifting entries not yet checked. The
                // match is case-sensitive, so "abc" and "ABC" stay as separate entries.
                if (str.Equals(Items[i].ToString()))
                {
                    Items.RemoveAt(i);
                }
            }
            Items.Insert(0, str);
            TrimItems();
            m_fChanged = true;
        }
        #endregion

        #region private メソッド
        /// <summary>
        /// <para>最大数を超えた古い履歴を削除します。</para>
        /// </summary>
        private void TrimItems()
        {
            // Removes from the end, which is the oldest side. MaxItems must be zero or more: with
            // a negative limit the loop reaches RemoveAt on an empty list, which throws.
            while (Items.Count > m_nMaxItems)
            {
                Items.RemoveAt(Items.Count - 1);
                m_fChanged = true;
            }
        }
        #endregion
    }
}
