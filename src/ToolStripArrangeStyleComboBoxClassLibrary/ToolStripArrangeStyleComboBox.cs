/*
 * A drop-down-only tool strip combo box filled from AccompChordItem.ArrangeStyles that starts on
 * the first entry and exposes the selection as an AccompChordItem.
 */
using System;
using System.Windows.Forms;
using AccompClassLibrary;

namespace ToolStripArrangeStyleComboBoxClassLibrary
{
    /// <summary>
    /// アレンジスタイルを選ぶ、ツールストリップのコンボボックスです。
    /// ArrangeForm のアレンジスタイルコンボボックスと同じ順に、AccompChordItem.ArrangeStyles を並べます。
    /// 項目の表示は各スタイルの名前（ToString）です。
    /// </summary>
    public class ToolStripArrangeStyleComboBox : ToolStripComboBox
    {
        /// <summary>
        /// ToolStripArrangeStyleComboBox
        /// </summary>
        public ToolStripArrangeStyleComboBox()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            Items.AddRange(AccompChordItem.ArrangeStyles);
            // An empty ArrangeStyles leaves no items, and setting index 0 would then be out of
            // range.
            if (Items.Count > 0)
            {
                SelectedIndex = 0;
            }
        }

        /// <summary>
        /// 選ばれているアレンジスタイルの伴奏を作るオブジェクト
        /// </summary>
        public AccompChordItem AccompChordItemCreator
        {
            get
            {
                // The as cast yields null, rather than throwing, when nothing is selected or the
                // item is not an AccompChordItem.
                return SelectedItem as AccompChordItem;
            }
        }
    }
}
