/*
 * A combo box filled at construction with the shared arrange-style objects, in array order, each
 * shown by its name.
 */
using System.Windows.Forms;
using AccompClassLibrary;

namespace ArrangeStyleComboBoxClassLibrary
{
    /// <summary>
    /// アレンジスタイル（AccompChordItem.ArrangeStyles）を、その順に並べるコンボボックスです。
    /// 項目の表示はスタイル名です。
    /// </summary>
    public class ArrangeStyleComboBox : ComboBox
    {
        public ArrangeStyleComboBox()
        {
            Items.AddRange(AccompChordItem.ArrangeStyles);
        }
    }
}
